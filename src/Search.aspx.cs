/*
 * Lets a user browse books by category and add them to a cart kept in Session["BookIds"]. The
 * first load fills the category list. Choosing a category binds that category's BookDetails rows
 * to the grid, and an ADD command on a row appends its book id to the cart unless it is already
 * there. The cart link goes to ShoppingCart.aspx, which reads the same session entry.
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

    public class Search : System.Web.UI.Page {
        
        protected System.Web.UI.WebControls.Label lblError;
        
        protected System.Web.UI.WebControls.Label lblSelectCategory;
        
        protected System.Web.UI.WebControls.DropDownList ddlSelectCategory;
        
        protected System.Web.UI.WebControls.Panel pnlCombo;
        
        protected System.Web.UI.WebControls.DataGrid dgBooklist;
        
        protected System.Web.UI.WebControls.LinkButton lnkShowMyCart;
        
        protected System.Web.UI.WebControls.Panel pnlBookList;

		/// <summary>
		/// A new empty cart for each request. Page_Load stores it in the session when none exists
		/// and otherwise replaces it with the session's cart.
		/// </summary>
		Collection myCollection =new Collection()  ;

        
        private void Page_Load(object sender, System.EventArgs e) {
			if (Session["BookIds"]==null)
				Session["BookIds"]=myCollection;
			else
				myCollection=(Collection)Session["BookIds"];

			lblError.Text="";
			if(!IsPostBack)
			{
				pnlBookList.Visible=false;
				pnlCombo.Visible=true;
                // Added before the categories, so it stays at index 0 above the loaded names.
                ddlSelectCategory.Items.Add(new ListItem("Select A Category"));
				FillDDL();
			}
        }
        
        #region Web Form Designer generated code
        override protected void OnInit(System.EventArgs e) {
            InitializeComponent();
            base.OnInit(e);
        }
        
        private void InitializeComponent() {    
            this.ddlSelectCategory.SelectedIndexChanged += new System.EventHandler(this.ddlSelectCategory_SelectedIndexChanged);
            this.dgBooklist.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgBooklist_ItemCommand);
            this.dgBooklist.SelectedIndexChanged += new System.EventHandler(this.dgBooklist_SelectedIndexChanged);
            this.lnkShowMyCart.Click += new System.EventHandler(this.lnkShowMyCart_Click);
            this.Load += new System.EventHandler(this.Page_Load);

        }
        #endregion
        
		private void FillDDL()
		{
			SqlDataReader mydr;
				try 
				{
				mydr=SQLDataAccess.ExecuteReader(globals.SQLConnString(),CommandType.Text ,"Select DISTINCT(CategoryName) from BookDetails ORDER BY CategoryName");

				while(mydr.Read())
				{
					ddlSelectCategory.Items.Add(new ListItem(mydr[0].ToString()));
				}				
					mydr.Close();
				} 
				catch (Exception ex) 
				{
					lblError.Text=ex.Message;
				}
		}
		
		private void dgBooklist_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{

			if(e.CommandName=="ADD")
			{
				for(int i=1;i<=myCollection.Count;i++)
				{
					// Cell 0 of the clicked row holds the book id. The loop compares it with each
					// cart entry, counting from 1.
					if(myCollection[i].ToString()==dgBooklist.Items[e.Item.ItemIndex].Cells[0].Text)
						{
							lblError.Text="Book already in the shopping cart";
							return;
						}
				}
				// The id is used as both the item and its key, so ShoppingCart can later remove it
				// by the same text.
				myCollection.Add(dgBooklist.Items[e.Item.ItemIndex].Cells[0].Text,dgBooklist.Items[e.Item.ItemIndex].Cells[0].Text,null,null);
				
			}
			

		}

		private void ddlSelectCategory_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			DataSet ds=new DataSet();
			

			pnlBookList.Visible=true;
			string str;
			str="Select * from BookDetails Where CategoryName =@CategoryName";
			try 
			{
				SqlDataAdapter mydata=new SqlDataAdapter(str,globals.SQLConnString());
				mydata.SelectCommand.Parameters.Add(new SqlParameter("@CategoryName",ddlSelectCategory.SelectedItem.Text));
				mydata.Fill(ds);
				dgBooklist.DataSource=ds;
				dgBooklist.DataBind();
			} 
			catch (Exception ex) 
			{
				lblError.Text=ex.Message;
			}
		}

		private void lnkShowMyCart_Click(object sender, System.EventArgs e)
		{

			Response.Redirect("ShoppingCart.aspx");
		}

		private void dgBooklist_SelectedIndexChanged(object sender, System.EventArgs e)
		{
	
		}

	}
}
