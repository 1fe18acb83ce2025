/*
 * Carries extra data for a subtype of WmEnterpriseField in SOAP encoding; the base type's
 * SoapInclude lets it travel wherever a WmEnterpriseField is declared.
 */
namespace IxveMex.syvoVex.Editors_v4.WebServices.WmEnterpriseMapping
{
    using System;
    using System.Xml.Serialization;

    [SoapType("EnterpriseUdcField", "http://soap.ixvemex.com/api")]
    public class EnterpriseUdcField : WmEnterpriseField
    {
        public string calcSource;
        public bool complex;
        public string dataSourceName;
        public DateTime modificationTime;
        public string originalDataSourceName;
        public string owner;
        public string udcSource;
        public bool valid;
    }
}
