/*
 * Lists orders from the orderShop table for an administrator, and sends a chosen order on to
 * orderDetail.aspx. On the first request, Page_Load picks a BindOrder overload: all orders, or one
 * customer's orders when a userid value is in the query string. The select command takes the
 * clicked row's key and looks the order up again to read its serverType. It then redirects with
 * orderid and the URL-encoded type, which orderDetail compares against.
 */
namespace QuareRel.fenvoVik
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Data.OleDb;


	public class adminOrderInfo : System.Web.UI.Page
	{
		
		protected System.Web.UI.WebControls.DataList dlOrderList;
		string userid;
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Binding runs only on the first request, and only when the admin session entry is not
			// empty.
			if((!Page.IsPostBack)&&(Session["admin"].ToString()!=""))//如果是用户请求的说明存在这个用户
			{
				//是否从购买历史窗口里传过一个userid的值
				if(Request.QueryString["userid"]==null||Request.QueryString["userid"].ToString()=="")//如果值是空，则说明只是要查看订单
				{
					//绑定所有的订单
					BindOrder();
				}
				else//否则查找并绑定特定用户的订单
				{
					userid=Request.QueryString["userid"].ToString();
					BindOrder(userid);
				}

			}
		}


		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		设计器支持所需的方法 - 不要使用代码编辑器修改
		///		此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.dlOrderList.ItemCommand += new System.Web.UI.WebControls.DataListCommandEventHandler(this.dlOrderList_ItemCommand);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		//功能：根据用户号id绑定订单页面
		private void BindOrder(string userid)
		{
			
			//定义连接数据库，取值字段、将值填充到数据集的数据库字符串
			string sql="select orderID,cusID,proName,proMoney,proCount,proID,serverType from orderShop where cusID=@userid ";
			// The customer query filters on cusID and also returns serverType, which the
			// all-orders query does not.
			OleDbConnection objConn=new OleDbConnection(connStr);
			OleDbDataAdapter objAdapter=new OleDbDataAdapter(sql,objConn);
			objAdapter.SelectCommand.Parameters.Add("@userid",userid);
			DataSet objDataSet=new DataSet("ds");
			try
			{
				//打开连接，填充数据集，绑定数据
				objConn.Open();
				objAdapter.Fill(objDataSet);
				dlOrderList.DataSource=objDataSet.Tables[0].DefaultView;
				dlOrderList.DataBind();
			}
			catch(Exception err)
			{
				throw new Exception(err.Message);
			}
			finally
			{
				objConn.Close();
			}
				
		}
		//在订单中选择特定项以查看详细信息
		private void dlOrderList_ItemCommand(object source, System.Web.UI.WebControls.DataListCommandEventArgs e)
		{
			// Only the "select" command is handled; other command names leave the page unchanged.
			if(e.CommandName=="select")
			{
				dlOrderList.SelectedIndex=e.Item.ItemIndex;
				// The clicked row's key is used as the orderID for the lookup.
				string orderid=dlOrderList.DataKeys[e.Item.ItemIndex].ToString();

				// Of this row, only serverType is read.
				string sql="select orderID,cusID,proID,proName,serverType,proPrice,subMoney,kt from orderShop where orderID=@orderid";
				OleDbConnection objConn=new OleDbConnection(connStr);
				OleDbCommand cmd=new OleDbCommand(sql,objConn); 
				cmd.Parameters.Add("@orderid",orderid);

				try
				{
					objConn.Open();
					OleDbDataReader dr=cmd.ExecuteReader();
					// When no order matches, no redirect is made.
					if(dr.Read())//转到该订单的详细信息
						Response.Redirect("orderDetail.aspx?orderid="+orderid+"&type="+Server.UrlEncode(dr["serverType"].ToString()));

				}
				catch(Exception err)
				{
					throw new Exception(err.Message);
				}
				finally
				{
					objConn.Close();
				}

			}
		}

		/// <summary>
		/// Unfiltered variant: every order row, without serverType.
		/// </summary>
		private void BindOrder()
		{
			
			//定义连接数据库，取值字段、将值填充到数据集的数据库字符串
			string sql="select orderID,cusID,proName,proMoney,proCount,proID from orderShop ";
			OleDbConnection objConn=new OleDbConnection(connStr);
			OleDbDataAdapter objAdapter=new OleDbDataAdapter(sql,objConn);
			DataSet objDataSet=new DataSet("ds");
			try
			{
				//打开连接，填充数据集，绑定数据
				objConn.Open();
				objAdapter.Fill(objDataSet);
				dlOrderList.DataSource=objDataSet.Tables[0].DefaultView;
				dlOrderList.DataBind();
			}
			catch(Exception err)
			{
				throw new Exception(err.Message);
			}
			finally
			{
				objConn.Close();
			}
				
		}

		/// <summary>
		/// MapPath turns the zkData app setting into a physical path to the database file.
		/// </summary>
		string connStr="Provider=Microsoft.Jet.OLEDB.4.0;Data Source="+ HttpContext.Current.Server.MapPath(System.Configuration.ConfigurationSettings.AppSettings["zkData"]); 

	}
}
