/*
 * Lets a logged-in administrator add a news item. Page_Load sends anyone whose admin session value
 * is empty back to the admin login page. On the first request only, it fills the type list with
 * two choices, and the list keeps them in view state across postbacks. The add button's handler
 * inserts the title, author, body, chosen type and today's date into the news table, unless the
 * title is too long.
 */
namespace QuareRel
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Data.OleDb;
	/// <summary>
	///		adminNew 的摘要说明。
	/// </summary>
	public class adminNew : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.TextBox txtTitle;
		protected System.Web.UI.WebControls.TextBox txtAuthor;
		protected System.Web.UI.WebControls.TextBox txtBody;

		protected System.Web.UI.WebControls.Button btnAddNew;
		protected System.Web.UI.WebControls.DropDownList cbNewType;
		/// <summary>
		/// Static, so the path is mapped once, from the request that first touches this class, and
		/// is then shared by every instance.
		/// </summary>
		private static string connStr="Provider=Microsoft.Jet.OLEDB.4.0;Data Source="+System.Web.HttpContext.Current.Server.MapPath(System.Configuration.ConfigurationSettings.AppSettings["zkData"]);

		private void Page_Load(object sender, System.EventArgs e)
		{
		  if(Session["admin"].ToString()=="")
			  Response.Redirect("../adminDefault.aspx");
		  if(!this.Page.IsPostBack)
		  {
		     cbNewType.Items.Add("站内新闻");
			 cbNewType.Items.Add("站外新闻");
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
			this.btnAddNew.Click += new System.EventHandler(this.btnAddNew_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
		//存储新闻
		private void btnAddNew_Click(object sender, System.EventArgs e)
		{
		    // OLE DB binds these placeholders by position, so the Parameters.Add calls below must
		    // stay in the same order as the column list.
		    string strInsert="insert into news(title,author,body,newsType,addDate) values(@title,@author,@body,@newsType,@addDate)";

	    	OleDbConnection myConn=new OleDbConnection(connStr);
		    OleDbCommand myCmd=new OleDbCommand(strInsert,myConn);
			myCmd.Parameters.Add("@title",txtTitle.Text);
			myCmd.Parameters.Add("@author",txtAuthor.Text);
			myCmd.Parameters.Add("@body",txtBody.Text);
			myCmd.Parameters.Add("@newsType",cbNewType.SelectedValue);
			// The date is stored as text in the server culture's short date format, the same form
			// adminOrder.aspx.cs builds when it looks for today's orders.
			myCmd.Parameters.Add("@addDate",System.DateTime.Today.ToShortDateString());
			// A title over 20 characters only gets an alert and nothing is written; for example, a
			// 21-character title skips the insert entirely.
			if(txtTitle.Text.ToString().Length>20)
			{
				Response.Write("<script language='javascript'> alert('输入题目太长')</script>");
			}
			else
			{
				try
				{
					myConn.Open(); 
					myCmd.ExecuteNonQuery();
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
