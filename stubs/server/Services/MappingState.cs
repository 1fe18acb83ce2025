// Stand-in for the product's enterprise server (not the real server): the state of the mapping
// service - module versions with their groups, entities, fields and UDC fields; enterprise
// entities and fields; entity and field mappings; instances; entity relationships and enterprise
// UDC fields. Read from the seed's <MappingState> element.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using IxveMex.syvoVex.Editors_v4.WebServices.WmEnterpriseMapping;

namespace StubServer
{
	/// <summary>
	/// The mapping service's section of the store. Callers lock it while they read or change it.
	/// Enterprise entities are known by name, enterprise fields by entity and field name.
	/// </summary>
	public class MappingState
	{
		#region Seeded state
		public List<MappingModuleVersion> moduleVersions = new List<MappingModuleVersion>();
		public List<WmEnterpriseEntity> entities = new List<WmEnterpriseEntity>();
		public List<WmEnterpriseField> fields = new List<WmEnterpriseField>();
		public List<MappingInstance> instances = new List<MappingInstance>();
		public List<EntityRelationship> relationships = new List<EntityRelationship>();
		public List<EnterpriseUdcField> enterpriseUdcFields = new List<EnterpriseUdcField>();
		#endregion

		#region Look-ups
		/// <summary>
		/// The module version of that module and version name, or an ObjectNotFound fault.
		/// </summary>
		public MappingModuleVersion ModuleVersion(WmModuleVersion mv)
		{
			MappingModuleVersion ret = mv == null ? null : moduleVersions.Find(m => Same(m.version.moduleName, mv.moduleName) && Same(m.version.versionName, mv.versionName));
			if (ret == null)
				throw Store.Fault("ObjectNotFound", "Module version " + Describe(mv) + " does not exist.");
			return ret;
		}

		/// <summary>
		/// The enterprise entity of that name, or null.
		/// </summary>
		public WmEnterpriseEntity FindEntity(string name)
		{
			return entities.Find(e => e.entityName == name);
		}

		/// <summary>
		/// The enterprise entity of that name, or an ObjectNotFound fault.
		/// </summary>
		public WmEnterpriseEntity Entity(string name)
		{
			WmEnterpriseEntity ret = FindEntity(name);
			if (ret == null)
				throw Store.Fault("ObjectNotFound", "Entity " + name + " does not exist.");
			return ret;
		}

		/// <summary>
		/// The enterprise field of that entity and name, or null.
		/// </summary>
		public WmEnterpriseField FindField(string entityName, string fieldName)
		{
			return fields.Find(f => f.entityName == entityName && f.fieldName == fieldName);
		}

		/// <summary>
		/// The enterprise field of that entity and name, or an ObjectNotFound fault.
		/// </summary>
		public WmEnterpriseField Field(string entityName, string fieldName)
		{
			WmEnterpriseField ret = FindField(entityName, fieldName);
			if (ret == null)
				throw Store.Fault("ObjectNotFound", "Field " + entityName + "." + fieldName + " does not exist.");
			return ret;
		}

		/// <summary>
		/// The key fields of an entity in key order.
		/// </summary>
		public List<WmEnterpriseField> KeyFields(string entityName)
		{
			return fields.Where(f => f.entityName == entityName && f.keyOrdinal >= 0).OrderBy(f => f.keyOrdinal).ToList();
		}

		/// <summary>
		/// True when some group of some module version maps the enterprise field.
		/// </summary>
		public bool IsMapped(string entityName, string fieldName)
		{
			return moduleVersions.Exists(m => m.groups.Exists(g => g.fieldMappings.Exists(fm => fm.enterpriseEntityName == entityName && fm.enterpriseFieldName == fieldName)));
		}
		#endregion

		#region Rules
		/// <summary>
		/// Puts the given fields of one entity at the key positions they ask for (keyOrdinal), moves
		/// the entity's other key fields around them and numbers the key 0, 1, 2... again, so a
		/// caller changes one field's position and the others follow.
		/// </summary>
		public void PlaceKeys(string entityName, List<WmEnterpriseField> placed)
		{
			List<WmEnterpriseField> keys = KeyFields(entityName).Where(f => !placed.Contains(f)).ToList();
			foreach (WmEnterpriseField f in placed.Where(p => p.keyOrdinal >= 0).OrderBy(p => p.keyOrdinal))
				keys.Insert(Math.Min(f.keyOrdinal, keys.Count), f);
			for (int i = 0; i < keys.Count; i++)
				keys[i].keyOrdinal = i;
		}

		/// <summary>
		/// Fails with InvalidValue when a new name is blank.
		/// </summary>
		public static void CheckName(string name, string what)
		{
			if (name == null || name.Trim().Length == 0)
				throw Store.Fault("InvalidValue", what + " name must not be blank.");
		}

		/// <summary>
		/// Names of module versions and groups compare as the client keys them: trimmed.
		/// </summary>
		public static bool Same(string a, string b)
		{
			return (a == null ? "" : a.Trim()) == (b == null ? "" : b.Trim());
		}

		public static bool Same(WmApiField a, WmApiField b)
		{
			return a.entityName == b.entityName && a.fieldName == b.fieldName;
		}

		public static string Describe(WmModuleVersion mv)
		{
			return mv == null ? "(none)" : mv.moduleName + ":" + mv.versionName;
		}
		#endregion
	}

