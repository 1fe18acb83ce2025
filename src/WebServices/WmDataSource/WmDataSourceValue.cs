/*
 * Full data source record that the create, update and get calls and testDataSourceConnection send
 * or return. dataSourcePk nests a WmDataSourcePk alongside a separate name string, and no code
 * here keeps the two in step.
 */
using System.Xml.Serialization;
using System;

namespace IxveMex.syvoVex.Editors_v4.WebServices.WmDataSource {

    [System.Xml.Serialization.SoapTypeAttribute("WmDataSourceValue", "http://soap.ixvemex.com/api/datasource")]
    public class WmDataSourceValue {

        public string JDBCUrl;

        public bool active;

        public bool configuredOnEnterpriseServer;

        public int currentTimeZoneOffset;

        public WmDataSourcePk dataSourcePk;

        public string dbPassword;

        public string dbUser;

        public bool deleted;

        public string description;

        public bool enterpriseServer;

        public string fxDsPort;

        public bool groupSecurity;

        public string hostName;

        public bool local;

        public int maxAgents;

        public int maxFetchHours;

        public System.DateTime modifyTime;

        public string name;

        public string wmpmAdminPort;
    }
}
