/*
 * Calls the datasource SOAP service over HTTP, giving every remote operation a blocking method
 * plus a Begin/End pair, all built on SoapHttpClientProtocol's Invoke, BeginInvoke and EndInvoke.
 * A call packs its arguments into an object array in parameter order. The base class serializes
 * them as RPC-encoded SOAP to the current Url, and element zero of the returned array is cast to
 * the declared result type. The only instance state is what the base class holds, such as Url,
 * credentials and timeout, and each call reads it at the moment it is made. A Begin call is
 * finished only by its own End call, which returns the result or throws the failure.
 */
using System.Diagnostics;
using System.Xml.Serialization;
using System;
using System.Web.Services.Protocols;
using System.Web.Services;
using System.ComponentModel;

namespace IxveMex.syvoVex.Editors_v4.WebServices.WmDataSource {

    /// <summary>
    /// These attributes make the debugger step over the members, have designer tools open this
    /// Component-derived class as code, and name the binding and namespace the operations are
    /// described under. They also register WmAgentStats and WmAgentStatsValue with the SOAP
    /// serializer, so that responses carrying those encoded types, such as getAgentStats's result,
    /// map back to the classes. A server fault arrives as a SoapException thrown from Invoke or
    /// EndInvoke.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="WmDataSourceSoapBinding", Namespace="http://soap.ixvemex.com/service/datasource")]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(WmAgentStats))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(WmAgentStatsValue))]
    public class WmDataSourceSessionService : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <summary>
        /// Sets a fixed default endpoint. Assign Url before calling to reach another server, since
        /// each call uses whatever Url holds at that moment.
        /// </summary>
        public WmDataSourceSessionService(): base() {
            this.Url = "http://soapserver.example:11330/axis/services/WmDataSource";
        }

        /// <summary>
        /// The empty first argument sends an empty SOAPAction header. The request and response
        /// wrapper elements are qualified with the service namespace, and the return attribute
        /// names the element the result is read from. The same settings repeat on every synchronous
        /// method below.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/datasource", ResponseNamespace="http://soap.ixvemex.com/service/datasource")]
        [return: System.Xml.Serialization.SoapElementAttribute("getAllDataSourcesReturn")]
        public WmDataSourceValue[] getAllDataSources() {
            // There are no parameters, so the argument array is empty. results[0] holds the return
            // value, and the reference cast lets null through unchanged, so callers must expect
            // null as well as an empty array.
            object[] results = this.Invoke("getAllDataSources", new object[0]);
            return ((WmDataSourceValue[])(results[0]));
        }

        /// <summary>
        /// Starts the same request without blocking and returns at once. callback may be null, and
        /// asyncState comes back unchanged as the result's AsyncState.
        /// </summary>
        public System.IAsyncResult BegingetAllDataSources(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getAllDataSources", new object[0], callback, asyncState);
        }

        /// <summary>
        /// Must receive the IAsyncResult from BegingetAllDataSources, and EndInvoke waits if that
        /// call is still running and rethrows its failure. Given another operation's result, say
        /// one from BeginisDSConfigured, results[0] would be a boxed bool and this cast would throw
        /// InvalidCastException.
        /// </summary>
        public WmDataSourceValue[] EndgetAllDataSources(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((WmDataSourceValue[])(results[0]));
        }

        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/datasource", ResponseNamespace="http://soap.ixvemex.com/service/datasource")]
        [return: System.Xml.Serialization.SoapElementAttribute("isDSConfiguredReturn")]
        public bool isDSConfigured() {
            // results[0] is a boxed bool. The (bool) unboxing throws NullReferenceException if the
            // response yielded null, so a missing value never reads as false.
            object[] results = this.Invoke("isDSConfigured", new object[0]);
            return ((bool)(results[0]));
        }

        /// <summary>
        /// Non-blocking form of isDSConfigured, whose answer comes only from EndisDSConfigured
        /// given this IAsyncResult.
        /// </summary>
        public System.IAsyncResult BeginisDSConfigured(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("isDSConfigured", new object[0], callback, asyncState);
        }

        /// <summary>
        /// Unboxes the same way as isDSConfigured, after EndInvoke has waited for completion or
        /// rethrown a failure.
        /// </summary>
        public bool EndisDSConfigured(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }

        /// <summary>
        /// Uses the same boxed-bool result and null unboxing rule as isDSConfigured.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/datasource", ResponseNamespace="http://soap.ixvemex.com/service/datasource")]
        [return: System.Xml.Serialization.SoapElementAttribute("isUpgradeNeededReturn")]
        public bool isUpgradeNeeded() {
            object[] results = this.Invoke("isUpgradeNeeded", new object[0]);
            return ((bool)(results[0]));
        }

        /// <summary>
        /// Non-blocking form of isUpgradeNeeded.
        /// </summary>
        public System.IAsyncResult BeginisUpgradeNeeded(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("isUpgradeNeeded", new object[0], callback, asyncState);
        }

        /// <summary>
        /// Pairs only with BeginisUpgradeNeeded; see EndgetAllDataSources for what a mismatched
        /// IAsyncResult does.
        /// </summary>
        public bool EndisUpgradeNeeded(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }

        /// <summary>
        /// Returns nothing, yet Invoke still waits for the full response. The call therefore blocks
        /// until the server answers, and a fault throws here.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/datasource", ResponseNamespace="http://soap.ixvemex.com/service/datasource")]
        public void initializeSystem(WmSystemDataSource in0) {
            // The array holds in0 alone. Argument positions must follow the parameter list, since
            // the serializer pairs values with parameters by index.
            this.Invoke("initializeSystem", new object[] {
                        in0});
        }

        /// <summary>
        /// Sends in0 without blocking, and the outcome is known only once EndinitializeSystem
        /// returns.
        /// </summary>
        public System.IAsyncResult BegininitializeSystem(WmSystemDataSource in0, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("initializeSystem", new object[] {
                        in0}, callback, asyncState);
        }

        /// <summary>
        /// Must still be called even though there is no result, because EndInvoke is where a failed
        /// request's exception is raised, and skipping it hides the failure.
        /// </summary>
        public void EndinitializeSystem(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }

        /// <summary>
        /// Takes no arguments and returns nothing, so returning without an exception is the only
        /// success signal this client gives.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/datasource", ResponseNamespace="http://soap.ixvemex.com/service/datasource")]
        public void upgradeServer() {
            this.Invoke("upgradeServer", new object[0]);
        }

        /// <summary>
        /// Starts upgradeServer without blocking, with the same callback and state handling as the
        /// other Begin methods.
        /// </summary>
        public System.IAsyncResult BeginupgradeServer(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("upgradeServer", new object[0], callback, asyncState);
        }

        /// <summary>
        /// Completes BeginupgradeServer. Like EndinitializeSystem, it exists to wait and to surface
        /// failures.
        /// </summary>
        public void EndupgradeServer(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }

        /// <summary>
        /// Two parameters whose encoded elements take the parameter names in0 and in1, as RPC
        /// encoding names parameter elements after the method's parameters.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/datasource", ResponseNamespace="http://soap.ixvemex.com/service/datasource")]
        [return: System.Xml.Serialization.SoapElementAttribute("getDataSourceAttributeReturn")]
        public WmApiAttribute getDataSourceAttribute(WmDataSourcePk in0, string in1) {
            // The key goes first, then the string, matching the parameter order the serializer
            // expects by position.
            object[] results = this.Invoke("getDataSourceAttribute", new object[] {
                        in0,
                        in1});
            return ((WmApiAttribute)(results[0]));
        }

