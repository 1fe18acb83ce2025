namespace IxveMex.syvoVex.Editors_v4.WebServices.WmLdapApi {
    /// <summary>
    /// A role. Its name is the key; displayName is the text shown to the user.
    /// </summary>
    [System.Xml.Serialization.SoapTypeAttribute("WmRole", "http://soap.ixvemex.com/api/ldap")]
    public class WmRole {

        public string[] applicationContexts;

        public string description;

        public string displayName;

        public string roleName;

        public bool systemDefined;
    }
}