	/// <summary>
	/// A module version as its data sources offer it: groups (one of them the default), entities,
	/// fields and UDC fields, and which UDC fields are nominated.
	/// </summary>
	public class MappingModuleVersion
	{
		public WmModuleVersion version;
		[XmlArrayItem("dataSource")]
		public List<string> dataSources = new List<string>();
		public List<MappingGroup> groups = new List<MappingGroup>();
		public List<WmModuleVersionEntity> entities = new List<WmModuleVersionEntity>();
		public List<WmModuleVersionField> fields = new List<WmModuleVersionField>();
		public List<WmModuleVersionUdcField> udcFields = new List<WmModuleVersionUdcField>();
		public List<WmApiField> nominatedUdcFields = new List<WmApiField>();

		/// <summary>
		/// The group of that name, or an ObjectNotFound fault.
		/// </summary>
		public MappingGroup Group(WmModuleVersionGroup group)
		{
			MappingGroup ret = group == null ? null : FindGroup(group.groupName);
			if (ret == null)
				throw Store.Fault("ObjectNotFound", "Group " + (group == null ? "(none)" : group.groupName) + " of module version " + MappingState.Describe(version) + " does not exist.");
			return ret;
		}

		public MappingGroup FindGroup(string groupName)
		{
			return groups.Find(g => MappingState.Same(g.group.groupName, groupName));
		}

		/// <summary>
		/// The module-version entity of that name, or an ObjectNotFound fault.
		/// </summary>
		public WmModuleVersionEntity Entity(string name)
		{
			WmModuleVersionEntity ret = entities.Find(e => e.entityName == name);
			if (ret == null)
				throw Store.Fault("ObjectNotFound", "Entity " + name + " of module version " + MappingState.Describe(version) + " does not exist.");
			return ret;
		}

		public bool IsNominated(string entityName, string fieldName)
		{
			return nominatedUdcFields.Exists(n => n.entityName == entityName && n.fieldName == fieldName);
		}

		/// <summary>
		/// The fields of an entity that can be mapped: its own and its nominated UDC fields.
		/// </summary>
		public List<WmModuleVersionField> MappableFields(string entityName)
		{
			List<WmModuleVersionField> ret = fields.FindAll(f => f.entityName == entityName);
			ret.AddRange(udcFields.FindAll(u => u.entityName == entityName && IsNominated(u.entityName, u.fieldName)));
			return ret;
		}

		/// <summary>
		/// The mappable field of that entity and name, or an ObjectNotFound fault.
		/// </summary>
		public WmModuleVersionField Field(string entityName, string fieldName)
		{
			WmModuleVersionField ret = MappableFields(entityName).Find(f => f.fieldName == fieldName);
			if (ret == null)
				throw Store.Fault("ObjectNotFound", "Field " + entityName + "." + fieldName + " of module version " + MappingState.Describe(version) + " does not exist.");
			return ret;
		}

		/// <summary>
		/// The UDC field of that entity and name, or an ObjectNotFound fault.
		/// </summary>
		public WmModuleVersionUdcField UdcField(WmApiField field)
		{
			WmModuleVersionUdcField ret = field == null ? null : udcFields.Find(u => MappingState.Same(u, field));
			if (ret == null)
				throw Store.Fault("ObjectNotFound", "UDC field " + (field == null ? "(none)" : field.entityName + "." + field.fieldName) + " of module version " + MappingState.Describe(version) + " does not exist.");
			return ret;
		}

		/// <summary>
		/// The UDC fields a UDC field is calculated from, directly or through others: the UDC
		/// fields of the same entity whose names occur in its calcSource.
		/// </summary>
		public List<WmModuleVersionUdcField> Dependencies(WmModuleVersionUdcField udc)
		{
			List<WmModuleVersionUdcField> ret = new List<WmModuleVersionUdcField>();
			Queue<WmModuleVersionUdcField> todo = new Queue<WmModuleVersionUdcField>();
			todo.Enqueue(udc);
			while (todo.Count > 0)
			{
				WmModuleVersionUdcField current = todo.Dequeue();
				foreach (Match m in Regex.Matches(current.calcSource ?? "", @"\w+"))
				{
					WmModuleVersionUdcField used = udcFields.Find(u => u.entityName == current.entityName && u.fieldName == m.Value);
					if (used != null && used != udc && !ret.Contains(used))
					{
						ret.Add(used);
						todo.Enqueue(used);
					}
				}
			}
			return ret;
		}
	}

	/// <summary>
	/// A group of a module version with its entity and field mappings.
	/// </summary>
	public class MappingGroup
	{
		public WmModuleVersionGroup group;
		public List<WmEntityMapping> entityMappings = new List<WmEntityMapping>();
		public List<WmFieldMapping> fieldMappings = new List<WmFieldMapping>();
	}

	/// <summary>
	/// One instance of an enterprise entity: a value for each of its key, local and remote fields.
	/// </summary>
	public class MappingInstance
	{
		[XmlAttribute]
		public string entityName;
		[XmlElement("value")]
		public List<MappingInstanceValue> values = new List<MappingInstanceValue>();

		/// <summary>
		/// The value of a field, or null when the instance has none.
		/// </summary>
		public string Value(string field)
		{
			MappingInstanceValue v = values.Find(x => x.field == field);
			return v == null ? null : v.value;
		}

		public void SetValue(string field, string value)
		{
			MappingInstanceValue v = values.Find(x => x.field == field);
			if (v == null)
			{
				v = new MappingInstanceValue();
				v.field = field;
				values.Add(v);
			}
			v.value = value;
		}
	}

	public class MappingInstanceValue
	{
		[XmlAttribute]
		public string field;
		[XmlText]
		public string value;
	}
}
