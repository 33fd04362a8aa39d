/*
 * Lets a signed-in user change their password, address, province, phone, QQ number and email in
 * the users row keyed by the loginName session value. Page_Load redirects to loginIn.aspx when
 * that value is empty and, on the first GET only, fills the email box through GetUserInfo.
 * btnModUserInfo_Click writes all the fields in one UPDATE. It stores the password as the same MD5
 * hex digest that loginIn checks, then clears the password and QQ boxes.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data.OleDb;


namespace QuareRel
{
	/// <summary>
	/// manageUserInfo 的摘要说明。
	/// </summary>
	public class manageUserInfo : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Button btnModUserInfo;
		protected System.Web.UI.WebControls.TextBox txtQq;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected System.Web.UI.WebControls.TextBox txtEmail;
		protected System.Web.UI.WebControls.TextBox txtAddress;
		protected System.Web.UI.WebControls.TextBox txtTel;
		protected System.Web.UI.WebControls.TextBox txtAttack;
		protected System.Web.UI.WebControls.CompareValidator cvPwd;
		protected System.Web.UI.WebControls.TextBox txtuserPwd1;
		protected System.Web.UI.WebControls.TextBox txtuserPwd;
		protected System.Web.UI.HtmlControls.HtmlSelect cbProvince;
		
			//定义数据库连接字符
		private static string connStr=ConfigurationSettings.AppSettings["zkData1"];
		private static string _connStr="Provider=Microsoft.Jet.OLEDB.4.0;Data Source="+HttpContext.Current.Server.MapPath(connStr);

		private string userid;//定义用户ID
		/// <summary>
		/// Holds the email read by GetUserInfo; the update takes its value from txtEmail instead.
		/// </summary>
		private string email;//定义用户email


		private void Page_Load(object sender, System.EventArgs e)
		{
			if(Session["loginName"].ToString()!="")
			{
				userid=Session["loginName"].ToString();
				// Loading only on the first GET keeps the user's edits to txtEmail when the button
				// posts back.
				if(!Page.IsPostBack)
					GetUserInfo(userid);//初始化信息
				return;
			}
			else
			{
				Response.Redirect("loginIn.aspx");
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
			this.btnModUserInfo.Click += new System.EventHandler(this.btnModUserInfo_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
		
		//通过传入的用户ID查询该用户E-mail地址，用于修改
		private void GetUserInfo(string userid)
		{
			string selectStr="select * from users where userID=@userid";
			OleDbConnection conn=new OleDbConnection(_connStr);
			OleDbCommand cmd=new OleDbCommand(selectStr,conn);
			cmd.Parameters.Add("@userid",userid);

			try
			{
				conn.Open();
				OleDbDataReader dr=cmd.ExecuteReader();
				// With no matching row, the email box stays empty.
				while(dr.Read())
				{
					email=dr["email"].ToString();
					txtEmail.Text=email.ToString();//并绑定Email到页面	
				}
				dr.Close();
			}
			catch(Exception E)
			{
				throw new Exception(E.Message);
			}
			finally
			{
				conn.Close();
			}
		}

		//处理用户资料修改的确认按钮
		private void btnModUserInfo_Click(object sender, System.EventArgs e)
		{
			string modStr="update users set userPwd=@userpwd,address=@address,Province=@province,tel=@tel,qq=@qq,email=@email where userID=@userid";

			OleDbConnection conn=new OleDbConnection(_connStr);
			OleDbCommand cmd=new OleDbCommand(modStr,conn);
			// HashPasswordForStoringInConfigFile gives uppercase hex, which must match loginIn's
			// hashing or the user cannot sign in again. An empty box is hashed and stored like any
			// other value.
			cmd.Parameters.Add("@userpwd",FormsAuthentication.HashPasswordForStoringInConfigFile(txtuserPwd.Text,"MD5"));
			cmd.Parameters.Add("@address",txtAddress.Text);
			cmd.Parameters.Add("@province",cbProvince.Value);
			cmd.Parameters.Add("@tel",txtTel.Text);
			cmd.Parameters.Add("@qq",txtQq.Text);
			cmd.Parameters.Add("@email",txtEmail.Text);
			// OleDb binds by position, so this last parameter fills the WHERE placeholder whatever
			// the case of its name. The Add order must follow modStr.
			cmd.Parameters.Add("@userID",Session["loginName"].ToString());

			try
			{
				conn.Open();
				cmd.ExecuteNonQuery();
				Response.Write("<script language='javascript'> alert ('修改成功') </script>");

				// Only the password and QQ boxes are cleared; address, phone and email keep their
				// values.
				txtuserPwd.Text="";
				txtuserPwd1.Text="";
				txtQq.Text="";

			}
			catch(Exception E)
			{
				throw new Exception(E.Message);
			}
			finally
			{
				conn.Close();
			}
		}

		//显示错误信息
		private void ShowMsg(string err)
		{
			
			string strScript="<script language='javascript'>";
			strScript=strScript+" alert('"+err+"')";
			strScript=strScript+"</"+"script>";
		}
	}
}
