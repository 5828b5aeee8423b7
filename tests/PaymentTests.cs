/*
 * Payment tests start from a cart holding two known books and post the card form with chosen
 * fields. They check validation messages, the checkout page, the totals in currencies and bill
 * numbering.
 */
using System;
using System.Globalization;
using System.IO;
using Xunit;

namespace NTBS.Tests
{
	public class PaymentTests
	{
		/// <summary>
		/// Shopper puts both named books in the cart before the card page is requested.
		/// </summary>
		static Browser AtCardDetails()
		{
			var browser = Browser.Shopper("The Old Man and the Sea", "Pride and Prejudice");
			browser.Get("CardDetails.aspx");
			return browser;
		}

		[Fact]
		public void BadCardDetailsAreRefused()
		{
			var browser = AtCardDetails();
			// Each post breaks exactly one field: a 12-digit number, card type "0", then month
			// "0".
			browser.Post("lnkProceed", "txtCardNo", "123456789012", "ddlCardType", "Visa", "ddlMonth", "3", "ddlYear", "2030");
			Assert.Contains("Card No is Not Valid.", browser.Html);
			browser.Post("lnkProceed", "txtCardNo", "1234567890123456", "ddlCardType", "0", "ddlMonth", "3", "ddlYear", "2030");
			Assert.Contains("Please select card type.", browser.Html);
			browser.Post("lnkProceed", "txtCardNo", "1234567890123456", "ddlCardType", "Visa", "ddlMonth", "0", "ddlYear", "2030");
			Assert.Contains("Please select valid date.", browser.Html);
			Assert.EndsWith("/CardDetails.aspx", browser.Url.AbsolutePath);
		}

		[Fact]
		public void GoodCardGivesTheBillInFiveCurrencies()
		{
			var browser = AtCardDetails();
			// Prefixing "4" to a 15-digit random value gives a 16-digit number, e.g. "4" +
			// 123456789012345.
			var cardNo = "4" + new Random().NextInt64(100000000000000, 999999999999999);
			browser.Post("lnkProceed", "txtCardNo", cardNo, "ddlCardType", "Visa", "ddlMonth", "3", "ddlYear", "2030");
			Assert.EndsWith("/CheckOut.aspx", browser.Url.AbsolutePath);
			// The accepted card number must not appear as plain text in the database file.
			Assert.DoesNotContain(cardNo, File.ReadAllText(Browser.Database));
			Assert.Contains("The Old Man and the Sea", browser.Html);
			Assert.Contains("Pride and Prejudice", browser.Html);
			// 349.00 is the expected total for the two books.
			Assert.Contains("349.00</span>", browser.Html);
			foreach (var (currency, rate) in new[] { ("Euro", 0.88), ("Ruble", 30.53), ("Yen", 113.98), ("Pound", 0.61) })
				Assert.Contains("id=\"lbl" + currency + "\">" + (rate * 349).ToString("G15", CultureInfo.InvariantCulture) + "</span>", browser.Html);
			var billNo = int.Parse(System.Text.RegularExpressions.Regex.Match(browser.Html, "id=\"lblBillNo\">(\\d+)<").Groups[1].Value);

			browser.Get("CardDetails.aspx");
			browser.Post("lnkProceed", "txtCardNo", "1234567890123456", "ddlCardType", "Visa", "ddlMonth", "3", "ddlYear", "2030");
			// A second paid checkout must get the next bill number, one more than the first.
			Assert.Contains("id=\"lblBillNo\">" + (billNo + 1) + "<", browser.Html);
		}
	}
}
