/*
 * Lists domain-registration products. On every request, postbacks included, it copies the dnsType
 * query value into ViewState and rebinds dgDomain from a live reader, which GetdnsInfo opens and
 * bindDomainList closes.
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
	/// dnsList 的摘要说明。
	/// </summary>
	public class dnsList : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.DataList dgDomain;
		string connStr=@"Provider=Microsoft.Jet.OLEDB.4.0;Data Source="+System.Web.HttpContext.Current.Server.MapPath(System.Configuration.ConfigurationSettings.AppSettings["zkData1"]);
		private System.Web.UI.WebControls.Label lbDetail = new Label();
		private void Page_Load(object sender, System.EventArgs e)
		{
			this.ViewState["dnsTypeName"]=Request.QueryString["dnsType"];
		    bindDomainList();
		}

		private void bindDomainList()
		{
			try
			{
				OleDbDataReader dr=GetdnsInfo();
				dgDomain.DataSource=dr;
				dgDomain.DataBind();
				dr.Close();//关闭读取器，同时关闭其连接
			}
			catch(Exception ex)
			{
				throw new Exception(ex.Message);
			}
		}

		public OleDbDataReader GetdnsInfo()
		{
			try
			{
				OleDbConnection conn = new OleDbConnection(connStr);
				string sqlStr="select *from dnsInfo where dnstype=@dnsTypeName";
				OleDbCommand cmmd=new OleDbCommand(sqlStr,conn);
				// The filter value is the fixed type literal; the ViewState value set in Page_Load
				// is not used here.
				cmmd.Parameters.Add("@dnsTypeName","域名注册");
				conn.Open();
				// CloseConnection ties the connection to the reader, so whoever receives the
				// reader must close it, as bindDomainList does, to release the connection.
				return cmmd.ExecuteReader(System.Data.CommandBehavior.CloseConnection);
			}
			catch(Exception ex)
			{
				throw new Exception(ex.Message);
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
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
	}
}
