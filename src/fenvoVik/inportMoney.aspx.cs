/*
 * Lets an administrator look up a user's balance in the users table, then raise or lower it by an
 * entered amount. The query button fills lbMoney and lbUserName and shows Panel1. The confirm
 * button computes the new balance from those labels, the text box and the dropdown through
 * cbType_SelectedIndexChanged. It writes that balance back and rereads it with GetMoney. The
 * chosen user is carried between requests only in lbUserName's text, so a lookup has to come
 * before a confirm.
 */
namespace QuareRel.fenvoVik
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Data.OleDb;


	public class inportMoney : System.Web.UI.Page
	{
		
		protected System.Web.UI.WebControls.Button btnQueery;
		protected System.Web.UI.WebControls.Button btnImportMoney;
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.WebControls.TextBox txtUserID;
		string admin;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.TextBox txtMoney;
		protected System.Web.UI.WebControls.DropDownList cbType;
		protected System.Web.UI.WebControls.Label lbMoney;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label lbUserName;
		/// <summary>
		/// Holds the computed balance within one request; cbType_SelectedIndexChanged sets it and
		/// btnImportMoney_Click reads it right after.
		/// </summary>
		int money;
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			if(Session["admin"].ToString()=="")
				Response.Redirect("../adminDefault.aspx");
			// The panel stays hidden until a lookup finds a user.
			if((!Page.IsPostBack)&&(Session["admin"].ToString()!=""))//如果是后台管理员请求，面板不可见
			{
				admin=Session["admin"].ToString();
				Panel1.Visible=false;
			}
		}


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
			this.btnQueery.Click += new System.EventHandler(this.btnQueery_Click);
			this.btnImportMoney.Click += new System.EventHandler(this.btnImportMoney_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}

		private void btnQueery_Click(object sender, System.EventArgs e)//查找指定用户的余额
		{
			//生成连接数据库型的命令，此处用的是oledb连接
			string sql="select allMoney from users where userID=@userid";
			OleDbConnection objConn=new OleDbConnection(connStr);
			OleDbCommand cmd=new OleDbCommand(sql,objConn);
			cmd.Parameters.Add("@userid",txtUserID.Text);
			//运行代码，如果取到值，则给对应的控件赋值，如果没有该用户，则提示并返回
			try
			{
				objConn.Open();
				OleDbDataReader idr=cmd.ExecuteReader();
				// On a match, the user ID moves from the text box into lbUserName, which later
				// identifies the row to update, and the text box is cleared.
				if(idr.Read())
				{
					Panel1.Visible=true;
					lbMoney.Text=idr["allMoney"].ToString();
					lbUserName.Text=txtUserID.Text;
					txtUserID.Text="";
				}
				else
					Response.Write("<script laguage='javascript'> alert ('没有这个用户')</script>");
			}
			catch(Exception err)
			{
				throw new Exception(err.Message);
			}
			finally
			{
				objConn.Close();
			}
		}

		private void GetMoney(string userid)//取用户余额，不带提醒功效的
		{
			//生成连接数据库型的命令，此处用的是oledb连接
			string sql="select allMoney from users where userID=@userid";
			OleDbConnection objConn=new OleDbConnection(connStr);
			OleDbCommand cmd=new OleDbCommand(sql,objConn);
			// The parameter name differs in case from the placeholder, but OleDb binds by
			// position, so it still fills userID.
			cmd.Parameters.Add("@userID",userid);
			//运行代码，如果取到值，则给对应的控件赋值
			try
			{
				objConn.Open();
				OleDbDataReader idr=cmd.ExecuteReader();
				// If several rows match, the last one's balance remains in the label.
				while(idr.Read())
				{
					lbMoney.Text=idr["allMoney"].ToString();
				}
				idr.Close();
			}
			catch(Exception err)
			{
				throw new Exception(err.Message);
			}
			finally
			{
				objConn.Close();
			}
			
		}

		//确认充值或扣费
		private void btnImportMoney_Click(object sender, System.EventArgs e)
		{
			// IsValid reflects the page validators, such as RequiredFieldValidator1 on the form.
			if(Page.IsValid)
			{
				// Called directly to compute money from the current label and text box, e.g.
				// lbMoney 100, txtMoney 30, value "add" gives 130; any other value gives 70;
				// int.Parse throws on empty or non-integer text such as "12.5".
				cbType_SelectedIndexChanged(sender,e);//按确认时的金额和操作算出更改后余额
				string sql="update users set allMoney=@money where userID=@userid";
				OleDbConnection objConn=new OleDbConnection(connStr);
				OleDbCommand cmd=new OleDbCommand(sql,objConn);
				cmd.Parameters.Add("@money",money);
				// The user comes from lbUserName, set by the last successful lookup.
				cmd.Parameters.Add("@userid",lbUserName.Text);
				try
				{
					objConn.Open();
					cmd.ExecuteNonQuery();
					// Label1 shows the value just written, and GetMoney then reloads lbMoney from
					// the database.
					Label1.Text=money.ToString();
					Response.Write("<script lagauage='javascript'> alert('更改完毕，请确认')</script>");
					GetMoney(lbUserName.Text);

				}
				catch(Exception err)
				{
					throw new Exception(err.Message);
				}
				finally
				{
					objConn.Close();
				}
			}
			
		}

		//绑定对应的操作选项
		private void BindType()
		{
			cbType.Items[0].Value="增加金额";
			cbType.Items[1].Value="减少金额";
		}

		

		private void cbType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(cbType.SelectedItem.Value=="add")//如果操作项是增加金额
				money=int.Parse(lbMoney.Text.ToString()) + int.Parse(txtMoney.Text.ToString());//则用户的余额=+剩余金额
			else//否则是扣余额操作
				money=int.Parse(lbMoney.Text.ToString()) - int.Parse(txtMoney.Text.ToString());//则用户的余额=-剩余金额
		}

		/// <summary>
		/// MapPath turns the zkData app setting into a physical path to the database file.
		/// </summary>
		string connStr="Provider=Microsoft.Jet.OLEDB.4.0;Data Source="+ HttpContext.Current.Server.MapPath(System.Configuration.ConfigurationSettings.AppSettings["zkData"]); 
	}
}
