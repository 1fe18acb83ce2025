/*
 * Plain SOAP record nested in WmAgentStatsValue.agentStats. The serializer writes each public
 * field as an element of its own name.
 */
using System.Xml.Serialization;

namespace IxveMex.syvoVex.Editors_v4.WebServices.WmDataSource {

    [System.Xml.Serialization.SoapTypeAttribute("WmAgentStats", "http://soap.ixvemex.com/api/datasource")]
    public class WmAgentStats {

        public string agentName;

        public string[] data;

        public string dataSourceName;
    }
}
