/*
 * Shows every dnsInfo row in a DataGrid and deletes a row on request. Page_Load redirects to the
 * admin login page when the admin session value is empty, and otherwise binds the grid on the
 * first request. The grid's delete command removes the row whose data key belongs to the clicked
 * item, then redirects back so the page reloads the list.
 */
namespace QuareRel.fenvoVik
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Data.OleDb;
	/// <summary>
	///		adminDomainManage 的摘要说明。
	/// </summary>
	public class adminDomainManage : System.Web.UI.Page
	{
		private string connStr="Provider=Microsoft.Jet.OLEDB.4.0;Data Source="+System.Web.HttpContext.Current.Server.MapPath(System.Configuration.ConfigurationSettings.AppSettings["zkData"]);
		protected System.Web.UI.WebControls.DataGrid dgDomainList;
		private void Page_Load(object sender, System.EventArgs e)
		{
			if(Session["admin"].ToString()=="")
				Response.Redirect("../adminDefault.aspx");
			if (!this.Page.IsPostBack)
				bindDomainInfo();		
		}
		/// <summary>
		/// 绑定域名列表
		/// </summary>
		private void bindDomainInfo()
		{
			
			// There is no filter or sort, so the grid shows all domain rows in whatever order the
			// database returns them.
			string strSelect="select * from dnsInfo";
			OleDbConnection myConn=new OleDbConnection(connStr);
			OleDbDataAdapter myCmd=new OleDbDataAdapter(strSelect,myConn);
			DataSet ds=new DataSet("ds");
			try
			{
				myConn.Open();
				myCmd.Fill(ds);
				this.dgDomainList.DataSource=ds;
				this.dgDomainList.DataBind();
			}
			catch(Exception ex)
			{
				throw new Exception(ex.Message);
			}
			finally
			{
				myConn.Close();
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
		///		设计器支持所需的方法 - 不要使用代码编辑器修改
		///		此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.dgDomainList.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgDomainList_ItemCommand);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
		//根据ID删除域名
		private void dgDomainList_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			// The comparison is case-sensitive, so the command name in the markup must be exactly
			// delete.
			if(e.CommandName=="delete")
			{
				int ID=0;
				dgDomainList.SelectedIndex=e.Item.ItemIndex;
				// The data key is parsed as an int; a non-numeric key would make int.Parse throw
				// outside the try.
				ID= int.Parse(dgDomainList.DataKeys[e.Item.ItemIndex].ToString());
				// Jet accepts the * in a DELETE; the single placeholder receives the ID.
				string strDelete="delete * from dnsInfo where ID=@id";
				OleDbConnection myConn=new OleDbConnection(connStr);
				OleDbCommand myCmd=new OleDbCommand(strDelete,myConn);
				myCmd.Parameters.Add("@id",ID);
				try
				{
					myConn.Open();  
					myCmd.ExecuteNonQuery();
					Response.Write("<script language='javascript> alert('删除成功')</script>");
					bindDomainInfo();
					// The redirect sends the browser a fresh request, and Page_Load then rebinds
					// the grid without the deleted row.
					Response.Redirect("adminDomainManage.aspx");
				}
				catch(Exception ex)
				{
					throw new Exception(ex.Message);
				}
				finally
				{
					myConn.Close();
				}
			}
		}	
	}
}
