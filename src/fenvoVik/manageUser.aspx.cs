/*
 * Lists users from the users table in a DataList: ID, user ID, province, email, balance and
 * registration date. The list is rebound on every request, but only when the admin session entry
 * is not empty.
 */
namespace QuareRel.fenvoVik
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Data.OleDb;


	public class manageUser : System.Web.UI.Page
	{
		
		protected System.Web.UI.WebControls.DataList dlUserList;
		string userid;
		string admin;
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			// With an empty admin entry, nothing is bound and no redirect is made.
			if(Session["admin"].ToString()!="")
			{
				admin=Session["admin"].ToString();

				BindUser();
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

		
		//功能：绑定用户网络联系方式
		private void BindUser()
		{
			
			//定义连接数据库，取值字段、将值填充到数据集的数据库字符串
			string sql="select ID,userID,province,email,allMoney,regDate from users ";
			OleDbConnection objConn=new OleDbConnection(connStr);
			OleDbDataAdapter objAdapter=new OleDbDataAdapter(sql,objConn);
			DataSet objDataSet=new DataSet("ds");
			try
			{
				//打开连接，填充数据集，绑定数据
				objConn.Open();
				objAdapter.Fill(objDataSet);
				// The DataList shows the first, and only, table the adapter fills.
				dlUserList.DataSource=objDataSet.Tables[0].DefaultView;
				dlUserList.DataBind();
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

		/// <summary>
		/// MapPath turns the zkData app setting into a physical path to the database file.
		/// </summary>
		string connStr="Provider=Microsoft.Jet.OLEDB.4.0;Data Source="+ HttpContext.Current.Server.MapPath(System.Configuration.ConfigurationSettings.AppSettings["zkData"]); 

	}
}
