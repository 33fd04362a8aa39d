/*
 * Shows one hosting product and turns the visitor's order into a dnsShop row. On the first GET,
 * Page_Load checks the loginName session value. It then loads the user's email through
 * GetUserInfo, and the product named by the hostid and type query values through GetHostInfo,
 * which also fills the labels and the image. Page fields do not survive between requests, so
 * btnAddToCart_Click repeats both lookups before it builds the insert from proid, proname,
 * proprice, type, userid and email. A bind domain of three characters or fewer gets an alert and
 * no insert; otherwise the row is written and the browser goes to addToCart.aspx.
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
	/// hostShop 的摘要说明。
	/// </summary>
	public class hostShop : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Image imgProPic;
		protected System.Web.UI.WebControls.Label lbProID;
		protected System.Web.UI.WebControls.Label lbProName;
		protected System.Web.UI.WebControls.Label lbProPrice;
		protected System.Web.UI.WebControls.TextBox txtFirstName;
		protected System.Web.UI.WebControls.TextBox txtBindDns;
		protected System.Web.UI.WebControls.DropDownList cbUseTime;
		protected System.Web.UI.WebControls.Button btnAddToCart;
	
		private static string connStr=ConfigurationSettings.AppSettings["zkData1"];//数据库连接字符串
		private static string _connStr="Provider=Microsoft.Jet.OLEDB.4.0;Data Source="+HttpContext.Current.Server.MapPath(connStr);
		/// <summary>
		/// Filled by GetHostInfo and GetUserInfo for the current request only. A new page instance
		/// is created for each request, so these fields start empty on every postback.
		/// </summary>
		private string hostid,type,proid,proname;//定义用于传递到步下一订单页面的id、type、proid、proname
		private int proprice,allmoney;//定义用于传递到步下一订单页面的proprice、allmoney
		private string picpath;//定义用于传递到步下一订单页面的picpath
		private int id;//定义用户ID
		private string userid;//定义用于传递到步下一订单页面的用的userid
		private string email;//定义用于传递到步下一订单页面的用户email

		private void Page_Load(object sender, System.EventArgs e)
		{	
			// Only the first GET loads data. On postback the labels and image keep their values
			// through view state, and the click handler does its own lookups.
			if(!this.IsPostBack)
			{
				if(Session["loginName"].ToString()!="")
				{
					userid=Session["loginName"].ToString();
					
					GetUserInfo();//绑定用户信息
					hostid=Request.QueryString["hostid"];//接收HOST ID
					type=Request.QueryString["type"];//初始化类型
					GetHostInfo(hostid,type);//绑定域名商品信息
					return;
				
				}
				else
				{
					Response.Redirect("loginIn.aspx");
				}
			}
			
			
		}

		//根据模块ID和模块类型，传入域名商品信息
		private void GetHostInfo(string hostid,string type)
		{
			// OleDb matches parameters by position, so the Add calls below must keep the order
			// dnsID, then dnsType.
			string selectStr="select *from dnsInfo where dnsID=@dnsID and dnsType=@dnsType";
			OleDbConnection conn=new OleDbConnection(_connStr);
			OleDbCommand cmd=new OleDbCommand(selectStr,conn);
			cmd.Parameters.Add("@dnsID",hostid);
			cmd.Parameters.Add("@dnsType",type);
			try
			{
				conn.Open();
				OleDbDataReader dr=cmd.ExecuteReader();

				// With no matching row, the fields keep their defaults (null strings and 0) and
				// the labels are left as they were. With several rows, the last row read wins.
				while(dr.Read())
				{
					proid=dr["dnsID"].ToString();
					proname=dr["dnsName"].ToString();
					// int.Parse accepts only whole numbers, so a stored price such as 12.5 makes
					// it throw, and the exception surfaces through the catch below.
					proprice=int.Parse(dr["dnsPrice"].ToString());
					picpath=dr["dnsImage"].ToString();

					lbProID.Text=proid;
					lbProName.Text=proname;
					lbProPrice.Text=proprice.ToString();
					imgProPic.ImageUrl=picpath;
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
		private void GetUserInfo()
		{
			string selectStr="select * from users where userID=@userID";
			OleDbConnection conn=new OleDbConnection(_connStr);
			OleDbCommand cmd=new OleDbCommand(selectStr,conn);
			cmd.Parameters.Add("@userID",Session["loginName"].ToString());
			try
			{
				conn.Open();
				OleDbDataReader dr=cmd.ExecuteReader();
				while(dr.Read())
				{
					// Reads the users row keyed by the session login name. The email value read
					// here is what the insert writes as cusEmail.
					id=int.Parse(dr["ID"].ToString());
					email=dr["email"].ToString();
					allmoney=int.Parse(dr["allMoney"].ToString());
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
			this.btnAddToCart.Click += new System.EventHandler(this.btnAddToCart_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		//确认购物请求
		private void btnAddToCart_Click(object sender, System.EventArgs e)
		{
			// Page_Load skips loading on postback, so the user and product data are fetched again
			// here before the insert needs them.
			userid=Session["loginName"].ToString();
			GetUserInfo();
			hostid=Request.QueryString["hostid"].ToString();
			type=Request.QueryString["type"].ToString();
			GetHostInfo(hostid,type);

			string dnsName="http://"+txtFirstName.Text+"."+txtBindDns.Text;
			int proCount=1;

			string insertStr="insert into dnsShop(proID,proName,dnsName,proCount,proPrice,serverType,useDate,cusID,cusEmail) values(@proID,@proName,@dnsName,@proCount,@proPrice,@serverType,@useDate,@cusID,@cusEmail)";
			// int.Parse throws FormatException if the selected option value is not a whole number.
			int useDate=int.Parse(cbUseTime.SelectedValue.ToString());

			OleDbConnection conn=new OleDbConnection(_connStr);
			OleDbCommand cmd=new OleDbCommand(insertStr,conn);
			// Prefixing "" turns a null field into an empty string, so no parameter is ever null.
			// The Add order must match the column order in insertStr, because OleDb binds by
			// position.
			cmd.Parameters.Add("@proID",""+proid);
			cmd.Parameters.Add("@proName",""+proname);
			cmd.Parameters.Add("@dnsName",dnsName);
			cmd.Parameters.Add("@proCount",proCount);
			cmd.Parameters.Add("@proPrice",proprice);
			cmd.Parameters.Add("@serverType",""+type);
			cmd.Parameters.Add("@useDate",useDate);
			cmd.Parameters.Add("@cusID",""+userid);
			cmd.Parameters.Add("@cusEmail",""+email);

			// Only the bind domain box is checked. "a.c" (3 characters) is refused with an alert,
			// while "ab.cn" (5 characters) passes. When refused, the command built above is simply
			// discarded.
			if(txtBindDns.Text.Length<=3)
			{
				Response.Write("<script language='javascript'>alert('请输入完整的域名')</script>");
				return;
			}
			else
			{
				try
				{
					conn.Open();					
					cmd.ExecuteNonQuery();
					Response.Redirect("addToCart.aspx");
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
}
