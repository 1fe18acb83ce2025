/*
 * Plain SOAP-encoded record that updateAgentDataSource sends and returns and
 * getAllAgentDataSources returns as an array, with each public field serialized as an element of
 * the same name.
 */
using System.Xml.Serialization;

namespace IxveMex.syvoVex.Editors_v4.WebServices.WmDataSource {
    [System.Xml.Serialization.SoapTypeAttribute("WmAgentDataSource", "http://soap.ixvemex.com/api/datasource")]
    public class WmAgentDataSource {

        public bool active;

        public string agentName;

        public int blackOut1End;

        public int blackOut1Start;

        public int blackOut2End;

        public int blackOut2Start;

        public string dataSourceName;

        public int maxAgentCount;
    }
}
