/*
 * Lists, in the dgMailList DataList, every dnsInfo row whose dnstype equals a fixed
 * enterprise-mail type value. Page_Load runs on every request, postbacks included: it saves the
 * dnsType query value in view state and rebinds. bindHostList takes the open reader from
 * GetMailInfo, binds it and closes it, which through CommandBehavior.CloseConnection also closes
 * the connection GetMailInfo opened.
 */
using System;
using System.Configuration;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data.OleDb;


namespace QuareRel
{
	/// <summary>
	/// mailList 的摘要说明。
	/// </summary>
	public class mailList : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.DataList dgMailList;

		protected System.Web.UI.WebControls.Image Image1;
		
			//连接数据库字符
		private static string connStr=ConfigurationSettings.AppSettings["zkData1"];
		private static string _connStr="Provider=Microsoft.Jet.OLEDB.4.0;Data Source="+HttpContext.Current.Server.MapPath(connStr);

		private void Page_Load(object sender, System.EventArgs e)
		{
			// A missing dnsType query value stores null here.
			this.ViewState["dnsTypeName"]=Request.QueryString["dnsType"];

			bindHostList();
		}

		//绑定企业邮箱类型的域名列表
		private void bindHostList()
		{
			try
			{
				OleDbDataReader dr=GetMailInfo();
				dgMailList.DataSource=dr;
				dgMailList.DataBind();
				dr.Close();//关闭读取器，同时关闭其连接
			}
			catch(Exception E)
			{
				throw new Exception(E.Message);
			}
		}

		//根据域名类型查询、将域名类型为企业邮局的域名查找出来并返回
		public OleDbDataReader GetMailInfo()
		{
			try
			{
				OleDbConnection conn=new OleDbConnection(_connStr);
				string selectStr="select *from dnsInfo where dnstype=@dnsTypeName";
				OleDbCommand selectCmd=new OleDbCommand(selectStr,conn);
				// The type compared here is the literal in code, not the dnsType query value saved
				// in Page_Load.
				selectCmd.Parameters.Add("@dnsTypeName","企业邮局");
				conn.Open();
				// The caller owns the returned open reader and must close it to release the
				// connection.
				return selectCmd.ExecuteReader(CommandBehavior.CloseConnection);
			}
			catch(Exception E)
			{
				throw new Exception(E.Message);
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
