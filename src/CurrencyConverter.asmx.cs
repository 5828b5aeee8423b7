/*
 * Web service that turns one amount into four by multiplying it by fixed factors. Callers reach it
 * through the proxy class in NTBS.localhost.
 */
namespace NTBS {
	using System.ComponentModel;
	using System.Web.Services;

	public class CurrencyConverter : System.Web.Services.WebService
	{
		private System.ComponentModel.IContainer components = null;

		public CurrencyConverter()
		{
			InitializeComponent();
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
		}

		protected override void Dispose( bool disposing )
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		[WebMethod]
		public double[] GetCurrencyInfo(double Currency)
		{
			// Example: an amount of 100 gives 88, 3053, 11398 and 61, in that order.
			double[] currencyInfo=new double[4];
			currencyInfo[0]=0.88*Currency;
			currencyInfo[1]=30.53*Currency;
			currencyInfo[2]=113.98*Currency;
			currencyInfo[3]=0.61*Currency;
			return currencyInfo;
		}
	}
}
