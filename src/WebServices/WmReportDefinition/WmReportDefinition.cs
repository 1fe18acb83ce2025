/*
 * Client proxy and data types for a report-definition SOAP service that moves report definitions,
 * schedules, folders and report groups in bulk. Each operation has a blocking method built on
 * Invoke and a Begin/End pair built on BeginInvoke and EndInvoke, all passing the same operation
 * name and argument order. The create and import calls send one array and return nothing. The get
 * and export calls send no arguments and cast the first returned element to an array type.
 * Document is the base of WmReportDefValue, and its SoapInclude list also names ReportGroup,
 * Folder and WmScheduleValue, so these can be written and read wherever Document is declared.
 */
namespace IxveMex.syvoVex.Editors_v4.WebServices.WmReportDefinition {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(WmFilterExpRow))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(UserACL))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(Document))]
    [System.Web.Services.WebServiceBindingAttribute(Name="WmReportDefinitionSoapBinding", Namespace="http://soap.ixvemex.com/service/report")]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(FieldTechnologyId))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(WmApiAttribute))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(WmDateTimeScopeTimeSlice))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(GroupACL))]
    public class WmReportDefinitionSessionService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Points the proxy at a fixed default endpoint; every call posts to whatever Url holds at
        /// call time, so reassign it afterwards to reach another server.
        /// </summary>
        public WmReportDefinitionSessionService() {
            // The constructor sets only Url; timeouts, credentials and proxy settings keep their
            // SoapHttpClientProtocol defaults.
            this.Url = "http://report-host.example:6470/axis/services/WmReportDefinition";
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/report", ResponseNamespace="http://soap.ixvemex.com/service/report")]
        public void createAllRepDefs(WmReportDefValue[] in0) {
            // Invoke's result is discarded because the operation returns nothing, and a server
            // fault surfaces as a SoapException thrown here. In RPC style the parameter name in0
            // is the part name on the wire, so it must not be renamed.
            this.Invoke("createAllRepDefs", new object[] {
                        in0});
        }
        
        /// <remarks/>
        public System.IAsyncResult BegincreateAllRepDefs(WmReportDefValue[] in0, System.AsyncCallback callback, object asyncState) {
            // Starts the same createAllRepDefs request without blocking; callback runs on
            // completion and asyncState is returned through IAsyncResult.AsyncState.
            return this.BeginInvoke("createAllRepDefs", new object[] {
                        in0}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndcreateAllRepDefs(System.IAsyncResult asyncResult) {
            // Needs the IAsyncResult from BegincreateAllRepDefs; it waits if the call is still
            // running and rethrows any fault or transport error.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/report", ResponseNamespace="http://soap.ixvemex.com/service/report")]
        [return: System.Xml.Serialization.SoapElementAttribute("getAllReportDefsReturn")]
        public WmReportDefValue[] getAllReportDefs() {
            // The empty argument array matches an operation that takes no parameters; the
            // getAllReportDefsReturn element named in the return attribute is mapped to
            // results[0].
            object[] results = this.Invoke("getAllReportDefs", new object[0]);
            // WmBusyHour is abstract, so each busyHour value is rebuilt as one of the subclasses
            // in its SoapInclude list, and field members are rebuilt the same way through the
            // WmApiField list.
            return ((WmReportDefValue[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BegingetAllReportDefs(System.AsyncCallback callback, object asyncState) {
            // Starts getAllReportDefs without blocking; read the array later through
            // EndgetAllReportDefs.
            return this.BeginInvoke("getAllReportDefs", new object[0], callback, asyncState);
        }
        
        /// <remarks/>
        public WmReportDefValue[] EndgetAllReportDefs(System.IAsyncResult asyncResult) {
            // Blocks until the reply arrives and rethrows any fault raised during the call.
            object[] results = this.EndInvoke(asyncResult);
            // Same cast as in the blocking form, so both paths return WmReportDefValue[].
            return ((WmReportDefValue[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/report", ResponseNamespace="http://soap.ixvemex.com/service/report")]
        public void createAllSchedules(WmScheduleValue[] in0) {
            // Sends all schedules in one request; as with the other create calls, nothing comes
            // back and failure is seen as an exception.
            this.Invoke("createAllSchedules", new object[] {
                        in0});
        }
        
        /// <remarks/>
        public System.IAsyncResult BegincreateAllSchedules(WmScheduleValue[] in0, System.AsyncCallback callback, object asyncState) {
            // Starts createAllSchedules without blocking; callback and asyncState behave as in the
            // other Begin methods.
            return this.BeginInvoke("createAllSchedules", new object[] {
                        in0}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndcreateAllSchedules(System.IAsyncResult asyncResult) {
            // Completes the call from BegincreateAllSchedules and rethrows any fault it raised.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/report", ResponseNamespace="http://soap.ixvemex.com/service/report")]
        [return: System.Xml.Serialization.SoapElementAttribute("getAllSchedulesReturn")]
        public WmScheduleValue[] getAllSchedules() {
            // Fetches every schedule in a single request with no arguments.
            object[] results = this.Invoke("getAllSchedules", new object[0]);
            // results[0] is the getAllSchedulesReturn element cast to WmScheduleValue[].
            return ((WmScheduleValue[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BegingetAllSchedules(System.AsyncCallback callback, object asyncState) {
            // Starts getAllSchedules without blocking; the result is read through
            // EndgetAllSchedules.
            return this.BeginInvoke("getAllSchedules", new object[0], callback, asyncState);
        }
        
        /// <remarks/>
        public WmScheduleValue[] EndgetAllSchedules(System.IAsyncResult asyncResult) {
            // Waits for the call from BegingetAllSchedules and rethrows any fault.
            object[] results = this.EndInvoke(asyncResult);
            // Same cast as the blocking getAllSchedules.
            return ((WmScheduleValue[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/report", ResponseNamespace="http://soap.ixvemex.com/service/report")]
        public void createAllFolders(Folder[] in0) {
            // Sends all folders in one request and ignores the empty reply.
            this.Invoke("createAllFolders", new object[] {
                        in0});
        }
        
        /// <remarks/>
        public System.IAsyncResult BegincreateAllFolders(Folder[] in0, System.AsyncCallback callback, object asyncState) {
            // Starts createAllFolders without blocking.
            return this.BeginInvoke("createAllFolders", new object[] {
                        in0}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndcreateAllFolders(System.IAsyncResult asyncResult) {
            // Completes the call from BegincreateAllFolders and rethrows any fault it raised.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/report", ResponseNamespace="http://soap.ixvemex.com/service/report")]
        [return: System.Xml.Serialization.SoapElementAttribute("getAllFoldersReturn")]
        public Folder[] getAllFolders() {
            // Fetches every folder; the getAllFoldersReturn element lands in results[0].
            object[] results = this.Invoke("getAllFolders", new object[0]);
            // Cast to Folder[]; a mismatch in the reply type shows up as InvalidCastException here
            // rather than in Invoke.
            return ((Folder[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BegingetAllFolders(System.AsyncCallback callback, object asyncState) {
            // Starts getAllFolders without blocking.
            return this.BeginInvoke("getAllFolders", new object[0], callback, asyncState);
        }
        
        /// <remarks/>
        public Folder[] EndgetAllFolders(System.IAsyncResult asyncResult) {
            // Waits for the call from BegingetAllFolders and rethrows any fault.
            object[] results = this.EndInvoke(asyncResult);
            // Same cast as the blocking getAllFolders.
            return ((Folder[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/report", ResponseNamespace="http://soap.ixvemex.com/service/report")]
        [return: System.Xml.Serialization.SoapElementAttribute("exportReportGroupsReturn")]
        public ReportGroup[] exportReportGroups() {
            // Exports all report groups in one request with no arguments.
            object[] results = this.Invoke("exportReportGroups", new object[0]);
            // ReportGroup derives from Document, and its reports member is typed Document[], so
            // each entry is rebuilt as whichever Document subclass the reply names.
            return ((ReportGroup[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginexportReportGroups(System.AsyncCallback callback, object asyncState) {
            // Starts exportReportGroups without blocking.
            return this.BeginInvoke("exportReportGroups", new object[0], callback, asyncState);
        }
        
        /// <remarks/>
        public ReportGroup[] EndexportReportGroups(System.IAsyncResult asyncResult) {
            // Waits for the call from BeginexportReportGroups and rethrows any fault.
            object[] results = this.EndInvoke(asyncResult);
            // Same cast as the blocking exportReportGroups.
            return ((ReportGroup[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/report", ResponseNamespace="http://soap.ixvemex.com/service/report")]
        public void importReportGroups(ReportGroup[] in0) {
            // Sends report groups back in one request, in the same ReportGroup[] shape that
            // exportReportGroups returns; nothing comes back.
            this.Invoke("importReportGroups", new object[] {
                        in0});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginimportReportGroups(ReportGroup[] in0, System.AsyncCallback callback, object asyncState) {
            // Starts importReportGroups without blocking, with in0 passed positionally as the only
            // argument.
            return this.BeginInvoke("importReportGroups", new object[] {
                        in0}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndimportReportGroups(System.IAsyncResult asyncResult) {
            // Completes the call from BeginimportReportGroups; a failed import appears as an
            // exception here.
            this.EndInvoke(asyncResult);
        }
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
    
    /// <remarks/>
    [System.Xml.Serialization.SoapTypeAttribute("WmReportDefValue", Namespace="http://soap.ixvemex.com/api/reportdef")]
    public class WmReportDefValue : Document {
        
        /// <remarks/>
        public WmBusyHour busyHour;
        
        /// <remarks/>
        public WmFilterExpression busyHourFilterExp;
        
        /// <remarks/>
        public WmDataSourcePk dataSourcePk;
        
        /// <remarks/>
        public WmDateTimeScope dateTimeScope;
        
        /// <remarks/>
        public WmFilterExpression filterExp;
        
        /// <remarks/>
        public WmFilteredNHigh filteredNHigh;
        
        /// <remarks/>
        public bool filteringActiveInstances;
        
        /// <remarks/>
        public WmGroupBy groupBy;
        
        /// <remarks/>
        public WmRanking ranking;
        
        /// <remarks/>
        public WmReportDefPk reportDefPk;
        
        /// <remarks/>
        public WmReportFieldList reportFields;
        
        /// <remarks/>
        public WmReportSpec reportSpec;
        
        /// <remarks/>
        public int scenarioId;
        
        /// <remarks/>
        public WmFilterExpression trafficFilterExp;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(WmRemoteStoredBH))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(WmNonStoredBH))]
    [System.Xml.Serialization.SoapTypeAttribute("WmBusyHour", Namespace="http://soap.ixvemex.com/api/reportdef")]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(WmStoredData))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(WmStoredSummary))]
    public abstract class WmBusyHour {
        
        /// <remarks/>
        public WmApiEntity clusterEntity;
        
        /// <remarks/>
        public int frequencyId;
        
        /// <remarks/>
        public int percentile;
        
        /// <remarks/>
        public int slidingFrequencyId;
        
        /// <remarks/>
        public bool useFirstBH;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(WmEnterpriseEntity))]
    [System.Xml.Serialization.SoapTypeAttribute("WmApiEntity", Namespace="http://soap.ixvemex.com/api")]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(WmCommonEntity))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(WmModuleVersionEntity))]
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
    [System.Xml.Serialization.SoapTypeAttribute("WmSchedulePk", Namespace="http://soap.ixvemex.com/api/reportdef")]
    public class WmSchedulePk : WmDocumentForeignKey {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.SoapTypeAttribute("WmReportDefPk", Namespace="http://soap.ixvemex.com/api/reportdef")]
    public class WmReportDefPk : WmDocumentForeignKey {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.SoapTypeAttribute("ReportGroupPk", Namespace="http://soap.ixvemex.com/api/reportdef")]
    public class ReportGroupPk : WmDocumentForeignKey {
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
    
    /// <remarks/>
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(WmCommonField))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(WmReportField))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(WmReportOrderByField))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(EnterpriseUdcField))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(WmEnterpriseField))]
    [System.Xml.Serialization.SoapTypeAttribute("WmApiField", Namespace="http://soap.ixvemex.com/api")]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(WmModuleVersionField))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(WmModuleVersionUdcField))]
    public class WmApiField {
        
        /// <remarks/>
        public string entityName;
        
        /// <remarks/>
        public string fieldName;
    }
}
