/*
 * A side-panel user control that shows either a login form or the signed-in user's account
 * summary. On the first GET it checks the session login name. When the name is present, it fills
 * the name, balance and level labels from users and totals the user's dnsShop prices, both all and
 * paid. When the name is empty, it shows only the login panel. The login button hashes the
 * password and looks up a matching users row. On a match it stores the user ID in the session,
 * writes a one-hour cookie and redirects to userCenter.aspx; a failed match redirects to
 * loginIn.aspx.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;

namespace QuareRel.zkModule
{
	/// <summary>
	/// ucLeftForm 的摘要说明。
	/// </summary>
	public class ucLeftForm : System.Web.UI.UserControl
	{
	
		private string connStr=@"Provider="+"Microsoft.Jet.OLEDB.4.0;"+
                              "Data Source="+System.Web.HttpContext.Current.Server.MapPath(System.Configuration.ConfigurationSettings.AppSettings["zkData1"]);
		private string userID;
		protected System.Web.UI.WebControls.Panel plReg;
		protected System.Web.UI.WebControls.Panel plUserInfo;
		protected System.Web.UI.WebControls.ImageButton btnCancel;
		protected System.Web.UI.WebControls.ImageButton txtLogin;
		protected System.Web.UI.WebControls.TextBox txtUserPwd;
		protected System.Web.UI.WebControls.TextBox txtUserName;
		protected System.Web.UI.WebControls.Label lbUserMoney;
		protected System.Web.UI.WebControls.Label lbUserLevel;
		protected System.Web.UI.WebControls.Label lbUserName;
		protected System.Web.UI.WebControls.Panel plUserManage;
		protected System.Web.UI.WebControls.Label lbAll;
		protected System.Web.UI.WebControls.Label lbJkuan;
		private int allMoney=0;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
		   if (!this.Page.IsPostBack)//判断是否处于连续的post状态
		   { 
		   // The check relies on loginName holding a string; an empty one shows the login panel
		   // instead of the account summary.
		   if(Session["loginName"].ToString() != "")
		   { 
			   lbUserName.Text=Session["loginName"].ToString();
         	   // Set before the helpers run, because getUserInfo and both totals read this field.
         	   userID=Session["loginName"].ToString();
           getUserInfo();
		   GetAllMoney(userID);
          	 GetPaidMoney(userID);
          	plReg.Visible=false;
			plUserInfo.Visible=true;
			plUserManage.Visible=true;

		   }
		   else
		   {
          plReg.Visible=true;
			plUserInfo.Visible=false;
			plUserManage.Visible=false;

		  }
	} //是否回发
}

	   private void getUserInfo()
		{
			string testSql="select * from users where userID=@userID";
			
			OleDbConnection myConnection=new OleDbConnection(connStr);
			OleDbCommand myCommand=new OleDbCommand(testSql,myConnection);
			myCommand.Parameters.Add("@userID",userID);
			try
			{
				myConnection.Open();
				OleDbDataReader myReader=myCommand.ExecuteReader();
				 // With no matching row the labels keep their markup text; if several rows match,
				 // the last row's values remain.
				 while(myReader.Read())
				 {
					lbUserMoney.Text=myReader["allMoney"].ToString();
					lbUserLevel.Text=myReader["dlLevel"].ToString();
				 }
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
		private void GetAllMoney(string userid)
		{
			// SUM over no rows gives a database null, which ToString turns into an empty label.
			string testSql="select sum( proPrice) from dnsShop where userID=@userid";
						OleDbConnection myConnection=new OleDbConnection(connStr);
						OleDbCommand myCommand=new OleDbCommand(testSql,myConnection);
						// Binds the userID field rather than the parameter; Page_Load sets both to
						// the same session value.
						myCommand.Parameters.Add("@userid",userID);
				try
						{
							myConnection.Open();
							lbAll.Text=myCommand.ExecuteScalar().ToString();
						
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
		private void GetPaidMoney(string userid)
		{
			bool submoney=true;
			// Counts only orders whose subMoney is true. Example: prices of 100 paid and 50 unpaid
			// give lbAll 150 and lbJkuan 100.
			string testSql="select sum(proPrice) from dnsShop where  subMoney=@submoney and userID=@userid";
						OleDbConnection myConnection=new OleDbConnection(connStr);
						OleDbCommand myCommand=new OleDbCommand(testSql,myConnection);
						// Added before userid because OleDb binds by position and subMoney comes
						// first in the WHERE clause.
						myCommand.Parameters.Add("@submoney",submoney);
						myCommand.Parameters.Add("@userid",userID);
						try
						{
							myConnection.Open();
							lbJkuan.Text=myCommand.ExecuteScalar().ToString();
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

    private string EncryptPwd(string password)
     {
		return System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(password,"MD5");
		   }
      private void createCookie()
		{
			//实例化cookie对象
			HttpCookie cookie=new HttpCookie("myCookie");
			//写入cookie名称
			cookie["name"]=this.txtUserName.Text;
			// Level and money are read from the labels, so the cookie must be written after the
			// login has filled them.
			cookie["level"]=this.lbUserLevel.Text;
			cookie["money"]=this.lbUserMoney.Text;
			DateTime currentTime=System.DateTime.Now;
			// The arguments are days, hours, minutes and seconds, so this is one hour and the
			// cookie expires an hour after login.
			TimeSpan timeSpan=new TimeSpan(0,1,0,0);
			cookie.Expires =currentTime+timeSpan ;
			Response.Cookies.Add(cookie);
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
			this.txtLogin.Click += new System.Web.UI.ImageClickEventHandler(this.txtLogin_Click);
			this.btnCancel.Click += new System.Web.UI.ImageClickEventHandler(this.btnCancel_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void txtLogin_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			string pwd=this.EncryptPwd(txtUserPwd.Text);
		
			// The stored hash is compared in the query, so the password must be hashed exactly as
			// it was at registration.
			string testSql="select * from users where userID = @userID and userPwd = @userPwd";
			
			OleDbConnection myConnection=new OleDbConnection(connStr);
			OleDbCommand myCommand=new OleDbCommand(testSql,myConnection);
			myCommand.Parameters.Add("@userID",txtUserName.Text.Trim());
			myCommand.Parameters.Add("@userPwd",pwd);
				
			try
			{
				myConnection.Open();
				OleDbDataReader myReader=myCommand.ExecuteReader();
				if(myReader.Read())
				{
				// The user ID from the row, not the typed text, becomes the session login name.
				Session["loginName"]=myReader["userID"].ToString();
				lbUserName.Text=myReader["userID"].ToString();
			    lbUserLevel.Text=myReader["dlLevel"].ToString();
				lbUserMoney.Text=myReader["allMoney"].ToString();
                 plUserInfo.Visible=true;
                 plUserManage.Visible=true;
			     plReg.Visible=false;
				//写入cookie
		  		createCookie();
				
				
				// The cookie was already added to Response.Cookies, so it is sent with the
				// redirect.
				Response.Redirect("userCenter.aspx");
				}
				else this.Page.Response.Redirect("loginIn.aspx");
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

		private void btnCancel_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			txtUserName.Text="";
			// Only empties the two login boxes; the session and cookie are not touched.
			txtUserPwd.Text="";
		}
	}
}
