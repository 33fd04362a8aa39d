/*
 * Lists the orders not yet marked as handled and lets an administrator mark one. On a first
 * request with a non-empty admin session value, BindOrder loads the orderShop rows whose kt flag
 * is false into the DataList. An item command named update sets that flag to true for the clicked
 * row's data key, shows an alert and redirects back to this page, so the list is queried again
 * without that order.
 */
namespace QuareRel.fenvoVik
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Data.OleDb ;
	/// <summary>
	///		adminDealOrder 的摘要说明。
	/// </summary>
	public class adminDealOrder : System.Web.UI.Page
	{	
		//数据库链接字符
		private string connStr="Provider=Microsoft.Jet.OLEDB.4.0;Data Source="+System.Web.HttpContext.Current.Server.MapPath(System.Configuration.ConfigurationSettings.AppSettings["zkData"]);
		protected System.Web.UI.WebControls.DataList dlOrderList;
		private string admin;
        
		private string orderid;
		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!this.Page.IsPostBack)
			{
				if(Session["admin"].ToString() !="")
				{
					admin=Session["admin"].ToString();
					BindOrder();
				}
			}
		}

		#region Web 窗体设计器生成的代码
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
			this.dlOrderList.UpdateCommand += new System.Web.UI.WebControls.DataListCommandEventHandler(this.dlOrderList_UpdateCommand);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
		private void BindOrder()
		{
			bool kt=false;
			// Concatenating the bool yields the text kt=False, so only rows whose flag is still
			// false are selected.
			string strSelect="select orderID,cusID,proName,proMoney,proCount from orderShop where kt="+kt;
			OleDbConnection myConn=new System.Data.OleDb.OleDbConnection(connStr);
			OleDbDataAdapter myAdapter=new OleDbDataAdapter(strSelect,myConn);
			DataSet ds=new DataSet("ds");
			try
			{
				myConn.Open();
				myAdapter.Fill(ds);
				// Binds the default view of the first filled table; with no matching rows the
				// DataList renders no items.
				this.dlOrderList.DataSource=ds.Tables[0].DefaultView;
				this.dlOrderList.DataBind();
			}
			catch(Exception ex)
			{
				throw new Exception(ex.Message);
			}
			finally
			{
				myConn.Close();
			}
		}

		private void dlOrderList_UpdateCommand(object source, System.Web.UI.WebControls.DataListCommandEventArgs e)
		{
		}

		private void dlOrderList_ItemCommand(object source, System.Web.UI.WebControls.DataListCommandEventArgs e)
		{
			if(e.CommandName=="update")
			{
				//确认订单已经被查看
				this.dlOrderList.SelectedIndex=e.Item.ItemIndex;//取得项索引
				// The key comes from the DataList's DataKeys for the clicked item's index, so it
				// identifies the order shown in that row.
				orderid=this.dlOrderList.DataKeys[e.Item.ItemIndex].ToString();
				
				bool kt=true;
				string strUpdate="update orderShop set kt=@kt where orderID=@orderid";
				OleDbConnection myConn=new OleDbConnection(connStr);
				OleDbCommand myCmd=new OleDbCommand(strUpdate,myConn);
				// Bound by position: the first placeholder receives true and the second the order
				// ID.
				myCmd.Parameters.Add("@kt",kt);
				myCmd.Parameters.Add("@orderid",orderid);
				try
				{
					myConn.Open();
					myCmd.ExecuteNonQuery();
					Response.Write("<script language='javascript'> alert('该项服务已开通') </script>");
					// The redirect makes the browser request this page afresh, and its Page_Load
					// then rebinds the list.
					Response.Redirect("adminDealOrder.aspx");
					BindOrder();
				}
				catch(Exception ex)
				{
					throw new Exception(ex.Message);
				}
				finally
				{
					myConn.Close();
				}
			}
		}
	}
}
