/*
 * Record passed only to initializeSystem and BegininitializeSystem, carrying a nested
 * WmDataSourcePk plus string settings, with no logic of its own.
 */
using System.Xml.Serialization;

namespace IxveMex.syvoVex.Editors_v4.WebServices.WmDataSource {

    [System.Xml.Serialization.SoapTypeAttribute("WmSystemDataSource", "http://soap.ixvemex.com/api/datasource")]
    public class WmSystemDataSource {

        public WmDataSourcePk dataSourcePk;

        public string defaultGroup;

        public string description;

        public string fxDsPort;

        public string hostName;

        public string inetUserId;

        public string name;

        public string roleName;

        public string wmpmAdminPort;
    }
}
