/*
 * Registers a new user in two steps. The first step checks the chosen name against the users
 * table: a taken name shows lbMessage, while a free one hides plReg, shows plRegNext and copies
 * the name into the disabled txtuserName. The second step runs once all validators pass: it
 * MD5-hashes the password, inserts the full profile, stores the name in the session as the login
 * name and redirects. The reset button only empties the text boxes.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;
using System.Web.Security;

namespace QuareRel
{
	/// <summary>
	/// register 的摘要说明。
	/// </summary>
	public class register : System.Web.UI.Page
	{
		
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Button txtRepeat;
		protected System.Web.UI.WebControls.TextBox txtQq;
		protected System.Web.UI.WebControls.TextBox txtEmail;
		protected System.Web.UI.WebControls.TextBox txtAddress;
		protected System.Web.UI.WebControls.TextBox txtTel;
		protected System.Web.UI.WebControls.TextBox txtChinaName;
		protected System.Web.UI.WebControls.CompareValidator cvPwd;
		protected System.Web.UI.WebControls.TextBox txtuserPwd1;
		protected System.Web.UI.WebControls.TextBox txtuserPwd;
		protected System.Web.UI.WebControls.TextBox txtuserName;
		
		protected System.Web.UI.WebControls.Panel plRegNext;
		protected System.Web.UI.WebControls.Button btnRegPost;
		protected System.Web.UI.WebControls.Button btnNextReg;
		protected System.Web.UI.WebControls.Label lbMessage;
		protected System.Web.UI.WebControls.TextBox txtRegUserName;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Panel plReg;
		protected System.Web.UI.HtmlControls.HtmlSelect cbProvince;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator6;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator7;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator5;

       
 private string connStr=@"Provider="+"Microsoft.Jet.OLEDB.4.0;"+
                              "Data Source="+System.Web.HttpContext.Current.Server.MapPath(System.Configuration.ConfigurationSettings.AppSettings["zkData1"]);
                              
             

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
            if(!this.Page.IsPostBack)
			 {
				// The first GET shows only the name-check panel. txtuserName is disabled, so the
				// name carried into step two cannot be edited there.
				plReg.Visible=true;
				plRegNext.Visible=false;
				lbMessage.Visible=false;
				txtuserName.Enabled=false;
				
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
			this.btnNextReg.Click += new System.EventHandler(this.btnNextReg_Click);
			this.btnRegPost.Click += new System.EventHandler(this.btnRegPost_Click);
			this.txtRepeat.Click += new System.EventHandler(this.txtRepeat_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

			private void btnNextReg_Click(object sender, System.EventArgs e)
			{
			string testSql="select ID from users where userID=@userID";

			OleDbConnection myConnection=new OleDbConnection(connStr);
			OleDbCommand myCommand=new OleDbCommand(testSql,myConnection);
			myCommand.Parameters.Add("@userID",txtRegUserName.Text.Trim());
			

			try
			{
				myConnection.Open();
				OleDbDataReader myReader=myCommand.ExecuteReader();
                 // Any matching row means the name is taken; only the row's existence matters, not
                 // its ID value.
                 if(myReader.Read())
				    lbMessage.Visible=true;
				 
				 else
				 {
				
				plReg.Visible=false;
				plRegNext.Visible=true;
				// Trimmed, the same way the lookup above trimmed it, so the name checked and the
				// name inserted are the same text.
				txtuserName.Text=txtRegUserName.Text.Trim();
				 }//end of if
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

		private string EncryptPwd(string password)
		{
			// Returns the hash as an uppercase hex string. The login in ucLeftForm hashes the same
			// way, so the two must stay in step or stored passwords stop matching.
			return FormsAuthentication.HashPasswordForStoringInConfigFile(password,"MD5");
	   }

        private void btnRegPost_Click(object sender, System.EventArgs e)
        {
		   string userPwd=this.EncryptPwd(txtuserPwd.Text);
			
			     // IsValid is true only when every validator on the page has passed on the server,
			     // including the required-field validators and cvPwd.
			     if(Page.IsValid)//当所有验证控件全部通过客户端验证
					{
						
				
			 // Stored as text in the server's short date format, so its form depends on the server
			 // culture.
			 string regDate=DateTime.Now.ToShortDateString();
			string testSql="insert into users(userID,userPwd,address,province,name,tel,email,qq,regDate) values "+
				       "(@userID,@userPwd,@address,@province,@name,@tel,@email,@qq,@regDate)";
			
			OleDbConnection myConnection=new OleDbConnection(connStr);
			OleDbCommand myCommand=new OleDbCommand(testSql,myConnection);
			// The nine values are added in the same order as the column list, since OleDb binds by
			// position.
			myCommand.Parameters.Add("@userID",txtuserName.Text);
			myCommand.Parameters.Add("@userPwd",userPwd);
			myCommand.Parameters.Add("@address",txtAddress.Text);
			// The province stored is the display text of the selected option, not its value.
			myCommand.Parameters.Add("@province",cbProvince.Items[cbProvince.SelectedIndex].Text);
			myCommand.Parameters.Add("@name",txtChinaName.Text);
			myCommand.Parameters.Add("@tel",txtTel.Text);
			myCommand.Parameters.Add("@email",txtEmail.Text);
			myCommand.Parameters.Add("@qq",txtQq.Text);
			myCommand.Parameters.Add("@regDate",regDate);
		  try
			{
				myConnection.Open();
			    myCommand.ExecuteNonQuery();
				 
				Response.Write("<script language='javascript'> alert('注册成功') </script>");
				
				 // The session login name comes from the first-step box, which holds the same
				 // trimmed name that was inserted.
				 Session["loginName"]=txtRegUserName.Text.Trim();
						
				// Response.Redirect ends the response here, sending the new user to default.aspx.
				Response.Redirect("default.aspx");
						 
				Response.Redirect("userCenter.aspx");
				
			}
			catch(Exception ee)
			{
			  throw new Exception(ee.Message);
			}
			finally
			{
				myConnection.Close();
			}

					}//end of validPage
        }

		private void txtRepeat_Click(object sender, System.EventArgs e)
		{
			// Clears the visible fields only. The panels stay as they are, so the user remains on
			// whichever step is showing.
			txtRegUserName.Text="";
			txtAddress.Text="";
			txtChinaName.Text="";
			txtEmail.Text="";
			txtQq.Text="";
			txtTel.Text="";
			txtuserName.Text="";
			txtuserPwd.Text="";
			txtuserPwd1.Text="";
		}
 
	}
}
