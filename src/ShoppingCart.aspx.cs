/*
 * Lists the books in the session cart, lets the user drop one with a REMOVE row command, and goes
 * to CardDetails.aspx for payment. Because the cart holds only book ids, the grid is rebuilt from
 * BookDetails after every removal.
 */
namespace NTBS {
    using System;
    using System.Data;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
	using Microsoft.VisualBasic;
    
    
    public class ShoppingCart : System.Web.UI.Page {
        
        protected System.Web.UI.WebControls.Label lblError;
        
        protected System.Web.UI.WebControls.DataGrid dgShoppingCart;
        
        protected System.Web.UI.WebControls.LinkButton lnkPayment;
				
		private Collection myCollection;

        
        private void Page_Load(object sender, System.EventArgs e) {
			myCollection=(Collection)Session["BookIds"];
			if(!IsPostBack)
				FillCartGrid();
        }


		private void FillCartGrid()
		{
			DataSet ds=new DataSet();
			// Binding a null source clears rows left from an earlier bind, for example after the
			// last book is removed.
			if(myCollection==null || myCollection.Count==0)
			{
				dgShoppingCart.DataSource=null;
				dgShoppingCart.DataBind();
				return;
			}
			string str;
			str="Select * from BookDetails Where BookId In (";
			for(int i=1;i<=myCollection.Count-1;i++)
				str=str+myCollection[i]+ ", ";
			// Closes the IN list with the last entry. For a cart of 3 and 7 the loop adds "3, "
			// and this line adds "7)".
			str=str+myCollection[myCollection.Count]+ ")";
				try 
				{
				ds=SQLDataAccess.ExecuteDataset(globals.SQLConnString(),CommandType.Text ,str);
					dgShoppingCart.DataSource=ds;
					dgShoppingCart.DataBind();
				} 
				catch (Exception ex) 
				{
					lblError.Text=ex.Message;
				}

		}

		private void lnkPayment_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("CardDetails.aspx");
		}

		private void dgShoppingCart_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{

			if(e.CommandName=="REMOVE")
			{
				// Removal is by key. Search added each id with itself as the key, so the text in
				// cell 0 finds it.
				myCollection.Remove(dgShoppingCart.Items[e.Item.ItemIndex].Cells[0].Text);
				FillCartGrid();
			}

		}
		
        #region Web Form Designer generated code
        override protected void OnInit(System.EventArgs e) {
            InitializeComponent();
            base.OnInit(e);
        }
        
        private void InitializeComponent() {    
            this.dgShoppingCart.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgShoppingCart_ItemCommand);
            this.lnkPayment.Click += new System.EventHandler(this.lnkPayment_Click);
            this.Load += new System.EventHandler(this.Page_Load);

        }
        #endregion
        
	}
}
