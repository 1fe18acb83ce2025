namespace IxveMex.syvoVex.Editors_v4.WebServices.WmLdapApi {
    /// <summary>
    /// A user group. System-defined groups cannot be deleted.
    /// </summary>
    [System.Xml.Serialization.SoapTypeAttribute("WmGroup", "http://soap.ixvemex.com/api/ldap")]
    public class WmGroup {

        public string groupName;

        public bool systemDefined;
    }
}
