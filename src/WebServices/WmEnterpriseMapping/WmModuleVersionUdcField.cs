/*
 * Repeats EnterpriseUdcField's members on the module-version side as a WmModuleVersionField
 * subtype, which the base type's SoapInclude makes serializable polymorphically.
 */
namespace IxveMex.syvoVex.Editors_v4.WebServices.WmEnterpriseMapping
{
    using System;
    using System.Xml.Serialization;

    [SoapType("WmModuleVersionUdcField", "http://soap.ixvemex.com/api/mapping")]
    public class WmModuleVersionUdcField : WmModuleVersionField
    {
        public string calcSource;
        public bool complex;
        public string dataSourceName;
        /// <summary>
        /// This is a non-nullable DateTime, so it holds DateTime.MinValue when never set.
        /// </summary>
        public DateTime modificationTime;
        public string originalDataSourceName;
        public string owner;
        public string udcSource;
        public bool valid;
    }
}
