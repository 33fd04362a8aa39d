/*
 * Lets an administrator answer one question in the problems table, chosen by the id query-string
 * value. On the first request, GetProblem fills the user name and email and puts the question text
 * into the reply text box. Submitting writes the text box into the row's replay field, then
 * outputs script that shows an alert and closes the window.
 */
namespace QuareRel.fenvoVik
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Data.OleDb;


	public class replay : System.Web.UI.Page
	{
		
		protected System.Web.UI.WebControls.TextBox txtReplay;
		protected System.Web.UI.WebControls.Label lbUserName;
		protected System.Web.UI.WebControls.Label lbUserEmail;
		protected System.Web.UI.WebControls.Button btnSubmit;

		/// <summary>
		/// Page fields do not persist across requests, so btnSubmit_Click parses id from the query
		/// string again.
		/// </summary>
		int id;
		private void Page_Load(object sender, System.EventArgs e)
		{
			if(Session["admin"].ToString()=="")
				Response.Redirect("../adminDefault.aspx");
			if(!Page.IsPostBack)
			{
				// int.Parse throws when id is missing or not numeric.
				id=int.Parse(Request.QueryString["id"].ToString());
				GetProblem(id);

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
			this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}

		string connStr="Provider=Microsoft.Jet.OLEDB.4.0;Data Source="+ HttpContext.Current.Server.MapPath(System.Configuration.ConfigurationSettings.AppSettings["zkData"]); 

		private void GetProblem(int id)
		{
			string sql="select userID,email,problem from problems where ID=@id";
			OleDbConnection objConn=new OleDbConnection(connStr);
			OleDbCommand cmd=new OleDbCommand(sql,objConn) ;
			cmd.Parameters.Add("@id",id);
			try
			{
				objConn.Open();
				OleDbDataReader objReader=cmd.ExecuteReader();
				while(objReader.Read())
				{
					// If several rows matched, the last would win; ID is expected to pick one row.
					lbUserName.Text=objReader["userID"].ToString();
					lbUserEmail.Text=objReader["email"].ToString();
					//在问题栏显示出用户的提问
					txtReplay.Text=objReader["problem"].ToString();
				}
				objReader.Close();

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
		/// Shortens text for display: 60 characters become the first 50 plus "...", and 50 or fewer
		/// are returned unchanged.
		/// </summary>
		private string GetContent(string content)
		{
			if(content.Length>50)
				return content.Substring(0,50)+"...";
			else
				return content;
		}

		private void btnSubmit_Click(object sender, System.EventArgs e)
		{
			//将回复写到数据库中
			id=int.Parse(Request.QueryString["id"].ToString());
			string sql="update problems set replay=@replay where ID=@id";
			OleDbConnection objConn=new OleDbConnection(connStr);
			OleDbCommand cmd=new OleDbCommand(sql,objConn);
			// The text box starts with the question text, so whatever is in it when submitted,
			// edited or not, is stored as the reply.
			cmd.Parameters.Add("@replay",txtReplay.Text);
			cmd.Parameters.Add("@id",id);
			try
			{
				objConn.Open();
				cmd.ExecuteNonQuery();
				Response.Write("<script language='javascript'> alert('确认回复') </script>");
				// Closing the window runs in the browser after the alert is dismissed.
				Response.Write("<script language='javascript'>window.close();</script>");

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

		private void Button1_Click(object sender, System.EventArgs e)
		{
			Response.Write("<script language='javascript'> alert('确认回复') </script>");
		}

	}
}
