/*
 * Signs in an administrator. The typed password is hashed with MD5, and the name and hash are
 * looked up together in the admin table. A match stores the name in Session["admin"] and redirects
 * to the admin center; otherwise an alert is shown and both boxes are cleared.
 */
using System;
using System.Configuration;
using System.Data.OleDb;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.Security;
//管理员登录页面
namespace QuareRel.fenvoVik
{
	/// <summary>
	/// adminDefault 的摘要说明。
	/// </summary>
	public class adminDefault : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Button btnLogin;
		protected System.Web.UI.WebControls.TextBox txtAdminName;
		protected System.Web.UI.WebControls.TextBox txtAdminPwd;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1; 
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		string connStr=@"Provider=Microsoft.Jet.OLEDB.4.0;Data Source="+System.Web.HttpContext.Current.Server.MapPath(System.Configuration.ConfigurationSettings.AppSettings["zkData1"]);

		private void Page_Load(object sender, System.EventArgs e)
		{
			 
			// 在此处放置用户代码以初始化页面
			if(!this.IsPostBack)
			{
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
			this.btnLogin.Click += new System.EventHandler(this.btnLogin_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private string EncryptPwd(string password)
		{
			// Returns the MD5 digest as uppercase hexadecimal, so stored userPassword values must
			// be in that same form to match.
			return FormsAuthentication.HashPasswordForStoringInConfigFile(password,"MD5");
		}
		private void btnLogin_Click(object sender, System.EventArgs e)
		{
			string sPassword=EncryptPwd(txtAdminPwd.Text);

			string SQLstr="select ID from admin where userName=@userName and userPassword=@userPassword";
			OleDbConnection Conn=new OleDbConnection(connStr);	//连接到access		
			OleDbCommand Comm= new OleDbCommand(SQLstr,Conn);
			// Bound by position: the name comes first and the hash second, as in the WHERE clause.
			Comm.Parameters.Add("@userName",txtAdminName.Text);
			Comm.Parameters.Add("@userPassword",sPassword);
			try
			{
				Conn.Open();
				OleDbDataReader dr= Comm.ExecuteReader();
				// Any returned row counts as success; the ID itself is never read.
				if(dr.Read())			
				{
					Session["admin"]=txtAdminName.Text;
                    // The redirect aborts the thread; that abort passes through the catch below,
                    // and the finally block still closes the connection.
                    Response.Redirect("./fenvoVik/AdminCenter.aspx");
				}
				else
				{
					Response.Write("<script language='javascript'> alert('请确认输入的账号和密码正确')</script>");  
					txtAdminName.Text="";
					txtAdminPwd.Text="";
				}
				dr.Close();					
			}
			catch(Exception ex)
			{
				throw new Exception(ex.Message);
			}
			finally
			{
				Conn.Close();
			}
		}
	}
}
