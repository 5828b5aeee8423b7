/*
 * Posts a SOAP envelope for GetCurrencyInfo with amount 250.5 and reads every double element in
 * the reply. The test expects four values in a fixed order, each the amount times one rate.
 */
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace NTBS.Tests
{
	public class CurrencyConverterTests
	{
		[Fact]
		public void SoapCallReturnsTheFourConvertedAmounts()
		{
			var request = new HttpRequestMessage(HttpMethod.Post, "CurrencyConverter.asmx");
			request.Headers.Add("SOAPAction", "\"http://tempuri.org/GetCurrencyInfo\"");
			request.Content = new StringContent("<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>" +
				"<GetCurrencyInfo xmlns=\"http://tempuri.org/\"><Currency>250.5</Currency></GetCurrencyInfo></soap:Body></soap:Envelope>", Encoding.UTF8, "text/xml");
			// Invariant culture parses the dot as the decimal point whatever the test machine's
			// locale.
			var amounts = Regex.Matches(new Browser().Send(request), "<double>([^<]*)</double>").Select(m => double.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture)).ToArray();
			// Doubles are compared exactly, so the service must form each product as rate times
			// amount.
			Assert.Equal(new[] { 0.88 * 250.5, 30.53 * 250.5, 113.98 * 250.5, 0.61 * 250.5 }, amounts);
		}
	}
}
