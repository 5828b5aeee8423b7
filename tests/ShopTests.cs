using Xunit;

namespace NTBS.Tests
{
	public class ShopTests
	{
		[Fact]
		public void ChoosingACategoryListsItsBooks()
		{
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
			browser.Post(browser.Link("ADD", "Pride and Prejudice"));
			Assert.Contains("Book already in the shopping cart", browser.Html);

			browser.Post("lnkShowMyCart");
			Assert.EndsWith("/ShoppingCart.aspx", browser.Url.AbsolutePath);
			Assert.Contains("The Old Man and the Sea", browser.Html);
			Assert.Contains("Pride and Prejudice", browser.Html);

			browser.Post(browser.Link("REMOVE", "The Old Man and the Sea"));
			Assert.DoesNotContain("The Old Man and the Sea", browser.Html);
			Assert.Contains("Pride and Prejudice", browser.Html);

			browser.Post("lnkPayment");
			Assert.EndsWith("/CardDetails.aspx", browser.Url.AbsolutePath);
		}
	}
}
