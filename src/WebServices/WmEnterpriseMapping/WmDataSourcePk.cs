/*
 * SOAP-encoded type holding a single name, placed in the separate datasource XML namespace.
 */
namespace IxveMex.syvoVex.Editors_v4.WebServices.WmEnterpriseMapping
{
    using System.Xml.Serialization;

    [SoapType("WmDataSourcePk", "http://soap.ixvemex.com/api/datasource")]
    public class WmDataSourcePk
    {
        public string name;
    }
}
