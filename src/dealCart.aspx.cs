/*
 * Shows the signed-in user's unpaid cart rows and turns a chosen row into an order. The first
 * request checks the session login, binds that user's unpaid dnsShop rows to dlAddOrder and reads
 * the user's balance. An "update" command on a row loads that product's details into the page
 * fields, marks the cart row paid and inserts a matching orderShop row with the next order number.
 * It then redirects to buyProduct.aspx. GetProInfo fills the product fields that AddToOrder reads,
 * so it must run first within the same request.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.Security;
namespace QuareRel
{
	/// <summary>
	/// dealCart 的摘要说明。
	/// </summary>
	public class dealCart : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.DataList dlAddOrder;
		/// <summary>
		/// The Jet database path comes from the zkData1 app setting, mapped to a physical path; it
		/// is built when the page object is created, so a current HTTP context must exist.
		/// </summary>
		string connStr=@"Provider=Microsoft.Jet.OLEDB.4.0;Data Source="+System.Web.HttpContext.Current.Server.MapPath(System.Configuration.ConfigurationSettings.AppSettings["zkData1"]);
		private int cusmoney,proprice,usedate,procount;
		private string proid,proname,servertype,userid,buytime;
		private bool submoney;
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(!this.IsPostBack)
			{
				// Session_Start sets loginName to an empty string, so an empty value means nobody
				// is signed in.
				if (Session["loginName"].ToString()!="")
				{
					userid = Session["loginName"].ToString() ;
					CartListBind(userid);
					GetUserInfo(userid);
				}
				else
				{
					Response.Redirect("loginIn.aspx");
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
			this.dlAddOrder.ItemCommand += new System.Web.UI.WebControls.DataListCommandEventHandler(this.dlAddOrder_ItemCommand);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void CartListBind(string userid)
		{
			OleDbConnection Conn=new OleDbConnection(connStr);	//连接到access
			string SQLstr="select proID,proName,serverType,proPrice,useDate,subMoney from dnsShop where  cusID=@userid  and subMoney=@submoney";
			OleDbDataAdapter Comm=new OleDbDataAdapter(SQLstr,Conn);
			// OleDb with Jet binds parameters by position, not by name, so these names need not
			// match the SQL; what matters is that the user ID comes first and false second, as in
			// the WHERE clause.
			Comm.SelectCommand.Parameters.Add("@cusID", userid);
            Comm.SelectCommand.Parameters.Add("@submoney", false);
			DataSet ds=new DataSet("ds");
			if (Session["loginName"].ToString()!="")
			{
				try
				{
					Conn.Open();
					Comm.Fill(ds);
					// Only unpaid rows (subMoney false) are listed, taken from the single table
					// the adapter filled.
					dlAddOrder.DataSource = ds.Tables[0].DefaultView;
					dlAddOrder.DataBind(); 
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

		private void DeletePro(string proid,string type)
		{
			// Deletes all dnsShop rows that match both the product ID and the server type.
			string SQLstr="delete *from dnsShop where proID=@proid and serverType=@type";
			OleDbConnection Conn=new OleDbConnection(connStr);	//连接到access		
			OleDbCommand cmmd= new OleDbCommand(SQLstr,Conn);
			cmmd.Parameters.Add("@proid",proid);
			cmmd.Parameters.Add("@type",type);
			try
			{
				Conn.Open();
				cmmd.ExecuteNonQuery();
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
		private void GetOperateInfo(string proid,bool state)
		{
			// The state argument is replaced by the state query-string value; bool.Parse accepts
			// only true or false in any letter case, and the line throws when the key is missing
			// or holds other text.
			state=bool.Parse(Request.QueryString["state"].ToString());
			Label lbAdd = new Label();
			int i;
			int n = dlAddOrder.Items.Count;   
			for(i=0;i<n;i++)
			{
				lbAdd = (Label)this.dlAddOrder.Items[i].FindControl("lbDelete");
				// When state is false the label reads as an active red delete link; when it is
				// true the label is grey and disabled, marking the item as paid.
				if(!state)
				{
					lbAdd.Text="删除";
					lbAdd.ForeColor=System.Drawing.Color.Red;
					lbAdd.Enabled=true;
				}
				else
				{
					lbAdd.Text="已咐费";    
					lbAdd.ForeColor=System.Drawing.Color.LightGray;  
					lbAdd.Enabled=false;
				}
			}
		}
		private void Judge()
		{
			int i;
			int n = dlAddOrder.Items.Count;   
			Table dTable = new Table();   

			for(i=0;i<n;i++)   
			{   
			}
			
		}
		private void GetProInfo(string userid)
		{
			OleDbConnection Conn=new OleDbConnection(connStr);	//连接到access		
			// Bound by position: false fills the subMoney placeholder and the user ID fills
			// userID, in the order the SQL names them.
			string SQLstr="select proID,proName,serverType,proPrice,useDate,subMoney,proCount from dnsShop where subMoney=@submoney and userID=@userid ";
			OleDbCommand cmmd= new OleDbCommand(SQLstr,Conn);
			cmmd.Parameters.Add("@subMoney",false);
			cmmd.Parameters.Add("@cusID",userid);
			if (Session["loginName"].ToString()!="")
			{
				try
				{
					Conn.Open();
					OleDbDataReader dr= cmmd.ExecuteReader();
					while(dr.Read())
					{
						// Only the row whose proID equals the proid field is kept; if several
						// match the last one wins, and if none match the fields keep their
						// previous values.
						if(dr["proID"].ToString()!=proid) continue;
						proname = dr["proName"].ToString() ; 
						servertype = dr["serverType"].ToString() ;
						// int.Parse throws on empty or non-integer text such as 12.5; the catch
						// below rewraps that exception.
						proprice = int.Parse(dr["proPrice"].ToString()) ;
						usedate = int.Parse(dr["useDate"].ToString()) ; 
						submoney = bool.Parse(dr["subMoney"].ToString()) ;
						procount = int.Parse(dr["proCount"].ToString()) ;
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
		private void GetUserInfo(string userid)
		{
			string SQLstr="select allMoney from users where userID=@userid";
			OleDbConnection Conn=new OleDbConnection(connStr);	//连接到access
			OleDbCommand cmmd= new OleDbCommand(SQLstr,Conn);
			cmmd.Parameters.Add("@userid",userid);
			try
			{
				Conn.Open();
				OleDbDataReader dr= cmmd.ExecuteReader();
				while(dr.Read())
				{
					cusmoney=int.Parse(dr["allMoney"].ToString());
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
		private void dlAddOrder_ItemCommand(object source, System.Web.UI.WebControls.DataListCommandEventArgs e)
		{
			userid = Session["loginName"].ToString() ;
			bool state=true;
			if(e.CommandName=="update")
			{
				dlAddOrder.SelectedIndex=e.Item.ItemIndex;
				// DataKeys gives the key value of the clicked row at the same index as the item,
				// which GetProInfo then matches against proID.
				proid= dlAddOrder.DataKeys[e.Item.ItemIndex].ToString();
				GetProInfo(userid);
				// Marks this product paid for this user only; state is true throughout this
				// method.
				string SQLstr="update dnsShop set subMoney=@subMoney where proID=@proid and cusID=@cusID";
				OleDbConnection Conn=new OleDbConnection(connStr);	//连接到access
				OleDbCommand cmmd= new OleDbCommand(SQLstr,Conn);
				cmmd.Parameters.Add("@subMoney",state);
				cmmd.Parameters.Add("@proid",proid);
				cmmd.Parameters.Add("@cusID",userid);
				try
				{
					Conn.Open();
					cmmd.ExecuteNonQuery();
					submoney=state;//该项已付款
					// Order matters: AddToOrder reads the product fields filled by GetProInfo
					// above and the submoney value just set.
					AddToOrder();
					Response.Write("<script language='javascript'> alert('确认购买')</script>");  
					CartListBind(userid);
					// Redirect ends the request by aborting the thread; the catch below catches
					// that abort and rewraps it, and Application_Error in Global clears it because
					// RedirectLocation is already set.
					Response.Redirect("buyProduct.aspx");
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
		private int CreateOrderID()
		{
			int orderID=0;
			string SQLstr="select Max(orderID) from orderShop";
			OleDbConnection Conn=new OleDbConnection(connStr);	//连接到access
			OleDbCommand cmmd= new OleDbCommand(SQLstr,Conn);
			try
			{
				Conn.Open();
				OleDbDataReader dr= cmmd.ExecuteReader();
				while(dr.Read())
				{
					// Max over an empty table returns NULL, so the first order gets 0+1 = 1; if
					// the largest orderID is 41, the next one is 42.
					if(dr[0]!=DBNull.Value)
						orderID=int.Parse(dr[0].ToString());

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
			return orderID+1;//新订单号接在最大的订单号之后
		}
		private void AddToOrder()
		{
			int orderid=CreateOrderID();
			buytime=System.DateTime.Now.ToShortDateString();
			string SQLstr="insert into orderShop(orderID,cusID,proID,proName,serverType,useDate,proPrice,buyTime,cusMoney,subMoney,proCount) values(@orderID,@cusID,@proID,@proName,@serverType,@useDate,@proPrice,@buyTime,@cusMoney,@subMoney,@proCount)";
			OleDbConnection Conn=new OleDbConnection(connStr);	//连接到access		
			OleDbCommand cmmd= new OleDbCommand(SQLstr,Conn);
			// Values are passed as strings in exactly the VALUES order, because Jet binds by
			// position; converting them to the column types is left to Jet.
			cmmd.Parameters.Add("@orderID",orderid.ToString());
			cmmd.Parameters.Add("@cusID",userid);
			cmmd.Parameters.Add("@proID",proid);
			cmmd.Parameters.Add("@proName",proname);
			cmmd.Parameters.Add("@serverType",servertype);
			cmmd.Parameters.Add("@useDate",usedate.ToString());
			cmmd.Parameters.Add("@proPrice",proprice.ToString());
			cmmd.Parameters.Add("@buyTime",buytime);
			cmmd.Parameters.Add("@cusMoney",cusmoney.ToString());
			cmmd.Parameters.Add("@subMoney",submoney.ToString());
			cmmd.Parameters.Add("@proCount",procount.ToString());
			try
			{
				Conn.Open();
				cmmd.ExecuteNonQuery();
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
