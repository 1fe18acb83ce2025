namespace IxveMex.syvoVex.Editors_v4.WebServices.WmLdapApi {
    /// <summary>
    /// A role with its child roles and the privileges it grants.
    /// </summary>
    [System.Xml.Serialization.SoapTypeAttribute("WmRoleHierarchy", "http://soap.ixvemex.com/api/ldap")]
    public class WmRoleHierarchy {

        public WmRole[] children;

        public WmRole parent;

        public WmPrivilege[] privileges;
    }
}
