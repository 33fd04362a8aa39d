/*
 * Lets a signed-in user report a payment by inserting a row into the bank table. On the first GET,
 * the page checks the loginName session value, redirects to loginIn.aspx when it is empty, and
 * otherwise prefills the name and email boxes from the matching users row. btnSubmit_Click checks
 * that the amount is a whole number, inserts the login name together with the form values, then
 * clears most boxes and shows a success alert.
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
	/// manageUserBank 的摘要说明。
	/// </summary>
	public class manageUserBank : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Button btnSubmit;
		protected System.Web.UI.WebControls.TextBox txtSendType;
		protected System.Web.UI.WebControls.TextBox txtMoney;
		protected System.Web.UI.WebControls.TextBox txtDate;
		protected System.Web.UI.WebControls.TextBox txtEmail;
		protected System.Web.UI.WebControls.TextBox txtUserName;
		/// <summary>
		/// Holds the users.name value last read by GetUserInfo.
		/// </summary>
		private string name;

			//定义数据库连接字符
		private static string connStr=ConfigurationSettings.AppSettings["zkData1"];
		private static string _connStr="Provider=Microsoft.Jet.OLEDB.4.0;Data Source="+HttpContext.Current.Server.MapPath(connStr);

		private string userid;


		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!this.IsPostBack)
			{
				if(Session["loginName"].ToString()!="")
				{
					userid=Session["loginName"].ToString();
					GetUserInfo(userid);
				}
				else
				{
					Response.Redirect("loginIn.aspx");
				}
			}
		}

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
				// If the user has no row, both boxes stay empty; with several rows, the last one
				// wins.
				while(dr.Read())
				{
					name=dr["name"].ToString();
					txtUserName.Text=name.ToString();
					txtEmail.Text=dr["email"].ToString();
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
			// Convert.ToString returns an empty string for a missing session value, so this line
			// does not throw there.
			userid=Convert.ToString(Session["loginName"]);
			string insertStr="insert into bank(userID,cName,email,inMoney,sendType,sendDate) values(@userID,@cName,@email,@inMoney,@sendType,@sendDate)";
			int inMoney;
			// TryParse rejects text that is not a whole number. "100" gives 100, while "12.5" or
			// an empty box shows the alert and inserts nothing.
			if(!int.TryParse(txtMoney.Text,out inMoney))
			{
				Response.Write("<script language='javascript'> alert('请输入正确的金额') </script>");
				return;
			}
			OleDbConnection conn=new OleDbConnection(_connStr);
			OleDbCommand cmd=new OleDbCommand(insertStr,conn);
			// OleDb binds by position, so these Add calls must follow the column order in
			// insertStr.
			cmd.Parameters.Add("@userID",userid);
			cmd.Parameters.Add("@cName",txtUserName.Text);
			cmd.Parameters.Add("@email",txtEmail.Text);
			cmd.Parameters.Add("@inMoney",inMoney);
			cmd.Parameters.Add("@sendType",txtSendType.Text);
			// sendDate is passed as the box's text, without parsing.
			cmd.Parameters.Add("@sendDate",txtDate.Text);

			try
			{
				conn.Open();
				cmd.ExecuteNonQuery();
				Response.Write("<script language='javascript'> alert('提交成功') </script>");

				// The email box stays filled after a successful submit; the other boxes are
				// cleared.
				txtDate.Text="";
				txtMoney.Text="";
				txtSendType.Text="";
				txtUserName.Text="";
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
	}
}
