/*
 * Lists dnsInfo rows of one fixed category in dgExtendList on every request, postbacks included.
 * Page_Load also copies the dnsType query-string value into view state, but GetExtendInfo filters
 * by its own literal rather than that value.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;

namespace QuareRel
{
	/// <summary>
	/// webExtend 的摘要说明。
	/// </summary>
	public class webExtend : System.Web.UI.Page
	{
	
		protected System.Web.UI.WebControls.DataList dgExtendList;
		
        private string connStr=@"Provider="+"Microsoft.Jet.OLEDB.4.0;"+
                                "Data Source="+System.Web.HttpContext.Current.Server.MapPath(System.Configuration.ConfigurationSettings.AppSettings["zkData1"]);

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
		    this.ViewState["dnsTypeName"]=Request.QueryString ["dnsType"];
		    BindExtendList();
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

		private void BindExtendList()
		{
			try
			{ 
				// The reader owns the open connection, so it must be closed once binding is done.
				OleDbDataReader dr=this.GetExtendInfo();
				this.dgExtendList.DataSource=dr;
				this.dgExtendList.DataBind();
				dr.Close();//关闭读取器，同时关闭其连接
			}
			catch(Exception ee)
			{
				throw new Exception(ee.Message);
			}
		}
		public OleDbDataReader GetExtendInfo()
		{
			try
			{
				OleDbConnection myConnection=new OleDbConnection(connStr);
                 
				string testSql="select *from dnsInfo where dnstype=@dnsTypeName";

				OleDbCommand myCommand=new OleDbCommand(testSql,myConnection);
				myCommand.Parameters.Add("@dnsTypeName","网站推广");
				myConnection.Open();
				// CloseConnection ties the connection's life to the reader, so closing the reader
				// in BindExtendList also closes the connection opened here.
				return myCommand.ExecuteReader (CommandBehavior .CloseConnection );
				
			}
			catch(Exception ee)
			{
				throw new Exception(ee.Message);
			
			}
		}

		
	}
}
