namespace IxveMex.syvoVex.Editors_v4.WebServices.WmLdapApi {
    /// <summary>
    /// A host system known to the directory.
    /// </summary>
    [System.Xml.Serialization.SoapTypeAttribute("WmSystem", "http://soap.ixvemex.com/api/ldap")]
    public class WmSystem {

        public string ipHostNumber;

        public string systemName;
    }
}
