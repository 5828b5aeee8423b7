/*
 * Signs a user in. ValidateUser reads the UserProfile rows for the given name and checks the typed
 * password against each stored salt:hash value with globals.VerifyPassword. On success the name
 * goes into Session["Username"], and lnkLogin_Click issues a forms-authentication cookie and moves
 * to the search page.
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
    using System.Web.Security;
    
    
    public class Login : System.Web.UI.Page {
        
        protected System.Web.UI.WebControls.Label lblError;
        
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        
        protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
        
        protected System.Web.UI.WebControls.LinkButton lnkLogin;
                
        protected System.Web.UI.HtmlControls.HtmlInputText txtUserName;
        
        protected System.Web.UI.HtmlControls.HtmlInputText txtPassword;
        
        private void Page_Load(object sender, System.EventArgs e) {
        
        }
        
        #region Web Form Designer generated code
        override protected void OnInit(System.EventArgs e) {
            InitializeComponent();
            base.OnInit(e);
        }
        
        private void InitializeComponent() {    
            this.lnkLogin.Click += new System.EventHandler(this.lnkLogin_Click);
            this.Load += new System.EventHandler(this.Page_Load);
        
        }
        #endregion

		private bool ValidateUser(string uid,string passwd)
		{
		
		try
		{
		SqlDataReader dr;
		SqlConnection mycon=new SqlConnection(globals.SQLConnString());
		SqlCommand cmd=new SqlCommand("Select * From UserProfile Where UserName=@UserName",mycon);
		cmd.Parameters.Add(new SqlParameter("@UserName",uid));
		mycon.Open();
		// CloseConnection ties the connection to the reader, so closing dr also closes mycon.
		dr=cmd.ExecuteReader(CommandBehavior.CloseConnection);
		// Every row with that name is tried, and the first one whose password matches wins.
		while(dr.Read())
		{
			if (globals.VerifyPassword(passwd,dr["Password"].ToString()))
			{
				dr.Close();
				Session["Username"]=uid;
				return true;
			}
		}
		dr.Close();
		return false;		
		}
		catch (Exception) 
		{
			// Any exception counts as a failed login, and lnkLogin_Click then replaces this
			// message with its own.
			lblError.Text="Error occured while validating user. Please contact system administrator.";
			return false;
		}
		}

		private void lnkLogin_Click(object sender, System.EventArgs e)
		{
			if(!ValidateUser(txtUserName.Value,txtPassword.Value))
				lblError.Text="Login failed..Invalid username/password. Register to proceed";
			else
			{
                 // Passing false makes the cookie last only for the browser session. The name is
                 // trimmed here, but the session value set in ValidateUser is not.
                 FormsAuthentication.SetAuthCookie(txtUserName.Value.Trim(),false); 
				Response.Redirect("Search.aspx");
			}
		}
	}
}
