/*
 * Edits one existing domain product. The first request reads the row whose ID comes from the query
 * string, fills the form from it and keeps the ID in view state. The modify button writes the
 * name, description, type, price and current image URL back to that row. The upload button, which
 * works as on the add page, can replace the picture beforehand, but the new URL is saved only when
 * modify is clicked afterwards.
 */
namespace QuareRel.fenvoVik
{
	using System;
	using System.Drawing;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///		adminDomainEdit 的摘要说明。
	/// </summary>
	public class adminDomainEdit : System.Web.UI.Page
	{
	//数据库链接字符
		private string connstr="Provider=Microsoft.Jet.OLEDB.4.0;Data Source="+System.Web.HttpContext.Current.Server.MapPath(System.Configuration.ConfigurationSettings.AppSettings["zkData"]);		
		
		protected System.Web.UI.WebControls.Button btnUpLoad;
		protected System.Web.UI.WebControls.Image imgPostImg;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator8;
		protected System.Web.UI.WebControls.TextBox txtDlPrice;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator5;
		protected System.Web.UI.WebControls.TextBox txtCusPrice;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
		protected System.Web.UI.WebControls.TextBox txtDnsPrice;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.TextBox txtProName;
		protected System.Web.UI.HtmlControls.HtmlInputFile upImgFile;
		protected System.Web.UI.WebControls.Button btnModDomain;
		protected System.Web.UI.WebControls.TextBox txtDnsdesCription;
		protected System.Web.UI.WebControls.DropDownList cbType;
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			if(Session["admin"].ToString()=="")
				Response.Redirect("../adminDefault.aspx");
			if(!this.Page.IsPostBack)
			{
				// int.Parse throws on a missing or non-numeric ID before any database work, so the
				// page needs a numeric ID in its query string.
				int ID=int.Parse(Request.QueryString["ID"]);
				// Kept in view state because page fields do not survive between requests;
				// btnModDomain_Click reads it on the postback.
				this.ViewState["ID"]=ID;
				// Because ID is an int, the concatenated SQL holds only its digits.
				string strSelect="select * from dnsInfo where ID="+ID;
				string imageUrl="";
				System.Data.OleDb.OleDbConnection myConn=new System.Data.OleDb.OleDbConnection( connstr);
				System.Data.OleDb.OleDbCommand myCmd=new System.Data.OleDb.OleDbCommand(strSelect,myConn);
				try
				{
					myConn.Open();
					System.Data.OleDb.OleDbDataReader myReader=myCmd.ExecuteReader();
					// If several rows matched, the last one would win; with none, the text boxes
					// keep their markup values and the picture URL ends up empty.
					while(myReader.Read())
					{
						txtProName.Text=myReader["dnsName"].ToString();						
						// Setting SelectedValue to a value that is not in cbType throws, and the
						// catch below rethrows it with the same message.
						cbType.SelectedValue=myReader["dnsType"].ToString();		
						txtDnsPrice.Text=myReader["dnsPrice"].ToString();
						txtDnsdesCription.Text=myReader["dnsDescription"].ToString();
						imageUrl=myReader["dnsImage"].ToString();
					}
					imgPostImg.ImageUrl=imageUrl;
					// The agent price box is disabled; the update below never writes dnsDlPrice,
					// so changes there would have no effect.
					txtDlPrice.Enabled=false;
		
				}
				catch(Exception ex)
				{
					throw new Exception(ex.Message);
				}
				finally
				{
					myConn.Close();
					myConn.Dispose();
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
		///		设计器支持所需的方法 - 不要使用代码编辑器修改
		///		此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.btnUpLoad.Click += new System.EventHandler(this.btnUpLoad_Click);
			this.btnModDomain.Click += new System.EventHandler(this.btnModDomain_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
		private void btnModDomain_Click(object sender, System.EventArgs e)
		{
	
			
			// The row ID is appended from view state, set on the first request. The other values
			// bind to the placeholders by position, so the Add calls must follow the SET order.
			string strUpdate="update dnsInfo set dnsName=@dnsName,dnsDescription=@dnsDescription,dnsType=@dnsType,dnsPrice=@dnsPrice,dnsImage=@dnsImage where ID="+this.ViewState["ID"];			
			System.Data.OleDb.OleDbConnection mycon=new System.Data.OleDb.OleDbConnection(connstr);
			System.Data.OleDb.OleDbCommand mycmd=new System.Data.OleDb.OleDbCommand(strUpdate,mycon);
			mycmd.Parameters.Add("@dnsName",txtProName.Text);
			mycmd.Parameters.Add("@dnsDescription",txtDnsdesCription.Text);
			mycmd.Parameters.Add("@dnsType",cbType.SelectedValue);
			mycmd.Parameters.Add("@dnsPrice",txtDnsPrice.Text);
			// This is the URL loaded from the row, or the one set by a successful upload on an
			// earlier postback.
			mycmd.Parameters.Add("@dnsImage",imgPostImg.ImageUrl.ToString());
		try
			{
				mycon.Open();
				mycmd.ExecuteNonQuery();
				// The alert is written only after ExecuteNonQuery returns without throwing.
				ShowErrMsg("修改成功");
			}
			catch(Exception ex)
			{
				throw new Exception(ex.Message);
			}
			finally
			{
				mycon.Close();
				mycon.Dispose();//放弃数据连接
			}
			
		}
		private void ShowErrMsg(string err)
		{
			string tmp="<script language='javascript'>";
			tmp+=" alert('"+err+"')";
			tmp+="</script>";
			Response.Write(tmp);
		}

		/// <summary>
		/// Applies the same checks as the add page: an image content type, an image extension, and
		/// a bare file name that resolves inside zkUpFile.
		/// </summary>
		private void btnUpLoad_Click(object sender, System.EventArgs e)
		{
	//如果有图片，上传图片
			string fileName="";
			string path="";
			string type="";
			long fileLength=0;
			int start=0;
			
			if(this.upImgFile.PostedFile.FileName.Trim()!="")//如果有文件被传进来，先上传文件,把文件名，保存在ViewState["postFileName"] 中准备入库
			{
				try
				{	//保存文件
					path=this.Server.MapPath("/quareRel/zkUpFile").ToString();
					fileName=this.upImgFile.PostedFile.FileName.Trim();
					type=this.upImgFile.PostedFile.ContentType;
					fileLength=this.upImgFile.PostedFile.ContentLength;
					if( type.Substring(0,5)!="image" || !System.Text.RegularExpressions.Regex.IsMatch(fileName,@"\.(gif|jpe?g|png|bmp)$",System.Text.RegularExpressions.RegexOptions.IgnoreCase))//检测文件类型和扩展名是不是图片类型
					{
						ShowErrMsg("不是图型文件");return;
					}
					//把文件名从整个路径的文件名中截取出来。
					start=fileName.LastIndexOf('\\');
					// Strips the client path. For example, D:\img\a.gif has its last backslash at
					// 6, so Substring(7, 5) keeps a.gif; with no backslash, start is -1 and the
					// whole name is kept.
					fileName=fileName.Substring(start+1,fileName.Length-start-1);
					fileName=System.IO.Path.GetFileName(fileName);
					string fullPath=System.IO.Path.GetFullPath(System.IO.Path.Combine(path,fileName));
					// A name that would land outside the upload folder, or an empty one, is
					// refused before SaveAs.
					if(fileName=="" || String.Compare(System.IO.Path.GetDirectoryName(fullPath),System.IO.Path.GetFullPath(path).TrimEnd('\\'),true)!=0)
					{
						ShowErrMsg("文件名无效");return;
					}
					//文件名保存在ViewState["postFileName"]  中
					this.ViewState["postFileName"]=	fileName;
					//上传主文件
					upImgFile.PostedFile.SaveAs(path+"\\"+fileName);
					// Only the control's URL changes here; the database row keeps the old image
					// until the modify button is clicked.
					imgPostImg.ImageUrl="zkUpFile\\"+fileName;  
					ShowErrMsg("上传成功");				
				}
				catch(Exception ex )
				{
					ShowErrMsg(ex.Message);
				}
			}
			
		}
	}
}
