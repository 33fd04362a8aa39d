/*
 * Shows the logged-in customer's cart rows from the dnsShop table whose subMoney flag is false,
 * shows their price total, and lets the customer remove such a row. Page_Load reads the login name
 * from Session on the first request, then calls GetUnpaidMoney and CartListBind. After a delete,
 * the item-command handler runs CartListBind again. Every query opens its own Jet OLE DB
 * connection from connStr, passes values as OleDb parameters and closes the connection in finally.
 */
namespace QuareRel
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Data.OleDb;
	public class addToCart : System.Web.UI.Page
	{		
		protected System.Web.UI.WebControls.HyperLink lkReturn;
		/// <summary>
		/// Set only during the first-request load; the item handler reads the login name from
		/// Session itself.
		/// </summary>
		string userid;
		protected System.Web.UI.WebControls.DataList dlCartList;
		protected System.Web.UI.WebControls.Label lbAllSeilMoney;
		protected System.Web.UI.WebControls.Button btnBuy;
		protected System.Web.UI.WebControls.Button btnSeil;
		
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Binding happens only on the first request, so a postback such as an item command
			// does not rebind the list before its handler runs.
			if(!Page.IsPostBack)
			{
				//这个应用系统设置为，只有用户登录了的才可以浏览该页面，所以如果使用户名不为空的话，就取得该值
				if(Session["loginName"].ToString()!="")
				{
					userid=Session["loginName"].ToString();//将用户的登录名赋给id值
					
					GetUnpaidMoney(userid);//绑定总的闲置金额
				
					CartListBind(userid);//绑定服务列表
				}
				else//否则跳到登录页面
					Response.Redirect("loginIn.aspx");
			}
		}

		//功能：根据用户编号Id，显示该用户购物车中的东西
		private void CartListBind(string userid)
		{
			OleDbConnection objConn=new OleDbConnection(connStr);
			// OleDb binds parameters by position and ignores their names, so the first value added
			// fills cusID and the second fills subMoney.
			string sql="select proID,proName,serverType,proPrice,subMoney from dnsShop where cusID=@userid and subMoney=@submoney";
			OleDbDataAdapter objAdapter=new OleDbDataAdapter(sql,objConn);
			objAdapter.SelectCommand.Parameters.Add("@cusID",userid);
			// false limits the list to rows whose subMoney flag is false, the same flag
			// GetUnpaidMoney filters on.
			objAdapter.SelectCommand.Parameters.Add("@submoney",false);
			DataSet objDataSet=new DataSet("ds");
			//如果用户不为空的话
			if(Session["loginName"].ToString()!="")
			{
				try
				{
					objConn.Open();
					objAdapter.Fill(objDataSet);
					dlCartList.DataSource=objDataSet.Tables[0].DefaultView;
					dlCartList.DataBind();
				}
				catch(Exception err)
				{
					// Rethrowing this way keeps only the message, not the original exception type
					// or stack trace.
					throw new Exception(err.Message);
				}
				finally
				{
					objConn.Close();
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
			this.dlCartList.ItemCommand += new System.Web.UI.WebControls.DataListCommandEventHandler(this.dlCartList_ItemCommand);
			this.btnSeil.Click += new System.EventHandler(this.btnSeil_Click);
			this.btnBuy.Click += new System.EventHandler(this.btnBuy_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}

		private void Delete()
		{
			
			
		}

		//关闭按钮
		private void btnSeil_Click(object sender, System.EventArgs e)
		{
			Response.Redirect ("dealCart.aspx");
		}

		//购买，转到用户中心，让其选择充值
		private void btnBuy_Click(object sender, System.EventArgs e)
		{
			Response.Redirect ("userCenter.aspx");
		}

		//查找还未付款的服务的值，就是列表中列出的值之和
		private void GetUnpaidMoney(string userid)
		{
			// SUM returns NULL when no row matches, so ExecuteScalar gives DBNull and the label
			// text becomes empty.
			string sql="select sum(proPrice) from dnsShop where  subMoney=@submoney and userID=@userid";
			OleDbConnection objConn=new OleDbConnection(connStr);
			OleDbCommand cmd=new OleDbCommand(sql,objConn);
			// Values are added in placeholder order: submoney first, then userid.
			cmd.Parameters.Add("@submoney",false);
			cmd.Parameters.Add("@userid",userid);
			try
			{
				objConn.Open();
				lbAllSeilMoney.Text=cmd.ExecuteScalar().ToString();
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

	
		private void dlCartList_ItemCommand(object source, System.Web.UI.WebControls.DataListCommandEventArgs e)
		{
			string userid=Session["loginName"].ToString();

			//如果返回值是删除的话
			if(e.CommandName=="delete")
			{
				dlCartList.SelectedIndex=e.Item.ItemIndex;

				// DataKeys gives the key of the clicked row, taken from the list's key field, and
				// that key is used as the proID to delete.
				string proid=dlCartList.DataKeys[e.Item.ItemIndex].ToString();

				// The cusID and subMoney=false conditions limit the delete to this user's rows
				// whose flag is false.
				string sql="delete * from dnsShop where proid=@proid and cusID=@cusID and subMoney=@submoney";
				OleDbConnection objConn=new OleDbConnection(connStr);
				OleDbCommand cmd=new OleDbCommand(sql,objConn);
				cmd.Parameters.Add("@proid",proid);
				cmd.Parameters.Add("@cusID",userid);
				cmd.Parameters.Add("@submoney",false);
				try
				{
					objConn.Open();
					cmd.ExecuteNonQuery();
					Response.Write("<script language='javascript'> alert('您确实要删除该项服务') </script>");
					// Rebinding refreshes the list after the delete; the total label is not
					// recomputed here.
					CartListBind(userid);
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
		/// Built when the page object is created: MapPath turns the zkData1 app setting into a
		/// physical path to the database file.
		/// </summary>
		string connStr="Provider=Microsoft.Jet.OLEDB.4.0;Data Source="+ HttpContext.Current.Server.MapPath(System.Configuration.ConfigurationSettings.AppSettings["zkData1"]); 
	
	}
}
