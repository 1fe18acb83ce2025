/*
 * Client-side SOAP proxy for a group-level access manager. The service class turns each operation
 * into an RPC/encoded SOAP request over HTTP through the inherited Invoke, BeginInvoke and
 * EndInvoke. The three data classes below are what the XML serializer maps to and from the wire.
 * Every operation comes as a blocking method plus a Begin/End pair, and an End call must receive
 * the IAsyncResult returned by the matching Begin. GroupLevelAccess ties a data source key, an
 * entity name, a list of keys and a group together; getSelectedInstances returns it and
 * associateInstancesWithGroup sends it back. WmDataSourcePk converts implicitly to the same-named
 * class in the WmDataSource namespace.
 */
namespace IxveMex.syvoVex.Editors_v4.WebServices.GroupLevelAccess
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
    [System.Web.Services.WebServiceBindingAttribute(Name="GroupLevelAccessManagerSoapBinding", Namespace="http://soap.ixvemex.com/service/api/grouplevelaccess")]
    public class GroupLevelAccessManagerService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        /// <summary>
        /// Sets only Url; timeout, credentials and web proxy keep the values inherited from
        /// SoapHttpClientProtocol.
        /// </summary>
        public GroupLevelAccessManagerService() 
        {
            // The path must end in the GroupLevelAccessManager service name. The host and port are
            // only the default.
            // The Url setter is inherited from SoapHttpClientProtocol, and every Invoke and
            // BeginInvoke reads it at call time. Changing it later redirects the calls that
            // follow.
            this.Url = "http://soapserver.example:11330/axis/services/GroupLevelAccessManager";
        }
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/api/grouplevelaccess", ResponseNamespace="http://soap.ixvemex.com/service/api/grouplevelaccess")]
        [return: System.Xml.Serialization.SoapElementAttribute("getAllInstancesReturn")]
        public string[] getAllInstances(WmDataSourcePk in0, string in1) {
            // The string given to Invoke must equal this method's own name, because the base class
            // finds the SoapRpcMethod and return-element attributes by that name. Renaming the
            // method without changing the string breaks the call. The arguments go out in array
            // order as the parts in0 and in1.
            object[] results = this.Invoke("getAllInstances", new object[] {
                        in0,
                        in1});
            // Invoke returns the return value at index 0, followed by any out parameters. There
            // are none here, so the cast only unwraps that first element.
            return ((string[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BegingetAllInstances(WmDataSourcePk in0, string in1, System.AsyncCallback callback, object asyncState) {
            // Carries no SOAP attributes of its own. BeginInvoke uses the metadata of
            // getAllInstances, found through the same name string, and returns before the reply
            // arrives.
            return this.BeginInvoke("getAllInstances", new object[] {
                        in0,
                        in1}, callback, asyncState);
        }
        
        /// <remarks/>
        public string[] EndgetAllInstances(System.IAsyncResult asyncResult) {
            // Blocks until the call started by BegingetAllInstances finishes, and rethrows here
            // any SOAP fault or transport error raised while it ran.
            object[] results = this.EndInvoke(asyncResult);
            return ((string[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/api/grouplevelaccess", ResponseNamespace="http://soap.ixvemex.com/service/api/grouplevelaccess")]
        [return: System.Xml.Serialization.SoapElementAttribute("getSelectedInstancesReturn")]
        public GroupLevelAccess getSelectedInstances(WmDataSourcePk in0, WmGroup in1) {
            // Same pattern as getAllInstances, but the group is sent as an encoded WmGroup and the
            // reply is a single GroupLevelAccess rather than an array.
            object[] results = this.Invoke("getSelectedInstances", new object[] {
                        in0,
                        in1});
            return ((GroupLevelAccess)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BegingetSelectedInstances(WmDataSourcePk in0, WmGroup in1, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getSelectedInstances", new object[] {
                        in0,
                        in1}, callback, asyncState);
        }
        
        /// <remarks/>
        public GroupLevelAccess EndgetSelectedInstances(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((GroupLevelAccess)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/api/grouplevelaccess", ResponseNamespace="http://soap.ixvemex.com/service/api/grouplevelaccess")]
        [return: System.Xml.Serialization.SoapElementAttribute("getSelectedInstancesForAllReturn")]
        public GroupLevelAccess[] getSelectedInstancesForAll() {
            // The operation has no parameters, so an empty argument array is sent and the reply
            // maps to a GroupLevelAccess array.
            object[] results = this.Invoke("getSelectedInstancesForAll", new object[0]);
            return ((GroupLevelAccess[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BegingetSelectedInstancesForAll(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getSelectedInstancesForAll", new object[0], callback, asyncState);
        }
        
        /// <remarks/>
        public GroupLevelAccess[] EndgetSelectedInstancesForAll(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((GroupLevelAccess[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/api/grouplevelaccess", ResponseNamespace="http://soap.ixvemex.com/service/api/grouplevelaccess")]
        public void associateInstancesWithGroup(GroupLevelAccess in0) {
            // No return element is declared, so the result array is ignored. Success shows only as
            // Invoke returning without throwing, and a server fault surfaces as a SoapException.
            this.Invoke("associateInstancesWithGroup", new object[] {
                        in0});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginassociateInstancesWithGroup(GroupLevelAccess in0, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("associateInstancesWithGroup", new object[] {
                        in0}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndassociateInstancesWithGroup(System.IAsyncResult asyncResult) {
            // Still has to be called even though nothing comes back, because any error from the
            // asynchronous association is raised only here.
            this.EndInvoke(asyncResult);
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.SoapTypeAttribute("WmDataSourcePk", "http://soap.ixvemex.com/api/datasource")]
    public class WmDataSourcePk {
        
        /// <remarks/>
        public string name;
        
        /// <summary>
        /// Copies only name into a new instance of the WmDataSource namespace class, so a key read
        /// from this service can be passed where that other proxy expects its own type. A null
        /// argument throws NullReferenceException at the copy rather than converting to null.
        /// </summary>
        public static implicit operator IxveMex.syvoVex.Editors_v4.WebServices.WmDataSource.WmDataSourcePk(WmDataSourcePk rhs)
        {
            IxveMex.syvoVex.Editors_v4.WebServices.WmDataSource.WmDataSourcePk lhs = new IxveMex.syvoVex.Editors_v4.WebServices.WmDataSource.WmDataSourcePk();
            // Each conversion yields a separate object, so reassigning name on one key later does
            // not affect the other.
            lhs.name = rhs.name;
            return lhs;
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.SoapTypeAttribute("GroupLevelAccess", "http://soap.ixvemex.com/api/grouplevelaccess")]
    public class GroupLevelAccess {
        
        /// <remarks/>
        public WmDataSourcePk datasource;
        
        /// <remarks/>
        public string entityName;
        
        /// <remarks/>
        public string[] fullkeys;
        
        /// <remarks/>
        public WmGroup group;
    }

    /// <remarks/>
    [System.Xml.Serialization.SoapTypeAttribute("WmGroup", "http://soap.ixvemex.com/api/ldap")]
    public class WmGroup {
        
        /// <remarks/>
        public string groupName;
        
        /// <remarks/>
        public bool systemDefined;
    }
}
