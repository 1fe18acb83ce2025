/*
 * Defines the data contracts that a SOAP-encoded XmlSerializer maps to and from the mapping
 * service's messages. These cover module versions, instance schemas, and two inheritance chains:
 * one of entities rooted at WmApiEntity and one of fields rooted at WmApiField. Every type is a
 * plain class of public fields with the implicit parameterless constructor, which the serializer
 * needs to create and fill instances. SoapType attributes set the wire type name and namespace.
 * SoapInclude attributes on a base class list the derived types that may appear where that base is
 * declared, so derived objects can travel through base-typed fields and arrays.
 */
namespace IxveMex.syvoVex.Editors_v4.WebServices.WmEnterpriseMapping {
    
    
    /// <summary>
    /// The serializer matches the type name and namespace strings here, not the C# class name, so
    /// changing them breaks the exchange with the service while renaming the class does not.
    /// </summary>
    [System.Xml.Serialization.SoapTypeAttribute("WmModuleVersion", "http://soap.ixvemex.com/api/mapping")]
    public class WmModuleVersion {
        
        public string moduleName;
        
        public string parentVersionName;
        
        public string versionName;
        
        public string versionTag;
    }
    
    [System.Xml.Serialization.SoapTypeAttribute("WmInstanceSchema", "http://soap.ixvemex.com/api/mapping")]
    public class WmInstanceSchema {
        
        /// <summary>
        /// This field is declared as the base entity type, so after deserialization it may hold a
        /// WmCommonEntity, WmEnterpriseEntity or WmModuleVersionEntity. Callers must test the
        /// runtime type before reading subclass fields.
        /// </summary>
        public WmApiEntity entity;
        
        /// <summary>
        /// The four arrays sort the entity's fields into groups. Each is declared with
        /// WmCommonField, so an element can be any included subclass such as WmReportField. An
        /// array whose element is absent from the message stays null rather than empty.
        /// </summary>
        public WmCommonField[] keyFields;
        
        public WmCommonField[] localFields;
        
        public WmCommonField[] remoteFields;
        
        public WmCommonField[] unimplementedFields;
    }
    
    /// <summary>
    /// This list names each subtype that may stand in for this base. A new subclass has to be added
    /// here and on every intermediate base, or the serializer cannot handle it where that base is
    /// declared.
    /// </summary>
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(WmModuleVersionEntity))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(WmCommonEntity))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(WmEnterpriseEntity))]
    [System.Xml.Serialization.SoapTypeAttribute("WmApiEntity", "http://soap.ixvemex.com/api")]
    public class WmApiEntity {
        
        public string entityName;
    }
    
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(WmModuleVersionEntity))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(WmEnterpriseEntity))]
    [System.Xml.Serialization.SoapTypeAttribute("WmCommonEntity", "http://soap.ixvemex.com/api")]
    public class WmCommonEntity : WmApiEntity {
        
        public string imageKey;
        
        public string parentEntityName;
        
        /// <summary>
        /// Value-type fields like this one cannot be null. If the message omits them they keep
        /// their default of false or 0, which looks the same as a value that was sent.
        /// </summary>
        public bool reportable;
    }
    
    [System.Xml.Serialization.SoapTypeAttribute("WmEnterpriseEntity", "http://soap.ixvemex.com/api")]
    public class WmEnterpriseEntity : WmCommonEntity {
        
        public int dataFrequency;
        
        public bool defined;
        
        public bool enabled;
        
        public int retentionDays;
    }
    
    /// <summary>
    /// This class adds no members; it carries its own wire type name in the mapping namespace while
    /// reusing the common entity fields.
    /// </summary>
    [System.Xml.Serialization.SoapTypeAttribute("WmModuleVersionEntity", "http://soap.ixvemex.com/api/mapping")]
    public class WmModuleVersionEntity : WmCommonEntity {
    }
    
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(WmCommonField))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(WmReportField))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(WmReportOrderByField))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(WmEnterpriseField))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(EnterpriseUdcField))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(WmModuleVersionField))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(WmModuleVersionUdcField))]
    [System.Xml.Serialization.SoapTypeAttribute("WmApiField", "http://soap.ixvemex.com/api")]
    public class WmApiField {
        
        public string entityName;
        
        public string fieldName;
    }
    
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(WmReportField))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(WmReportOrderByField))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(WmEnterpriseField))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(EnterpriseUdcField))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(WmModuleVersionField))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(WmModuleVersionUdcField))]
    [System.Xml.Serialization.SoapTypeAttribute("WmCommonField", "http://soap.ixvemex.com/api")]
    public class WmCommonField : WmApiField {
        
        public string aggregationType;
        
        public WmApiAttribute[] attributes;
        
        public string dataType;
        
        public string description;
        
        public bool dimension;
        
        public string groupName;
        
        public string heading1;
        
        public string heading2;
        
        /// <summary>
        /// Elements may be WmUDCTechnology or FieldTechnology, which carry different extra fields,
        /// so readers must check the runtime type.
        /// </summary>
        public FieldTechnologyId[] technologyTypes;
    }
    
    [System.Xml.Serialization.SoapTypeAttribute("WmApiAttribute", "http://soap.ixvemex.com/api")]
    public class WmApiAttribute {
        
        public string name;
        
        public string value;
    }
    
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(WmUDCTechnology))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(FieldTechnology))]
    [System.Xml.Serialization.SoapTypeAttribute("FieldTechnologyId", "http://soap.ixvemex.com/api")]
    public class FieldTechnologyId {
        
        public string technologyName;
    }
    
    [System.Xml.Serialization.SoapTypeAttribute("WmUDCTechnology", "http://soap.ixvemex.com/api/udc")]
    public class WmUDCTechnology : FieldTechnologyId {
        
        public int bit;
        
        /// <summary>
        /// The @ prefix lets the C# keyword serve as a field name, while the serialized member name
        /// stays char.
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
    
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(WmReportOrderByField))]
    [System.Xml.Serialization.SoapTypeAttribute("WmReportField", "http://soap.ixvemex.com/api/reportdef")]
    public class WmReportField : WmCommonField {
        
        public int ordinal;
    }
    
    [System.Xml.Serialization.SoapTypeAttribute("WmReportOrderByField", "http://soap.ixvemex.com/api/reportdef")]
    public class WmReportOrderByField : WmReportField {
        
        /// <summary>
        /// The ascending and descending flags are stored separately as received, and each defaults
        /// to false when absent.
        /// </summary>
        public bool ascending;
        
        public bool descending;
    }
}
