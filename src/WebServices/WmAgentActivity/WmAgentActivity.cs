/*
 * Client-side SOAP proxy for agent activities. The session service sends RPC/encoded calls over
 * HTTP through the inherited Invoke family. It returns snapshots of current and past activities
 * and activity log entries, and it takes integer arrays for its cancel and run requests. Each
 * operation exists as a blocking method and a Begin/End pair that share one operation name string.
 * The SoapInclude attributes register the three reply classes with the serializer, so encoded
 * replies can be mapped onto them. The data classes are plain public-field holders:
 * WmCurrentAgentActivity carries most values as strings, while WmPastAgentActivity and
 * WmAgentActivityLog hold ids, attempts and run numbers as ints, and the past record also holds
 * query times as ints.
 */
namespace IxveMex.syvoVex.Editors_v4.WebServices.WmAgentActivity
{
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.ComponentModel;
    using System.Web.Services;

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="WmAgentActivitySoapBinding", Namespace="http://soap.ixvemex.com/service/agent")]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(WmAgentActivityLog))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(WmCurrentAgentActivity))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(WmPastAgentActivity))]
    public class WmAgentActivitySessionService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Builds an independent proxy; its only state is its own Url and the settings inherited
        /// from SoapHttpClientProtocol.
        /// </summary>
        public WmAgentActivitySessionService() {
            // The last path segment selects the agent activity service on the same default host
            // and port as the group-level access proxy. A caller targeting another server assigns
            // Url after construction.
            this.Url = "http://soapserver.example:11330/axis/services/WmAgentActivity";
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/agent", ResponseNamespace="http://soap.ixvemex.com/service/agent")]
        [return: System.Xml.Serialization.SoapElementAttribute("getCurrentAgentActivitiesReturn")]
        public WmCurrentAgentActivity[] getCurrentAgentActivities() {
            // Takes no parameters. The getCurrentAgentActivitiesReturn element of the reply is
            // deserialized into WmCurrentAgentActivity objects, a type the serializer knows
            // through the SoapInclude on the class.
            object[] results = this.Invoke("getCurrentAgentActivities", new object[0]);
            return ((WmCurrentAgentActivity[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BegingetCurrentAgentActivities(System.AsyncCallback callback, object asyncState) {
            // Returns at once, and callback may be null when the caller will wait on the returned
            // handle instead. The result is collected by passing that IAsyncResult to
            // EndgetCurrentAgentActivities.
            return this.BeginInvoke("getCurrentAgentActivities", new object[0], callback, asyncState);
        }
        
        /// <remarks/>
        public WmCurrentAgentActivity[] EndgetCurrentAgentActivities(System.IAsyncResult asyncResult) {
            // Blocks until the request completes, and rethrows here any SoapException or
            // WebException raised while the call was in flight.
            object[] results = this.EndInvoke(asyncResult);
            return ((WmCurrentAgentActivity[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/agent", ResponseNamespace="http://soap.ixvemex.com/service/agent")]
        [return: System.Xml.Serialization.SoapElementAttribute("getPastAgentActivitiesReturn")]
        public WmPastAgentActivity[] getPastAgentActivities() {
            // Same shape as the current-activity call, but mapped to WmPastAgentActivity, whose
            // attempt, run and query-time values arrive as ints rather than strings.
            object[] results = this.Invoke("getPastAgentActivities", new object[0]);
            return ((WmPastAgentActivity[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BegingetPastAgentActivities(System.AsyncCallback callback, object asyncState) {
            // Pairs only with EndgetPastAgentActivities, because the result it collects is cast to
            // WmPastAgentActivity[].
            return this.BeginInvoke("getPastAgentActivities", new object[0], callback, asyncState);
        }
        
        /// <remarks/>
        public WmPastAgentActivity[] EndgetPastAgentActivities(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((WmPastAgentActivity[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/agent", ResponseNamespace="http://soap.ixvemex.com/service/agent")]
        public void cancelAgentActivities(int[] in0) {
            // The integer array is sent as one SOAP-encoded array part named in0. The operation
            // declares no return, so a completed Invoke without an exception is the only sign that
            // the server accepted it.
            this.Invoke("cancelAgentActivities", new object[] {
                        in0});
        }
        
        /// <remarks/>
        public System.IAsyncResult BegincancelAgentActivities(int[] in0, System.AsyncCallback callback, object asyncState) {
            // Uses the same operation string as the blocking method, so the SoapRpcMethod
            // attribute on cancelAgentActivities governs this asynchronous request too.
            return this.BeginInvoke("cancelAgentActivities", new object[] {
                        in0}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndcancelAgentActivities(System.IAsyncResult asyncResult) {
            // Nothing is returned, but this call is still needed to surface any failure of the
            // cancel request.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/agent", ResponseNamespace="http://soap.ixvemex.com/service/agent")]
        public void runAgentActivities(int[] in0) {
            // Mirrors cancelAgentActivities, and the two differ only in the operation string.
            // Swapping the strings would send the other request without any compile-time error.
            this.Invoke("runAgentActivities", new object[] {
                        in0});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginrunAgentActivities(int[] in0, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("runAgentActivities", new object[] {
                        in0}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndrunAgentActivities(System.IAsyncResult asyncResult) {
            // As with the cancel pair, this is the only point where an error from the asynchronous
            // run request becomes visible.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/agent", ResponseNamespace="http://soap.ixvemex.com/service/agent")]
        [return: System.Xml.Serialization.SoapElementAttribute("getAgentActivityLogReturn")]
        public WmAgentActivityLog[] getAgentActivityLog(int in0, int in1) {
            // Both ints are sent in order as the parts in0 and in1. Nothing here checks them, so
            // any values, including zero or negatives, go to the server unchanged and its reply
            // decides the outcome.
            object[] results = this.Invoke("getAgentActivityLog", new object[] {
                        in0,
                        in1});
            return ((WmAgentActivityLog[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BegingetAgentActivityLog(int in0, int in1, System.AsyncCallback callback, object asyncState) {
            // Builds the same two-element argument array as getAgentActivityLog, so the parts keep
            // the same order when the call is asynchronous.
            return this.BeginInvoke("getAgentActivityLog", new object[] {
                        in0,
                        in1}, callback, asyncState);
        }
        
        /// <remarks/>
        public WmAgentActivityLog[] EndgetAgentActivityLog(System.IAsyncResult asyncResult) {
            // Returns the deserialized log entries from index 0, and rethrows any fault from the
            // request started by BegingetAgentActivityLog.
            object[] results = this.EndInvoke(asyncResult);
            return ((WmAgentActivityLog[])(results[0]));
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.SoapTypeAttribute("WmCurrentAgentActivity", "http://soap.ixvemex.com/api/agent")]
    public class WmCurrentAgentActivity {
        
        /// <remarks/>
        public string activeTime;
        
        /// <remarks/>
        public int activityId;
        
        /// <remarks/>
        public string agentType;
        
        /// <remarks/>
        public string cancel;
        
        /// <remarks/>
        public string currentAttempt;
        
        /// <remarks/>
        public string currentRun;
        
        /// <remarks/>
        public string dataEnd;
        
        /// <remarks/>
        public string dataSource;
        
        /// <remarks/>
        public string dataStart;
        
        /// <remarks/>
        public string endTime;
        
        /// <remarks/>
        public string entity;
        
        /// <remarks/>
        public string monitorLabel;
        
        /// <remarks/>
        public string retry;
        
        /// <remarks/>
        public string startTime;
        
        /// <remarks/>
        public string state;
    }

    /// <remarks/>
    [System.Xml.Serialization.SoapTypeAttribute("WmAgentActivityLog", "http://soap.ixvemex.com/api/agent")]
    public class WmAgentActivityLog {
        
        /// <remarks/>
        public int activityId;
        
        /// <remarks/>
        public int attempt;
        
        /// <remarks/>
        public int entryNumber;
        
        /// <remarks/>
        public string messageText;
        
        /// <remarks/>
        public string messageType;
        
        /// <remarks/>
        public int runNumber;
        
        /// <remarks/>
        public string timeStamp;
    }

    /// <remarks/>
    [System.Xml.Serialization.SoapTypeAttribute("WmPastAgentActivity", "http://soap.ixvemex.com/api/agent")]
    public class WmPastAgentActivity {
        
        /// <remarks/>
        public int activityId;
        
        /// <remarks/>
        public string agentType;
        
        /// <remarks/>
        public int attempt;
        
        /// <remarks/>
        public string dataSource;
        
        /// <remarks/>
        public string endTime;
        
        /// <remarks/>
        public string entity;
        
        /// <remarks/>
        public string finalMessage;
        
        /// <remarks/>
        public int localQueryTimeMillis;
        
        /// <remarks/>
        public string monitorLabel;
        
        /// <remarks/>
        public int remoteQueryTimeMillis;
        
        /// <remarks/>
        public int runNumber;
        
        /// <remarks/>
        public string startTime;
        
        /// <remarks/>
        public string state;
    }
}
