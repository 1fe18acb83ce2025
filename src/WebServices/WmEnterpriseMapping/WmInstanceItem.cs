/*
 * One SOAP-encoded row whose values are split into key, local and remote string arrays, all held
 * as text.
 */
namespace IxveMex.syvoVex.Editors_v4.WebServices.WmEnterpriseMapping
{
    using System.Xml.Serialization;

    [SoapType("WmInstanceItem", "http://soap.ixvemex.com/api/mapping")]
    public class WmInstanceItem
    {
        public string[] keyData;
        public string[] localData;
        public string[] remoteData;
    }
}
