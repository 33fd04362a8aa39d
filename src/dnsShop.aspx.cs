/*
 * Lets a signed-in user put a domain-registration product into the cart. The first request sends a
 * visitor who is not signed in to loginIn.aspx; otherwise it fills cbDnsType with the names of
 * domain-registration products. An add-to-cart click loads the user's record and gets the selected
 * product's ID, price and type through the selection-change handler. It then inserts one dnsShop
 * row with the form's contact fields and the chosen years, and redirects to addToCart.aspx. The
 * private fields carry these looked-up values between methods within that one request.
 */
using System;
using System.Configuration;
using System.Data.OleDb;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace QuareRel
{
	/// <summary>
	/// dnsShop 的摘要说明。
	/// </summary>
	public class dnsShop : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.DataGrid dgDnsList;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label Label2;
		string connStr=@"Provider=Microsoft.Jet.OLEDB.4.0;Data Source="+System.Web.HttpContext.Current.Server.MapPath(System.Configuration.ConfigurationSettings.AppSettings["zkData1"]);
		private string userID="",email="",name="";
		private string proID = "",proName="" ;
		private int id,proPrice;
		private string serverType;
		protected System.Web.UI.WebControls.HyperLink HyperLink1;
		protected System.Web.UI.WebControls.ImageButton txtAddToCart;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected System.Web.UI.WebControls.TextBox txtEmail;
		protected System.Web.UI.WebControls.TextBox txtTel;
		protected System.Web.UI.WebControls.TextBox txtContry;
		protected System.Web.UI.WebControls.TextBox txtEngName;
		protected System.Web.UI.WebControls.Label lbDnsPrice;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.TextBox txtDnsName;
		protected System.Web.UI.WebControls.DropDownList cbDnsType;
		protected System.Web.UI.WebControls.DropDownList cbUseYears;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(!this.IsPostBack)
			{
				try
				{
					if (Session["loginName"].ToString()=="")
					{
						Response.Redirect("loginIn.aspx");
					}
					else
					{
						bindDnsName();
					}
				}
				catch(Exception ex)
				{
					Response.Write(ex.Message);
				}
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
			this.txtAddToCart.Click += new System.Web.UI.ImageClickEventHandler(this.txtAddToCart_Click);
			this.cbDnsType.SelectedIndexChanged += new System.EventHandler(this.cbDnsType_SelectedIndexChanged);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
		private void bindDnsName()
		{
			string sqlstr="select dnsName from dnsInfo where dnsType=@dnsType";
			OleDbConnection conn=new OleDbConnection(connStr);
			OleDbCommand cmmd=new OleDbCommand(sqlstr,conn);
			// The parameter name differs in case from the SQL, but Jet binds by position, so this
			// value fills the single placeholder.
			cmmd.Parameters.Add("@dnstype","域名注册");
			try
			{
				conn.Open();
				OleDbDataReader dr=cmmd.ExecuteReader();
				this.cbDnsType.DataSource = dr;
				this.cbDnsType.DataBind(); 
				dr.Close();
			}
			catch(Exception ex)
			{
				throw new Exception(ex.Message);
			}finally
			{
				conn.Close();
			}
		}
				
		private void getUserInfo()
		{
			string SQLstr="select * from users where userID=@userID";
			OleDbConnection Conn=new OleDbConnection(connStr);	//连接到access
			OleDbCommand cmmd= new OleDbCommand(SQLstr,Conn);
			cmmd.Parameters.Add("@userID",Session["loginName"].ToString());
			try
			{
				Conn.Open();
					OleDbDataReader dr= cmmd.ExecuteReader();
				while(dr.Read())
				{
					id=int.Parse(dr["ID"].ToString()); 
					userID = dr["userID"].ToString() ; 
					name = dr["name"].ToString() ; 
					email = dr["email"].ToString() ; 
				}
				
				// Label1 shows the ID from the last user row read; if no row matches, it shows the
				// empty default.
				Label1.Text=userID;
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
		private void txtAddToCart_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			getUserInfo();
			// Called directly, not only as an event, so that proID, proPrice and serverType
			// reflect the current selection before they are used below.
			cbDnsType_SelectedIndexChanged(sender,e);//取所选域名类型的编号、价格和类型
			// Example: product ID 5 becomes "dns51000"; if no product matched, proID stays empty
			// and the result is "dns1000".
			proID="dns"+proID+"1000";
			string SQLstr="insert into dnsShop(proID,proName,dnsName,proCount,proPrice,serverType,useDate,cusID,cusName,cusContry,cusEmail) values(@proID,@proName,@dnsName,@proCount,@proPrice,@serverType,@useDate,@cusID,@cusName,@cusContry,@cusEmail)";
			OleDbConnection Conn=new OleDbConnection(connStr);	//连接到access		
			OleDbCommand cmmd= new OleDbCommand(SQLstr,Conn);
			cmmd.Parameters.Add("@proID",proID);
			cmmd.Parameters.Add("@proName",cbDnsType.SelectedItem.Text);
			cmmd.Parameters.Add("@dnsName",txtDnsName.Text);
			// proCount is fixed at "1"; useDate takes the years dropdown's value, and cusID takes
			// the session login.
			cmmd.Parameters.Add("@proCount","1");
			cmmd.Parameters.Add("@proPrice",proPrice.ToString());
			cmmd.Parameters.Add("@serverType",serverType);
			cmmd.Parameters.Add("@useDate",cbUseYears.SelectedValue);
			cmmd.Parameters.Add("@cusID",Session["loginName"].ToString());
			cmmd.Parameters.Add("@cusName",txtEngName.Text);
			cmmd.Parameters.Add("@cusContry",txtContry.Text);
			cmmd.Parameters.Add("@cusEmail",txtEmail.Text);
			try
			{
				Conn.Open();
				cmmd.ExecuteNonQuery();
				// The redirect's thread abort passes through the catch below, and
				// Application_Error in Global clears it because RedirectLocation is set.
				Response.Redirect("addToCart.aspx");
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

		private void cbDnsType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			string sqlstr="select * from dnsInfo where dnsName=@dnsname";
			OleDbConnection conn=new OleDbConnection(connStr);
			OleDbCommand cmmd=new OleDbCommand(sqlstr,conn);
			// The dropdown's selected value is used as the dnsName lookup key.
			cmmd.Parameters.Add("@dnsname",this.cbDnsType.SelectedValue.ToString());
			try
			{
				conn.Open();
				OleDbDataReader dr=cmmd.ExecuteReader();
				while(dr.Read())
				{
					 proID = dr["ID"].ToString() ; 
					 proName = dr["dnsName"].ToString() ; 
					 // int.Parse throws for empty or non-integer prices and the catch below
					 // rewraps the error; when several rows match, the last one's values win.
					 proPrice = int.Parse(dr["dnsPrice"].ToString()) ; 
					serverType = dr["dnsType"].ToString() ; 
					lbDnsPrice.Text = dr["dnsPrice"].ToString();
				}
				
				dr.Close();
			}
			catch(Exception ex)
			{
				throw new Exception(ex.Message);
			}finally
			{
				conn.Close();
			}	
		}
	}
}
