/*
 * Checks a user name and password against the users table and, on success, records the login in
 * session state that the shop and account pages read. btnLogin_Click calls login, which hashes the
 * typed password with MD5, looks for a row matching both values, and stores that row's ID in
 * Session["ID"]. On a match, GetusersInfo reloads the row by user name into the m_ fields and id.
 * The login name and id are then written to session, and the name is shown in Label1. Errors
 * raised inside the try blocks are rethrown as a new Exception carrying only the original message.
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
	/// loginIn 的摘要说明。
	/// </summary>
	public class loginIn : System.Web.UI.Page
	{
		private static string connStr=ConfigurationSettings.AppSettings["zkData1"];//读取连接数据库字符串
		private static string _connStr="Provider=Microsoft.Jet.OLEDB.4.0;Data Source="+HttpContext.Current.Server.MapPath(connStr);
		protected System.Web.UI.WebControls.Button btnLogin;		//定义登陆按钮
		protected System.Web.UI.WebControls.Button btnRegister;		//定义提交用户注册按钮
		protected System.Web.UI.WebControls.TextBox txtusersName;	//定义用户名文本框
		protected System.Web.UI.WebControls.TextBox txtusersPwd;	//定义密码文本框
		
		/// <summary>
		/// Filled by GetusersInfo from the users row, with every value converted to a string.
		/// </summary>
		protected string m_usersID;		//定义用户ID
		protected string m_usersPwd;	//定义用户密码
		protected string m_address;		//定义用户地址
		protected string m_province;	//定义用户所在省
		protected string m_name;		//定义用户真实姓名
		protected string m_tel;			//定义用户电话
		protected string m_email;		//定义用户Email
		protected string m_qq;			//定义用户QQ
		protected string m_allMoney;	//定义用户所有金额
		protected string m_dlLevel;		//定义用户等级
		protected string m_regDate;		//定义用户注册日期
		/// <summary>
		/// name holds the typed user name and id holds the row's ID as text; both are copied into
		/// session after a successful login.
		/// </summary>
		private string name,id;			//定义名称
		protected System.Web.UI.WebControls.Label Label1;	//定义显示用户名的标签
	
		private void Page_Load(object sender, System.EventArgs e)
		{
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
			this.btnRegister.Click += new System.EventHandler(this.btnRegister_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		#region 视图控件处理函数
		/// <summary>
		/// 处理用户登陆按钮的动作函数，并把用户信息写入session变量
		/// </summary>

		private void btnLogin_Click(object sender, System.EventArgs e)
		{
			name=txtusersName.Text;//初始化用户名
			//如果数据库中存在该用户名和密码则登录
			if (login())
			{
				//如果登陆成功则把信息读入session
				try
				{
					GetusersInfo();//获取用户相关信息
					// Other pages treat Session["loginName"] as the users.userID value and
					// redirect to this page when it is empty.
					Session["loginName"]=name;//初始化session

					// Replaces the value that login stored from the same row with the string form
					// read by GetusersInfo.
					Session["ID"]=id;
					Label1.Text=name;

					if(!object.Equals(Request.Cookies["usersLogin"],null))//装饰性语句
					{

					}

				}
				catch(Exception E)
				{
					throw new Exception(E.Message);
				}
			}
			//如果用户名或者密码错误则显示错误信息
			else 
				Response.Write("<script language='javascript'>alert('用户名或者密码错误')</script>");

		}

		#endregion

		#region 程序处理函数
		/// <summary>
		/// login 函数是登陆函数
		/// </summary>

		private bool login()
		{
			string selectStr="select * from users where userID = @userID"
				+ " and userPwd = @userPwd";

			OleDbConnection conn=new OleDbConnection(_connStr);
			OleDbCommand cmd=new OleDbCommand(selectStr,conn);
			cmd.Parameters.Add("@userID",txtusersName.Text);
			// HashPasswordForStoringInConfigFile returns the MD5 digest as uppercase hex, so
			// userPwd must hold passwords in exactly that form; manageUserInfo writes them the
			// same way.
			cmd.Parameters.Add("@userPwd",FormsAuthentication.HashPasswordForStoringInConfigFile(txtusersPwd.Text,"MD5"));
			try 
			{
				conn.Open();
				OleDbDataReader dr=cmd.ExecuteReader();
				// Only the first matching row matters. The finally block closes the connection
				// even when the method returns from inside try.
				if(dr.Read())
				{
					Session["ID"]=dr["ID"];	//初始化用户ID
					return true;
				}
				else 
				{
					ShowErrMsg("用户名或者密码错误");
					return false;
				}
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



		/// <summary>
		/// GetusersInfo,查询当前用户的资料并初始化用户信息
		/// </summary>

		public  bool GetusersInfo()
		{
			string selectStr="Select * from users "
					+"Where userID=@userID";
			OleDbConnection conn=new OleDbConnection(_connStr);
			// The connection is opened before the try block, so a failure to open propagates as
			// the original exception rather than being rewrapped.
			conn.Open();
			OleDbCommand command=new OleDbCommand(selectStr,conn);
			command.Parameters.Add("@userID",txtusersName.Text);
			try
			{
				command.ExecuteNonQuery();
				
				OleDbDataReader myReader=command.ExecuteReader();
				//从DataReader中取得数据
				if(myReader.Read())
				{
					//初始化用户信息
					id=myReader["ID"].ToString();
					m_usersID=myReader["userID"].ToString();
					m_usersPwd=myReader["userPwd"].ToString();
					m_address=myReader["address"].ToString();
					m_province=myReader["province"].ToString();
					m_name=myReader["name"].ToString();
					m_tel=myReader["tel"].ToString();
					m_email=myReader["email"].ToString();
					m_qq=myReader["qq"].ToString();
					m_allMoney=myReader["allMoney"].ToString();
					m_dlLevel=myReader["dlLevel"].ToString();
					m_regDate=myReader["regDate"].ToString();

					// Returns true when a row with the typed user name exists. The finally block
					// still disposes the command and closes the connection.
					return true;
				}
				else 
					return false;
			}
			catch(Exception E)
			{
				throw new Exception(E.Message);
			}
			finally
			{
				command.Dispose();
				conn.Close();//方式内存溢出
			}
		}

		#endregion
		//用户注册按钮处理函数
		private void btnRegister_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("register.aspx");
		}
		//显示登陆错误信息
		private void ShowErrMsg(string err)
		{
			
			string strScript="<script language='javascript'>";
			strScript=strScript+" alert('"+err+"')";
			strScript=strScript+"</"+"script>";
		}
	}
}
