/*
 * Shows the rows of the problems table to an administrator in two DataLists: one with the question
 * text and one with the reply text. Each list is filled by its own query on every request. The
 * reply list's "delete1" command removes a row by its ID, then rebinds both lists, since both read
 * the same table.
 */
namespace QuareRel.fenvoVik
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Data.OleDb;


	public class manageQuestions : System.Web.UI.Page
	{
		
		protected System.Web.UI.WebControls.DataList dlProblemList;
		protected System.Web.UI.WebControls.DataList dlReplayList;
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			if(Session["admin"].ToString()=="")
				Response.Redirect("../adminDefault.aspx");
			// There is no IsPostBack check, so both lists are rebuilt from the database on every
			// request.
			BindProblem();
			BindReplay();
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
			this.dlReplayList.ItemCommand += new System.Web.UI.WebControls.DataListCommandEventHandler(this.dlReplayList_ItemCommand);
			this.dlReplayList.DeleteCommand += new System.Web.UI.WebControls.DataListCommandEventHandler(this.dlReplayList_DeleteCommand);
			this.Load += new System.EventHandler(this.Page_Load);
		}

		//功能：绑定问题
		private void BindProblem()
		{
			//定义连接数据库，取值字段、将值填充到数据集的数据库字符串
			string sql="select ID,userID,problem,subDate from problems";
			OleDbConnection objConn=new OleDbConnection(connStr);
			OleDbDataAdapter objAdapter=new OleDbDataAdapter(sql,objConn);
			DataSet objDataSet=new DataSet("ds");
			try
			{
				//打开连接，填充数据集，绑定数据
				objConn.Open();
				objAdapter.Fill(objDataSet);
				dlProblemList.DataSource=objDataSet.Tables[0].DefaultView;
				dlProblemList.DataBind();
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
		//功能：绑定回复
		private void BindReplay()
		{
			
			//定义连接数据库，取值字段、将值填充到数据集的数据库字符串
			string sql="select ID,userID,replay,subDate from problems";
			OleDbConnection objConn=new OleDbConnection(connStr);
			OleDbDataAdapter objAdapter=new OleDbDataAdapter(sql,objConn);
			DataSet objDataSet=new DataSet("ds");
			try
			{
				//打开连接，填充数据集，绑定数据
				objConn.Open();
				objAdapter.Fill(objDataSet);
				dlReplayList.DataSource=objDataSet.Tables[0].DefaultView;
				dlReplayList.DataBind();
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

		private void dlReplayList_DeleteCommand(object source, System.Web.UI.WebControls.DataListCommandEventArgs e)
		{
			
		}

		private void dlReplayList_ItemCommand(object source, System.Web.UI.WebControls.DataListCommandEventArgs e)
		{
			// The command name must be exactly "delete1".
			if(e.CommandName=="delete1")
			{
				OleDbConnection objConn=new OleDbConnection(connStr);
				string sql="DELETE from problems where ID= @id";
				OleDbCommand cmd=new OleDbCommand(sql,objConn); 
				// Typed as BigInt with size 10; the clicked row's key from DataKeys becomes its
				// value.
				cmd.Parameters.Add(new OleDbParameter("@id",OleDbType.BigInt,10));
				cmd.Parameters["@id"].Value=dlReplayList.DataKeys[e.Item.ItemIndex];

				try
				{
					objConn.Open();
					cmd.ExecuteNonQuery();
					// Both lists come from the same table, so both are rebound to drop the deleted
					// row.
					BindReplay();
					BindProblem();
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

		/// <summary>
		/// MapPath turns the zkData app setting into a physical path to the database file.
		/// </summary>
		string connStr="Provider=Microsoft.Jet.OLEDB.4.0;Data Source="+ HttpContext.Current.Server.MapPath(System.Configuration.ConfigurationSettings.AppSettings["zkData"]); 
		
	}
}
