/*
 * Shows the signed-in user's opened services in dlOrderList: the orderShop rows whose cusID is the
 * loginName session value and whose kt flag is true. Page_Load does this on the first GET only.
 * CartListBind fills a DataSet through an OleDbDataAdapter and binds the first table's default
 * view.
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
	/// manageUserKtServer 的摘要说明。
	/// </summary>
	public class manageUserKtServer : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.DataList dlOrderList;

			//定义数据库连接字符
		private static string connStr=ConfigurationSettings.AppSettings["zkData1"];
		private static string _connStr="Provider=Microsoft.Jet.OLEDB.4.0;Data Source="+HttpContext.Current.Server.MapPath(connStr);


		private string userid;

		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!this.Page.IsPostBack)
			{
				// No redirect happens here. An empty login name only skips the query inside
				// CartListBind.
				userid=Session["loginName"].ToString();
				CartListBind(userid);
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
		
		//根据用户ID绑定已开通的服务信息，传入参数为开通状态的服务信息
		private void CartListBind(string userid)
		{
			OleDbConnection conn=new OleDbConnection(_connStr);
			string strOrderList="select proID,proName,serverType,useDate,proPrice from orderShop where cusID=@userid  and kt=@kt";
			OleDbDataAdapter cmd=new OleDbDataAdapter(strOrderList,conn);
			// The parameter names differ from the placeholders, which does not matter because
			// OleDb binds by position: the first value fills cusID and the second fills kt.
			cmd.SelectCommand.Parameters.Add("@cusID",userid);
			cmd.SelectCommand.Parameters.Add("@kt",true);

			DataSet ds=new DataSet("ds");
			if(Session["loginName"].ToString()!="")
			{
				try
				{
					conn.Open();
					cmd.Fill(ds);
					// Fill puts the result in the DataSet's first table; with no rows, the list
					// binds empty.
					dlOrderList.DataSource=ds.Tables[0].DefaultView;
					dlOrderList.DataBind();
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
