/*
 * End-to-end tests of account handling drive the site through a Browser helper. Each test uses a
 * new browser and a new user name from Browser.NewUser. Each test then checks the page a step
 * lands on and text in the returned HTML.
 */
using System;
using System.IO;
using Xunit;

namespace NTBS.Tests
{
	public class AccountTests
	{
		[Fact]
		public void RegisterThenLogInThenLogOut()
		{
			var browser = new Browser();
			var user = Browser.NewUser();
			// A random 32-digit hex password should not turn up in the database file unless the
			// site stored it as given.
			var password = Guid.NewGuid().ToString("N");
			browser.Register(user, password, password);
			Assert.EndsWith("/Login.aspx", browser.Url.AbsolutePath);
			// The database file is read as raw text, so this only shows the password string is not
			// written there verbatim.
			Assert.DoesNotContain(password, File.ReadAllText(Browser.Database));

			browser.Login(user, password);
			Assert.EndsWith("/Search.aspx", browser.Url.AbsolutePath);
			Assert.Contains(">Logout</a>", browser.Html);
			Assert.DoesNotContain(">Login</a>", browser.Html);

			// Logout is posted back as a named control, not followed as a link, and should return
			// to the login page.
			browser.Post("Header1$lnkLogout");
			Assert.EndsWith("/Login.aspx", browser.Url.AbsolutePath);
			Assert.DoesNotContain(">Logout</a>", browser.Html);
		}

		[Fact]
		public void TakenUserNameIsRefused()
		{
			var browser = new Browser();
			var user = Browser.NewUser();
			browser.Register(user, "secret", "secret");
			// The second registration reuses the same name with another password and must stay on
			// the registration form.
			browser.Register(user, "other", "other");
			Assert.EndsWith("/Registration.aspx", browser.Url.AbsolutePath);
			Assert.Contains("Username exists..Please choose another Username", browser.Html);
		}

		[Fact]
		public void DifferentRetypedPasswordMakesNoAccount()
		{
			var browser = new Browser();
			var user = Browser.NewUser();
			browser.Register(user, "secret", "secrets");
			Assert.EndsWith("/Registration.aspx", browser.Url.AbsolutePath);
			Assert.Contains("Retyped password does not match the password.", browser.Html);

			// The mismatched retype must have created no account, so logging in with the first
			// password fails.
			browser.Login(user, "secret");
			Assert.Contains("Login failed..Invalid username/password. Register to proceed", browser.Html);
		}

		[Fact]
		public void WrongPasswordFailsToLogIn()
		{
			var browser = new Browser();
			var user = Browser.NewUser();
			browser.Register(user, "secret", "secret");
			browser.Login(user, "wrong");
			Assert.EndsWith("/Login.aspx", browser.Url.AbsolutePath);
			Assert.Contains("Login failed..Invalid username/password. Register to proceed", browser.Html);
		}
	}
}
