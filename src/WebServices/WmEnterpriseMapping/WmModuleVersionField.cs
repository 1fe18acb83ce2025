/*
 * Adds a single flag to WmCommonField, and SoapInclude registers WmModuleVersionUdcField as a
 * serializable subtype.
 */
namespace IxveMex.syvoVex.Editors_v4.WebServices.WmEnterpriseMapping
{
    using System.Xml.Serialization;

    [SoapInclude(typeof(WmModuleVersionUdcField)), SoapType("WmModuleVersionField", "http://soap.ixvemex.com/api/mapping")]
    public class WmModuleVersionField : WmCommonField
    {
        /// <summary>
        /// The @ prefix escapes the C# keyword, so the member is still named virtual.
        /// </summary>
        public bool @virtual;
    }
}
