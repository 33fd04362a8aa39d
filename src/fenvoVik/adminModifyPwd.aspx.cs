/*
 * Changes the logged-in administrator's password. On the button click, the current admin name is
 * read from the session and the old password entered is hashed. Detect compares that hash with the
 * stored one, and only on a match is the admin row's userPassword set to the hash of the new
 * password; a mismatch only shows an alert.
 */
namespace QuareRel.fenvoVik
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Data.OleDb;
	/// <summary>
	///		adminModifyPwd 的摘要说明。
	/// </summary>
	public class adminModifyPwd : System.Web.UI.Page
	{
		//数据库链接字符
		private string connStr="Provider=Microsoft.Jet.OLEDB.4.0;Data Source="+System.Web.HttpContext.Current.Server.MapPath(System.Configuration.ConfigurationSettings.AppSettings["zkData"]);

		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.TextBox txtOldPwd;
		protected System.Web.UI.WebControls.TextBox txtNewPwd;
		protected System.Web.UI.WebControls.Button btnModifyPwd;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		private string userid;

		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!this.Page.IsPostBack)
				userid=Session["admin"].ToString();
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
			this.btnModifyPwd.Click += new System.EventHandler(this.btnModifyPwd_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
		//修改密码
		private void btnModifyPwd_Click(object sender, System.EventArgs e)
		{
			// Read again on every click because the userid set in Page_Load does not survive to
			// the postback; Detect relies on this assignment happening first.
			userid=Session["admin"].ToString();//本次请求的管理员
			//验证旧密码
			string oldpwd=EncryptPwd(txtOldPwd.Text);
			string strUpdate="update admin set userPassword =@oldpwd where userName=@admin";
			OleDbConnection myConn=new OleDbConnection(connStr);
			OleDbCommand myCmd=new OleDbCommand(strUpdate,myConn);
			// Placeholders bind by position, so the first one, though named oldpwd, receives the
			// hash of the new password and the second receives the admin name.
			myCmd.Parameters.Add("@oldpwd",EncryptPwd(txtNewPwd.Text));
			myCmd.Parameters.Add("@admin",userid);
			if( ! Detect(oldpwd))
			{
				Response.Write("<script language='javascript'> alert('请确认旧密码') </script>");
				return;
			}			
			else
			{
				try
				{
					myConn.Open();
					myCmd.ExecuteNonQuery();
					Response.Write("<script language='javascript'> alert('修改成功') </script>");
					// Both boxes are emptied only after the update succeeds.
					txtOldPwd.Text="";
					txtNewPwd.Text="";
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
		/// <summary>
		/// 密码加密
		/// </summary>
		/// <param name="password"></param>
		/// <returns></returns>
		private string  EncryptPwd(string password)
		{
			// MD5 through FormsAuthentication returns a hex string, which is the form compared
			// with the stored userPassword.
			return System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(password,"MD5");

		}
		/// <summary>
		/// 检测旧密码
		/// </summary>
		/// <param name="oldpwd">旧密码</param>
		/// <returns></returns>
		private bool Detect(string oldpwd)
		{
			string savedPwd="";
			string strSelect="select userPassword from admin where userName=@userid";
			OleDbConnection myConn=new OleDbConnection(connStr);
			OleDbCommand myCmd=new OleDbCommand(strSelect,myConn);
			// Bound by position to the single placeholder, so the name given here does not matter;
			// the value comes from the userid field.
			myCmd.Parameters.Add("@username",userid);
			myConn.Open();  
			OleDbDataReader myReader=myCmd.ExecuteReader();
			// The last matching row's password wins; with no row, savedPwd stays empty and the
			// comparison below fails.
			while(myReader.Read())
			{
				savedPwd=myReader["userPassword"].ToString();
			}
			myConn.Close();
			// An exact, case-sensitive string comparison of the two hashes.
			if(oldpwd!=savedPwd)
				return false;
			else
				return true;
		}
	}
}
