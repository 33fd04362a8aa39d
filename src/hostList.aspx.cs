/*
 * Lists, in the dgDomain DataList, every dnsInfo row whose dnstype equals a fixed virtual-host
 * type value. Page_Load calls bindHostList on every request, postbacks included. bindHostList asks
 * GetHostInfo for an open OleDbDataReader, binds it and then closes it. GetHostInfo opens its own
 * connection and hands it off through CommandBehavior.CloseConnection, so the caller's Close on
 * the reader is what releases that connection.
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
	/// hostList 的摘要说明。
	/// </summary>
	public class hostList : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.DataList dgDomain;
		private static string connStr=ConfigurationSettings.AppSettings["zkData1"];//连接数据库字符串，在web.config中配置
		/// <summary>
		/// Built once, when the class is first used during a request: the zkData1 app setting holds
		/// a site-relative path, and MapPath turns it into the physical Jet database file.
		/// </summary>
		private static string _connStr = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + HttpContext.Current.Server.MapPath(connStr);

		private void Page_Load(object sender, System.EventArgs e)
		{

			bindHostList();
		}

		//绑定虚拟主机类型的域名列表
		private void bindHostList()
		{
			try
			{
				OleDbDataReader dr=GetHostInfo();//查询所有类型是虚拟主机的域名
				dgDomain.DataSource=dr;
				dgDomain.DataBind();
				dr.Close();//关闭读取器，同时关闭其连接
			}
			catch(Exception E)
			{
				throw new Exception(E.Message);
			}
		}

		//根据域名类型查询所有域名信息，制定域名类型是：虚拟主机
		public OleDbDataReader GetHostInfo()
		{
			try
			{
				//定义连接数据库字符串
				OleDbConnection conn=new OleDbConnection(_connStr);
				string selectStr="select *from dnsInfo where dnstype=@dnsTypeName";
				OleDbCommand selectCmd=new OleDbCommand(selectStr,conn);
				selectCmd.Parameters.Add("@dnsTypeName","虚拟主机");
				conn.Open();
				// The reader goes back still open. Because of CloseConnection, closing it also
				// closes conn, so every caller must close the reader once binding is done.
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
