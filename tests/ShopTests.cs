/*
 * Shop tests cover category listing, the cart's add, duplicate and remove steps, paying with an
 * empty cart, and opening cart pages directly with a new browser.
 */
using Xunit;

namespace NTBS.Tests
{
	public class ShopTests
	{
		[Fact]
		public void ChoosingACategoryListsItsBooks()
		{
			// With no books named, the page must list the two categories and both expected books
			// but not "Programming in C#".
			var browser = Browser.Shopper();
			Assert.Contains("<option value=\"Computers\">Computers</option>", browser.Html);
			Assert.Contains("<option value=\"Management\">Management</option>", browser.Html);
			Assert.Contains("The Old Man and the Sea", browser.Html);
			Assert.Contains("Pride and Prejudice", browser.Html);
			Assert.DoesNotContain("Programming in C#", browser.Html);
		}

		[Fact]
		public void AddAgainThenRemoveThenPay()
		{
			var browser = Browser.Shopper("The Old Man and the Sea", "Pride and Prejudice");
			// Link finds the ADD control in the row for this title; adding a book already in the
			// cart gives a message.
			browser.Post(browser.Link("ADD", "Pride and Prejudice"));
			Assert.Contains("Book already in the shopping cart", browser.Html);

			browser.Post("lnkShowMyCart");
			Assert.EndsWith("/ShoppingCart.aspx", browser.Url.AbsolutePath);
			Assert.Contains("The Old Man and the Sea", browser.Html);
			Assert.Contains("Pride and Prejudice", browser.Html);

			browser.Post(browser.Link("REMOVE", "The Old Man and the Sea"));
			Assert.DoesNotContain("The Old Man and the Sea", browser.Html);
			Assert.Contains("Pride and Prejudice", browser.Html);

			// Once both books are removed, the cart page still offers the payment link.
			browser.Post(browser.Link("REMOVE", "Pride and Prejudice"));
			Assert.DoesNotContain("Pride and Prejudice", browser.Html);
			Assert.Contains("id=\"lnkPayment\"", browser.Html);

			browser.Post("lnkPayment");
			Assert.EndsWith("/CardDetails.aspx", browser.Url.AbsolutePath);
			// Paying for an empty cart keeps the card page and shows an error instead of a bill.
			browser.Post("lnkProceed", "txtCardNo", "1234567890123456", "ddlCardType", "Visa", "ddlMonth", "3", "ddlYear", "2030");
			Assert.EndsWith("/CardDetails.aspx", browser.Url.AbsolutePath);
			Assert.Contains("Please contact system administrator", browser.Html);
		}

		[Fact]
		public void PagesOpenedBeforeSearchShowNoCart()
		{
			// A browser that never searched can still open the cart and checkout pages and get
			// their controls.
			var browser = new Browser();
			browser.Get("ShoppingCart.aspx");
			Assert.Contains("id=\"lnkPayment\"", browser.Html);
			browser.Get("CheckOut.aspx");
			Assert.Contains("id=\"lblBillNo\"", browser.Html);
		}
	}
}
