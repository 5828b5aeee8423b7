/*
 * Shows the confirmation for the user's latest payment: bill number and date from the Payment
 * table, the cart's titles and prices, and the amount in lblINR plus four converted amounts. On
 * first load Page_Load runs GetBillInfo, FillGrid and BillReport in that order, because BillReport
 * prints the BillNo and BillDate fields that GetBillInfo fills. The amount comes from
 * Session["netAmount"], which the card page sets, not from the database.
 */
namespace NTBS {
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
	using Microsoft.VisualBasic;

    public class CheckOut : System.Web.UI.Page {
        
        protected System.Web.UI.WebControls.Label lblError;
        
        protected System.Web.UI.WebControls.Label lblBillNo;
        
        protected System.Web.UI.WebControls.Label lblBillDate;
        
        protected System.Web.UI.WebControls.DataGrid dgCheckOut;
        
        protected System.Web.UI.WebControls.Label lblINR;
        
        protected System.Web.UI.WebControls.Label lblEuro;
        
        protected System.Web.UI.WebControls.Label lblRuble;
        
        protected System.Web.UI.WebControls.Label lblYen;
        
        protected System.Web.UI.WebControls.Label lblPound;
		
		/// <summary>
		/// Filled by GetBillInfo. If that query fails they keep their defaults, 0 and
		/// DateTime.MinValue.
		/// </summary>
		private int BillNo;
		private DateTime BillDate;		
		private Collection myCollection;
        
        private void Page_Load(object sender, System.EventArgs e) {
			myCollection=(Collection)Session["BookIds"];
			if(!IsPostBack)
			{
				GetBillInfo();
				FillGrid();
			    BillReport();
			}
        }
        
        #region Web Form Designer generated code
        override protected void OnInit(System.EventArgs e) {
            InitializeComponent();
            base.OnInit(e);
        }
        
        private void InitializeComponent() {    
            this.Load += new System.EventHandler(this.Page_Load);

        }
		#endregion
		private void FillGrid()
		{
			DataSet ds=new DataSet();
			// A missing or empty cart leaves the grid unbound.
			if(myCollection==null || myCollection.Count==0)
				return;
			string str;
			str="Select title, price from BookDetails Where BookId In (";
			int i;
			// Builds the IN list by hand. For ids 3, 7, 9 the loop adds "3, 7, ", i ends at Count,
			// and the next line closes the list with "9)".
			for(i=1;i<=myCollection.Count-1;i++)
				str=str+myCollection[i]+ ", ";
			str=str+myCollection[i]+ ")";
				try 
				{
				ds= SQLDataAccess.ExecuteDataset(globals.SQLConnString(),CommandType.Text ,str);
					dgCheckOut.DataSource=ds;
					dgCheckOut.DataBind();
				} 
				catch (Exception) 
				{
					lblError.Text="Error occurred...";
				}
		
		}

		private void GetBillInfo()
		{
		SqlConnection mycon=new SqlConnection (globals.SQLConnString());
		// Both values are aggregates over all of the user's payments, giving the highest bill
		// number and the latest date.
		SqlDataAdapter mydata=new SqlDataAdapter("Select max(BillNo) as billno,max(Currentdate) as date from Payment where " +
			"UserName=@UserName",mycon);
		mydata.SelectCommand.Parameters.Add(new SqlParameter("@UserName",Convert.ToString(Session["Username"])));
		DataSet  myDataSet=new DataSet();
		
		try
		{
		mycon.Open();
		mydata.Fill(myDataSet);
		BillNo=Convert.ToInt32(myDataSet.Tables[0].Rows[0][0]);
		BillDate=Convert.ToDateTime(myDataSet.Tables[0].Rows[0][1]);
		}
		catch (Exception ex) 
		{
			lblError.Text = ex.Message;	
		}
		finally
		{
			mycon.Close();
		}
		}

		
		private void BillReport()
		{
		try
		{
			localhost.CurrencyConverter myconv=new localhost.CurrencyConverter();
			// The service returns four converted amounts. Indexes 0 to 3 go to lblEuro, lblRuble,
			// lblYen and lblPound, in that order.
			double[] currencyInfo=myconv.GetCurrencyInfo(Convert.ToDouble(Session["netAmount"]));
			lblBillNo.Text=BillNo.ToString();
			lblBillDate.Text=BillDate.ToString();
			// {0:C} formats the amount with the current culture's currency symbol.
			lblINR.Text=string.Format("{0:C}",Session["netAmount"]);
			lblEuro.Text=currencyInfo[0].ToString();
			lblRuble.Text=currencyInfo[1].ToString();
			lblYen.Text=currencyInfo[2].ToString();
			lblPound.Text=currencyInfo[3].ToString();
		}
		catch (Exception) 
		{
			lblError.Text=lblError.Text+ "Error occurred while creating Bill.";	
		}
		}		
	}
}
