/*
 * Collects card details for the books in the session cart, records one Payment row with their
 * total, adds one Bill row per book, and then sends the user to CheckOut.aspx. lnkProceed_Click
 * checks the form and calls InsertPayment. InsertPayment gets the total from CalculateAmount,
 * inserts the payment, reads the bill number back through GetBillNo and links each book to it.
 * These methods report failure only through lblError.Text, so each caller checks that the label is
 * still empty before going on. Session supplies BookIds and UserName, and this page stores
 * netAmount and BillNo for the checkout page.
 */
namespace NTBS {
    using System;
    using System.Data;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
	using System.Data.SqlClient;
	using Microsoft.VisualBasic;
    
    
    public class CardDetails : System.Web.UI.Page {
        
        protected System.Web.UI.WebControls.Label lblError;
        
        protected System.Web.UI.WebControls.TextBox txtCardNo;
                
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        
        protected System.Web.UI.WebControls.DropDownList ddlCardType;
        
        protected System.Web.UI.WebControls.DropDownList ddlMonth;
        
        protected System.Web.UI.WebControls.DropDownList ddlYear;
        
        protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
        
        protected System.Web.UI.WebControls.LinkButton lnkProceed;
		
		/// <summary>
		/// Cart of book ids read from Session["BookIds"]. It is a Microsoft.VisualBasic Collection,
		/// so it is indexed from 1, not 0.
		/// </summary>
		private Collection myCollection;
        
        private void Page_Load(object sender, System.EventArgs e) {
			// Read again on every request, postbacks included, because the click handler needs it.
			// It is null if no cart was stored in this session.
			myCollection=(Collection)Session["BookIds"];
        }
        
        #region Web Form Designer generated code
        override protected void OnInit(System.EventArgs e) {
            InitializeComponent();
            base.OnInit(e);
        }
        
        private void InitializeComponent() {    
            this.lnkProceed.Click += new System.EventHandler(this.lnkProceed_Click);
            this.Load += new System.EventHandler(this.Page_Load);

        }
        #endregion
        
        

		private void InsertPayment()
		{
			SqlConnection mycon=new SqlConnection (globals.SQLConnString());
			try
			{
				mycon.Open();
				// The total is stored before the error check, so a failed sum leaves 0 in
				// netAmount.
				Session["netAmount"]=CalculateAmount();
				if(lblError.Text!="")
					return;
				SqlCommand cmd=new SqlCommand("INSERT INTO Payment(TotalAmount,UserName,CreditCardNum,CreditCardType) Values(@TotalAmount,@UserName,@CreditCardNum,@CreditCardType)",mycon);
				cmd.Parameters.Add(new SqlParameter("@TotalAmount",Session["netAmount"]));
				cmd.Parameters.Add(new SqlParameter("@UserName",Convert.ToString(Session["UserName"])));
				// Only the last four digits are kept. A 16-digit number becomes twelve X
				// characters followed by its final four digits.
				cmd.Parameters.Add(new SqlParameter("@CreditCardNum",new string('X',txtCardNo.Text.Length-4)+txtCardNo.Text.Substring(txtCardNo.Text.Length-4)));
				cmd.Parameters.Add(new SqlParameter("@CreditCardType",ddlCardType.SelectedItem.Text));
				int k=cmd.ExecuteNonQuery();
				if(k>0)
				{
					// The highest BillNo for this user is taken as the id of the row just
					// inserted.
					int BillNo=GetBillNo();
					if(lblError.Text!="")
						return;

					// Collection indexes run from 1 to Count. The first Bill insert that affects
					// no row stops the loop with an error.
					for(int i=1;i<=myCollection.Count;i++)
					{
						k= SQLDataAccess.ExecuteNonQuery(mycon,CommandType.Text,"Insert into Bill(BillNo,BookID)" +" values ("+ BillNo +"," + myCollection[i]+")");

						if(k==0)
						{
							lblError.Text="Error occured while updating transactions..Please contact system administrator";
							break;
						}
					}	
				}
				else
					lblError.Text="Error occured while updating transactions..Please contact system administrator";
			}
			catch (Exception) 
			{
				lblError.Text = "Error occurred while card validation. Please contact system administrator.";
			}
			finally
			{
				mycon.Close();
				mycon.Dispose();
			}

		}

	private double CalculateAmount()
	{
		SqlConnection mycon=new SqlConnection (globals.SQLConnString());
	   try{		    		
		string str;
		str="Select Sum(Price) as sum from BookDetails Where BookId IN (";
		int i;
		for(i=1;i<=myCollection.Count-1;i++)
			str=str+myCollection[i]+ ", ";
		str=str+myCollection[i]+ ")";		
		SqlDataAdapter mydata=new SqlDataAdapter(str ,mycon); 
		mycon.Open();
		DataSet myDataSet=new DataSet();
		mydata.Fill(myDataSet);
		return Convert.ToDouble(myDataSet.Tables[0].Rows[0]["sum"]);
		}
		catch (Exception) 
		{
			lblError.Text = "Error occurred. Please contact system administrator.";
			return 0;
		}
		finally
		{
			mycon.Close();
			mycon.Dispose();
		}

	}

	private int GetBillNo()
	{
		SqlDataReader mydr;
		int BillNo;

		SqlConnection mycon=new SqlConnection (globals.SQLConnString());
		
		try
		{
			mydr=SQLDataAccess.ExecuteReader(mycon,CommandType.Text,"Select Max(BillNo) from Payment where UserName=@UserName",new SqlParameter("@UserName",Convert.ToString(Session["UserName"])));

			if (mydr.HasRows)
			{
				mydr.Read();
				BillNo=(int)mydr[0];
			}
			else
				BillNo=0;
			
			Session["BillNo"]=BillNo;
			mydr.Close();
		
		
			return BillNo;

		}
		catch (Exception) 
		{
			lblError.Text = "Error occurred. Contact system admnistrator";
            return 0;
		}
	}

		private void lnkProceed_Click(object sender, System.EventArgs e)
		{
			lblError.Text="";

			try{
					
				// The checks run one after another and append to lblError, so several problems are
				// reported together. Only an all-digit number of at least 16 characters passes.
				if( (txtCardNo.Text.Length <16) || (!globals.IsNumeric(txtCardNo.Text)))
					lblError.Text="Card No is Not Valid.";

				if(ddlCardType.SelectedValue =="0")
					lblError.Text=lblError.Text+ " Please select card type.";

				if((ddlMonth.SelectedValue=="0") || (ddlYear.SelectedValue=="0"))
					lblError.Text=lblError.Text+ " Please select valid date.";				

				else if(lblError.Text=="")
				{
					InsertPayment();
					if(lblError.Text=="")
						Response.Redirect("CheckOut.aspx");
				}
			}
			catch (Exception) 
			{
				lblError.Text = "Error occurred while submission. Please contact system administrator.";
			}
		}
	}
}
