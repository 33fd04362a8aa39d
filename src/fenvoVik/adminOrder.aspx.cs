/*
 * Shows orders to an administrator. The first request binds the orderShop rows whose buyTime
 * equals today's date, and the all-orders button rebinds the grid with every order. A first
 * request with an empty admin session value is redirected to the login page instead.
 */
namespace QuareRel.fenvoVik
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Data.OleDb;
	/// <summary>
	///		adminOrder 的摘要说明。
	/// </summary>
	public class adminOrder : System.Web.UI.Page
	{
		//数据库链接字符
		private string connStr="Provider=Microsoft.Jet.OLEDB.4.0;Data Source="+System.Web.HttpContext.Current.Server.MapPath(System.Configuration.ConfigurationSettings.AppSettings["zkData"]);		
		protected System.Web.UI.WebControls.DataGrid dgOrderList;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.WebControls.Button btnAllOrder;
		private string admin;
		
		private void Page_Load(object sender, System.EventArgs e)
		{
             // The session check runs only on the first request; postbacks skip it.
             if(!this.Page.IsPostBack)
				if(Session["admin"].ToString() !="")
				{
					admin=Session["admin"].ToString();
		            BindOrder();
				}
				 else
					Response.Redirect("../adminDefault.aspx");
		}
		//绑定当天生成订单
		private void BindOrder()
		{
			// Today's date as text in the server culture's short date format, so it matches only
			// buyTime values stored in that same text form.
			string newDate=System.DateTime.Now.ToShortDateString();
			string strSelect="select * from orderShop where buyTime=@buyTime";
			OleDbConnection myConn=new OleDbConnection(connStr);
			OleDbDataAdapter myAdapter=new OleDbDataAdapter(strSelect,myConn);
			// The single placeholder receives the date string by position.
			myAdapter.SelectCommand.Parameters.Add("@buyTime",newDate);
			DataSet ds=new DataSet("ds");
			try
			{
				myConn.Open();
				// With no orders for today, the grid shows no rows.
				myAdapter.Fill(ds);
				this.dgOrderList.DataSource=ds;
				this.dgOrderList.DataBind();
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
			this.btnAllOrder.Click += new System.EventHandler(this.btnAllOrder_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void dgOrderList_ItemCommand(object source,System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{

		}
		//绑定所有订单
		private void btnAllOrder_Click(object sender, System.EventArgs e)
		{
			// There is no filter, so every order is listed whatever its kt flag; the grid keeps
			// this data through view state until the next bind.
			string strSelect="select * from orderShop  ";
			OleDbConnection myConn=new OleDbConnection(connStr);
			OleDbDataAdapter myAdapter=new OleDbDataAdapter(strSelect,myConn);
			DataSet ds=new DataSet("ds");
			try
			{
				myConn.Open();
				myAdapter.Fill(ds);
				this.dgOrderList.DataSource=ds;
				this.dgOrderList.DataBind();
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
