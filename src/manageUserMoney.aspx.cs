/*
 * Shows the signed-in user's settled items in dlCartList: the dnsShop rows whose cusID is the
 * loginName session value and whose subMoney flag is true. Page_Load does this on the first GET
 * only, and only when the login name is non-empty; it does not redirect. CartListBind reads
 * through an OleDbDataAdapter into a DataSet and binds its first table's default view.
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
	/// manageUserMoney 的摘要说明。
	/// </summary>
	public class manageUserMoney : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.DataList dlCartList;

					//定义数据库连接字符
		private static string connStr=ConfigurationSettings.AppSettings["zkData1"];
		private static string _connStr="Provider=Microsoft.Jet.OLEDB.4.0;Data Source="+HttpContext.Current.Server.MapPath(connStr);

		private string userid;

		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!this.Page.IsPostBack)
			{
				if(Session["loginName"].ToString()!="")
				{
					userid=Session["loginName"].ToString();
					CartListBind(userid);
				}			
			}
		}




		//绑定已结算的信息到dataList
		private void CartListBind(string userid)
		{
			OleDbConnection conn=new OleDbConnection(_connStr);
			string strSelectDataSet="select proID,proName,serverType,proPrice,subMoney from dnsShop where cusID=@userid and subMoney=@submoney";
			OleDbDataAdapter cmd=new OleDbDataAdapter(strSelectDataSet,conn);
			// OleDb binds by position, so the user id fills cusID and true fills subMoney,
			// whatever the parameter names are.
			cmd.SelectCommand.Parameters.Add("@cusID",userid);
			cmd.SelectCommand.Parameters.Add("@submoney",true);

			DataSet ds=new DataSet("ds");
			// Repeats the empty check Page_Load already made, so a direct call with an empty login
			// name runs no query.
			if(Session["loginName"].ToString()!="")
			{
				try
				{
					conn.Open();
					cmd.Fill(ds);
					// With no matching rows, the list binds empty.
					dlCartList.DataSource=ds.Tables[0].DefaultView;
					dlCartList.DataBind();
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
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

	}
}
