/*
 * Plain data classes that XmlSerializer maps to SOAP-encoded types for the report-definition web
 * service namespace; warning 1591, "missing XML comment for a publicly visible member", is
 * switched off here and back on at the end. Each class carries a SoapTypeAttribute giving its wire
 * type name and XML namespace, and holds only public fields, with no behavior or validation.
 * SoapIncludeAttribute lists on base classes tell the serializer which derived types may appear
 * where a base type is declared. The classes nest into larger values: field hierarchies feed
 * group-by, filter and busy-hour types, and schedule parts combine into WmScheduleValue.
 */
#pragma warning disable 1591

namespace IxveMex.syvoVex.Editors_v4.WebServices.WmReportDefinition {
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;


    /// <summary>
    /// Base of the shared field hierarchy. The includes name both direct and indirect subclasses
    /// (WmModuleVersionUdcField, EnterpriseUdcField, WmReportOrderByField), so any of them can be
    /// written through a WmCommonField-typed member such as WmFilterExpRow.field or
    /// WmNonStoredBH.field. Dropping an include makes the serializer reject that subclass when it
    /// is reached through the base type.
    /// </summary>
    [System.Xml.Serialization.SoapTypeAttribute("WmCommonField", "http://soap.ixvemex.com/api")]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(EnterpriseUdcField))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(WmEnterpriseField))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(WmModuleVersionUdcField))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(WmModuleVersionField))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(WmReportField))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(WmReportOrderByField))]
    public class WmCommonField : WmApiField {
        
        public string aggregationType;
        
        /// <summary>
        /// Free-form name/value pairs; WmApiAttribute puts no limit on names or duplicates.
        /// </summary>
        public WmApiAttribute[] attributes;
        
        public string dataType;
        
        public string description;
        
        public bool dimension;
        
        public string groupName;
        
        public string heading1;
        
        public string heading2;
        
        /// <summary>
        /// Elements may be FieldTechnologyId itself or either subclass registered on it, so readers
        /// should check the runtime type before using subclass members.
        /// </summary>
        public FieldTechnologyId[] technologyTypes;
    }
    
    [System.Xml.Serialization.SoapTypeAttribute("WmApiAttribute", "http://soap.ixvemex.com/api")]
    public class WmApiAttribute {
        
        public string name;
        
        public string value;
    }
    
    /// <summary>
    /// Registers both subclasses so a technologyTypes array can hold a mix of them.
    /// </summary>
    [System.Xml.Serialization.SoapTypeAttribute("FieldTechnologyId", "http://soap.ixvemex.com/api")]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(WmUDCTechnology))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(FieldTechnology))]
    public class FieldTechnologyId {
        
        public string technologyName;
    }
    
    /// <summary>
    /// Its wire type lives in the udc namespace, not the namespace its base uses, so its qualified
    /// type name differs from the other technology types.
    /// </summary>
    [System.Xml.Serialization.SoapTypeAttribute("WmUDCTechnology", "http://soap.ixvemex.com/api/udc")]
    public class WmUDCTechnology : FieldTechnologyId {
        
        public int bit;
        
        /// <summary>
        /// The @ prefix lets the C# keyword serve as an identifier; the member name, and so the
        /// serialized name, is still char.
        /// </summary>
        public string @char;
        
        public string description;
        
        public int id;
    }
    
    [System.Xml.Serialization.SoapTypeAttribute("FieldTechnology", "http://soap.ixvemex.com/api")]
    public class FieldTechnology : FieldTechnologyId {
        
        public string description;
        
        public string technologyChar;
    }
    
    /// <summary>
    /// Wire type in the mapping namespace; it registers only its one subclass, since WmCommonField
    /// already covers the rest.
    /// </summary>
    [System.Xml.Serialization.SoapTypeAttribute("WmModuleVersionField", "http://soap.ixvemex.com/api/mapping")]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(WmModuleVersionUdcField))]
    public class WmModuleVersionField : WmCommonField {
        
        /// <summary>
        /// Verbatim identifier for the C# keyword virtual.
        /// </summary>
        public bool @virtual;
    }
    
    /// <summary>
    /// Carries the same eight member names and types as EnterpriseUdcField. No shared base holds
    /// them, so each copy is serialized and edited separately.
    /// </summary>
    [System.Xml.Serialization.SoapTypeAttribute("WmModuleVersionUdcField", "http://soap.ixvemex.com/api/mapping")]
    public class WmModuleVersionUdcField : WmModuleVersionField {
        
        public string calcSource;
        
        public bool complex;
        
        public string dataSourceName;
        
        /// <summary>
        /// DateTime is a value type, so it is never null; when it is not set it holds
        /// DateTime.MinValue.
        /// </summary>
        public System.DateTime modificationTime;
        
        public string originalDataSourceName;
        
        public string owner;
        
        public string udcSource;
        
        public bool valid;
    }
    
    /// <summary>
    /// Report field with an integer ordinal; WmReportOrderByField extends it with sort direction.
    /// </summary>
    [System.Xml.Serialization.SoapTypeAttribute("WmReportField", "http://soap.ixvemex.com/api/reportdef")]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(WmReportOrderByField))]
    public class WmReportField : WmCommonField {
        
        public int ordinal;
    }
    
    [System.Xml.Serialization.SoapTypeAttribute("WmReportOrderByField", "http://soap.ixvemex.com/api/reportdef")]
    public class WmReportOrderByField : WmReportField {
        
        /// <summary>
        /// ascending and descending are independent flags. Nothing here stops both from being true
        /// or both false, so consumers must handle every combination.
        /// </summary>
        public bool ascending;
        
        public bool descending;
    }
    
    /// <summary>
    /// Enterprise-side field; EnterpriseUdcField is its only registered subclass.
    /// </summary>
    [System.Xml.Serialization.SoapTypeAttribute("WmEnterpriseField", "http://soap.ixvemex.com/api")]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(EnterpriseUdcField))]
    public class WmEnterpriseField : WmCommonField {
        
        public bool deleted;
        
        public bool enabled;
        
        public int keyOrdinal;
        
        public bool local;
        
        public bool parentKey;
    }
    
    [System.Xml.Serialization.SoapTypeAttribute("EnterpriseUdcField", "http://soap.ixvemex.com/api")]
    public class EnterpriseUdcField : WmEnterpriseField {
        
        public string calcSource;
        
        public bool complex;
        
        public string dataSourceName;
        
        public System.DateTime modificationTime;
        
        public string originalDataSourceName;
        
        public string owner;
        
        public string udcSource;
        
        public bool valid;
    }
    
    /// <summary>
    /// Each granularity is its own bool, and the class does not require exactly one to be set. The
    /// int member sits beside the flags with no tie to them in this code.
    /// </summary>
    [System.Xml.Serialization.SoapTypeAttribute("WmGroupByTime", "http://soap.ixvemex.com/api/reportdef")]
    public class WmGroupByTime {
        
        public bool day;
        
        public bool fifteen;
        
        public bool five;
        
        public int frequencyChoiceByTimeSliceSize;
        
        public bool hour;
        
        public bool month;
        
        public bool quarter;
        
        public bool thirty;
        
        public bool timeFirst;
        
        public bool week;
        
        public bool weekday;
        
        public bool year;
    }
    
    /// <summary>
    /// Wrapper that gives the field array its own SOAP type; WmGroupBy.fields holds one.
    /// </summary>
    [System.Xml.Serialization.SoapTypeAttribute("WmReportFieldList", "http://soap.ixvemex.com/api/reportdef")]
    public class WmReportFieldList {
        
        /// <summary>
        /// Elements are WmReportField or the registered WmReportOrderByField.
        /// </summary>
        public WmReportField[] fields;
    }
    
    [System.Xml.Serialization.SoapTypeAttribute("WmGroupBy", "http://soap.ixvemex.com/api/reportdef")]
    public class WmGroupBy {
        
        public WmReportFieldList fields;
        
        public WmGroupByTime groupByTime;
    }
    
    /// <summary>
    /// Holds a field with count, factor, frequency and maximum values; no ranges are enforced here.
    /// </summary>
    [System.Xml.Serialization.SoapTypeAttribute("WmFilteredNHigh", "http://soap.ixvemex.com/api/reportdef")]
    public class WmFilteredNHigh {

        public float factor;
        
        /// <summary>
        /// Declared as WmApiField, wider than the WmCommonField used by WmFilterExpRow.field, so it
        /// may hold values outside the WmCommonField branch.
        /// </summary>
        public WmApiField field;
        
        public int filterCount;
        
        public int frequencyId;
        
        public int maximum;
    }
    
    [System.Xml.Serialization.SoapTypeAttribute("WmDataSourcePk", "http://soap.ixvemex.com/api/datasource")]
    public class WmDataSourcePk {
        
        public string name;
    }
    
    [System.Xml.Serialization.SoapTypeAttribute("WmFilterExpRow", "http://soap.ixvemex.com/api/reportdef")]
    public class WmFilterExpRow {
        
        public WmCommonField field;
        
        public double @float;
        
        public int @int;
        
        public string logicalOp;
        
        public string @operator;
        
        public string @string;
        
        public string value;
    }
    
    /// <summary>
    /// A filter is an ordered array of rows, each carrying its own logicalOp.
    /// </summary>
    [System.Xml.Serialization.SoapTypeAttribute("WmFilterExpression", "http://soap.ixvemex.com/api/reportdef")]
    public class WmFilterExpression {
        
        public WmFilterExpRow[] expressionRows;
    }
    
    /// <summary>
    /// Has both active and isActive, plus a folder given both as a key and as a path string. These
    /// pairs are set independently and may disagree.
    /// </summary>
    [System.Xml.Serialization.SoapTypeAttribute("WmScheduleOptions", "http://soap.ixvemex.com/api/reportdef")]
    public class WmScheduleOptions {

        public bool active;

        public string autoOrganize;

        public string description;

        public WmFolderKey folderPk;

        public int frequency;

        public bool isActive;

        public string periodicity;

        public string reportFolderPath;

        public string reportName;

        public WmFolderKey reportResultFolderPk;

        public string reportResultsPath;

        public string resultName;

        public string retrieveMode;

        public string runMode;
    }
    
    /// <summary>
    /// Nine independent include flags, one per weekday plus two holiday flags.
    /// </summary>
    [System.Xml.Serialization.SoapTypeAttribute("WmScheduleIncludeDays", "http://soap.ixvemex.com/api/reportdef")]
    public class WmScheduleIncludeDays {
        
        public bool includeAfterHolidays;
        
        public bool includeFridays;
        
        public bool includeHolidays;
        
        public bool includeMondays;
        
        public bool includeSaturdays;
        
        public bool includeSundays;
        
        public bool includeThursdays;
        
        public bool includeTuesdays;
        
        public bool includeWednesdays;
    }
    
    [System.Xml.Serialization.SoapTypeAttribute("WmScheduleExportConf", "http://soap.ixvemex.com/api/reportdef")]
    public class WmScheduleExportConf {
        
        public bool autoDownloadEnabled;
        
        public string destinationPath;
        
        public bool emailNotifEnabled;
        
        public string fileFormat;
        
        public string userEmailAddress;
    }
    
    /// <summary>
    /// Slice of one date bounded by two second counts; nothing here checks that firstSeconds is not
    /// after lastSeconds.
    /// </summary>
    [System.Xml.Serialization.SoapTypeAttribute("WmDateTimeScopeTimeSlice", "http://soap.ixvemex.com/api/reportdef")]
    public class WmDateTimeScopeTimeSlice {
        
        public System.DateTime date;
        
        public int firstSeconds;
        
        public int lastSeconds;
    }
    
    /// <summary>
    /// Date scope made of many independent flags and counts; combinations such as holidaysOnly with
    /// weekendsOnly are not ruled out here.
    /// </summary>
    [System.Xml.Serialization.SoapTypeAttribute("WmDateTimeScope", "http://soap.ixvemex.com/api/reportdef")]
    public class WmDateTimeScope {
        
        public bool calendar;
        
        public int dtPeriod;
        
        public int dtScopeId;
        
        public bool extendRange;
        
        public bool fridays;
        
        public bool holidaysOnly;
        
        public int howManyUnits;
        
        public bool includeCurrent;
        
        public bool includeHolidays;
        
        public bool includeWeekends;
        
        public bool mondays;
        
        public bool quickRange;
        
        public bool sameHoursEachDay;
        
        public bool saturdays;
        
        public string scopeType;
        
        public int startOfWeek;
        
        public bool sundays;
        
        public bool thursdays;
        
        public WmDateTimeScopeTimeSlice[] timeSlices;
        
        public string timeUnit;
        
        public bool tuesdays;
        
        public bool wednesdays;
        
        public bool weekendsOnly;
    }
    
    /// <summary>
    /// firstDateTime and finalDateTime are value types, so an unset bound reads as
    /// DateTime.MinValue rather than null.
    /// </summary>
    [System.Xml.Serialization.SoapTypeAttribute("WmScheduleDateTimeScope", "http://soap.ixvemex.com/api/reportdef")]
    public class WmScheduleDateTimeScope {
        
        public System.DateTime finalDateTime;
        
        public System.DateTime firstDateTime;
        
        public int monthDay;
        
        public string tzRegion;
        
        public int week;
        
        public int weekDay;
    }
    
    /// <summary>
    /// Read and write rights for one named user.
    /// </summary>
    [System.Xml.Serialization.SoapTypeAttribute("UserACL", "http://soap.ixvemex.com/api/document")]
    public class UserACL {
        
        public bool read;
        
        public string userName;
        
        public bool write;

    }
    
    [System.Xml.Serialization.SoapTypeAttribute("GroupACL", "http://soap.ixvemex.com/api/document")]
    public class GroupACL {
        
        public string groupName;
        
        public bool read;
        
        public bool write;
    }
    
    /// <summary>
    /// Defaults for the owning user and a default group, plus per-user and per-group ACL arrays;
    /// either array may be null or empty.
    /// </summary>
    [System.Xml.Serialization.SoapTypeAttribute("Permissions", "http://soap.ixvemex.com/api/document")]
    public class Permissions {
        
        public string defaultGroupName;
        
        public bool defaultGroupRead;
        
        public bool defaultGroupWrite;
        
        public bool defaultUserRead;
        
        public bool defaultUserWrite;
        
        public GroupACL[] groupACLs;
        
        public UserACL[] userACLs;
    }
    
    /// <summary>
    /// Folder, WmScheduleValue and ReportGroup all derive from Document, so each can appear where a
    /// Document is declared.
    /// </summary>
    [System.Xml.Serialization.SoapTypeAttribute("Folder", "http://soap.ixvemex.com/api/folder")]
    public class Folder : Document {
        
        public string description;
        
        public WmFolderKey folderPk;
        
        public bool inheritRetention;
        
        public bool retain;
        
        public int retainDays;
    }
    
    /// <summary>
    /// Bundles the schedule parts above: scope, optional scope override, export settings, day
    /// includes and options.
    /// </summary>
    [System.Xml.Serialization.SoapTypeAttribute("WmScheduleValue", "http://soap.ixvemex.com/api/reportdef")]
    public class WmScheduleValue : Document {
        
        public WmScheduleDateTimeScope dateTimeScope;
        
        public WmDateTimeScope dateTimeScopeOverride;
        
        public WmScheduleExportConf exportConf;
        
        public WmScheduleIncludeDays includes;
        
        public WmScheduleOptions options;
        
        public WmSchedulePk schedulePk;
        
        public WmDocumentForeignKey scheduledDocumentKey;
    }
    
    [System.Xml.Serialization.SoapTypeAttribute("ReportGroup", "http://soap.ixvemex.com/api/reportdef")]
    public class ReportGroup : Document {
        
        public string description;
        
        public ReportGroupPk reportGroupPk;
        
        /// <summary>
        /// Declared as Document[], so entries may be any Document-derived type the serializer
        /// recognizes.
        /// </summary>
        public Document[] reports;
    }
    
    /// <summary>
    /// Registers both entity subclasses so they can be carried through the base entity type.
    /// </summary>
    [System.Xml.Serialization.SoapTypeAttribute("WmCommonEntity", "http://soap.ixvemex.com/api")]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(WmEnterpriseEntity))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(WmModuleVersionEntity))]
    public class WmCommonEntity : WmApiEntity {
        
        public string imageKey;
        
        public string parentEntityName;
        
        public bool reportable;
    }
    
    /// <summary>
    /// Adds no members; it exists so a serialized entity keeps its module-version type name.
    /// </summary>
    [System.Xml.Serialization.SoapTypeAttribute("WmModuleVersionEntity", "http://soap.ixvemex.com/api/mapping")]
    public class WmModuleVersionEntity : WmCommonEntity {
    }
    
    [System.Xml.Serialization.SoapTypeAttribute("WmEnterpriseEntity", "http://soap.ixvemex.com/api")]
    public class WmEnterpriseEntity : WmCommonEntity {
        
        public int dataFrequency;
        
        public bool defined;
        
        public bool enabled;
        
        public int retentionDays;
    }
    
    /// <summary>
    /// Its wire namespace differs from every other type in this namespace block. It registers two
    /// empty subclasses that differ only in their SOAP type name.
    /// </summary>
    [System.Xml.Serialization.SoapTypeAttribute("WmStoredData", "http://reportDefClient.api.enterprise.prospect.ixvemex.com")]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(WmRemoteStoredBH))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(WmStoredSummary))]
    public class WmStoredData : WmBusyHour {
        
        public int BHId;
        
        public string busyHourName;
        
        public int timeSlices;
    }
    
    [System.Xml.Serialization.SoapTypeAttribute("WmStoredSummary", "http://soap.ixvemex.com/api/reportdef")]
    public class WmStoredSummary : WmStoredData {
    }
    
    [System.Xml.Serialization.SoapTypeAttribute("WmRemoteStoredBH", "http://soap.ixvemex.com/api/reportdef")]
    public class WmRemoteStoredBH : WmStoredData {
    }
    
    /// <summary>
    /// Busy-hour variant that holds a field where WmStoredData holds an id, a name and a slice
    /// count.
    /// </summary>
    [System.Xml.Serialization.SoapTypeAttribute("WmNonStoredBH", "http://soap.ixvemex.com/api/reportdef")]
    public class WmNonStoredBH : WmBusyHour {
        public WmCommonField field;
    }
}
#pragma warning restore 1591
