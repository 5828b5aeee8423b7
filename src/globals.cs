using System.Configuration;
using System.Text.RegularExpressions;
using Microsoft.VisualBasic;
namespace NTBS
{
	public sealed class globals
	{
		static private Regex _isNumber = new Regex(@"^\d+$");

		public static string SQLConnString()
		{
			
			 string myConnection = ConfigurationSettings.AppSettings["ConnectionString"];;
			return myConnection;
            
		}
	
		public static bool IsNumeric(string theValue)
		{
			Match m = _isNumber.Match(theValue);
			return m.Success;
		}
	}
}
