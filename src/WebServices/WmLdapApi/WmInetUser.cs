namespace IxveMex.syvoVex.Editors_v4.WebServices.WmLdapApi {
    /// <summary>
    /// The directory entry of a user: name, mail address, password and the administrator flag.
    /// </summary>
    [System.Xml.Serialization.SoapTypeAttribute("WmInetUser", "http://soap.ixvemex.com/api/ldap")]
    public class WmInetUser {

        public bool adminUser;

        public string emailAddress;

        public string firstName;

        public string lastName;

        public string password;

        public string userId;
    }
}
