/*
 * Each public method makes one blocking SOAP RPC call through the inherited Invoke. It passes its
 * arguments, in order, as an object array and casts the first element of the returned array to its
 * declared result type. Queries return the directory types declared beside this class, singly or
 * as arrays, and updates return nothing. A SOAP fault reaches the caller as a SoapException and a
 * transport failure as a WebException; neither is caught here. The methods share no state of their
 * own, only what the base class holds, such as Url, credentials and timeout, so the proxy itself
 * imposes no order of calls.
 */
using System.Xml.Serialization;
using System;
using System.Web.Services.Protocols;
using System.Web.Services;
using System.ComponentModel;

namespace IxveMex.syvoVex.Editors_v4.WebServices.WmLdapApi {

    /// <summary>
    /// SOAP client proxy for the LDAP security service: users, servers, systems, groups, roles and
    /// privileges. Only the blocking form of each operation is provided, the form the callers use.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="WmLdapApiSoapBinding", Namespace="http://soap.ixvemex.com/service/ldap")]
    public class WmLdapApiSessionService : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <summary>
        /// Only the default endpoint is set here. Callers assign Url before the first call.
        /// </summary>
        public WmLdapApiSessionService(): base() {
            // Each Invoke reads Url when it sends, so changing Url on an instance redirects every
            // later call of that instance.
            this.Url = "http://soapserver.example:11330/axis/services/WmLdapApi";
        }

        /// <summary>
        /// The empty action string sends an empty SOAPAction header. In RPC style the request
        /// element is named after the operation in this namespace, and each parameter becomes an
        /// accessor named after the parameter, so renaming in0 or in1 changes the message the
        /// server receives.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/ldap", ResponseNamespace="http://soap.ixvemex.com/service/ldap")]
        [return: System.Xml.Serialization.SoapElementAttribute("authenticateUserReturn")]
        public bool authenticateUser(string in0, string in1) {
            // Invoke finds this method's description by the name in the string, so the string must
            // stay equal to the C# method name. The array must list the arguments in parameter
            // order, here in0 then in1.
            object[] results = this.Invoke("authenticateUser", new object[] {
                        in0,
                        in1});
            // The return value is at index 0, with out parameters after it; there are none here.
            // If the response carries no value, the element is null and unboxing it to bool throws
            // a NullReferenceException.
            return ((bool)(results[0]));
        }

        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/ldap", ResponseNamespace="http://soap.ixvemex.com/service/ldap")]
        [return: System.Xml.Serialization.SoapElementAttribute("isRbacFeatureOnReturn")]
        public bool isRbacFeatureOn() {
            // An operation without inputs still needs an array, here an empty one.
            object[] results = this.Invoke("isRbacFeatureOn", new object[0]);
            return ((bool)(results[0]));
        }

        /// <summary>
        /// The operation name isPritatroAEMS is sent as it stands. The method name, the string
        /// given to Invoke and the return element name all use this spelling and must keep
        /// matching.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/ldap", ResponseNamespace="http://soap.ixvemex.com/service/ldap")]
        [return: System.Xml.Serialization.SoapElementAttribute("isPritatroAEMSReturn")]
        public bool isPritatroAEMS() {
            object[] results = this.Invoke("isPritatroAEMS", new object[0]);
            return ((bool)(results[0]));
        }

        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/ldap", ResponseNamespace="http://soap.ixvemex.com/service/ldap")]
        [return: System.Xml.Serialization.SoapElementAttribute("getAdminUsersReturn")]
        public WmInetUser[] getAdminUsers() {
            object[] results = this.Invoke("getAdminUsers", new object[0]);
            // Casting to an array type turns a null element into a null result rather than an
            // exception, so a caller of this or any other array query must be ready for null as
            // well as for an empty array.
            return ((WmInetUser[])(results[0]));
        }

        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/ldap", ResponseNamespace="http://soap.ixvemex.com/service/ldap")]
        [return: System.Xml.Serialization.SoapElementAttribute("getInetUsersReturn")]
        public WmInetUser[] getInetUsers() {
            object[] results = this.Invoke("getInetUsers", new object[0]);
            return ((WmInetUser[])(results[0]));
        }