        /// <summary>
        /// Non-blocking form of the two-argument overload, finished with EndgetDataSourceAttribute
        /// rather than the 1-suffixed End.
        /// </summary>
        public System.IAsyncResult BegingetDataSourceAttribute(WmDataSourcePk in0, string in1, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getDataSourceAttribute", new object[] {
                        in0,
                        in1}, callback, asyncState);
        }

        public WmApiAttribute EndgetDataSourceAttribute(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((WmApiAttribute)(results[0]));
        }

        /// <summary>
        /// MessageName gives this overload a distinct name, since two web methods on one client
        /// cannot share one. Both overloads still read their result from the same return element
        /// name.
        /// </summary>
        [System.Web.Services.WebMethodAttribute(MessageName="getDataSourceAttribute1")]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/datasource", ResponseNamespace="http://soap.ixvemex.com/service/datasource")]
        [return: System.Xml.Serialization.SoapElementAttribute("getDataSourceAttributeReturn")]
        public WmApiAttribute getDataSourceAttribute(string in0) {
            // Invoke looks the method up by its message name, so getDataSourceAttribute1 is passed
            // here. Renaming the attribute without changing this string leaves Invoke unable to
            // find the method.
            object[] results = this.Invoke("getDataSourceAttribute1", new object[] {
                        in0});
            return ((WmApiAttribute)(results[0]));
        }

        /// <summary>
        /// Begin/End pair for the one-string overload. The 1 suffix keeps their names from clashing
        /// with the two-argument pair.
        /// </summary>
        public System.IAsyncResult BegingetDataSourceAttribute1(string in0, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getDataSourceAttribute1", new object[] {
                        in0}, callback, asyncState);
        }

        /// <summary>
        /// Meant only for an IAsyncResult from BegingetDataSourceAttribute1. Both overloads return
        /// WmApiAttribute, so the cast would not catch a mixed-up pairing.
        /// </summary>
        public WmApiAttribute EndgetDataSourceAttribute1(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((WmApiAttribute)(results[0]));
        }

        /// <summary>
        /// Sends the whole record with every public field as the caller set it, and returns the
        /// server's bool, unboxed as in isDSConfigured.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/datasource", ResponseNamespace="http://soap.ixvemex.com/service/datasource")]
        [return: System.Xml.Serialization.SoapElementAttribute("testDataSourceConnectionReturn")]
        public bool testDataSourceConnection(WmDataSourceValue in0) {
            object[] results = this.Invoke("testDataSourceConnection", new object[] {
                        in0});
            return ((bool)(results[0]));
        }

        /// <summary>
        /// Starts the connection test without blocking, and the answer arrives through
        /// EndtestDataSourceConnection.
        /// </summary>
        public System.IAsyncResult BegintestDataSourceConnection(WmDataSourceValue in0, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("testDataSourceConnection", new object[] {
                        in0}, callback, asyncState);
        }

        /// <summary>
        /// Uses the same unboxing as isDSConfigured once EndInvoke completes.
        /// </summary>
        public bool EndtestDataSourceConnection(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }

        /// <summary>
        /// results[0] is a new object deserialized from the response, and in0 is left as it was, so
        /// read any values the server filled in from the returned record.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/datasource", ResponseNamespace="http://soap.ixvemex.com/service/datasource")]
        [return: System.Xml.Serialization.SoapElementAttribute("createDataSourceLocalReturn")]
        public WmDataSourceValue createDataSourceLocal(WmDataSourceValue in0) {
            object[] results = this.Invoke("createDataSourceLocal", new object[] {
                        in0});
            return ((WmDataSourceValue)(results[0]));
        }

        /// <summary>
        /// Non-blocking form of createDataSourceLocal.
        /// </summary>
        public System.IAsyncResult BegincreateDataSourceLocal(WmDataSourceValue in0, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("createDataSourceLocal", new object[] {
                        in0}, callback, asyncState);
        }

        public WmDataSourceValue EndcreateDataSourceLocal(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((WmDataSourceValue)(results[0]));
        }

        /// <summary>
        /// Same shape as createDataSourceLocal, where only the operation name sent to the server
        /// differs, so choosing the wrong one is not caught on the client.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/datasource", ResponseNamespace="http://soap.ixvemex.com/service/datasource")]
        [return: System.Xml.Serialization.SoapElementAttribute("createDataSourceGlobalReturn")]
        public WmDataSourceValue createDataSourceGlobal(WmDataSourceValue in0) {
            object[] results = this.Invoke("createDataSourceGlobal", new object[] {
                        in0});
            return ((WmDataSourceValue)(results[0]));
        }

        public System.IAsyncResult BegincreateDataSourceGlobal(WmDataSourceValue in0, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("createDataSourceGlobal", new object[] {
                        in0}, callback, asyncState);
        }

        public WmDataSourceValue EndcreateDataSourceGlobal(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((WmDataSourceValue)(results[0]));
        }

        /// <summary>
        /// Sends only the key object and gets no result, so a failure is reported only as an
        /// exception from Invoke.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/datasource", ResponseNamespace="http://soap.ixvemex.com/service/datasource")]
        public void deleteDataSourceGlobal(WmDataSourcePk in0) {
            this.Invoke("deleteDataSourceGlobal", new object[] {
                        in0});
        }

        public System.IAsyncResult BegindeleteDataSourceGlobal(WmDataSourcePk in0, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("deleteDataSourceGlobal", new object[] {
                        in0}, callback, asyncState);
        }

        /// <summary>
        /// Must be called to learn whether BegindeleteDataSourceGlobal failed.
        /// </summary>
        public void EnddeleteDataSourceGlobal(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }

        /// <summary>
        /// Local counterpart of deleteDataSourceGlobal, with the same key-only argument and
        /// exception-only failure reporting.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/datasource", ResponseNamespace="http://soap.ixvemex.com/service/datasource")]
        public void deleteDataSourceLocal(WmDataSourcePk in0) {
            this.Invoke("deleteDataSourceLocal", new object[] {
                        in0});
        }

        public System.IAsyncResult BegindeleteDataSourceLocal(WmDataSourcePk in0, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("deleteDataSourceLocal", new object[] {
                        in0}, callback, asyncState);
        }

        /// <summary>
        /// Must be called to learn whether BegindeleteDataSourceLocal failed.
        /// </summary>
        public void EnddeleteDataSourceLocal(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }

        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/datasource", ResponseNamespace="http://soap.ixvemex.com/service/datasource")]
        [return: System.Xml.Serialization.SoapElementAttribute("getAllDataSourcesLocalReturn")]
        public WmDataSourceValue[] getAllDataSourcesLocal() {
            // Uses the same null-passing array cast as getAllDataSources, for the local operation.
            object[] results = this.Invoke("getAllDataSourcesLocal", new object[0]);
            return ((WmDataSourceValue[])(results[0]));
        }

        public System.IAsyncResult BegingetAllDataSourcesLocal(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getAllDataSourcesLocal", new object[0], callback, asyncState);
        }

        public WmDataSourceValue[] EndgetAllDataSourcesLocal(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((WmDataSourceValue[])(results[0]));
        }

        /// <summary>
        /// Takes a key and returns a full record, and a null return passes through the cast
        /// straight to the caller.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/datasource", ResponseNamespace="http://soap.ixvemex.com/service/datasource")]
        [return: System.Xml.Serialization.SoapElementAttribute("getDataSourceLocalReturn")]
        public WmDataSourceValue getDataSourceLocal(WmDataSourcePk in0) {
            object[] results = this.Invoke("getDataSourceLocal", new object[] {
                        in0});
            return ((WmDataSourceValue)(results[0]));
        }

        public System.IAsyncResult BegingetDataSourceLocal(WmDataSourcePk in0, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getDataSourceLocal", new object[] {
                        in0}, callback, asyncState);
        }

        public WmDataSourceValue EndgetDataSourceLocal(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((WmDataSourceValue)(results[0]));
        }

        /// <summary>
        /// Global counterpart of getDataSourceLocal, with the same key argument and record result.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/datasource", ResponseNamespace="http://soap.ixvemex.com/service/datasource")]
        [return: System.Xml.Serialization.SoapElementAttribute("getDataSourceGlobalReturn")]
        public WmDataSourceValue getDataSourceGlobal(WmDataSourcePk in0) {
            object[] results = this.Invoke("getDataSourceGlobal", new object[] {
                        in0});
            return ((WmDataSourceValue)(results[0]));
        }

        public System.IAsyncResult BegingetDataSourceGlobal(WmDataSourcePk in0, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getDataSourceGlobal", new object[] {
                        in0}, callback, asyncState);
        }

        public WmDataSourceValue EndgetDataSourceGlobal(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((WmDataSourceValue)(results[0]));
        }

        /// <summary>
        /// Takes no key, so the server alone decides which record comes back and the client only
        /// casts it.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/datasource", ResponseNamespace="http://soap.ixvemex.com/service/datasource")]
        [return: System.Xml.Serialization.SoapElementAttribute("getEnterpriseDataSourceReturn")]
        public WmDataSourceValue getEnterpriseDataSource() {
            object[] results = this.Invoke("getEnterpriseDataSource", new object[0]);
            return ((WmDataSourceValue)(results[0]));
        }

        public System.IAsyncResult BegingetEnterpriseDataSource(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getEnterpriseDataSource", new object[0], callback, asyncState);
        }

        public WmDataSourceValue EndgetEnterpriseDataSource(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((WmDataSourceValue)(results[0]));
        }

        /// <summary>
        /// Sends the edited record and returns the server's version as a separate object. As with
        /// createDataSourceLocal, in0 is not updated from the response.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/datasource", ResponseNamespace="http://soap.ixvemex.com/service/datasource")]
        [return: System.Xml.Serialization.SoapElementAttribute("updateDataSourceGlobalReturn")]
        public WmDataSourceValue updateDataSourceGlobal(WmDataSourceValue in0) {
            object[] results = this.Invoke("updateDataSourceGlobal", new object[] {
                        in0});
            return ((WmDataSourceValue)(results[0]));
        }

        public System.IAsyncResult BeginupdateDataSourceGlobal(WmDataSourceValue in0, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("updateDataSourceGlobal", new object[] {
                        in0}, callback, asyncState);
        }

        public WmDataSourceValue EndupdateDataSourceGlobal(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((WmDataSourceValue)(results[0]));
        }

        /// <summary>
        /// Local counterpart of updateDataSourceGlobal, with the same rule that changes come back
        /// only in the return value.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/datasource", ResponseNamespace="http://soap.ixvemex.com/service/datasource")]
        [return: System.Xml.Serialization.SoapElementAttribute("updateDataSourceLocalReturn")]
        public WmDataSourceValue updateDataSourceLocal(WmDataSourceValue in0) {
            object[] results = this.Invoke("updateDataSourceLocal", new object[] {
                        in0});
            return ((WmDataSourceValue)(results[0]));
        }

        public System.IAsyncResult BeginupdateDataSourceLocal(WmDataSourceValue in0, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("updateDataSourceLocal", new object[] {
                        in0}, callback, asyncState);
        }

        public WmDataSourceValue EndupdateDataSourceLocal(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((WmDataSourceValue)(results[0]));
        }

        /// <summary>
        /// Returns the attributes for the given key as a WmApiAttribute array, and the cast lets a
        /// null array through.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/datasource", ResponseNamespace="http://soap.ixvemex.com/service/datasource")]
        [return: System.Xml.Serialization.SoapElementAttribute("getDataSourceAttributesReturn")]
        public WmApiAttribute[] getDataSourceAttributes(WmDataSourcePk in0) {
            object[] results = this.Invoke("getDataSourceAttributes", new object[] {
                        in0});
            return ((WmApiAttribute[])(results[0]));
        }

        public System.IAsyncResult BegingetDataSourceAttributes(WmDataSourcePk in0, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getDataSourceAttributes", new object[] {
                        in0}, callback, asyncState);
        }

        public WmApiAttribute[] EndgetDataSourceAttributes(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((WmApiAttribute[])(results[0]));
        }

        /// <summary>
        /// The WebMethod attribute below renames this parameterless overload
        /// getDataSourceAttributes1 so that it can coexist with the keyed one, and Invoke must use
        /// that same name.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/datasource", ResponseNamespace="http://soap.ixvemex.com/service/datasource")]
        [System.Web.Services.WebMethodAttribute(MessageName="getDataSourceAttributes1")]
        [return: System.Xml.Serialization.SoapElementAttribute("getDataSourceAttributesReturn")]
        public WmApiAttribute[] getDataSourceAttributes() {
            // Called by message name for the same lookup reason as getDataSourceAttribute1,
            // sending no key and only an empty argument array.
            object[] results = this.Invoke("getDataSourceAttributes1", new object[0]);
            return ((WmApiAttribute[])(results[0]));
        }

        /// <summary>
        /// Finish with EndgetDataSourceAttributes1, the matching suffixed End.
        /// </summary>
        public System.IAsyncResult BegingetDataSourceAttributes1(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getDataSourceAttributes1", new object[0], callback, asyncState);
        }

        public WmApiAttribute[] EndgetDataSourceAttributes1(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((WmApiAttribute[])(results[0]));
        }

        /// <summary>
        /// Each element arrives as a fresh object, so editing one changes nothing on the server
        /// until it is passed to updateAgentType.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/datasource", ResponseNamespace="http://soap.ixvemex.com/service/datasource")]
        [return: System.Xml.Serialization.SoapElementAttribute("getAllAgentTypesReturn")]
        public WmAgentType[] getAllAgentTypes() {
            object[] results = this.Invoke("getAllAgentTypes", new object[0]);
            return ((WmAgentType[])(results[0]));
        }

        public System.IAsyncResult BegingetAllAgentTypes(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getAllAgentTypes", new object[0], callback, asyncState);
        }

        public WmAgentType[] EndgetAllAgentTypes(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((WmAgentType[])(results[0]));
        }

        /// <summary>
        /// Sends one WmAgentType and returns the server's copy, while in0 keeps whatever values the
        /// caller set.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/datasource", ResponseNamespace="http://soap.ixvemex.com/service/datasource")]
        [return: System.Xml.Serialization.SoapElementAttribute("updateAgentTypeReturn")]
        public WmAgentType updateAgentType(WmAgentType in0) {
            object[] results = this.Invoke("updateAgentType", new object[] {
                        in0});
            return ((WmAgentType)(results[0]));
        }

        public System.IAsyncResult BeginupdateAgentType(WmAgentType in0, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("updateAgentType", new object[] {
                        in0}, callback, asyncState);
        }

        public WmAgentType EndupdateAgentType(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((WmAgentType)(results[0]));
        }

        /// <summary>
        /// Follows the same send-and-return-copy pattern, for WmAgentDataSource records.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/datasource", ResponseNamespace="http://soap.ixvemex.com/service/datasource")]
        [return: System.Xml.Serialization.SoapElementAttribute("updateAgentDataSourceReturn")]
        public WmAgentDataSource updateAgentDataSource(WmAgentDataSource in0) {
            object[] results = this.Invoke("updateAgentDataSource", new object[] {
                        in0});
            return ((WmAgentDataSource)(results[0]));
        }

        public System.IAsyncResult BeginupdateAgentDataSource(WmAgentDataSource in0, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("updateAgentDataSource", new object[] {
                        in0}, callback, asyncState);
        }

        public WmAgentDataSource EndupdateAgentDataSource(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((WmAgentDataSource)(results[0]));
        }

        /// <summary>
        /// Returns WmAgentDataSource records, the same type that updateAgentDataSource takes and
        /// returns.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/datasource", ResponseNamespace="http://soap.ixvemex.com/service/datasource")]
        [return: System.Xml.Serialization.SoapElementAttribute("getAllAgentDataSourcesReturn")]
        public WmAgentDataSource[] getAllAgentDataSources() {
            object[] results = this.Invoke("getAllAgentDataSources", new object[0]);
            return ((WmAgentDataSource[])(results[0]));
        }

        public System.IAsyncResult BegingetAllAgentDataSources(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getAllAgentDataSources", new object[0], callback, asyncState);
        }

        public WmAgentDataSource[] EndgetAllAgentDataSources(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((WmAgentDataSource[])(results[0]));
        }

        /// <summary>
        /// The int argument is boxed into the array and sent as an encoded integer. The result is
        /// an array of WmAgentStatsValue, each holding nested WmAgentStats, which are the two types
        /// the class-level SoapInclude registers.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/datasource", ResponseNamespace="http://soap.ixvemex.com/service/datasource")]
        [return: System.Xml.Serialization.SoapElementAttribute("getAgentStatsReturn")]
        public WmAgentStatsValue[] getAgentStats(int in0) {
            object[] results = this.Invoke("getAgentStats", new object[] {
                        in0});
            return ((WmAgentStatsValue[])(results[0]));
        }

        /// <summary>
        /// Boxes the int the same way for the non-blocking form.
        /// </summary>
        public System.IAsyncResult BegingetAgentStats(int in0, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getAgentStats", new object[] {
                        in0}, callback, asyncState);
        }

        /// <summary>
        /// Completes BegingetAgentStats. The cast checks only the outer array type, so the nested
        /// arrays inside each element may still be null.
        /// </summary>
        public WmAgentStatsValue[] EndgetAgentStats(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((WmAgentStatsValue[])(results[0]));
        }
    }
}
