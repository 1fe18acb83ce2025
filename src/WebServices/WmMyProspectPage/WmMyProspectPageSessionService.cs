/*
 * Declares the prospect page proxy together with the SOAP-encoded types of this namespace. Each
 * proxy method makes one blocking RPC call through Invoke and casts element 0 of the result where
 * there is one. The other classes only hold fields; their SoapType attributes fix the XML type
 * name and namespace the serializer uses for them. SoapInclude attributes on Document and
 * WmDocumentForeignKey register further types with the serializer, so those types can be sent
 * where the base type is declared. WmFolderKey is such a subclass of WmDocumentForeignKey and
 * serves as the folder key type in WmReportSpec.
 */
namespace IxveMex.syvoVex.Editors_v4.WebServices.WmMyProspectPage {
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.ComponentModel;
    using System.Web.Services;
    
    
    /// <summary>
    /// SOAP client proxy for the prospect pages service. The pages travel either as one XML
    /// document (exportPages/importPages) or as Page records (getAllPages).
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="WmMyProspectPageSoapBinding", Namespace="http://soap.ixvemex.com/service/myprospectpage")]
    public class WmMyProspectPageSessionService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Only the default endpoint is set here. Callers assign Url before the first call.
        /// </summary>
        public WmMyProspectPageSessionService() {
            // Invoke reads Url at each call, so changing it later redirects that instance's
            // following calls.
            this.Url = "http://soapserver.example:11330/axis/services/WmMyProspectPage";
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/myprospectpage", ResponseNamespace="http://soap.ixvemex.com/service/myprospectpage")]
        [return: System.Xml.Serialization.SoapElementAttribute("exportPagesReturn")]
        public string exportPages() {
            // exportPages takes no input, so an empty array is passed, and the name string must
            // match the method name for Invoke to find it.
            object[] results = this.Invoke("exportPages", new object[0]);
            // A null element casts to a null string, so a caller sees null rather than an
            // exception when no document is returned.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/myprospectpage", ResponseNamespace="http://soap.ixvemex.com/service/myprospectpage")]
        public void importPages(string in0) {
            // in0 travels as one SOAP string, so any XML inside it is escaped as text rather than
            // sent as child elements. A void call shows success only by not throwing.
            this.Invoke("importPages", new object[] {
                        in0});
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/myprospectpage", ResponseNamespace="http://soap.ixvemex.com/service/myprospectpage")]
        [return: System.Xml.Serialization.SoapElementAttribute("getAllPagesReturn")]
        public Page[] getAllPages() {
            // Each Page is decoded under the api/myprospectpage namespace from its SoapType
            // attribute.
            object[] results = this.Invoke("getAllPages", new object[0]);
            // A null element casts to a null array, so a caller should expect null as well as an
            // empty array.
            return ((Page[])(results[0]));
        }
    }
    
    /// <summary>
    /// One prospect page: its name, its folder path and its content as XML text.
    /// </summary>
    [System.Xml.Serialization.SoapTypeAttribute("Page", Namespace="http://soap.ixvemex.com/api/myprospectpage")]
    public class Page {
        
        /// <remarks/>
        public string content;
        
        /// <remarks/>
        public string name;
        
        /// <remarks/>
        public string path;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(ReportGroup))]
    [System.Xml.Serialization.SoapTypeAttribute("Document", Namespace="http://soap.ixvemex.com/api/document")]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(Folder))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(WmReportDefValue))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(WmScheduleValue))]
    public class Document {
        
        /// <remarks/>
        public string docDependName;
        
        /// <remarks/>
        public string docDependPath;
        
        /// <remarks/>
        public string name;
        
        /// <remarks/>
        public string path;
        
        /// <remarks/>
        public Permissions permissions;
        
        /// <remarks/>
        public string userName;
    }
    
    /// <summary>
    /// Only the entity name is carried here; this namespace has no entity subclasses.
    /// </summary>
    [System.Xml.Serialization.SoapTypeAttribute("WmApiEntity", Namespace="http://soap.ixvemex.com/api")]
    public class WmApiEntity {
        
        /// <remarks/>
        public string entityName;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.SoapTypeAttribute("WmReportSpec", Namespace="http://soap.ixvemex.com/api/reportdef")]
    public class WmReportSpec {
        
        /// <remarks/>
        public string delimiter;
        
        /// <remarks/>
        public WmApiEntity focalEntity;
        
        /// <remarks/>
        public WmFolderKey folderPk;
        
        /// <remarks/>
        public string frequencyTag;
        
        /// <remarks/>
        public bool histogramReportType;
        
        /// <remarks/>
        public string reportDescription;
        
        /// <remarks/>
        public string reportType;
        
        /// <remarks/>
        public string resultName;
        
        /// <remarks/>
        public bool useFirstBHWhenEqual;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(WmFolderKey))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(WmSchedulePk))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(ReportGroupPk))]
    [System.Xml.Serialization.SoapTypeAttribute("WmDocumentForeignKey", Namespace="http://soap.ixvemex.com/api/folder")]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(WmReportDefPk))]
    public class WmDocumentForeignKey {
        
        /// <remarks/>
        public string documentType;
        
        /// <remarks/>
        public int id;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.SoapTypeAttribute("WmFolderKey", Namespace="http://soap.ixvemex.com/api/folder")]
    public class WmFolderKey : WmDocumentForeignKey {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.SoapTypeAttribute("WmRanking", Namespace="http://soap.ixvemex.com/api/reportdef")]
    public class WmRanking {
        
        /// <remarks/>
        public WmApiField dimension;
        
        /// <remarks/>
        public int frequencyId;
        
        /// <remarks/>
        public int limit;
        
        /// <remarks/>
        public int minimum;
        
        /// <remarks/>
        public string ordering;
        
        /// <remarks/>
        public WmApiField rank;
    }
}
