/*
 * Shows one mail product and records the visitor's order as a dnsShop row. Page_Load runs on every
 * request, including the postback from the order button. It loads the product named by the mailid
 * and type query values through GetMailInfo, which fills the labels, the image, and the proid,
 * proname and proprice fields. Because Load fires before the button's Click event,
 * btnAddToCart_Click can rely on those fields and on userid and type, and only needs GetUserInfo
 * to add the email. The bind domain is stored exactly as typed: three characters or fewer gets an
 * alert and no insert, otherwise the row is written and the browser goes to addToCart.aspx.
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
	/// mailShop 的摘要说明。
	/// </summary>
	public class mailShop : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Button btnAddToCart;
		protected System.Web.UI.WebControls.DropDownList cbUseTime;
		protected System.Web.UI.WebControls.TextBox txtBindDns;
		protected System.Web.UI.WebControls.TextBox txtFirstName;
		protected System.Web.UI.WebControls.Label lbProPrice;
		protected System.Web.UI.WebControls.Label lbProName;
		protected System.Web.UI.WebControls.Label lbProID;
		protected System.Web.UI.WebControls.Image imgProPic;

				//定义数据库连接字符
		private static string connStr=ConfigurationSettings.AppSettings["zkData1"];
		private static string _connStr="Provider=Microsoft.Jet.OLEDB.4.0;Data Source="+HttpContext.Current.Server.MapPath(connStr);

		/// <summary>
		/// Set for each request by Page_Load, GetMailInfo and GetUserInfo. A new page instance is
		/// created for every request, so nothing carries over between postbacks.
		/// </summary>
		private string proid,proname;
		private int proprice,allmoney;
		private string picpath;
		private int id;
		private string userid;
		private string email;
		private string mailid;
		private string type;

		private void Page_Load(object sender, System.EventArgs e)
		{			
			// There is no IsPostBack check, so the product lookup repeats on each postback and the
			// click handler finds its fields filled.
			if(Session["loginName"].ToString()!="")
			{
				userid=Session["loginName"].ToString();
				mailid=Request.QueryString["mailid"];
				type=Request.QueryString["type"];

				GetMailInfo(mailid,type);
				return;
			}
			else
			{
				Response.Redirect("loginIn.aspx");
			}
			
		}

		//根据模块的ID和类型查询该邮局类型的域名并返回
		private void GetMailInfo(string hostid,string type)
		{
			// The dnsID value is taken from the mailid field that Page_Load sets, and dnsType from
			// the type argument. OleDb binds them by position, in the order they are added.
			string selectStr="select *from dnsInfo where dnsID=@dnsID and dnsType=@dnsType";
			OleDbConnection conn=new OleDbConnection(_connStr);
			OleDbCommand cmd=new OleDbCommand(selectStr,conn);
			cmd.Parameters.Add("@dnsID",""+mailid);
			cmd.Parameters.Add("@dnsType",""+type);
			try
			{
				conn.Open();
				OleDbDataReader dr=cmd.ExecuteReader();

				// No matching row leaves the fields at null and 0; several rows leave the last
				// row's values.
				while(dr.Read())
				{
					proid=dr["dnsID"].ToString();
					proname=dr["dnsName"].ToString();
					// int.Parse throws for a price that is not a whole number, such as 12.5.
					proprice=int.Parse(dr["dnsPrice"].ToString());
					picpath=dr["dnsImage"].ToString();

					lbProID.Text=proid;
					lbProName.Text=proname;
					lbProPrice.Text=proprice.ToString();
					imgProPic.ImageUrl=picpath.ToString();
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
	
		//传入用户信息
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
					// email feeds the cusEmail parameter of the insert.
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
	

		//确认购物请求
		private void btnAddToCart_Click(object sender, System.EventArgs e)
		{
			//初始化用户信息
			GetUserInfo();


			// Each order row is for a single item.
			int proCount=1;

			string insertStr="insert into dnsShop(proID,proName,dnsName,proCount,proPrice,serverType,useDate,cusID,cusEmail) values(@proID,@proName,@dnsName,@proCount,@proPrice,@serverType,@useDate,@cusID,@cusEmail)";
			// int.Parse throws FormatException if the selected option value is not a whole number.
			int useDate=int.Parse(cbUseTime.SelectedValue.ToString());

			OleDbConnection conn=new OleDbConnection(_connStr);
			OleDbCommand cmd=new OleDbCommand(insertStr,conn);
			cmd.Parameters.Add("@proID",""+proid);
			cmd.Parameters.Add("@proName",""+proname);
			// Unlike hostShop, the domain is the raw txtBindDns text with no prefix, so
			// "example.com" is stored as "example.com".
			cmd.Parameters.Add("@dnsName",txtBindDns.Text);
			cmd.Parameters.Add("@proCount",proCount);
			cmd.Parameters.Add("@proPrice",proprice);
			cmd.Parameters.Add("@serverType",""+type);
			cmd.Parameters.Add("@useDate",useDate);
			cmd.Parameters.Add("@cusID",""+userid);
			cmd.Parameters.Add("@cusEmail",""+email);
			
			// The length check applies to the raw text: "a.c" is refused and "ab.cn" passes. When
			// refused, the prepared command is discarded.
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
	}
}
