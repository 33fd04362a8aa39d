/*
 * Lets a signed-in user send a question, with an e-mail address, that is stored in the problems
 * table. On the first GET, Page_Load sends anyone whose session login name is empty to
 * loginIn.aspx. The submit button inserts a row and clears both text boxes once the insert
 * succeeds.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;

namespace QuareRel
{
	/// <summary>
	/// manageUserProblem 的摘要说明。
	/// </summary>
	public class manageUserProblem : System.Web.UI.Page
	{
		
		protected System.Web.UI.WebControls.Button btnSubmit;
		protected System.Web.UI.WebControls.TextBox txtProblem;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected System.Web.UI.WebControls.TextBox txtEmail;
		protected System.Web.UI.WebControls.DataList dlReplayList;
		
        
        /// <summary>
        /// Static, so it is built once when the class is first used, from that request's MapPath,
        /// and shared by every instance.
        /// </summary>
        private static string connStr=@"Provider="+"Microsoft.Jet.OLEDB.4.0;"+
                              "Data Source="+System.Web.HttpContext.Current.Server.MapPath(System.Configuration.ConfigurationSettings.AppSettings["zkData1"]);


		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
            if (!this.Page.IsPostBack)
          {
              // Response.Redirect ends the current response, so nothing after it runs for a user
              // who is not logged in.
              if(Session["loginName"].ToString()=="")
               Response.Redirect("loginIn.aspx");//未登录，重定向到登录页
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
			this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

			private void btnSubmit_Click(object sender, System.EventArgs e)
			{
			string testSql="insert into problems(email,problem) values(@email,@problem)";
			
			OleDbConnection myConnection=new OleDbConnection(connStr);
			OleDbCommand myCommand=new OleDbCommand(testSql,myConnection);
			// OleDb matches parameters by position, so email must be added before problem to fit
			// the VALUES list.
			myCommand.Parameters.Add("@email",txtEmail.Text);
			myCommand.Parameters.Add("@problem",txtProblem.Text);
		  try
			{
				myConnection.Open();
			 myCommand.ExecuteNonQuery();
				 
				Response.Write("<script language='javascript'> alert('发送成功') </script>");
				// Cleared only after the insert and the alert have both gone through.
				txtEmail.Text="";
				txtProblem.Text="";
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

		private void BindAnswer(string userid)
		{
			string testSql="select ,subDate,replay.SubString(0,20) replay.SubString(0,20) from problems where userID=@userid";
				
			OleDbConnection myConnection=new OleDbConnection(connStr);
			OleDbDataAdapter myDataAdapter =new OleDbDataAdapter(testSql,myConnection);
			myDataAdapter.SelectCommand.Parameters.Add("@userid",userid);
				
			DataSet myDataSet=new DataSet("ds");
			try
			 {
			  myConnection.Open();
			  myDataAdapter.Fill(myDataSet);
			
				
				}//end of try
			 catch (Exception ee)
			   {
				throw new Exception(ee.Message);
				}//end of catch
			  finally 
				{
				myConnection.Close();
				}
		 }

       
	}
}
