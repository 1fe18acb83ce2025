/*
 * Adds status flags, a parent-key flag and a key ordinal to WmCommonField for SOAP encoding.
 */
namespace IxveMex.syvoVex.Editors_v4.WebServices.WmEnterpriseMapping
{
    using System.Xml.Serialization;

    /// <summary>
    /// SoapInclude registers EnterpriseUdcField, so the serializer can write and read that subtype
    /// where this base is declared.
    /// </summary>
    [SoapInclude(typeof(EnterpriseUdcField)), SoapType("WmEnterpriseField", "http://soap.ixvemex.com/api")]
    public class WmEnterpriseField : WmCommonField
    {
        public bool deleted;
        public bool enabled;
        public int keyOrdinal;
        public bool local;
        public bool parentKey;
    }
}
