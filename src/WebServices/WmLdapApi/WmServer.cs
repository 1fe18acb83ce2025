namespace IxveMex.syvoVex.Editors_v4.WebServices.WmLdapApi {
    /// <summary>
    /// A server known to the directory, with the system it runs on and the data source it serves.
    /// </summary>
    [System.Xml.Serialization.SoapTypeAttribute("WmServer", "http://soap.ixvemex.com/api/ldap")]
    public class WmServer {

        public string dataSource;

        public bool enterpriseServer;

        public string serverName;

        public string serverType;

        public string system;
    }
}
