namespace IxveMex.syvoVex.Editors_v4.WebServices.WmLdapApi {
    /// <summary>
    /// What one user holds on one server: the default group and the names of the user's
    /// groups, roles and privileges there.
    /// </summary>
    [System.Xml.Serialization.SoapTypeAttribute("WmUserData", "http://soap.ixvemex.com/api/ldap")]
    public class WmUserData {

        public string defaultGroup;

        public string[] groups;

        public string[] privileges;

        public string[] roles;

        public string server;

        public string userId;
    }
}
