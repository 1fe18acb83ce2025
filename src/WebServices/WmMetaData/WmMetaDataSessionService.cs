/*
 * Every public method makes one blocking SOAP RPC call with no arguments and casts element 0 of
 * Invoke's result to a string array, an int array, a bool or a string. Lookup lists come back as
 * arrays, and the server-kind flags and product texts as single values. The methods share no state
 * beyond what the base class holds, such as Url, so they can be called in any order and repeated
 * freely. A SOAP fault surfaces as a SoapException and a transport failure as a WebException.
 */
using System.Xml.Serialization;
using System;
using System.Web.Services.Protocols;
using System.Web.Services;
using System.ComponentModel;

namespace IxveMex.syvoVex.Editors_v4.WebServices.WmMetaData {

    /// <summary>
    /// SOAP client proxy for the server's fixed lookup data: aggregation and data type names,
    /// activity states, data frequencies in seconds, server kind and product texts.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="WmMetaDataSoapBinding", Namespace="http://soap.ixvemex.com/service/metadata")]
    public class WmMetaDataSessionService : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <summary>
        /// Only the default endpoint is set here. Callers assign Url before the first call.
        /// </summary>
        public WmMetaDataSessionService(): base() {
            // Invoke reads Url when it sends, so a later assignment redirects every following call
            // of this instance.
            this.Url = "http://soapserver.example:11330/axis/services/WmMetaData";
        }

        /// <summary>
        /// The empty action string sends an empty SOAPAction header. The request and response
        /// elements live in the metadata service namespace, which must match the server's.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/metadata", ResponseNamespace="http://soap.ixvemex.com/service/metadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getAggregationTypeMetaDataReturn")]
        public string[] getAggregationTypeMetaData() {
            // The operation name in the string must equal the method name, because Invoke looks up
            // this method's description by it.
            object[] results = this.Invoke("getAggregationTypeMetaData", new object[0]);
            // A null element casts to a null array, so a caller sees null rather than an exception
            // when no list is returned.
            return ((string[])(results[0]));
        }

        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/metadata", ResponseNamespace="http://soap.ixvemex.com/service/metadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getDataTypeMetaDataReturn")]
        public string[] getDataTypeMetaData() {
            object[] results = this.Invoke("getDataTypeMetaData", new object[0]);
            return ((string[])(results[0]));
        }

        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/metadata", ResponseNamespace="http://soap.ixvemex.com/service/metadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getActivityStateMetaDataReturn")]
        public string[] getActivityStateMetaData() {
            object[] results = this.Invoke("getActivityStateMetaData", new object[0]);
            return ((string[])(results[0]));
        }

        /// <summary>
        /// This list holds integers rather than strings; the class summary gives the frequencies in
        /// seconds.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/metadata", ResponseNamespace="http://soap.ixvemex.com/service/metadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getDataFrequencyMetaDataReturn")]
        public int[] getDataFrequencyMetaData() {
            object[] results = this.Invoke("getDataFrequencyMetaData", new object[0]);
            // The element is cast to int[] directly, so the response must carry an integer array
            // for the cast to succeed.
            return ((int[])(results[0]));
        }

        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/metadata", ResponseNamespace="http://soap.ixvemex.com/service/metadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("isEnterpriseServerReturn")]
        public bool isEnterpriseServer() {
            // Unboxing a null element to bool throws a NullReferenceException; a missing flag
            // cannot come back as false.
            object[] results = this.Invoke("isEnterpriseServer", new object[0]);
            return ((bool)(results[0]));
        }

        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/metadata", ResponseNamespace="http://soap.ixvemex.com/service/metadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("isWebServerReturn")]
        public bool isWebServer() {
            // Like isEnterpriseServer, this is a separate round trip, so checking both flags costs
            // two calls.
            object[] results = this.Invoke("isWebServer", new object[0]);
            return ((bool)(results[0]));
        }

        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/metadata", ResponseNamespace="http://soap.ixvemex.com/service/metadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("isAutoDownloadGuiReturn")]
        public bool isAutoDownloadGui() {
            object[] results = this.Invoke("isAutoDownloadGui", new object[0]);
            return ((bool)(results[0]));
        }

        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/metadata", ResponseNamespace="http://soap.ixvemex.com/service/metadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getAdminToolHelpReturn")]
        public string getAdminToolHelp() {
            // String results need no unboxing; a missing value comes back as null.
            object[] results = this.Invoke("getAdminToolHelp", new object[0]);
            return ((string)(results[0]));
        }

        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/metadata", ResponseNamespace="http://soap.ixvemex.com/service/metadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getProductNameReturn")]
        public string getProductName() {
            object[] results = this.Invoke("getProductName", new object[0]);
            return ((string)(results[0]));
        }

        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/metadata", ResponseNamespace="http://soap.ixvemex.com/service/metadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getCompanyNameReturn")]
        public string getCompanyName() {
            object[] results = this.Invoke("getCompanyName", new object[0]);
            return ((string)(results[0]));
        }

        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/metadata", ResponseNamespace="http://soap.ixvemex.com/service/metadata")]
        [return: System.Xml.Serialization.SoapElementAttribute("getReleaseNumberReturn")]
        public string getReleaseNumber() {
            // The release number comes back as a string and is not parsed here.
            object[] results = this.Invoke("getReleaseNumber", new object[0]);
            return ((string)(results[0]));
        }
    }
}
