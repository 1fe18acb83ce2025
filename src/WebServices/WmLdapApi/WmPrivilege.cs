namespace IxveMex.syvoVex.Editors_v4.WebServices.WmLdapApi {
    /// <summary>
    /// A privilege. privilegeType is the key the client checks permissions by.
    /// </summary>
    [System.Xml.Serialization.SoapTypeAttribute("WmPrivilege", "http://soap.ixvemex.com/api/ldap")]
    public class WmPrivilege {

        public string[] applicationContexts;

        public string description;

        public string privilegeName;

        public string privilegeType;
    }
}
