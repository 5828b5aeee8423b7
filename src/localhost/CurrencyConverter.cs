/*
 * SOAP client proxy for the CurrencyConverter web service. Each call sends the amount to the
 * address set in the constructor and casts the first result back to an array of doubles. CheckOut
 * uses the synchronous GetCurrencyInfo, and the Begin/End pair makes the same call asynchronously.
 */
namespace NTBS.localhost {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="CurrencyConverterSoap", Namespace="http://tempuri.org/")]
    public class CurrencyConverter : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        public CurrencyConverter() {
            // Fixed service address: calls fail if the service is not hosted there.
            this.Url = "http://localhost/NTBS/CurrencyConverter.asmx";
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetCurrencyInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public double[] GetCurrencyInfo(double Currency) {
            object[] results = this.Invoke("GetCurrencyInfo", new object[] {
                        Currency});
            // The wrapped response carries a single element, the array of converted amounts.
            return ((double[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetCurrencyInfo(double Currency, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetCurrencyInfo", new object[] {
                        Currency}, callback, asyncState);
        }
        
        /// <summary>
        /// Takes the IAsyncResult returned by BeginGetCurrencyInfo and waits for the call if it has
        /// not yet finished.
        /// </summary>
        public double[] EndGetCurrencyInfo(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((double[])(results[0]));
        }
    }
}
