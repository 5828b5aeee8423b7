// Drives the served site as a browser does: cookies kept, redirects followed, postbacks with the page's hidden fields.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;

namespace NTBS.Tests
{
	public class Browser
	{
		public static readonly Uri Site = new Uri("http://localhost/NTBS/");
		// The stand-in's SQLite file, which start.sh keeps in .run/ beside tests/.
		public static readonly string Database = Path.Combine(AppContext.BaseDirectory, "..", "..", "..", "..", ".run", "ntbs.db");
		readonly HttpClient http = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() }) { BaseAddress = Site, Timeout = TimeSpan.FromMinutes(3) };
		public string Html;
		public Uri Url;

		public string Get(string page)
		{
			return Read(http.GetAsync(page).Result);
		}

		// Posts the current page back: its hidden fields, then the given fields; eventTarget names a LinkButton or AutoPostBack control.
		public string Post(string eventTarget, params string[] nameValues)
		{
			var fields = new Dictionary<string, string>();
			foreach (Match m in Regex.Matches(Html, "<input[^>]*type=\"hidden\"[^>]*>"))
				fields[Attribute(m.Value, "name")] = WebUtility.HtmlDecode(Attribute(m.Value, "value"));
			fields["__EVENTTARGET"] = eventTarget;
			for (int i = 0; i < nameValues.Length; i += 2)
				fields[nameValues[i]] = nameValues[i + 1];
			return Read(http.PostAsync(Url, new FormUrlEncodedContent(fields)).Result);
		}

		// The postback target of the link whose text is linkText, in the table row that holds rowText.
		public string Link(string linkText, string rowText)
		{
			foreach (Match m in Regex.Matches(Html, "<tr[^>]*>((?!</tr>)[\\s\\S])*</tr>"))
			{
				var link = Regex.Match(m.Value, "__doPostBack\\(&#39;([^&]*)&#39;[^>]*>" + linkText + "<");
				if (m.Value.Contains(rowText) && link.Success)
					return link.Groups[1].Value;
			}
			throw new InvalidOperationException("no link " + linkText + " in " + Html);
		}

		public string Register(string user, string password, string retypedPassword)
		{
			Get("Registration.aspx");
			return Post("", "btnSubmit", "Submit", "txtUserName", user, "txtPassword", password, "txtREPassword", retypedPassword,
				"txtFirstName", "Asha", "txtLastName", "Rao", "txtEmail", user + "@example.com");
		}

		public string Login(string user, string password)
		{
			Get("Login.aspx");
			return Post("lnkLogin", "txtUserName", user, "txtPassword", password);
		}

		public static string NewUser()
		{
			return "u" + Guid.NewGuid().ToString("N").Substring(0, 12);
		}

		// A new user, registered and logged in, with the given books of the Fiction category in the cart.
		public static Browser Shopper(params string[] books)
		{
			var browser = new Browser();
			var user = NewUser();
			browser.Register(user, "secret", "secret");
			browser.Login(user, "secret");
			browser.Post("ddlSelectCategory", "ddlSelectCategory", "Fiction");
			foreach (var book in books)
				browser.Post(browser.Link("ADD", book));
			return browser;
		}

		public string Send(HttpRequestMessage request)
		{
			return Read(http.SendAsync(request).Result);
		}

		string Read(HttpResponseMessage response)
		{
			Url = response.RequestMessage.RequestUri;
			Html = response.Content.ReadAsStringAsync().Result;
			return Html;
		}

		static string Attribute(string tag, string name)
		{
			return Regex.Match(tag, name + "=\"([^\"]*)\"").Groups[1].Value;
		}
	}
}
