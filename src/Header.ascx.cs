/*
 * Shared header control that shows the login link or the logout link, depending on whether the
 * request carries an authenticated user name. Each link redirects to its own page. Logout also
 * signs the user out of forms authentication before sending them to Login.aspx.
 */
namespace NTBS {
	using System;
	using System.Data.SqlClient;
	using Microsoft.VisualBasic;
	using System.Web.Security;

    public class Header : System.Web.UI.UserControl {
        
        protected System.Web.UI.WebControls.Image Image1;
        
        protected System.Web.UI.WebControls.LinkButton lnkLogout;
        
        protected System.Web.UI.WebControls.LinkButton lnkLogin;
        
        protected System.Web.UI.WebControls.LinkButton lnkRegistration;
        
        protected System.Web.UI.WebControls.LinkButton lnkSearch;
        
        private void Page_Load(object sender, System.EventArgs e) {
        
         	// An empty identity name means the request is anonymous.
         	if(Context.User.Identity.Name=="")
			{
				lnkLogin.Visible=true;
				lnkLogout.Visible=false;
			}
			else
			{
				lnkLogin.Visible=false;
				lnkLogout.Visible=true;
			}
			lnkRegistration.Visible=true;
			lnkSearch.Visible=true;

		}
        
        #region Web Form Designer generated code
        override protected void OnInit(System.EventArgs e) {
            InitializeComponent();
            base.OnInit(e);
        }
        
        private void InitializeComponent() {    
            this.lnkLogout.Click += new System.EventHandler(this.lnkLogout_Click);
            this.lnkLogin.Click += new System.EventHandler(this.lnkLogin_Click);
            this.lnkRegistration.Click += new System.EventHandler(this.lnkRegistration_Click);
            this.lnkSearch.Click += new System.EventHandler(this.lnkSearch_Click);
            this.Load += new System.EventHandler(this.Page_Load);
        }
		#endregion

		private void lnkLogout_Click(object sender, System.EventArgs e)
		{
            // SignOut removes the authentication cookie, so the next request is anonymous and
            // Page_Load shows the login link again.
            FormsAuthentication.SignOut();
			lnkLogin.Visible=true;				
			lnkLogout.Visible=false;
			Response.Redirect("Login.aspx");
	    }

		private void lnkLogin_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("Login.aspx");
		}

		private void lnkRegistration_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("Registration.aspx");
		}

		private void lnkSearch_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("Search.aspx");
		}	
	}
}
