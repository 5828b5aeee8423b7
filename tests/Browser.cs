// Drives the served site as a browser does: cookies kept, redirects followed, postbacks with the page's hidden fields.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;

namespace NTBS.Tests
{
	public class Browser
	{
		public static readonly Uri Site = new Uri("http://localhost/NTBS/");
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
		public string Link(string linkText, string rowText = "")
		{
			foreach (Match m in Regex.Matches(Html, "<tr[^>]*>((?!</tr>)[\\s\\S])*</tr>"))
			{
				var link = Regex.Match(m.Value, "__doPostBack\\(&#39;([^&]*)&#39;[^>]*>" + linkText + "<|__doPostBack\\('([^']*)'[^>]*>" + linkText + "<");
				if (m.Value.Contains(rowText) && link.Success)
					return link.Groups[1].Value + link.Groups[2].Value;
			}
			throw new InvalidOperationException("no link " + linkText + " in " + Html);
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
