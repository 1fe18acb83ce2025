/*
 * Extends an entity mapping with a pair of field names, so each instance carries both entity and
 * field names.
 */
namespace IxveMex.syvoVex.Editors_v4.WebServices.WmEnterpriseMapping
{
    using System.Xml.Serialization;

    [SoapType("WmFieldMapping", "http://soap.ixvemex.com/api/mapping")]
    public class WmFieldMapping : WmEntityMapping
    {
        public string enterpriseFieldName;
        public string moduleVersionFieldName;
    }
}
