/*
 * Data classes that XmlSerializer maps to SOAP-encoded types for field catalogues, report
 * definitions, filters, busy hours, schedules, folders and access permissions. They hold public
 * fields only and carry no behaviour. SoapType fixes each class's XML type name and namespace, and
 * these namespaces differ between groups of classes, so the wire name stays the same even if a C#
 * class is renamed. The field classes form three chains under WmCommonField: module-version,
 * enterprise and report fields, each with one deeper subclass. Value-type fields cannot be null,
 * so an unset bool, int, float, double or DateTime travels as its default, such as false, 0 or
 * DateTime.MinValue.
 */
namespace IxveMex.syvoVex.Editors_v4.WebServices.WmMyProspectPage {
    using System.Xml.Serialization;
    using System.Web.Services.Protocols;
    
    
    /// <summary>
    /// Every subclass of WmApiField, direct or indirect, is listed here, and each intermediate base
    /// repeats the list for its own descendants. This lets a member declared as WmApiField or
    /// WmCommonField, such as WmFilteredNHigh.field or WmFilterExpRow.field, carry any concrete
    /// field type and be read back as that same type. A new field subclass needs an include on each
    /// of its ancestors; otherwise XmlSerializer throws InvalidOperationException when it meets the
    /// unexpected type. FieldTechnologyId and the abstract WmBusyHour further down use the same
    /// pattern for their subclasses.
    /// </summary>
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(WmModuleVersionUdcField))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(WmCommonField))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(WmModuleVersionField))]
    [System.Xml.Serialization.SoapTypeAttribute("WmApiField", Namespace="http://soap.ixvemex.com/api")]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(WmEnterpriseField))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(EnterpriseUdcField))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(WmReportField))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(WmReportOrderByField))]
    public class WmApiField {
        
        /// <remarks/>
        public string entityName;
        
        /// <remarks/>
        public string fieldName;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.SoapTypeAttribute("WmCommonField", Namespace="http://soap.ixvemex.com/api")]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(WmEnterpriseField))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(WmReportOrderByField))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(WmModuleVersionUdcField))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(WmModuleVersionField))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(EnterpriseUdcField))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(WmReportField))]
    public class WmCommonField : WmApiField {
        
        /// <remarks/>
        public string aggregationType;
        
        /// <remarks/>
        public WmApiAttribute[] attributes;
        
        /// <remarks/>
        public string dataType;
        
        /// <remarks/>
        public string description;
        
        /// <remarks/>
        public bool dimension;
        
        /// <remarks/>
        public string groupName;
        
        /// <remarks/>
        public string heading1;
        
        /// <remarks/>
        public string heading2;
        
        /// <remarks/>
        public FieldTechnologyId[] technologyTypes;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.SoapTypeAttribute("WmApiAttribute", Namespace="http://soap.ixvemex.com/api")]
    public class WmApiAttribute {
        
        /// <remarks/>
        public string name;
        
        /// <remarks/>
        public string value;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(WmUDCTechnology))]
    [System.Xml.Serialization.SoapTypeAttribute("FieldTechnologyId", Namespace="http://soap.ixvemex.com/api")]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(FieldTechnology))]
    public class FieldTechnologyId {
        
        /// <remarks/>
        public string technologyName;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.SoapTypeAttribute("WmUDCTechnology", Namespace="http://soap.ixvemex.com/api/udc")]
    public class WmUDCTechnology : FieldTechnologyId {
        
        /// <remarks/>
        public int bit;
        
        /// <remarks/>
        public string @char;
        
        /// <remarks/>
        public string description;
        
        /// <remarks/>
        public int id;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.SoapTypeAttribute("FieldTechnology", Namespace="http://soap.ixvemex.com/api")]
    public class FieldTechnology : FieldTechnologyId {
        
        /// <remarks/>
        public string description;
        
        /// <remarks/>
        public string technologyChar;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.SoapTypeAttribute("WmModuleVersionField", Namespace="http://soap.ixvemex.com/api/mapping")]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(WmModuleVersionUdcField))]
    public class WmModuleVersionField : WmCommonField {
        
        /// <remarks/>
        public bool @virtual;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.SoapTypeAttribute("WmModuleVersionUdcField", Namespace="http://soap.ixvemex.com/api/mapping")]
    public class WmModuleVersionUdcField : WmModuleVersionField {
        
        /// <remarks/>
        public string calcSource;
        
        /// <remarks/>
        public bool complex;
        
        /// <remarks/>
        public string dataSourceName;
        
        /// <remarks/>
        public System.DateTime modificationTime;
        
        /// <remarks/>
        public string originalDataSourceName;
        
        /// <remarks/>
        public string owner;
        
        /// <remarks/>
        public string udcSource;
        
        /// <remarks/>
        public bool valid;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.SoapTypeAttribute("WmEnterpriseField", Namespace="http://soap.ixvemex.com/api")]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(EnterpriseUdcField))]
    public class WmEnterpriseField : WmCommonField {
        
        /// <remarks/>
        public bool deleted;
        
        /// <remarks/>
        public bool enabled;
        
        /// <remarks/>
        public int keyOrdinal;
        
        /// <remarks/>
        public bool local;
        
        /// <remarks/>
        public bool parentKey;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.SoapTypeAttribute("EnterpriseUdcField", Namespace="http://soap.ixvemex.com/api")]
    public class EnterpriseUdcField : WmEnterpriseField {
        
        /// <remarks/>
        public string calcSource;
        
        /// <remarks/>
        public bool complex;
        
        /// <remarks/>
        public string dataSourceName;
        
        /// <remarks/>
        public System.DateTime modificationTime;
        
        /// <remarks/>
        public string originalDataSourceName;
        
        /// <remarks/>
        public string owner;
        
        /// <remarks/>
        public string udcSource;
        
        /// <remarks/>
        public bool valid;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(WmReportOrderByField))]
    [System.Xml.Serialization.SoapTypeAttribute("WmReportField", Namespace="http://soap.ixvemex.com/api/reportdef")]
    public class WmReportField : WmCommonField {
        
        /// <remarks/>
        public int ordinal;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.SoapTypeAttribute("WmReportOrderByField", Namespace="http://soap.ixvemex.com/api/reportdef")]
    public class WmReportOrderByField : WmReportField {
        
        /// <remarks/>
        public bool ascending;
        
        /// <remarks/>
        public bool descending;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.SoapTypeAttribute("WmGroupByTime", Namespace="http://soap.ixvemex.com/api/reportdef")]
    public class WmGroupByTime {
        
        /// <remarks/>
        public bool day;
        
        /// <remarks/>
        public bool fifteen;
        
        /// <remarks/>
        public bool five;
        
        /// <remarks/>
        public bool hour;
        
        /// <remarks/>
        public bool month;
        
        /// <remarks/>
        public bool quarter;
        
        /// <remarks/>
        public bool thirty;
        
        /// <remarks/>
        public bool timeFirst;
        
        /// <remarks/>
        public bool week;
        
        /// <remarks/>
        public bool weekday;
        
        /// <remarks/>
        public bool year;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.SoapTypeAttribute("WmReportFieldList", Namespace="http://soap.ixvemex.com/api/reportdef")]
    public class WmReportFieldList {
        
        /// <remarks/>
        public WmReportField[] fields;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.SoapTypeAttribute("WmGroupBy", Namespace="http://soap.ixvemex.com/api/reportdef")]
    public class WmGroupBy {
        
        /// <remarks/>
        public WmReportFieldList fields;
        
        /// <remarks/>
        public WmGroupByTime groupByTime;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.SoapTypeAttribute("WmFilteredNHigh", Namespace="http://soap.ixvemex.com/api/reportdef")]
    public class WmFilteredNHigh {
        
        /// <remarks/>
        public float factor;
        
        /// <remarks/>
        public WmApiField field;
        
        /// <remarks/>
        public int filterCount;
        
        /// <remarks/>
        public int frequencyId;
        
        /// <remarks/>
        public int maximum;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.SoapTypeAttribute("WmDataSourcePk", Namespace="http://soap.ixvemex.com/api/datasource")]
    public class WmDataSourcePk {
        
        /// <remarks/>
        public string name;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.SoapTypeAttribute("WmFilterExpRow", Namespace="http://soap.ixvemex.com/api/reportdef")]
    public class WmFilterExpRow {
        
        /// <remarks/>
        public WmCommonField field;
        
        /// <remarks/>
        public double @float;
        
        /// <remarks/>
        public int @int;
        
        /// <remarks/>
        public string logicalOp;
        
        /// <remarks/>
        public string @operator;
        
        /// <remarks/>
        public string @string;
        
        /// <remarks/>
        public string value;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.SoapTypeAttribute("WmFilterExpression", Namespace="http://soap.ixvemex.com/api/reportdef")]
    public class WmFilterExpression {
        
        /// <remarks/>
        public WmFilterExpRow[] expressionRows;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(WmNonStoredBH))]
    [System.Xml.Serialization.SoapTypeAttribute("WmBusyHour", Namespace="http://soap.ixvemex.com/api/reportdef")]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(WmRemoteStoredBH))]
    public abstract class WmBusyHour {
        
        /// <remarks/>
        public WmApiEntity clusterEntity;
        
        /// <remarks/>
        public int frequencyId;
        
        /// <remarks/>
        public int percentile;
        
        /// <remarks/>
        public int slidingFrequencyId;
        
        /// <remarks/>
        public bool useFirstBH;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.SoapTypeAttribute("WmNonStoredBH", Namespace="http://soap.ixvemex.com/api/reportdef")]
    public class WmNonStoredBH : WmBusyHour {
        
        /// <remarks/>
        public WmCommonField field;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.SoapTypeAttribute("WmRemoteStoredBH", Namespace="http://soap.ixvemex.com/api/reportdef")]
    public class WmRemoteStoredBH : WmBusyHour {
        
        /// <remarks/>
        public int BHId;
        
        /// <remarks/>
        public string busyHourName;
        
        /// <remarks/>
        public int timeSlices;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.SoapTypeAttribute("WmScheduleOptions", Namespace="http://soap.ixvemex.com/api/reportdef")]
    public class WmScheduleOptions {
        
        /// <remarks/>
        public bool active;
        
        /// <remarks/>
        public string autoOrganize;
        
        /// <remarks/>
        public string description;
        
        /// <remarks/>
        public WmFolderKey folderPk;
        
        /// <remarks/>
        public int frequency;
        
        /// <remarks/>
        public bool isActive;
        
        /// <remarks/>
        public string periodicity;
        
        /// <remarks/>
        public string reportFolderPath;
        
        /// <remarks/>
        public string reportName;
        
        /// <remarks/>
        public WmFolderKey reportResultFolderPk;
        
        /// <remarks/>
        public string reportResultsPath;
        
        /// <remarks/>
        public string resultName;
        
        /// <remarks/>
        public string retrieveMode;
        
        /// <remarks/>
        public string runMode;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.SoapTypeAttribute("WmScheduleIncludeDays", Namespace="http://soap.ixvemex.com/api/reportdef")]
    public class WmScheduleIncludeDays {
        
        /// <remarks/>
        public bool includeAfterHolidays;
        
        /// <remarks/>
        public bool includeFridays;
        
        /// <remarks/>
        public bool includeHolidays;
        
        /// <remarks/>
        public bool includeMondays;
        
        /// <remarks/>
        public bool includeSaturdays;
        
        /// <remarks/>
        public bool includeSundays;
        
        /// <remarks/>
        public bool includeThursdays;
        
        /// <remarks/>
        public bool includeTuesdays;
        
        /// <remarks/>
        public bool includeWednesdays;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.SoapTypeAttribute("WmDateTimeScopeTimeSlice", Namespace="http://soap.ixvemex.com/api/reportdef")]
    public class WmDateTimeScopeTimeSlice {
        
        /// <remarks/>
        public System.DateTime date;
        
        /// <remarks/>
        public int firstSeconds;
        
        /// <remarks/>
        public int lastSeconds;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.SoapTypeAttribute("WmDateTimeScope", Namespace="http://soap.ixvemex.com/api/reportdef")]
    public class WmDateTimeScope {
        
        /// <remarks/>
        public bool calendar;
        
        /// <remarks/>
        public int dtPeriod;
        
        /// <remarks/>
        public int dtScopeId;
        
        /// <remarks/>
        public bool extendRange;
        
        /// <remarks/>
        public bool fridays;
        
        /// <remarks/>
        public bool holidaysOnly;
        
        /// <remarks/>
        public int howManyUnits;
        
        /// <remarks/>
        public bool includeCurrent;
        
        /// <remarks/>
        public bool includeHolidays;
        
        /// <remarks/>
        public bool includeWeekends;
        
        /// <remarks/>
        public bool mondays;
        
        /// <remarks/>
        public bool quickRange;
        
        /// <remarks/>
        public bool sameHoursEachDay;
        
        /// <remarks/>
        public bool saturdays;
        
        /// <remarks/>
        public string scopeType;
        
        /// <remarks/>
        public int startOfWeek;
        
        /// <remarks/>
        public bool sundays;
        
        /// <remarks/>
        public bool thursdays;
        
        /// <remarks/>
        public WmDateTimeScopeTimeSlice[] timeSlices;
        
        /// <remarks/>
        public string timeUnit;
        
        /// <remarks/>
        public bool tuesdays;
        
        /// <remarks/>
        public bool wednesdays;
        
        /// <remarks/>
        public bool weekendsOnly;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.SoapTypeAttribute("WmScheduleDateTimeScope", Namespace="http://soap.ixvemex.com/api/reportdef")]
    public class WmScheduleDateTimeScope {
        
        /// <remarks/>
        public System.DateTime finalDateTime;
        
        /// <remarks/>
        public System.DateTime firstDateTime;
        
        /// <remarks/>
        public int monthDay;
        
        /// <remarks/>
        public string tzRegion;
        
        /// <remarks/>
        public int week;
        
        /// <remarks/>
        public int weekDay;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.SoapTypeAttribute("UserACL", Namespace="http://soap.ixvemex.com/api/document")]
    public class UserACL {
        
        /// <remarks/>
        public bool read;
        
        /// <remarks/>
        public string userName;
        
        /// <remarks/>
        public bool write;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.SoapTypeAttribute("GroupACL", Namespace="http://soap.ixvemex.com/api/document")]
    public class GroupACL {
        
        /// <remarks/>
        public string groupName;
        
        /// <remarks/>
        public bool read;
        
        /// <remarks/>
        public bool write;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.SoapTypeAttribute("Permissions", Namespace="http://soap.ixvemex.com/api/document")]
    public class Permissions {
        
        /// <remarks/>
        public string defaultGroupName;
        
        /// <remarks/>
        public bool defaultGroupRead;
        
        /// <remarks/>
        public bool defaultGroupWrite;
        
        /// <remarks/>
        public bool defaultUserRead;
        
        /// <remarks/>
        public bool defaultUserWrite;
        
        /// <remarks/>
        public GroupACL[] groupACLs;
        
        /// <remarks/>
        public UserACL[] userACLs;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.SoapTypeAttribute("WmReportDefValue", Namespace="http://soap.ixvemex.com/api/reportdef")]
    public class WmReportDefValue : Document {
        
        /// <remarks/>
        public WmBusyHour busyHour;
        
        /// <remarks/>
        public WmFilterExpression busyHourFilterExp;
        
        /// <remarks/>
        public WmDataSourcePk dataSourcePk;
        
        /// <remarks/>
        public WmDateTimeScope dateTimeScope;
        
        /// <remarks/>
        public WmFilterExpression filterExp;
        
        /// <remarks/>
        public WmFilteredNHigh filteredNHigh;
        
        /// <remarks/>
        public WmGroupBy groupBy;
        
        /// <remarks/>
        public WmRanking ranking;
        
        /// <remarks/>
        public WmReportDefPk reportDefPk;
        
        /// <remarks/>
        public WmReportFieldList reportFields;
        
        /// <remarks/>
        public WmReportSpec reportSpec;
        
        /// <remarks/>
        public WmFilterExpression trafficFilterExp;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.SoapTypeAttribute("WmReportDefPk", Namespace="http://soap.ixvemex.com/api/reportdef")]
    public class WmReportDefPk : WmDocumentForeignKey {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.SoapTypeAttribute("ReportGroup", Namespace="http://soap.ixvemex.com/api/reportdef")]
    public class ReportGroup : Document {
        
        /// <remarks/>
        public string description;
        
        /// <remarks/>
        public ReportGroupPk reportGroupPk;
        
        /// <remarks/>
        public Document[] reports;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.SoapTypeAttribute("ReportGroupPk", Namespace="http://soap.ixvemex.com/api/reportdef")]
    public class ReportGroupPk : WmDocumentForeignKey {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.SoapTypeAttribute("WmScheduleValue", Namespace="http://soap.ixvemex.com/api/reportdef")]
    public class WmScheduleValue : Document {
        
        /// <remarks/>
        public WmScheduleDateTimeScope dateTimeScope;
        
        /// <remarks/>
        public WmDateTimeScope dateTimeScopeOverride;
        
        /// <remarks/>
        public WmScheduleIncludeDays includes;
        
        /// <remarks/>
        public WmScheduleOptions options;
        
        /// <remarks/>
        public WmSchedulePk schedulePk;
        
        /// <remarks/>
        public WmDocumentForeignKey scheduledDocumentKey;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.SoapTypeAttribute("WmSchedulePk", Namespace="http://soap.ixvemex.com/api/reportdef")]
    public class WmSchedulePk : WmDocumentForeignKey {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.SoapTypeAttribute("Folder", Namespace="http://soap.ixvemex.com/api/folder")]
    public class Folder : Document {
        
        /// <remarks/>
        public string description;
        
        /// <remarks/>
        public WmFolderKey folderPk;
        
        /// <remarks/>
        public bool inheritRetention;
        
        /// <remarks/>
        public bool retain;
        
        /// <remarks/>
        public int retainDays;
    }
}
