/*
 * Name–value string pair returned by the getDataSourceAttribute and getDataSourceAttributes calls.
 */
using System.Xml.Serialization;

namespace IxveMex.syvoVex.Editors_v4.WebServices.WmDataSource {

    [System.Xml.Serialization.SoapTypeAttribute("WmApiAttribute", "http://soap.ixvemex.com/api")]
    public class WmApiAttribute {

        public string name;

        public string value;
    }
}
