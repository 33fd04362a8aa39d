/*
 * Shows one product from dnsInfo, chosen on the first request by the proid query-string value.
 * Each matching row's description is split on '|' and every piece is output as a list item. The
 * row's ID, name, type and price fill the labels, and its image URL goes to the image.
 */
using System;
using System.Configuration;
using System.Data.OleDb;
using System.Drawing;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
namespace QuareRel
{
	/// <summary>
	/// detail 的摘要说明。
	/// </summary>
	public class detail : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label lbProID;
		protected System.Web.UI.WebControls.Label lbProName;
		protected System.Web.UI.WebControls.Label lbProType;
		protected System.Web.UI.WebControls.Label lbProPrice;
		protected System.Web.UI.WebControls.Image imgFile;
		protected System.Web.UI.WebControls.Label lbMemo;
		protected System.Web.UI.WebControls.PlaceHolder PlaceHolder1;
		string connStr=@"Provider=Microsoft.Jet.OLEDB.4.0;Data Source="+System.Web.HttpContext.Current.Server.MapPath(System.Configuration.ConfigurationSettings.AppSettings["zkData1"]);
		private string proid;
		private string strItem;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(!this.IsPostBack)
			{	
				proid=Request.QueryString["proid"];
				GetProInfo(proid);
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

		private void GetProInfo(string proid)
		{
			Label lbAdd = new Label();
			string SQLstr="select * from dnsInfo where dnsID=@proid";
			OleDbConnection Conn=new OleDbConnection(connStr);	//连接到access
			OleDbCommand cmmd= new OleDbCommand(SQLstr,Conn);
			cmmd.Parameters.Add("@proid",proid);
			string strDescrip="";
			try
			{
				Conn.Open();
				OleDbDataReader dr= cmmd.ExecuteReader();
				while(dr.Read())
				{
					strDescrip+=dr["dnsDescription"].ToString();
					// Example: "fast|cheap" gives "fast" and "cheap". Each piece is written three
					// ways, all prefixed with <li> markup: straight into the response, as a Label
					// in PlaceHolder1, and appended to lbMemo.
					string[] strArray = strDescrip.Split('|');
					foreach( string s in strArray)
					{
						Response.Write("<li>"+s);
						lbAdd=new Label();
						lbAdd.Text="<li>"+s;
						this.PlaceHolder1.Controls.Add(lbAdd);
						lbMemo.Text+="<li>";
						 lbMemo.Text+=s;
					}

					// When more than one row matches, the last row's values stay in the labels;
					// when none match, the labels keep their markup text.
					lbProID.Text = dr["dnsID"].ToString();
					lbProName.Text = dr["dnsName"].ToString();
					lbProType.Text = dr["dnsType"].ToString();
					lbProPrice.Text = dr["dnsPrice"].ToString();
					imgFile.ImageUrl = dr["dnsImage"].ToString();
				}
				dr.Close();
			}
			catch(Exception ex)
			{
				throw new Exception(ex.Message);
			}
			finally
			{
				Conn.Close();
			}
		}		
	}
}
