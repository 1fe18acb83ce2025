/*
 * Plain SOAP-encoded record that getAllAgentTypes returns as an array and updateAgentType both
 * sends and receives, with each public field sent as an element of the same name.
 */
using System.Xml.Serialization;

namespace IxveMex.syvoVex.Editors_v4.WebServices.WmDataSource {
    [System.Xml.Serialization.SoapTypeAttribute("WmAgentType", "http://soap.ixvemex.com/api/datasource")]
    public class WmAgentType {

        public bool active;

        public string agentType;

        public string description;

        public int maxPoolSize;

        public int maxRetryCount;

        public string name;

        public bool poolSizeModifiable;

        public int retryDelay;

        public double retryDelayFactor;

        public int schedulePeriodMinutes;
    }
}
