/*
 * Lists all news items in a DataGrid with a checkbox on each row and handles two grid commands.
 * CheckAll ticks every row's CheckBox1. Delete walks the rows, deletes each ticked item by the ID
 * shown in its second cell through the static DeleteNews, and then redirects back so the page
 * reloads the list. Page_Load sends users with an empty admin session value to the login page.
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
	///		adminNewManage 的摘要说明。
	/// </summary>
	public class adminNewManage : System.Web.UI.Page
	{
		/// <summary>
		/// Static, so the path is mapped once, from the first request that uses this class; it also
		/// serves the static DeleteNews.
		/// </summary>
		private static string connStr="Provider=Microsoft.Jet.OLEDB.4.0;Data Source="+System.Web.HttpContext.Current.Server.MapPath(System.Configuration.ConfigurationSettings.AppSettings["zkData"]);

		protected System.Web.UI.WebControls.DataGrid dgNewList;
		private string id="";
		private void Page_Load(object sender, System.EventArgs e)
		{
			if(Session["admin"].ToString()=="")
				Response.Redirect("../adminDefault.aspx");
			if(!this.Page.IsPostBack)
					newBind();
			
		}
	//绑定所有新闻
		private void newBind()
		{
			string strSelect="select * from news";
			OleDbConnection myConn=new OleDbConnection(connStr);
			// The adapter is built from the connection string itself, so Fill works with its own
			// connection.
			OleDbDataAdapter myCmd=new  OleDbDataAdapter(strSelect,connStr);
			DataSet ds=new DataSet("ds");
			try
			{
				myConn.Open();
				myCmd.Fill(ds);
				this.dgNewList.DataSource=ds;
				this.dgNewList.DataBind();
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

		public void  btnCheckAll_Click()
		{
			CheckBox  ck=new CheckBox();
			int i;
			int length=dgNewList.Items.Count;
			for(i=0;i<length;i++)
			{		
				// Each row must hold a CheckBox1 in its first cell; a row without one would make
				// the next line throw.
				ck=(CheckBox) dgNewList.Items[i].Cells[0].FindControl("CheckBox1");
				ck.Checked=true;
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
			this.dgNewList.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgNewList_ItemCommand);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

	//处理事件
		private void dgNewList_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			if(e.CommandName=="CheckAll")
			{
				btnCheckAll_Click();
			}

			// These are separate ifs, not else-if, but the two command names differ, so at most
			// one handler runs.
			if(e.CommandName=="Delete")
				btnDelete_Click();
		}
		public static  void DeleteNews(string id)//删除新闻
		{
			string strDelete="Delete  * from news Where ID=@id";
			OleDbConnection  myConn=new OleDbConnection(connStr);
			OleDbCommand myCmd=new OleDbCommand(strDelete,myConn);
			// The ID is passed as the cell's text string and bound to the single placeholder.
			myCmd.Parameters.Add("@id",id);
			try
			{
				myConn.Open();
				myCmd.ExecuteNonQuery();		
			}
			catch(OleDbException ex)
			{
				throw new Exception(ex.Message);
			}
			finally
			{
				myCmd.Dispose();
				myConn.Close();
			}
		}
		private void btnDelete_Click()
		{
			CheckBox ck=new CheckBox();
			System.Text.StringBuilder sb=new System.Text.StringBuilder ();
			int i;
			int length=dgNewList.Items.Count;
			for(i=0;i<length;i++)
			{		
				ck=(CheckBox) dgNewList.Items[i].Cells[0].FindControl("CheckBox1");
				if(ck.Checked)
				{
					// The ID is read from the second cell's text, so that column must show the
					// news ID.
					sb.Append(dgNewList.Items[i].Cells[1].Text.Trim());
					// Checked IDs 3 and 7 build 3','7',' here, while the deletion itself happens
					// row by row through DeleteNews, with one connection each.
					sb.Append("','");
					DeleteNews(dgNewList.Items[i].Cells[1].Text.Trim());
				}
			}
				 id=sb.ToString();
			try
			{
					// The redirect makes the browser request the page again, so the reloaded grid
					// no longer lists the deleted items.
					Response.Redirect("adminNewManage.aspx");
				newBind();
				}
				catch(Exception ex)
				{
                    throw new Exception(ex.Message);
				}
			
		}
	}
}
