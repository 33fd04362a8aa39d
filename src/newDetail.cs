/*
 * Shows one news article chosen by the newid query-string value, plus links to up to six articles.
 * Page_Load runs both binders only on the first GET; on postbacks the labels and list keep their
 * values through view state.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;

namespace QuareRel
{
	/// <summary>
	/// newDetail 的摘要说明。
	/// 显示发布的新闻内容页
	/// </summary>
	public class newDetail : System.Web.UI.Page
	{
	
		protected System.Web.UI.WebControls.Label lbDate;
		protected System.Web.UI.WebControls.Label lbBody;
		protected System.Web.UI.WebControls.Label lbAuthor;
		protected System.Web.UI.WebControls.Label lbTopic;
		protected System.Web.UI.WebControls.DataList dlNewList;
 private string connStr=@"Provider="+"Microsoft.Jet.OLEDB.4.0;"+
                              "Data Source="+System.Web.HttpContext.Current.Server.MapPath(System.Configuration.ConfigurationSettings.AppSettings["zkData1"]);
                              
             
		private string newid;


		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(!this.Page.IsPostBack)
			{
				newid=Request.QueryString["newid"];

				bindNews(newid);
				bindNewsList();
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
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void bindNews(string newid)
		{
			
            string testSql="select * from news where ID=@newid";
			
			OleDbConnection myConnection=new OleDbConnection(connStr);
            OleDbCommand myCommand=new OleDbCommand(testSql,myConnection);
            myCommand.Parameters.Add("@newid",newid);
			try
			{
			   myConnection.Open();
			    OleDbDataReader myReader=myCommand.ExecuteReader();
               // If the ID matches no row, the labels keep whatever text the markup gave them. If
               // several rows match, the last one wins.
               while(myReader.Read())
			   {
			   lbTopic.Text=myReader["title"].ToString();
				lbDate.Text=myReader["addDate"].ToString();
				lbBody.Text=myReader["body"].ToString();
				lbAuthor.Text=myReader["author"].ToString();
			}
			}
			catch(Exception ee)
			{
			  throw new Exception(ee.Message);
			}
			finally
			{
			 myConnection.Close();
			}
		}

		private void bindNewsList()
		{
			// There is no ORDER BY, so which six rows come back is left to the database.
			string testSql="select top 6 ID,title from news ";
			
			OleDbConnection myConnection=new OleDbConnection(connStr);
			OleDbCommand myCommand=new OleDbCommand(testSql,myConnection);
			try
			{
				myConnection.Open();
				OleDbDataReader myReader=myCommand.ExecuteReader();
				// A data reader can be bound directly because DataBind reads through it once while
				// the connection is still open. The finally block closes the connection only after
				// binding.
				this.dlNewList.DataSource=myReader;
				this.dlNewList.DataBind();
			}
			catch(Exception ee)
			{
				throw new Exception(ee.Message);
			}
			finally
			{
				myConnection.Close();
			}
		}
 
}
}
