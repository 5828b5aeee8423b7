/*
 * Static helpers shared by the pages: the configured connection string, a test for all-digit text,
 * and salted PBKDF2 hashing and checking of passwords.
 */
using System;
using System.Configuration;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using Microsoft.VisualBasic;
namespace NTBS
{
	public sealed class globals
	{
		/// <summary>
		/// Matches one or more digits and nothing else, so an empty string or "1234 5678" fails.
		/// </summary>
		static private Regex _isNumber = new Regex(@"^\d+$");

		public static string SQLConnString()
		{
			return ConfigurationSettings.AppSettings["ConnectionString"];
		}
	
		public static bool IsNumeric(string theValue)
		{
			Match m = _isNumber.Match(theValue);
			return m.Success;
		}

		// A password is stored as its salt and its PBKDF2 hash, both in Base64: "salt:hash".
		public static string HashPassword(string password)
		{
			Rfc2898DeriveBytes pbkdf2 = new Rfc2898DeriveBytes(password, 16, 10000, HashAlgorithmName.SHA256);
			return Convert.ToBase64String(pbkdf2.Salt) + ":" + Convert.ToBase64String(pbkdf2.GetBytes(32));
		}

		public static bool VerifyPassword(string password, string stored)
		{
			// The stored salt is reused with the same 10000 iterations and SHA-256, so the same
			// password gives the same 32 bytes and the same Base64 text.
			string[] parts = stored.Split(':');
			Rfc2898DeriveBytes pbkdf2 = new Rfc2898DeriveBytes(password, Convert.FromBase64String(parts[0]), 10000, HashAlgorithmName.SHA256);
			return Convert.ToBase64String(pbkdf2.GetBytes(32)) == parts[1];
		}
	}
}
