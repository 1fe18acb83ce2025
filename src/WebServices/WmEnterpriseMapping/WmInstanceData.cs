/*
 * Bundles rows with their WmInstanceSchema for SOAP-encoded transfer; each row is a WmInstanceItem
 * made of string arrays.
 */
namespace IxveMex.syvoVex.Editors_v4.WebServices.WmEnterpriseMapping
{
    using System.Xml.Serialization;

    [SoapType("WmInstanceData", "http://soap.ixvemex.com/api/mapping")]
    public class WmInstanceData
    {
        public WmInstanceItem[] instanceItems;
        public WmInstanceSchema instanceSchema;
    }
}
