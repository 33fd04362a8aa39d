/*
 * Home page that, on every request including postbacks, binds up to seven news rows, up to seven
 * recommended dnsInfo rows (tj true) and up to seven dnsInfo rows to three DataLists. Load runs
 * before click handlers, so a login postback rebinds all three lists first. The login button
 * checks the trimmed user name and the MD5 hash of the password against the users table. It
 * redirects either to userCenter.aspx with the session set or back to loginIn.aspx.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.OleDb;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.Security;
namespace QuareRel
{
	/// <summary>
	/// WebForm1 的摘要说明。
	/// </summary>
	public class WebForm1 : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.DataList dgNews;
		protected System.Web.UI.WebControls.ImageButton btnLogin;
		protected System.Web.UI.WebControls.ImageButton btnCancel;
		protected System.Web.UI.WebControls.TextBox txtUserName;
		protected System.Web.UI.WebControls.TextBox txtPassword;
		protected System.Web.UI.HtmlControls.HtmlInputText Text1;
		protected System.Web.UI.WebControls.DataList dlHostList1;
		protected System.Web.UI.WebControls.DataList dlHostList;
		string connStr=@"Provider=Microsoft.Jet.OLEDB.4.0;Data Source="+System.Web.HttpContext.Current.Server.MapPath(System.Configuration.ConfigurationSettings.AppSettings["zkData1"]);

		private void Page_Load(object sender, System.EventArgs e)
		{

			bindNew();
			BindHost();
			BindHost1();
		}
		private void bindNew()
		{
			// With no ORDER BY, which seven rows Jet returns is not fixed.
			string strNew="select top 7 *from news";
			OleDbConnection conn=new OleDbConnection(connStr);
			OleDbDataAdapter cmmd=new OleDbDataAdapter(strNew,conn);	
			DataSet ds=new DataSet("ds");
			try
			{
				conn.Open();
				cmmd.Fill(ds);
				// When the source is a DataSet and no DataMember is set, the DataList binds the
				// first table.
				dgNews.DataSource = ds;
				this.dgNews.DataBind(); 
			}
			catch(Exception ex)
			{
				throw new Exception(ex.Message);
			}finally
			{
				conn.Close();
			}
		}
		private void BindHost1()
		{
			string sqlstr="select top 7 *from dnsInfo";
			OleDbConnection conn=new OleDbConnection(connStr);
			OleDbDataAdapter cmmd=new OleDbDataAdapter(sqlstr,conn);
			DataSet ds=new DataSet("ds");
			try
			{
				conn.Open();
				cmmd.Fill(ds);
				dlHostList1.DataSource = ds.Tables[0].DefaultView;
				this.dlHostList1.DataBind(); 
			}
			catch(Exception ex)
			{
				throw new Exception(ex.Message);
			}finally
			{
				conn.Close();
			}
		}

		private void BindHost()
		{
			string sqlstr="select top 7 *from dnsInfo where tj=@tj";
			OleDbConnection conn=new OleDbConnection(connStr);
			OleDbDataAdapter cmmd=new OleDbDataAdapter(sqlstr,conn);
			// true fills the tj placeholder, so only rows with tj set are shown.
			cmmd.SelectCommand.Parameters.Add("@tj",true);
			DataSet ds=new DataSet("ds");
			try
			{
				conn.Open();
				cmmd.Fill(ds);
				dlHostList.DataSource = ds.Tables[0].DefaultView;
				this.dlHostList.DataBind(); 
			}
			catch(Exception ex)
			{
				throw new Exception(ex.Message);
			}finally
			{
				conn.Close();
			}
		}
		private void bindFriend()
		{
		}

		private string EncryptPwd(string password)
		{
			return FormsAuthentication.HashPasswordForStoringInConfigFile(password,"MD5");
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web  窗体设计器所必需的。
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
			this.btnLogin.Click += new System.Web.UI.ImageClickEventHandler(this.btnLogin_Click);
			this.btnCancel.Click += new System.Web.UI.ImageClickEventHandler(this.btnCancel_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
		
		private void btnLogin_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			string password = EncryptPwd(txtPassword.Text);
			string SQLstr="select userID from users where userID=@userID and userPwd=@userPwd";
			OleDbConnection Conn=new OleDbConnection(connStr);	//连接到access		
			OleDbCommand Comm= new OleDbCommand(SQLstr,Conn);
			// The name is trimmed so that surrounding spaces do not block a match; the password is
			// not trimmed.
			Comm.Parameters.Add("@userID",txtUserName.Text.Trim());
			Comm.Parameters.Add("@userPwd",password);
			try
			{
				Conn.Open();
				OleDbDataReader dr= Comm.ExecuteReader();
				if(dr.Read())
				{
					txtUserName.Text="";
					txtPassword.Text="";
					// The session keeps the userID as stored in the row, and dealCart uses that
					// value as the cusID key.
					Session["loginName"]= dr["userID"].ToString() ;
					Response.Redirect("userCenter.aspx");
				}
				else
					Response.Redirect("loginIn.aspx");
				// Both branches redirect before this line, and the redirect's thread abort passes
				// through the catch below while finally closes the connection.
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

		private void btnCancel_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			txtUserName.Text="";
			txtPassword.Text="";
		}
	}
}
