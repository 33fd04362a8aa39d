/*
 * Shows the signed-in member's center page with three lists of dnsInfo offerings, one per dnsType
 * category. On the first GET, Page_Load reads the login name from the session and binds each list
 * in turn. The three binders differ only in the category literal and the target DataList.
 */
using System;
using System.Drawing;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;

namespace QuareRel
{
	/// <summary>
	/// userCenter 的摘要说明。
	/// </summary>
	public class userCenter : System.Web.UI.Page
	{
	
		protected System.Web.UI.WebControls.Image Image1;
		protected System.Web.UI.WebControls.DataList dgDnsList;
		protected System.Web.UI.WebControls.DataList dgHostList;
		protected System.Web.UI.WebControls.DataList dgMailList;
        private string connStr=@"Provider="+"Microsoft.Jet.OLEDB.4.0;"+
                           "Data Source="+System.Web.HttpContext.Current.Server.MapPath(System.Configuration.ConfigurationSettings.AppSettings["zkData1"]);
                              
             
		private string userid;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(!this.Page.IsPostBack)
			{
				// A missing loginName entry makes ToString throw before any list is bound.
				userid=Session["loginName"].ToString();//获得当前会员号
				BindHostInfo();
				BindDnsInfo();
				BindMailInfo();
			}
		}
		private void BindHostInfo()
		{
			string testSql="select * from dnsInfo where dnsType=@dnstype";
					
					OleDbConnection myConnection=new OleDbConnection(connStr);

					OleDbCommand myCommand=new OleDbCommand(testSql,myConnection);
					// The category literal must match the text stored in the dnsType column for
					// any rows to appear.
					myCommand.Parameters.Add("@dnstype","虚拟主机");
					


					try
					{
						myConnection.Open();
						myCommand.ExecuteNonQuery();
						// The list binds to the reader from this second execution. DataBind walks
						// it while the connection is open, and the reader is closed before finally
						// closes the connection.
						OleDbDataReader myReader=myCommand.ExecuteReader();
						this.dgHostList.DataSource=myReader;
						this.dgHostList.DataBind();
						myReader.Close();
					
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
		private void BindDnsInfo()
		{
			
			string testSql="select * from dnsInfo where dnsType=@dnstype";
					
					OleDbConnection myConnection=new OleDbConnection(connStr);

					OleDbCommand myCommand=new OleDbCommand(testSql,myConnection);
					// The same steps as the host list, with its own category literal and dgDnsList
					// as the target.
					myCommand.Parameters.Add("@dnstype","域名注册");

					try
					{
						myConnection.Open();
						myCommand.ExecuteNonQuery();
						OleDbDataReader myReader=myCommand.ExecuteReader();
						this.dgDnsList.DataSource=myReader;
						this.dgDnsList.DataBind();
						myReader.Close();
					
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
		private void BindMailInfo()
		{
			
			//绑定企业邮局
			string testSql="select * from dnsInfo where dnsType=@dnstype";
					
					OleDbConnection myConnection=new OleDbConnection(connStr);

					OleDbCommand myCommand=new OleDbCommand(testSql,myConnection);
					// The same steps again, with its own category literal and dgMailList as the
					// target.
					myCommand.Parameters.Add("@dnstype","企业邮局");
					


					try
					{
						myConnection.Open();
						myCommand.ExecuteNonQuery();
						OleDbDataReader myReader=myCommand.ExecuteReader();
						this.dgMailList.DataSource=myReader;
						this.dgMailList.DataBind();
						myReader.Close();
					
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

}
}
