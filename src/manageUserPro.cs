/*
 * Lists a logged-in customer's unpaid dnsShop orders and lets them pay for one from their stored
 * balance. On the first GET, Page_Load reads the user ID from the session, loads the balance into
 * allMoney and binds the unpaid rows. When an item raises the "update" command, the handler
 * reloads the balance and gets the chosen product's price through GetProPrice. If the balance
 * covers the price, it marks the order paid, writes back the reduced balance and rebinds the list.
 * The fields userid, allMoney and proMoney last only for one request, so each handler fills them
 * again before use.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;

namespace QuareRel
{
	/// <summary>
	/// manageUserPro 的摘要说明。
	/// </summary>
	public class manageUserPro : System.Web.UI.Page
	{

		protected System.Web.UI.WebControls.DataList dlOrderList;
		
        /// <summary>
        /// Built per page instance as a Jet OLE DB provider pointed at the physical path that
        /// Server.MapPath gives for the zkData1 app setting. Every query in the class opens its own
        /// connection from this string.
        /// </summary>
        private string connStr=@"Provider="+"Microsoft.Jet.OLEDB.4.0;"+
                              "Data Source="+System.Web.HttpContext.Current.Server.MapPath(System.Configuration.ConfigurationSettings.AppSettings["zkData1"]);
		private string userid;
		private int allMoney;
		/// <summary>
		/// Stays true; the payment handler writes it into subMoney to mark an order as paid.
		/// </summary>
		private bool submoney=true;
		/// <summary>
		/// Set by GetProPrice. The payment step subtracts it from allMoney, so GetProPrice must run
		/// before that update.
		/// </summary>
		private int proMoney;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
            if (!this.Page.IsPostBack)
            {   
                 // A missing loginName entry makes ToString throw here. An empty one passes
                 // through, and CartListBind then skips binding.
                 userid = Session["loginName"].ToString();
                 GetUserMoney(userid);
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
           this.dlOrderList.ItemCommand += new System.Web.UI.WebControls.DataListCommandEventHandler(this.dlOrderList_ItemCommand);
            this.Load += new System.EventHandler(this.Page_Load);
        }
		#endregion

        private void CartListBind(string userid)
        {
           // This local hides the field, so only orders whose subMoney is false, the unpaid ones,
           // are listed.
           bool submoney=false;

           OleDbConnection myConnection=new OleDbConnection(connStr);
               
          string testSql="select proID,proName,serverType,useDate,proPrice from dnsShop where cusID=@userid and subMoney=@submoney";
         
          OleDbDataAdapter myDataAdapter = new OleDbDataAdapter(testSql, myConnection );
          // OleDb binds parameters by position, not by name, so these Add calls must follow the
          // placeholders in the SQL: the customer ID first, then subMoney.
          myDataAdapter.SelectCommand.Parameters.Add( "@cusID",userid);
          myDataAdapter.SelectCommand.Parameters.Add("@submoney",submoney);
                 
          DataSet myDataSet     = new DataSet ("ds");
         // With an empty login name the list is left unbound and shows nothing.
         if(Session["loginName"].ToString()!="")
         {  
          try
          {
              myConnection.Open();
             
              myDataAdapter.Fill(myDataSet);
              dlOrderList.DataSource=myDataSet.Tables[0].DefaultView;
             this.dlOrderList.DataBind();
          }
          catch(Exception ee )
          {
              // Any failure surfaces as a plain Exception that carries only the original message;
              // the finally block still closes the connection.
              throw new Exception(ee.Message);
          }
          finally
          {
              myConnection.Close();
          }
              
         }

        }

        private bool Judge(string proid,bool state)
        {
                string testSql="select subMoney from dnShop where proID=@proid and subMoney=@state";
                OleDbConnection myConnection=new OleDbConnection(connStr);
                OleDbCommand myCommand=new OleDbCommand(testSql,myConnection);
                myCommand.Parameters.Add("@proid",proid);
                myCommand.Parameters.Add("@state",state.ToString());
              try
                {
                    myConnection.Open();
                     myCommand.ExecuteNonQuery();
                     LinkButton b=new LinkButton();
                     int sum=this.dlOrderList.Items.Count;
                     
                    for(int i=0;i<sum;i++)
                    {
                    }
                      return false;
                  }
                  catch(Exception ee)
                   {
                      throw new Exception(ee.Message);
                   }
                 finally
                   {
                      myConnection.Close();
                   }   
         }

        private void GetUserMoney(string userid)
        {
            // Stays 0 when the user has no row, so a missing user reads as an empty balance.
            int userAllMoney=0;
       
            string testSql="select allMoney from users where userID=@userid";
                    
             OleDbConnection myConnection=new OleDbConnection(connStr);
             OleDbCommand myCommand =new OleDbCommand(testSql,myConnection);
              myCommand.Parameters.Add( "@userid",userid);
                 
               try
             {
                myConnection.Open();
              
                OleDbDataReader myReader=myCommand.ExecuteReader();
              
                // If several rows match, the last one wins. int.Parse throws on a non-integer
                // value, such as the empty string from a null column.
                while(myReader.Read())
                userAllMoney=int.Parse(myReader["allMoney"].ToString());
                myReader.Close();
                 // Stored in the field because the payment handler compares and subtracts against
                 // it.
                 allMoney=userAllMoney;
              }
              catch(Exception ee)
              {
                throw new Exception(ee.Message);
              }
               finally
              {
                 myConnection.Close();
               }
    
         }
        /// <summary>
        /// 得到产品价格
        /// </summary>
        /// <returns></returns>
        private int GetProPrice(string proid)
        {
           int userProMoney=0;
       
            string testSql="select proPrice from dnsShop where  proID=@proid";
                    
             OleDbConnection myConnection=new OleDbConnection(connStr);
             OleDbCommand myCommand =new OleDbCommand(testSql,myConnection);
              myCommand.Parameters.Add("@proid",proid);
                 
               try
             {
                myConnection.Open();
              
                OleDbDataReader myReader=myCommand.ExecuteReader();
              
                // Example: a proPrice of 120 gives userProMoney 120, which is both stored in
                // proMoney and returned.
                while(myReader.Read())
              userProMoney=int.Parse(myReader["proPrice"].ToString());
                myReader.Close();
                 proMoney=userProMoney;
                 return proMoney;
              }
              catch(Exception ee)
              {
                throw new Exception(ee.Message);
              }
               finally
              {
                 myConnection.Close();
               }
  
         }

     private void dlOrderList_UpdateCommand(object source, System.Web.UI.WebControls.DataListCommandEventArgs e)
     {
     }

     private void dlOrderList_ItemCommand(object source, System.Web.UI.WebControls.DataListCommandEventArgs e)
     {
        string proid="";
         if(e.CommandName=="update")
          {
            // Page fields are empty on a postback, so the user ID and balance are read again
            // before pricing.
            userid = Session["loginName"].ToString();
            GetUserMoney(userid);
            dlOrderList.SelectedIndex=e.Item.ItemIndex;
             // DataKeys holds one key per item when DataKeyField is set on the DataList. The
             // clicked item's index picks the product ID.
             proid=this.dlOrderList.DataKeys [e.Item.ItemIndex].ToString();
                 
             string testSql="update dnsShop set subMoney=@submoney where proID=@proid and cusID=@cusID";
              OleDbConnection myConnection=new OleDbConnection(connStr);
              OleDbCommand myCommand =new OleDbCommand(testSql,myConnection);
             
                myCommand.Parameters.Add("@submoney",submoney);
                myCommand.Parameters.Add("@proid",proid);
                myCommand.Parameters.Add("@cusID",userid);
         
                // GetProPrice sets proMoney as a side effect, and the balance update below relies
                // on it. Example: a balance of 500 and a price of 120 passes, and 380 is written
                // back. A balance of 100 fails, and only the alert is written.
                if(allMoney>=GetProPrice(proid))
                { 
                    try
               {
                         myConnection.Open();
                         // Marks the order paid first; the balance update then reuses the same
                         // open connection.
                         myCommand.ExecuteNonQuery();
                         //从余额中扣除产品价格
                         myCommand=new OleDbCommand("update users set allMoney=@allMoney where userID=@userid",myConnection);
                         myCommand.Parameters.Add("@allMoney",allMoney-proMoney);
                         myCommand.Parameters.Add("@userid",userid);
                         myCommand.ExecuteNonQuery();
                         // The script is written straight into the response ahead of the page
                         // markup, so the browser shows the alert as the page loads.
                         Response.Write("<script language='javascript'> alert('确认购买')</script>");
                         // Rebinding drops the paid order from the list, since CartListBind shows
                         // only unpaid rows.
                         CartListBind(userid);
                      }
                 catch(Exception ee)
                      {
                           throw new Exception(ee.Message);
                      }
                  finally
                       {
                            myConnection.Close();
                       }
   
                  }
              else { Response.Write("<script language='javascript'> alert('您的金额不足') </script>");}
                
                }
          }
      }
   }
