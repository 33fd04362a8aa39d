/*
 * Shows every row of the bank table in a DataGrid for an administrator and handles two row
 * commands. "update" sets the row's receive field to true and relabels and disables that row's
 * link button. "delete" removes the row. Page_Load rebinds on every request, postbacks included.
 * Each command rebinds again after its change. Rows are identified by the grid's DataKeys, parsed
 * as int.
 */
namespace QuareRel.fenvoVik
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Data.OleDb;


	public class manageInportMoney : System.Web.UI.Page
	{
		
		protected System.Web.UI.WebControls.DataGrid dgBankList;
		
		string admin;
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			// There is no IsPostBack check, so the grid is rebound on every request when the admin
			// session entry is set.
			if(Session["admin"].ToString()!="")
			{
				admin=Session["admin"].ToString();

				BindBank();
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
			this.dgBankList.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgBankList_ItemCommand);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		
		//功能：绑定充值记录
		private void BindBank()
		{
			
			//定义连接数据库，取值字段、将值填充到数据集的数据库字符串
			string sql="select * from bank ";
			OleDbConnection objConn=new OleDbConnection(connStr);
			OleDbDataAdapter objAdapter=new OleDbDataAdapter(sql,objConn);
			DataSet objDataSet=new DataSet("ds");
			try
			{
				//打开连接，填充数据集，绑定数据
				objConn.Open();
				objAdapter.Fill(objDataSet);
				dgBankList.DataSource=objDataSet.Tables[0].DefaultView;
				dgBankList.DataBind();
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

		private void dgBankList_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			
		}

		private void dgBankList_UpdateCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
		}

		//功能:确认充值
		private void dgBankList_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			
			//确认充值
			if(e.CommandName=="update")
			{
				//定义表中的receive字段为真的变量，设置为真时，则用户查看时可以注意看到此次充值
				bool rev=true;
				// Parsed from the clicked row's key; int.Parse throws if the key is not an
				// integer.
				int id;
				//新生成一个linkbutton,为后来确认完毕后更新该button的文字用
				LinkButton btn=new LinkButton();
				//确认用户选择的项
				dgBankList.SelectedIndex=e.Item.ItemIndex;
				id=int.Parse(dgBankList.DataKeys[e.Item.ItemIndex].ToString());

				//将receive字段值设置为真
				string sql="update bank set receive=@receive where ID=@id";
				OleDbConnection objConn=new OleDbConnection(connStr);
				OleDbCommand cmd=new OleDbCommand(sql,objConn);
				// Parameters are added in placeholder order, receive first and then ID, which is
				// how OleDb binds them.
				cmd.Parameters.Add("@receive",rev);
				cmd.Parameters.Add("@id",id);
				try
				{
					objConn.Open();
					cmd.ExecuteNonQuery();
					Response.Write("<script laguage='javascript'> alert('确认删除')</script>");
					// The row's link button is found by its ID, lbtnKtong, inside the clicked
					// item.
					btn=((LinkButton) e.Item.FindControl("lbtnKtong"));
					btn.Text="已确认";
					btn.Enabled=false;
					//更新列表页面
					BindBank();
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
				//删除charge列表项
			else if(e.CommandName=="delete")
			{
				dgBankList.SelectedIndex=e.Item.ItemIndex;
				// The same key lookup as the update branch; the row with this ID is removed.
				int id=int.Parse(dgBankList.DataKeys[e.Item.ItemIndex].ToString());

				string sql="delete * from bank where ID=@id";
				OleDbConnection objConn=new OleDbConnection(connStr);
				OleDbCommand cmd=new OleDbCommand(sql,objConn);
				cmd.Parameters.Add("@id",id);
				try
				{
					objConn.Open();
					cmd.ExecuteNonQuery();
					Response.Write("<script laguage='javascript'> alert('确认删除')</script>");
					// Rebinding removes the deleted row from the grid.
					BindBank();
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
