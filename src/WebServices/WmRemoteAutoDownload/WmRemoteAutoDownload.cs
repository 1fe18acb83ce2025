/*
 * Client proxy for an auto-download settings SOAP service: getAllSettings fetches
 * RemoteAutoDownload records, and importSettings sends such an array back and returns an int. Each
 * operation has a blocking form built on Invoke and a Begin/End pair built on BeginInvoke and
 * EndInvoke. The only state is the Url set in the constructor.
 */
namespace IxveMex.syvoVex.Editors_v4.WebServices.WmRemoteAutoDownload {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(RemoteAutoDownload))]
    [System.Web.Services.WebServiceBindingAttribute(Name="WmRemoteAutoDownloadSoapBinding", Namespace="http://soap.ixvemex.com/service/autodownload")]
    public class WmRemoteAutoDownloadSessionService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Sets a fixed default endpoint; reassign Url before calling to reach another server.
        /// </summary>
        public WmRemoteAutoDownloadSessionService() {
            this.Url = "http://autodownload-host.example:11330/axis/services/WmRemoteAutoDownload";
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/autodownload", ResponseNamespace="http://soap.ixvemex.com/service/autodownload")]
        [return: System.Xml.Serialization.SoapElementAttribute("getAllSettingsReturn")]
        public RemoteAutoDownload[] getAllSettings() {
            object[] results = this.Invoke("getAllSettings", new object[0]);
            // results[0] holds the deserialized getAllSettingsReturn element; a SOAP fault never
            // reaches this line because Invoke throws SoapException first.
            return ((RemoteAutoDownload[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BegingetAllSettings(System.AsyncCallback callback, object asyncState) {
            // asyncState comes back through IAsyncResult.AsyncState, and callback runs when the
            // reply arrives.
            return this.BeginInvoke("getAllSettings", new object[0], callback, asyncState);
        }
        
        /// <remarks/>
        public RemoteAutoDownload[] EndgetAllSettings(System.IAsyncResult asyncResult) {
            // Blocks until the call started by BegingetAllSettings finishes, and rethrows any
            // fault it raised.
            object[] results = this.EndInvoke(asyncResult);
            return ((RemoteAutoDownload[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/autodownload", ResponseNamespace="http://soap.ixvemex.com/service/autodownload")]
        [return: System.Xml.Serialization.SoapElementAttribute("importSettingsReturn")]
        public int importSettings(RemoteAutoDownload[] in0) {
            // In RPC style the parameter name in0 becomes the part name sent on the wire, so
            // renaming it changes the request.
            object[] results = this.Invoke("importSettings", new object[] {
                        in0});
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginimportSettings(RemoteAutoDownload[] in0, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("importSettings", new object[] {
                        in0}, callback, asyncState);
        }
        
        /// <remarks/>
        public int EndimportSettings(System.IAsyncResult asyncResult) {
            // Pairs with BeginimportSettings and yields the same int as the blocking call.
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.SoapTypeAttribute("RemoteAutoDownload", Namespace="http://soap.ixvemex.com/api/autodownload")]
    public class RemoteAutoDownload {
        
        /// <remarks/>
        public string autoOrganize;
        
        /// <remarks/>
        public bool backload;
        
        /// <remarks/>
        public string datasource;
        
        /// <remarks/>
        public int resultFolderId;
        
        /// <remarks/>
        public string resultFolderPath;
        
        /// <remarks/>
        public int scheduleId;
        
        /// <remarks/>
        public bool valid;
    }
}
