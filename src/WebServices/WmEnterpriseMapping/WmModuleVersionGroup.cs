/*
 * SOAP-encoded group entry with a name and a flag that marks whether it is the default group.
 */
namespace IxveMex.syvoVex.Editors_v4.WebServices.WmEnterpriseMapping
{
    using System.Xml.Serialization;

    [SoapType("WmModuleVersionGroup", "http://soap.ixvemex.com/api/mapping")]
    public class WmModuleVersionGroup
    {
        public bool defaultGroup;
        public string groupName;
    }
}
