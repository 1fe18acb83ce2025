/*
 * Names an enterprise entity and its module-version counterpart; SoapInclude lets WmFieldMapping
 * instances serialize wherever this type is expected.
 */
namespace IxveMex.syvoVex.Editors_v4.WebServices.WmEnterpriseMapping
{
    using System.Xml.Serialization;

    [SoapInclude(typeof(WmFieldMapping)), SoapType("WmEntityMapping", "http://soap.ixvemex.com/api/mapping")]
    public class WmEntityMapping
    {
        public string enterpriseEntityName;
        public string moduleVersionEntityName;
    }
}
