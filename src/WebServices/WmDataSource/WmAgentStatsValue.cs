/*
 * One element of getAgentStats's result, grouping WmAgentStats entries with a colKeys string array
 * and a statsType string.
 */
using System.Xml.Serialization;

namespace IxveMex.syvoVex.Editors_v4.WebServices.WmDataSource {

    [System.Xml.Serialization.SoapTypeAttribute("WmAgentStatsValue", "http://soap.ixvemex.com/api/datasource")]
    public class WmAgentStatsValue {

        public WmAgentStats[] agentStats;

        public string[] colKeys;

        public string statsType;
    }
}
