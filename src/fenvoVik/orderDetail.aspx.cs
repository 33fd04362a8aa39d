/*
 * Shows one order from orderShop, chosen by the orderid query-string value. For domain
 * registration orders it also shows the matching dnsShop row. Page_Load calls BindOrder first,
 * because that sets the proid field from the order row, and BindDns then uses proid. Panel1 holds
 * the domain fields. It starts hidden and is shown only when the type query-string value equals
 * the domain registration text, which adminOrderInfo sends URL-encoded.
 */
namespace QuareRel.fenvoVik
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Data.OleDb;


	public class orderDetail : System.Web.UI.Page
	{
		
		protected System.Web.UI.WebControls.Label lbOrderID;
		protected System.Web.UI.WebControls.Label lbproName;
		protected System.Web.UI.WebControls.Label lbUserID;
		protected System.Web.UI.WebControls.Label lbDnsName;
		protected System.Web.UI.WebControls.Label lbMoney;
		protected System.Web.UI.WebControls.Label lbSubTime;
		protected System.Web.UI.WebControls.Label lbJfei;
		protected System.Web.UI.WebControls.Label lbKtong;
		protected System.Web.UI.WebControls.Label Label9;
		protected System.Web.UI.WebControls.Label Label10;
		protected System.Web.UI.WebControls.Label Label11;
		protected System.Web.UI.WebControls.Label Label12;
		protected System.Web.UI.WebControls.Label Label13;
		protected System.Web.UI.WebControls.Label Label14;
		protected System.Web.UI.WebControls.Label Label15;
		protected System.Web.UI.WebControls.Label Label16;
		protected System.Web.UI.WebControls.Label Label17;
		protected System.Web.UI.WebControls.Label Label18;
		protected System.Web.UI.WebControls.Label Label19;
		protected System.Web.UI.WebControls.Label Label20;
		
		string admin;
		string orderid;
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.WebControls.Label lbUserDns;
		protected System.Web.UI.WebControls.Label lbUseDate;
		protected System.Web.UI.WebControls.Label lbUserName;
		protected System.Web.UI.WebControls.Label lbEmail;
		protected System.Web.UI.WebControls.Label lbRegTel;
		/// <summary>
		/// Set by BindOrder from the order row and passed to BindDns, so BindOrder has to run
		/// first.
		/// </summary>
		string proid;
		string type;
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!Page.IsPostBack)
			{
				// Hidden by default, so orders of other types never show the domain fields.
				Panel1.Visible=false;
				
				if(Session["admin"].ToString()!="")
				{
					admin=Session["admin"].ToString();

					// Both orderid and type must be present; a missing key is null, and ToString
					// then throws.
					orderid=Request.QueryString["orderid"].ToString();
					type=Request.QueryString["type"].ToString();

					BindOrder(orderid);

					// The raw query-string value is compared, decoded from the URL encoding
					// adminOrderInfo applied.
					if(Request.QueryString["type"]=="域名注册")
					{
						Panel1.Visible=true;
						BindDns(proid);
					}
				}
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
			this.Load += new System.EventHandler(this.Page_Load);
		} 

		string connStr="Provider=Microsoft.Jet.OLEDB.4.0;Data Source="+ HttpContext.Current.Server.MapPath(System.Configuration.ConfigurationSettings.AppSettings["zkData"]); 

		private void BindOrder(string orderid)
		{
			// Both flags stay false when no row is read, but the labels are only set inside the
			// loop.
			bool sub=false,kt=false;
			string sql="select * from orderShop where orderID=@orderid";
			OleDbConnection objConn=new OleDbConnection(connStr);
			OleDbCommand cmd=new OleDbCommand(sql,objConn); 
			cmd.Parameters.Add("@orderid",orderid);

			try
			{
				objConn.Open();
				OleDbDataReader objReader=cmd.ExecuteReader();
				// If several rows match, the last one's values stay in the labels.
				while(objReader.Read())
				{
					lbOrderID.Text=objReader["orderID"].ToString();
					lbproName.Text=objReader["proName"].ToString();
					proid=objReader["proID"].ToString();
					lbUserID.Text=objReader["cusID"].ToString();
					// The label first gets proName; BindDns overwrites it with dnsName for domain
					// orders.
					lbDnsName.Text=objReader["proName"].ToString();
					lbMoney.Text=objReader["proMoney"].ToString();
					lbSubTime.Text=objReader["buyTime"].ToString();
					// bool.Parse accepts text such as "True" or "False"; a DBNull field turns into
					// an empty string and throws FormatException.
					sub=bool.Parse(objReader["subMoney"].ToString());
					kt=bool.Parse(objReader["kt"].ToString());
					if(sub==true)
						lbJfei.Text="已交费";
					else
						lbJfei.Text="未交费";

					if(kt==true)
						lbKtong.Text="已开通";
					else
						lbKtong.Text="未开通";
				}
				objReader.Close();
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

		private void BindDns(string proid)
		{
			// Looks up the cart row by the proID taken from the order.
			string sql="select dnsName,cusID,cusName,cusEmail,useDate from dnsShop where proID=@proid";
			OleDbConnection objConn=new OleDbConnection(connStr);
			OleDbCommand cmd=new OleDbCommand(sql,objConn);
			cmd.Parameters.Add("@proid",proid);
			try
			{
				objConn.Open();
				OleDbDataReader idr=cmd.ExecuteReader();

				// With several matches, the last row's values remain.
				while(idr.Read())
				{
					lbDnsName.Text=idr["dnsName"].ToString();
					lbUseDate.Text=idr["useDate"].ToString();
					lbUserName.Text=idr["cusName"].ToString();
					lbEmail.Text=idr["cusEmail"].ToString();
				}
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
}
