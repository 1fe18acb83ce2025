/*
 * SOAP-encoded pair of WmApiField values, one primary and one secondary, serialized under the
 * EntityRelationship type name.
 */
namespace IxveMex.syvoVex.Editors_v4.WebServices.WmEnterpriseMapping
{
    using System.Xml.Serialization;

    [SoapType("EntityRelationship", "http://soap.ixvemex.com/api")]
    public class EntityRelationship
    {
        public WmApiField primaryField;
        public WmApiField secondaryField;
    }
}
