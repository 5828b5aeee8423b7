/*
 * Registers a new account. When the page validators pass on submit, CheckUserName looks for an
 * existing row with the same name. If there is none, InsertRecord stores the profile with the
 * password turned into a salted hash by globals.HashPassword, and the user is sent to Login.aspx.
 * A taken name is reported in UsrLabel and a failed insert in lblErr. btnReset empties every input
 * field.
 */
namespace NTBS {
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Drawing;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    
    
    public class Registration : System.Web.UI.Page {
        
        protected System.Web.UI.WebControls.Label UsrLabel;
        
        protected System.Web.UI.WebControls.Label lblErr;
        
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        
        protected System.Web.UI.WebControls.CompareValidator CompareValidator1;
        
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
        
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator5;
        
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
        
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
        
        protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
        
        protected System.Web.UI.WebControls.Button btnSubmit;
        
        protected System.Web.UI.WebControls.Button btnReset;
        
        protected System.Web.UI.HtmlControls.HtmlInputText txtUserName;
        
        protected System.Web.UI.HtmlControls.HtmlInputText txtPassword;
        
        protected System.Web.UI.HtmlControls.HtmlInputText txtREPassword;
        
        protected System.Web.UI.HtmlControls.HtmlInputText txtFirstName;
        
        protected System.Web.UI.HtmlControls.HtmlInputText txtMiddleName;
        
        protected System.Web.UI.HtmlControls.HtmlInputText txtLastName;
        
        protected System.Web.UI.HtmlControls.HtmlInputText txtEmail;
        
        protected System.Web.UI.HtmlControls.HtmlInputText txtAddress1;
        
        protected System.Web.UI.HtmlControls.HtmlInputText txtAddress2;
        
        protected System.Web.UI.HtmlControls.HtmlInputText txtCity;
        
        protected System.Web.UI.HtmlControls.HtmlInputText txtState;
        
        protected System.Web.UI.HtmlControls.HtmlInputText txtTelephone;
        
        protected System.Web.UI.HtmlControls.HtmlInputText txtZip;
        
        private void Page_Load(object sender, System.EventArgs e) {
        }
        
        #region Web Form Designer generated code
        override protected void OnInit(System.EventArgs e) {
            InitializeComponent();
            base.OnInit(e);
        }
        
        private void InitializeComponent() {    
            this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            this.Load += new System.EventHandler(this.Page_Load);
        }
        #endregion

		/// <summary>
		/// Returns true when a returned UserProfile row has exactly this name. String.Compare with
		/// ignoreCase false checks each row case-sensitively, so a row that differs only in letter
		/// case does not count as a match.
		/// </summary>
		private bool CheckUserName(string UserName)
		{

		SqlDataReader mydr;   

			// This code is not inside a try, so a connection or query failure reaches the click
			// handler as an exception.
			SqlConnection mycon=new SqlConnection(globals.SQLConnString());
			SqlCommand cmd=new SqlCommand("Select * from UserProfile where UserName=@UserName",mycon);
			cmd.Parameters.Add(new SqlParameter("@UserName",UserName));
			mycon.Open();
			mydr=cmd.ExecuteReader(CommandBehavior.CloseConnection);
			while (mydr.Read())
			{
				if (String.Compare(mydr["UserName"].ToString(),UserName,false)==0)
				{
					mydr.Close();
					return true;
				}

			}
			mydr.Close();
			
			return false;

		}
		
	    
		/// <summary>
		/// Returns the number of affected rows, or 0 when the insert threw. In that case the
		/// exception message is put in lblErr.
		/// </summary>
		private int InsertRecord(string UserName,string Password,string FirstName,string MiddleName,string LastName,string Address1,string Address2,string City,string State,string PinCode,string Email,string Phone)
		{			
			
			int k=0;
			SqlConnection mycon=new SqlConnection(globals.SQLConnString());

			try
			{
				SqlCommand cmd=new SqlCommand(
				 "INSERT INTO UserProfile(UserName, Password, FirstName, MiddleName, LastName, Address1, Address2, " + 
					"City, State, PinCode, Email, Phone) " + 
					"VALUES (@UserName, @Password, @FirstName, @MiddleName, @LastName, @Address1, @Address2, " +
					"@City, @State, @PinCode, @Email, @Phone)",mycon);
				cmd.Parameters.Add(new SqlParameter("@UserName",UserName));
				// Only the salt:hash string is stored, never the typed password. Login checks
				// passwords against this format.
				cmd.Parameters.Add(new SqlParameter("@Password",globals.HashPassword(Password)));
				cmd.Parameters.Add(new SqlParameter("@FirstName",FirstName));
				cmd.Parameters.Add(new SqlParameter("@MiddleName",MiddleName));
				cmd.Parameters.Add(new SqlParameter("@LastName",LastName));
				cmd.Parameters.Add(new SqlParameter("@Address1",Address1));
				cmd.Parameters.Add(new SqlParameter("@Address2",Address2));
				cmd.Parameters.Add(new SqlParameter("@City",City));
				cmd.Parameters.Add(new SqlParameter("@State",State));
				cmd.Parameters.Add(new SqlParameter("@PinCode",PinCode));
				cmd.Parameters.Add(new SqlParameter("@Email",Email));
				cmd.Parameters.Add(new SqlParameter("@Phone",Phone));
				// The connection is opened only after all parameters are set, and finally closes
				// it whether or not the insert succeeds.
				mycon.Open();
				k=cmd.ExecuteNonQuery();
				
				
		}
			catch (Exception ex)
			{
				lblErr.Text= ex.Message + " : Please contact your administrator" ;   
			}
			finally
			{
				mycon.Close();
			}
			
			return k;

		}
		
		/// <summary>
		/// Empties all thirteen text inputs, both password boxes included. Validators and labels
		/// are left as they are.
		/// </summary>
		private void ResetControls()
		{
				
			txtAddress1.Value="";
			txtAddress2.Value="";
			txtCity.Value="";
			txtEmail.Value="";
			txtFirstName.Value="";
			txtLastName.Value="";
			txtMiddleName.Value="";
			txtPassword.Value="";
			txtREPassword.Value="";
			txtState.Value="";
			txtTelephone.Value="";
			txtUserName.Value="";
			txtZip.Value="";
		}
		private void btnSubmit_Click(object sender, System.EventArgs e)
		{
			// IsValid reflects the validators declared on the page. Nothing below runs if any of
			// them fails.
			if	(Page.IsValid )
			{	
				if (CheckUserName(txtUserName.Value))
				{
					UsrLabel.Font.Bold=true;
					UsrLabel.Text="Username exists..Please choose another Username";
					UsrLabel.Visible=true;
				}
				else
				{
					int k;
					// The zip field fills the PinCode column and the telephone field fills the
					// Phone column.
					k=InsertRecord(txtUserName.Value,txtPassword.Value,txtFirstName.Value,txtMiddleName.Value,txtLastName.Value,txtAddress1.Value,txtAddress2.Value,txtCity.Value,txtState.Value,txtZip.Value,txtEmail.Value,txtTelephone.Value);
					// k is 0 both when the insert threw and when it affected no row. When it
					// threw, this message replaces the exception text InsertRecord put in lblErr.
					if (k==0)
					{
						lblErr.Font.Bold=true;
						lblErr.Text="Error occurred while creating your account..Plz contact the system administrator";							
						lblErr.Visible =true;
					}
					else						
					{
						Response.Redirect("Login.aspx");
						Response.Write("You Have Been Registered. Log On To Proceed");
					}
				}

			}
		}

		private void btnReset_Click(object sender, System.EventArgs e)
		{
			ResetControls();
		}
	}
}