        /// <summary>
        /// The return element name in the attribute must match the accessor the server writes, or
        /// deserialization will not find the value.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/ldap", ResponseNamespace="http://soap.ixvemex.com/service/ldap")]
        [return: System.Xml.Serialization.SoapElementAttribute("getUserForInetUserReturn")]
        public WmUser getUserForInetUser(WmInetUser in0) {
            // The WmInetUser is sent whole, with every public field encoded under the namespace
            // given by its SoapType attribute.
            object[] results = this.Invoke("getUserForInetUser", new object[] {
                        in0});
            return ((WmUser)(results[0]));
        }

        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/ldap", ResponseNamespace="http://soap.ixvemex.com/service/ldap")]
        [return: System.Xml.Serialization.SoapElementAttribute("getUsersReturn")]
        public WmUser[] getUsers() {
            object[] results = this.Invoke("getUsers", new object[0]);
            return ((WmUser[])(results[0]));
        }

        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/ldap", ResponseNamespace="http://soap.ixvemex.com/service/ldap")]
        [return: System.Xml.Serialization.SoapElementAttribute("getUsersByServerReturn")]
        public WmUser[] getUsersByServer(WmServer in0) {
            // Any WmServer has the right shape here, including one from getServers or
            // getServerByDataSource, since both return this type.
            object[] results = this.Invoke("getUsersByServer", new object[] {
                        in0});
            return ((WmUser[])(results[0]));
        }

        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/ldap", ResponseNamespace="http://soap.ixvemex.com/service/ldap")]
        [return: System.Xml.Serialization.SoapElementAttribute("getUsersByServerAndGroupReturn")]
        public WmUser[] getUsersByServerAndGroup(WmServer in0, WmGroup in1) {
            // The server comes first and the group second; the role query below uses the same
            // order.
            object[] results = this.Invoke("getUsersByServerAndGroup", new object[] {
                        in0,
                        in1});
            return ((WmUser[])(results[0]));
        }

        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/ldap", ResponseNamespace="http://soap.ixvemex.com/service/ldap")]
        [return: System.Xml.Serialization.SoapElementAttribute("getUsersByServerAndRoleReturn")]
        public WmUser[] getUsersByServerAndRole(WmServer in0, WmRole in1) {
            object[] results = this.Invoke("getUsersByServerAndRole", new object[] {
                        in0,
                        in1});
            return ((WmUser[])(results[0]));
        }

        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/ldap", ResponseNamespace="http://soap.ixvemex.com/service/ldap")]
        public void addUser(WmUser in0) {
            // Operations without a result ignore the array Invoke returns, so success shows only
            // as the absence of an exception.
            this.Invoke("addUser", new object[] {
                        in0});
        }

        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/ldap", ResponseNamespace="http://soap.ixvemex.com/service/ldap")]
        [return: System.Xml.Serialization.SoapElementAttribute("getUserDataReturn")]
        public WmUserData[] getUserData(WmUser in0) {
            // An array comes back here, while getUserDataByServer returns a single record. Each
            // WmUserData names its server in its own server field.
            object[] results = this.Invoke("getUserData", new object[] {
                        in0});
            return ((WmUserData[])(results[0]));
        }

        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/ldap", ResponseNamespace="http://soap.ixvemex.com/service/ldap")]
        [return: System.Xml.Serialization.SoapElementAttribute("getUserDataByServerReturn")]
        public WmUserData getUserDataByServer(WmUser in0, WmServer in1) {
            // The user comes before the server here, the reverse of the group and role queries by
            // server and user.
            object[] results = this.Invoke("getUserDataByServer", new object[] {
                        in0,
                        in1});
            return ((WmUserData)(results[0]));
        }

        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/ldap", ResponseNamespace="http://soap.ixvemex.com/service/ldap")]
        public void createServerUserAssociation(WmServer in0, WmUser in1, WmRole in2, WmGroup in3) {
            // The arguments go in the order server, user, role, group. This differs from
            // assignGroup and assignRole, which put the user first, so the order must be checked
            // per method.
            this.Invoke("createServerUserAssociation", new object[] {
                        in0,
                        in1,
                        in2,
                        in3});
        }

        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/ldap", ResponseNamespace="http://soap.ixvemex.com/service/ldap")]
        public void deleteServerUserAssociation(WmServer in0, WmUser in1) {
            // Only the server and the user are sent; no role or group is needed to name the
            // association.
            this.Invoke("deleteServerUserAssociation", new object[] {
                        in0,
                        in1});
        }

        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/ldap", ResponseNamespace="http://soap.ixvemex.com/service/ldap")]
        public void updateDefaultGroup(WmUser in0, WmServer in1, WmGroup in2) {
            // The order here is user, server, group, the same as assignGroup and unassignGroup.
            this.Invoke("updateDefaultGroup", new object[] {
                        in0,
                        in1,
                        in2});
        }

        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/ldap", ResponseNamespace="http://soap.ixvemex.com/service/ldap")]
        [return: System.Xml.Serialization.SoapElementAttribute("getServersReturn")]
        public WmServer[] getServers() {
            object[] results = this.Invoke("getServers", new object[0]);
            return ((WmServer[])(results[0]));
        }

        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/ldap", ResponseNamespace="http://soap.ixvemex.com/service/ldap")]
        [return: System.Xml.Serialization.SoapElementAttribute("getServerByDataSourceReturn")]
        public WmServer getServerByDataSource(string in0) {
            // A single-object result is cast the same way as an array, so a missing value comes
            // back as null.
            object[] results = this.Invoke("getServerByDataSource", new object[] {
                        in0});
            return ((WmServer)(results[0]));
        }

        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/ldap", ResponseNamespace="http://soap.ixvemex.com/service/ldap")]
        [return: System.Xml.Serialization.SoapElementAttribute("getSystemsReturn")]
        public WmSystem[] getSystems() {
            object[] results = this.Invoke("getSystems", new object[0]);
            return ((WmSystem[])(results[0]));
        }

        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/ldap", ResponseNamespace="http://soap.ixvemex.com/service/ldap")]
        [return: System.Xml.Serialization.SoapElementAttribute("getGroupsReturn")]
        public WmGroup[] getGroups() {
            // The WmGroup entries carry systemDefined, which a caller can read before offering
            // deleteGroup.
            object[] results = this.Invoke("getGroups", new object[0]);
            return ((WmGroup[])(results[0]));
        }

        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/ldap", ResponseNamespace="http://soap.ixvemex.com/service/ldap")]
        [return: System.Xml.Serialization.SoapElementAttribute("getGroupsByServerAndUserReturn")]
        public WmGroup[] getGroupsByServerAndUser(WmServer in0, WmUser in1) {
            // The server comes first and the user second, as in getRolesByServerAndUser.
            object[] results = this.Invoke("getGroupsByServerAndUser", new object[] {
                        in0,
                        in1});
            return ((WmGroup[])(results[0]));
        }

        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/ldap", ResponseNamespace="http://soap.ixvemex.com/service/ldap")]
        public void addGroup(WmGroup in0) {
            // A group is added from the WmGroup alone; membership is given separately through
            // assignGroup.
            this.Invoke("addGroup", new object[] {
                        in0});
        }

        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/ldap", ResponseNamespace="http://soap.ixvemex.com/service/ldap")]
        public void deleteGroup(WmGroup in0) {
            this.Invoke("deleteGroup", new object[] {
                        in0});
        }

        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/ldap", ResponseNamespace="http://soap.ixvemex.com/service/ldap")]
        public void assignGroup(WmUser in0, WmServer in1, WmGroup in2) {
            // assignGroup and unassignGroup take the same arguments in the same order, so one can
            // undo the other with the same three objects.
            this.Invoke("assignGroup", new object[] {
                        in0,
                        in1,
                        in2});
        }

        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/ldap", ResponseNamespace="http://soap.ixvemex.com/service/ldap")]
        public void unassignGroup(WmUser in0, WmServer in1, WmGroup in2) {
            this.Invoke("unassignGroup", new object[] {
                        in0,
                        in1,
                        in2});
        }

        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/ldap", ResponseNamespace="http://soap.ixvemex.com/service/ldap")]
        [return: System.Xml.Serialization.SoapElementAttribute("getRolesReturn")]
        public WmRole[] getRoles() {
            object[] results = this.Invoke("getRoles", new object[0]);
            return ((WmRole[])(results[0]));
        }

        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/ldap", ResponseNamespace="http://soap.ixvemex.com/service/ldap")]
        [return: System.Xml.Serialization.SoapElementAttribute("getRolesByServerAndUserReturn")]
        public WmRole[] getRolesByServerAndUser(WmServer in0, WmUser in1) {
            // The order is server then user, as in the matching group query.
            object[] results = this.Invoke("getRolesByServerAndUser", new object[] {
                        in0,
                        in1});
            return ((WmRole[])(results[0]));
        }

        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/ldap", ResponseNamespace="http://soap.ixvemex.com/service/ldap")]
        [return: System.Xml.Serialization.SoapElementAttribute("getPossibleChildRolesReturn")]
        public WmRole[] getPossibleChildRoles(WmRole in0) {
            // Only the WmRole is sent and an array of roles comes back; getRoleHierarchy below
            // returns the role together with its children and privileges.
            object[] results = this.Invoke("getPossibleChildRoles", new object[] {
                        in0});
            return ((WmRole[])(results[0]));
        }

        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/ldap", ResponseNamespace="http://soap.ixvemex.com/service/ldap")]
        [return: System.Xml.Serialization.SoapElementAttribute("getRoleHierarchyReturn")]
        public WmRoleHierarchy getRoleHierarchy(WmRole in0) {
            object[] results = this.Invoke("getRoleHierarchy", new object[] {
                        in0});
            return ((WmRoleHierarchy)(results[0]));
        }

        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/ldap", ResponseNamespace="http://soap.ixvemex.com/service/ldap")]
        public void addRole(WmRoleHierarchy in0) {
            // Adding a role takes a WmRoleHierarchy, so the parent role, its children and its
            // privileges go out in one call.
            this.Invoke("addRole", new object[] {
                        in0});
        }

        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/ldap", ResponseNamespace="http://soap.ixvemex.com/service/ldap")]
        public void modifyRole(WmRoleHierarchy in0) {
            // modifyRole also sends a whole WmRoleHierarchy, while deleteRole below needs only the
            // WmRole.
            this.Invoke("modifyRole", new object[] {
                        in0});
        }

        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/ldap", ResponseNamespace="http://soap.ixvemex.com/service/ldap")]
        public void deleteRole(WmRole in0) {
            this.Invoke("deleteRole", new object[] {
                        in0});
        }

        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/ldap", ResponseNamespace="http://soap.ixvemex.com/service/ldap")]
        public void assignRole(WmUser in0, WmServer in1, WmRole in2) {
            // The order is user, server, role; unassignRole takes the same arguments in the same
            // order.
            this.Invoke("assignRole", new object[] {
                        in0,
                        in1,
                        in2});
        }

        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/ldap", ResponseNamespace="http://soap.ixvemex.com/service/ldap")]
        public void unassignRole(WmUser in0, WmServer in1, WmRole in2) {
            this.Invoke("unassignRole", new object[] {
                        in0,
                        in1,
                        in2});
        }

        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://soap.ixvemex.com/service/ldap", ResponseNamespace="http://soap.ixvemex.com/service/ldap")]
        [return: System.Xml.Serialization.SoapElementAttribute("getPrivilegesReturn")]
        public WmPrivilege[] getPrivileges() {
            // The result is the full list of privileges. The name lists in WmUserData are the
            // per-user view of them.
            object[] results = this.Invoke("getPrivileges", new object[0]);
            return ((WmPrivilege[])(results[0]));
        }
    }
}
