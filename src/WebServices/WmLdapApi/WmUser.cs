namespace IxveMex.syvoVex.Editors_v4.WebServices.WmLdapApi {
    /// <summary>
    /// A user of the enterprise server, joined to its directory (inet) entry.
    /// </summary>
    [System.Xml.Serialization.SoapTypeAttribute("WmUser", "http://soap.ixvemex.com/api/ldap")]
    public class WmUser {

        public WmInetUser inetUser;

        public string userId;
    }
}
