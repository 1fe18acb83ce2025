// Stand-in for the product's enterprise server (not the real server): the mapping service -
// enterprise entities and fields, module versions and their groups, UDC nomination, entity and
// field mappings, instance data, entity relationships and enterprise UDC fields. Every operation
// works on MappingState (MappingState.cs).
using System.Collections.Generic;
using System.Linq;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using IxveMex.syvoVex.Editors_v4.WebServices.WmEnterpriseMapping;

namespace StubServer
{
	/// <summary>
	/// The service at /axis/services/WmEnterpriseMapping.
	/// </summary>
	[WebService(Namespace = WmEnterpriseMapping.Ns)]
	[SoapRpcService(RoutingStyle = SoapServiceRoutingStyle.RequestElement)]
	public class WmEnterpriseMapping : WebService
	{
		public const string Ns = "http://soap.ixvemex.com/service/mapping";

		#region Enterprise entities
		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		[return: SoapElement("getEnterpriseEntitiesReturn")]
		public WmEnterpriseEntity[] getEnterpriseEntities()
		{
			MappingState state = Store.Section<MappingState>();
			lock (state)
				return state.entities.ToArray();
		}

		/// <summary>
		/// Adds the entity as sent; its parent, when named, must exist.
		/// </summary>
		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		public void createEnterpriseEntity(WmEnterpriseEntity in0)
		{
			MappingState state = Store.Section<MappingState>();
			lock (state)
			{
				MappingState.CheckName(in0.entityName, "Entity");
				if (state.FindEntity(in0.entityName) != null)
					throw Store.Fault("DuplicateObject", "Entity " + in0.entityName + " already exists.");
				if (!string.IsNullOrEmpty(in0.parentEntityName))
					state.Entity(in0.parentEntityName);
				state.entities.Add(in0);
			}
		}

		/// <summary>
		/// Removes the entity with its fields, mappings, instances, relationships and enterprise
		/// UDC fields. An entity that still has child entities is refused.
		/// </summary>
		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		public void removeEnterpriseEntity(WmApiEntity in0)
		{
			MappingState state = Store.Section<MappingState>();
			lock (state)
			{
				string name = state.Entity(in0.entityName).entityName;
				if (state.entities.Exists(e => e.parentEntityName == name))
					throw Store.Fault("InvalidValue", "Entity " + name + " has child entities.");
				state.entities.RemoveAll(e => e.entityName == name);
				state.fields.RemoveAll(f => f.entityName == name);
				state.enterpriseUdcFields.RemoveAll(f => f.entityName == name);
				state.instances.RemoveAll(i => i.entityName == name);
				state.relationships.RemoveAll(r => r.primaryField.entityName == name || r.secondaryField.entityName == name);
				foreach (MappingModuleVersion mv in state.moduleVersions)
				{
					foreach (MappingGroup g in mv.groups)
					{
						g.entityMappings.RemoveAll(m => m.enterpriseEntityName == name);
						g.fieldMappings.RemoveAll(m => m.enterpriseEntityName == name);
					}
				}
			}
		}

		/// <summary>
		/// Renames the entity and everything that names it: its fields, its children's parent
		/// name, the mappings, instances, relationships and enterprise UDC fields.
		/// </summary>
		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		[return: SoapElement("renameEnterpriseEntityReturn")]
		public WmEnterpriseEntity renameEnterpriseEntity(WmApiEntity in0, string in1)
		{
			MappingState state = Store.Section<MappingState>();
			lock (state)
			{
				WmEnterpriseEntity entity = state.Entity(in0.entityName);
				MappingState.CheckName(in1, "Entity");
				if (state.FindEntity(in1) != null)
					throw Store.Fault("DuplicateObject", "Entity " + in1 + " already exists.");
				string old = entity.entityName;
				entity.entityName = in1;
				foreach (WmEnterpriseEntity e in state.entities.Where(e => e.parentEntityName == old))
					e.parentEntityName = in1;
				foreach (WmApiField f in state.fields.Cast<WmApiField>().Concat(state.enterpriseUdcFields)
					.Concat(state.relationships.Select(r => r.primaryField)).Concat(state.relationships.Select(r => r.secondaryField))
					.Where(f => f.entityName == old))
					f.entityName = in1;
				foreach (MappingInstance i in state.instances.Where(i => i.entityName == old))
					i.entityName = in1;
				foreach (MappingGroup g in state.moduleVersions.SelectMany(mv => mv.groups))
				{
					foreach (WmEntityMapping m in g.entityMappings.Concat(g.fieldMappings).Where(m => m.enterpriseEntityName == old))
						m.enterpriseEntityName = in1;
				}
				return entity;
			}
		}

		/// <summary>
		/// Replaces the entity's properties (parent, frequency, retention...). A new parent must
		/// exist and must not be the entity or one of its descendants.
		/// </summary>
		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		public void updateEnterpriseEntity(WmEnterpriseEntity in0)
		{
			MappingState state = Store.Section<MappingState>();
			lock (state)
			{
				int index = state.entities.IndexOf(state.Entity(in0.entityName));
				for (string p = in0.parentEntityName; !string.IsNullOrEmpty(p); p = state.Entity(p).parentEntityName)
				{
					if (p == in0.entityName)
						throw Store.Fault("InvalidValue", "Entity " + in0.entityName + " cannot be its own ancestor.");
				}
				state.entities[index] = in0;
			}
		}

		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		public void defineEnterpriseEntity(WmApiEntity in0)
		{
			MappingState state = Store.Section<MappingState>();
			lock (state)
				state.Entity(in0.entityName).defined = true;
		}

		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		public void undefineEnterpriseEntity(WmApiEntity in0)
		{
			MappingState state = Store.Section<MappingState>();
			lock (state)
				state.Entity(in0.entityName).defined = false;
		}

		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		public void enableEnterpriseEntity(WmApiEntity in0)
		{
			MappingState state = Store.Section<MappingState>();
			lock (state)
				state.Entity(in0.entityName).enabled = true;
		}

		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		public void disableEnterpriseEntity(WmApiEntity in0)
		{
			MappingState state = Store.Section<MappingState>();
			lock (state)
				state.Entity(in0.entityName).enabled = false;
		}
		#endregion

		#region Enterprise fields
		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		[return: SoapElement("getEnterpriseFieldsReturn")]
		public WmEnterpriseField[] getEnterpriseFields(WmApiEntity in0)
		{
			MappingState state = Store.Section<MappingState>();
			lock (state)
			{
				string name = state.Entity(in0.entityName).entityName;
				return state.fields.FindAll(f => f.entityName == name).ToArray();
			}
		}

		/// <summary>
		/// Adds the fields (all or none); key fields take the key positions they ask for.
		/// </summary>
		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		public void createEnterpriseFields(WmEnterpriseField[] in0)
		{
			MappingState state = Store.Section<MappingState>();
			lock (state)
			{
				List<WmEnterpriseField> added = new List<WmEnterpriseField>();
				foreach (WmEnterpriseField f in in0 ?? new WmEnterpriseField[0])
				{
					state.Entity(f.entityName);
					MappingState.CheckName(f.fieldName, "Field");
					if (state.FindField(f.entityName, f.fieldName) != null || added.Exists(a => MappingState.Same(a, f)))
						throw Store.Fault("DuplicateObject", "Field " + f.entityName + "." + f.fieldName + " already exists.");
					added.Add(f);
				}
				state.fields.AddRange(added);
				foreach (IGrouping<string, WmEnterpriseField> perEntity in added.GroupBy(f => f.entityName))
					state.PlaceKeys(perEntity.Key, perEntity.ToList());
			}
		}

		/// <summary>
		/// Removes the fields with their field mappings and relationships; the key closes up.
		/// </summary>
		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		public void removeEnterpriseFields(WmApiField[] in0)
		{
			MappingState state = Store.Section<MappingState>();
			lock (state)
			{
				List<WmEnterpriseField> removed = (in0 ?? new WmApiField[0]).Select(f => state.Field(f.entityName, f.fieldName)).ToList();
				foreach (WmEnterpriseField f in removed)
				{
					state.fields.Remove(f);
					state.relationships.RemoveAll(r => MappingState.Same(r.primaryField, f) || MappingState.Same(r.secondaryField, f));
					foreach (MappingGroup g in state.moduleVersions.SelectMany(mv => mv.groups))
						g.fieldMappings.RemoveAll(m => m.enterpriseEntityName == f.entityName && m.enterpriseFieldName == f.fieldName);
				}
				foreach (string entityName in removed.Select(f => f.entityName).Distinct())
					state.PlaceKeys(entityName, new List<WmEnterpriseField>());
			}
		}

		/// <summary>
		/// Renames the field and the field mappings, relationships and instance values that name it.
		/// </summary>
		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		[return: SoapElement("renameEnterpriseFieldReturn")]
		public WmEnterpriseField renameEnterpriseField(WmApiField in0, string in1)
		{
			MappingState state = Store.Section<MappingState>();
			lock (state)
			{
				WmEnterpriseField field = state.Field(in0.entityName, in0.fieldName);
				MappingState.CheckName(in1, "Field");
				if (state.FindField(field.entityName, in1) != null)
					throw Store.Fault("DuplicateObject", "Field " + field.entityName + "." + in1 + " already exists.");
				string entityName = field.entityName;
				string old = field.fieldName;
				field.fieldName = in1;
				foreach (WmApiField f in state.relationships.Select(r => r.primaryField).Concat(state.relationships.Select(r => r.secondaryField))
					.Where(f => f.entityName == entityName && f.fieldName == old))
					f.fieldName = in1;
				foreach (WmFieldMapping m in state.moduleVersions.SelectMany(mv => mv.groups).SelectMany(g => g.fieldMappings)
					.Where(m => m.enterpriseEntityName == entityName && m.enterpriseFieldName == old))
					m.enterpriseFieldName = in1;
				foreach (MappingInstanceValue v in state.instances.Where(i => i.entityName == entityName).SelectMany(i => i.values).Where(v => v.field == old))
					v.field = in1;
				return field;
			}
		}

		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		public void enableEnterpriseFields(WmApiField[] in0)
		{
			SetFieldsEnabled(in0, true);
		}

		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		public void disableEnterpriseFields(WmApiField[] in0)
		{
			SetFieldsEnabled(in0, false);
		}

		private void SetFieldsEnabled(WmApiField[] fields, bool enabled)
		{
			MappingState state = Store.Section<MappingState>();
			lock (state)
			{
				foreach (WmEnterpriseField f in (fields ?? new WmApiField[0]).Select(f => state.Field(f.entityName, f.fieldName)).ToList())
					f.enabled = enabled;
			}
		}

		/// <summary>
		/// Replaces the fields' properties. A changed key position moves the entity's other key
		/// fields around it.
		/// </summary>
		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		public void updateEnterpriseFields(WmEnterpriseField[] in0)
		{
			MappingState state = Store.Section<MappingState>();
			lock (state)
			{
				List<WmEnterpriseField> updated = (in0 ?? new WmEnterpriseField[0]).Where(f => f != null).ToList();
				List<int> indexes = updated.Select(f => state.fields.IndexOf(state.Field(f.entityName, f.fieldName))).ToList();
				for (int i = 0; i < updated.Count; i++)
					state.fields[indexes[i]] = updated[i];
				foreach (IGrouping<string, WmEnterpriseField> perEntity in updated.GroupBy(f => f.entityName))
					state.PlaceKeys(perEntity.Key, perEntity.ToList());
			}
		}
		#endregion

		#region Module versions and groups
		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		[return: SoapElement("getModuleVersionsReturn")]
		public WmModuleVersion[] getModuleVersions()
		{
			MappingState state = Store.Section<MappingState>();
			lock (state)
				return state.moduleVersions.Select(mv => mv.version).ToArray();
		}

		/// <summary>
		/// The module versions that the data source offers.
		/// </summary>
		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		[return: SoapElement("getModuleVersionsFromDataSourceReturn")]
		public WmModuleVersion[] getModuleVersionsFromDataSource(string in0)
		{
			MappingState state = Store.Section<MappingState>();
			lock (state)
				return state.moduleVersions.Where(mv => mv.dataSources.Contains(in0)).Select(mv => mv.version).ToArray();
		}

		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		[return: SoapElement("getModuleVersionGroupsReturn")]
		public WmModuleVersionGroup[] getModuleVersionGroups(WmModuleVersion in0)
		{
			MappingState state = Store.Section<MappingState>();
			lock (state)
				return state.ModuleVersion(in0).groups.Select(g => g.group).ToArray();
		}

		/// <summary>
		/// Adds an empty group. Only the first group of a module version becomes its default.
		/// </summary>
		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		public void createModuleVersionGroup(WmModuleVersion in0, WmModuleVersionGroup in1)
		{
			MappingState state = Store.Section<MappingState>();
			lock (state)
			{
				MappingModuleVersion mv = state.ModuleVersion(in0);
				MappingState.CheckName(in1.groupName, "Group");
				if (mv.FindGroup(in1.groupName) != null)
					throw Store.Fault("DuplicateObject", "Group " + in1.groupName + " of module version " + MappingState.Describe(in0) + " already exists.");
				MappingGroup group = new MappingGroup();
				group.group = new WmModuleVersionGroup();
				group.group.groupName = in1.groupName;
				group.group.defaultGroup = mv.groups.Count == 0;
				mv.groups.Add(group);
			}
		}

		/// <summary>
		/// Renames a group; its mappings stay with it.
		/// </summary>
		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		public void renameModuleVersionGroup(WmModuleVersion in0, WmModuleVersionGroup in1, string in2)
		{
			MappingState state = Store.Section<MappingState>();
			lock (state)
			{
				MappingModuleVersion mv = state.ModuleVersion(in0);
				MappingGroup group = mv.Group(in1);
				MappingState.CheckName(in2, "Group");
				if (mv.FindGroup(in2) != null)
					throw Store.Fault("DuplicateObject", "Group " + in2 + " of module version " + MappingState.Describe(in0) + " already exists.");
				group.group.groupName = in2;
			}
		}

		/// <summary>
		/// Removes a group with its mappings. The default group cannot be removed.
		/// </summary>
		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		public void removeModuleVersionGroup(WmModuleVersion in0, WmModuleVersionGroup in1)
		{
			MappingState state = Store.Section<MappingState>();
			lock (state)
			{
				MappingModuleVersion mv = state.ModuleVersion(in0);
				MappingGroup group = mv.Group(in1);
				if (group.group.defaultGroup)
					throw Store.Fault("SystemDefined", "Group " + group.group.groupName + " is the default group of module version " + MappingState.Describe(in0) + ".");
				mv.groups.Remove(group);
			}
		}

		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		[return: SoapElement("getModuleVersionEntitiesReturn")]
		public WmModuleVersionEntity[] getModuleVersionEntities(WmModuleVersion in0)
		{
			MappingState state = Store.Section<MappingState>();
			lock (state)
				return state.ModuleVersion(in0).entities.ToArray();
		}

		/// <summary>
		/// The fields of a module-version entity, its nominated UDC fields included.
		/// </summary>
		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		[return: SoapElement("getModuleVersionFieldsReturn")]
		public WmModuleVersionField[] getModuleVersionFields(WmModuleVersion in0, WmModuleVersionEntity in1)
		{
			MappingState state = Store.Section<MappingState>();
			lock (state)
			{
				MappingModuleVersion mv = state.ModuleVersion(in0);
				return mv.MappableFields(mv.Entity(in1.entityName).entityName).ToArray();
			}
		}
		#endregion

		#region UDC fields
		/// <summary>
		/// The nominated UDC fields of a module version.
		/// </summary>
		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		[return: SoapElement("getModuleVersionUdcFieldsReturn")]
		public WmModuleVersionUdcField[] getModuleVersionUdcFields(WmModuleVersion in0)
		{
			MappingState state = Store.Section<MappingState>();
			lock (state)
			{
				MappingModuleVersion mv = state.ModuleVersion(in0);
				return mv.udcFields.Where(u => mv.IsNominated(u.entityName, u.fieldName)).ToArray();
			}
		}

		/// <summary>
		/// The UDC fields of a module-version entity that are not nominated yet.
		/// </summary>
		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		[return: SoapElement("getRemoteUdcFieldsReturn")]
		public WmModuleVersionUdcField[] getRemoteUdcFields(WmModuleVersion in0, WmModuleVersionEntity in1)
		{
			MappingState state = Store.Section<MappingState>();
			lock (state)
			{
				MappingModuleVersion mv = state.ModuleVersion(in0);
				string entityName = mv.Entity(in1.entityName).entityName;
				return mv.udcFields.Where(u => u.entityName == entityName && !mv.IsNominated(u.entityName, u.fieldName)).ToArray();
			}
		}

		/// <summary>
		/// The UDC fields that the given one is calculated from (through its calcSource, directly or
		/// not) and that are not nominated yet: those that have to be nominated along with it.
		/// </summary>
		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		[return: SoapElement("getDependantUdcFieldsReturn")]
		public WmModuleVersionUdcField[] getDependantUdcFields(WmModuleVersion in0, WmModuleVersionUdcField in1)
		{
			MappingState state = Store.Section<MappingState>();
			lock (state)
			{
				MappingModuleVersion mv = state.ModuleVersion(in0);
				return mv.Dependencies(mv.UdcField(in1)).Where(u => !mv.IsNominated(u.entityName, u.fieldName)).ToArray();
			}
		}

		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		public void nominateUdcField(WmModuleVersion in0, WmModuleVersionUdcField in1)
		{
			nominateUdcFields(in0, new WmModuleVersionUdcField[] { in1 });
		}

		/// <summary>
		/// Nominates the UDC fields (all or none); each must be a UDC field of the module version
		/// and not nominated already.
		/// </summary>
		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		public void nominateUdcFields(WmModuleVersion in0, WmModuleVersionUdcField[] in1)
		{
			MappingState state = Store.Section<MappingState>();
			lock (state)
			{
				MappingModuleVersion mv = state.ModuleVersion(in0);
				List<WmApiField> added = new List<WmApiField>();
				foreach (WmModuleVersionUdcField u in in1 ?? new WmModuleVersionUdcField[0])
				{
					WmModuleVersionUdcField udc = mv.UdcField(u);
					if (mv.IsNominated(udc.entityName, udc.fieldName) || added.Exists(a => MappingState.Same(a, udc)))
						throw Store.Fault("DuplicateObject", "UDC field " + udc.entityName + "." + udc.fieldName + " is already nominated.");
					WmApiField key = new WmApiField();
					key.entityName = udc.entityName;
					key.fieldName = udc.fieldName;
					added.Add(key);
				}
				mv.nominatedUdcFields.AddRange(added);
			}
		}

		/// <summary>
		/// Takes the nomination off, and the field mappings of the module version that use it.
		/// </summary>
		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		public void removeNominatedUdcField(WmModuleVersion in0, WmModuleVersionUdcField in1)
		{
			MappingState state = Store.Section<MappingState>();
			lock (state)
			{
				MappingModuleVersion mv = state.ModuleVersion(in0);
				WmModuleVersionUdcField udc = mv.UdcField(in1);
				if (mv.nominatedUdcFields.RemoveAll(n => MappingState.Same(n, udc)) == 0)
					throw Store.Fault("ObjectNotFound", "UDC field " + udc.entityName + "." + udc.fieldName + " is not nominated.");
				foreach (MappingGroup g in mv.groups)
					g.fieldMappings.RemoveAll(m => m.moduleVersionEntityName == udc.entityName && m.moduleVersionFieldName == udc.fieldName);
			}
		}
		#endregion

		#region Mappings
		/// <summary>
		/// The entity mappings of one group of a module version.
		/// </summary>
		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		[return: SoapElement("getEntityMappingReturn")]
		public WmEntityMapping[] getEntityMapping(WmModuleVersion in0, WmModuleVersionGroup in1)
		{
			MappingState state = Store.Section<MappingState>();
			lock (state)
				return state.ModuleVersion(in0).Group(in1).entityMappings.ToArray();
		}

		/// <summary>
		/// Maps an enterprise entity to an entity of the module version, in one group.
		/// </summary>
		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		public void createEntityMapping(WmModuleVersion in0, WmModuleVersionGroup in1, WmEntityMapping in2)
		{
			MappingState state = Store.Section<MappingState>();
			lock (state)
			{
				MappingModuleVersion mv = state.ModuleVersion(in0);
				MappingGroup group = mv.Group(in1);
				state.Entity(in2.enterpriseEntityName);
				mv.Entity(in2.moduleVersionEntityName);
				if (group.entityMappings.Exists(m => m.enterpriseEntityName == in2.enterpriseEntityName))
					throw Store.Fault("DuplicateObject", "Entity " + in2.enterpriseEntityName + " is already mapped in group " + group.group.groupName + ".");
				WmEntityMapping mapping = new WmEntityMapping();
				mapping.enterpriseEntityName = in2.enterpriseEntityName;
				mapping.moduleVersionEntityName = in2.moduleVersionEntityName;
				group.entityMappings.Add(mapping);
			}
		}

		/// <summary>
		/// Maps the enterprise entity of an existing mapping to another module-version entity.
		/// </summary>
		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		[return: SoapElement("updateEntityMappingReturn")]
		public WmEntityMapping updateEntityMapping(WmModuleVersion in0, WmModuleVersionGroup in1, WmEntityMapping in2, WmApiEntity in3)
		{
			MappingState state = Store.Section<MappingState>();
			lock (state)
			{
				MappingModuleVersion mv = state.ModuleVersion(in0);
				WmEntityMapping mapping = FindEntityMapping(mv.Group(in1), in2);
				mapping.moduleVersionEntityName = mv.Entity(in3.entityName).entityName;
				return mapping;
			}
		}

		/// <summary>
		/// Removes an entity mapping and the field mappings of its enterprise entity in that group.
		/// </summary>
		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		public void removeEntityMapping(WmModuleVersion in0, WmModuleVersionGroup in1, WmEntityMapping in2)
		{
			MappingState state = Store.Section<MappingState>();
			lock (state)
			{
				MappingGroup group = state.ModuleVersion(in0).Group(in1);
				WmEntityMapping mapping = FindEntityMapping(group, in2);
				group.entityMappings.Remove(mapping);
				group.fieldMappings.RemoveAll(m => m.enterpriseEntityName == mapping.enterpriseEntityName);
			}
		}

		private static WmEntityMapping FindEntityMapping(MappingGroup group, WmEntityMapping mapping)
		{
			WmEntityMapping ret = group.entityMappings.Find(m => m.enterpriseEntityName == mapping.enterpriseEntityName);
			if (ret == null)
				throw Store.Fault("ObjectNotFound", "Entity " + mapping.enterpriseEntityName + " is not mapped in group " + group.group.groupName + ".");
			return ret;
		}

		/// <summary>
		/// The field mappings of one group of a module version.
		/// </summary>
		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		[return: SoapElement("getFieldMappingReturn")]
		public WmFieldMapping[] getFieldMapping(WmModuleVersion in0, WmModuleVersionGroup in1)
		{
			MappingState state = Store.Section<MappingState>();
			lock (state)
				return state.ModuleVersion(in0).Group(in1).fieldMappings.ToArray();
		}

		/// <summary>
		/// Maps an enterprise field to a field of the module version, in one group.
		/// </summary>
		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		public void createFieldMapping(WmModuleVersion in0, WmModuleVersionGroup in1, WmFieldMapping in2)
		{
			MappingState state = Store.Section<MappingState>();
			lock (state)
			{
				MappingModuleVersion mv = state.ModuleVersion(in0);
				MappingGroup group = mv.Group(in1);
				state.Field(in2.enterpriseEntityName, in2.enterpriseFieldName);
				mv.Field(in2.moduleVersionEntityName, in2.moduleVersionFieldName);
				if (group.fieldMappings.Exists(m => m.enterpriseEntityName == in2.enterpriseEntityName && m.enterpriseFieldName == in2.enterpriseFieldName))
					throw Store.Fault("DuplicateObject", "Field " + in2.enterpriseEntityName + "." + in2.enterpriseFieldName + " is already mapped in group " + group.group.groupName + ".");
				WmFieldMapping mapping = new WmFieldMapping();
				mapping.enterpriseEntityName = in2.enterpriseEntityName;
				mapping.enterpriseFieldName = in2.enterpriseFieldName;
				mapping.moduleVersionEntityName = in2.moduleVersionEntityName;
				mapping.moduleVersionFieldName = in2.moduleVersionFieldName;
				group.fieldMappings.Add(mapping);
			}
		}

		/// <summary>
		/// Maps the enterprise field of an existing mapping to another module-version field.
		/// </summary>
		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		[return: SoapElement("updateFieldMappingReturn")]
		public WmFieldMapping updateFieldMapping(WmModuleVersion in0, WmModuleVersionGroup in1, WmFieldMapping in2, WmApiField in3)
		{
			MappingState state = Store.Section<MappingState>();
			lock (state)
			{
				MappingModuleVersion mv = state.ModuleVersion(in0);
				WmFieldMapping mapping = FindFieldMapping(mv.Group(in1), in2);
				WmModuleVersionField field = mv.Field(in3.entityName, in3.fieldName);
				mapping.moduleVersionEntityName = field.entityName;
				mapping.moduleVersionFieldName = field.fieldName;
				return mapping;
			}
		}

		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		public void removeFieldMapping(WmModuleVersion in0, WmModuleVersionGroup in1, WmFieldMapping in2)
		{
			MappingState state = Store.Section<MappingState>();
			lock (state)
			{
				MappingGroup group = state.ModuleVersion(in0).Group(in1);
				group.fieldMappings.Remove(FindFieldMapping(group, in2));
			}
		}

		private static WmFieldMapping FindFieldMapping(MappingGroup group, WmFieldMapping mapping)
		{
			WmFieldMapping ret = group.fieldMappings.Find(m => m.enterpriseEntityName == mapping.enterpriseEntityName && m.enterpriseFieldName == mapping.enterpriseFieldName);
			if (ret == null)
				throw Store.Fault("ObjectNotFound", "Field " + mapping.enterpriseEntityName + "." + mapping.enterpriseFieldName + " is not mapped in group " + group.group.groupName + ".");
			return ret;
		}
		#endregion

		#region Instances
		/// <summary>
		/// The instances of an entity: the schema (key fields in key order; of the other attribute
		/// (dimension) fields, not deleted: the local ones, the remote ones - those a mapping
		/// fills - and the unimplemented ones - those no mapping fills) and one item per instance
		/// with its values in schema order.
		/// </summary>
		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		[return: SoapElement("getInstanceDataReturn")]
		public WmInstanceData getInstanceData(WmApiEntity in0)
		{
			MappingState state = Store.Section<MappingState>();
			lock (state)
			{
				WmEnterpriseEntity entity = state.Entity(in0.entityName);
				string name = entity.entityName;
				List<WmEnterpriseField> other = state.fields.FindAll(f => f.entityName == name && !f.deleted && f.dimension && f.keyOrdinal < 0);
				WmInstanceData data = new WmInstanceData();
				data.instanceSchema = new WmInstanceSchema();
				data.instanceSchema.entity = entity;
				data.instanceSchema.keyFields = state.KeyFields(name).Where(f => !f.deleted).ToArray();
				data.instanceSchema.localFields = other.Where(f => f.local).ToArray();
				data.instanceSchema.remoteFields = other.Where(f => !f.local && state.IsMapped(name, f.fieldName)).ToArray();
				data.instanceSchema.unimplementedFields = other.Where(f => !f.local && !state.IsMapped(name, f.fieldName)).ToArray();
				data.instanceItems = state.instances.Where(i => i.entityName == name).Select(i => Item(i, data.instanceSchema)).ToArray();
				return data;
			}
		}

		private static WmInstanceItem Item(MappingInstance instance, WmInstanceSchema schema)
		{
			WmInstanceItem item = new WmInstanceItem();
			item.keyData = schema.keyFields.Select(f => instance.Value(f.fieldName)).ToArray();
			item.localData = schema.localFields.Select(f => instance.Value(f.fieldName)).ToArray();
			item.remoteData = schema.remoteFields.Select(f => instance.Value(f.fieldName)).ToArray();
			return item;
		}

		/// <summary>
		/// Stores the item's local values for the instance with its key values, read by field name
		/// through the schema sent; an instance with a key not there yet is added. The schema's key
		/// fields must be the entity's key, and its local fields local fields of the entity.
		/// </summary>
		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		public void updateInstanceItem(WmInstanceSchema in0, WmInstanceItem in1)
		{
			MappingState state = Store.Section<MappingState>();
			lock (state)
			{
				string name = state.Entity(in0.entity == null ? null : in0.entity.entityName).entityName;
				List<WmEnterpriseField> keys = state.KeyFields(name);
				string[] keyNames = (in0.keyFields ?? new WmCommonField[0]).Select(f => f.fieldName).ToArray();
				string[] localNames = (in0.localFields ?? new WmCommonField[0]).Select(f => f.fieldName).ToArray();
				if (keys.Count == 0 || keyNames.Length != keys.Count || !keys.All(k => keyNames.Contains(k.fieldName))
					|| in1.keyData == null || in1.keyData.Length != keyNames.Length)
					throw Store.Fault("InvalidValue", "The item's key does not match the key of entity " + name + ".");
				if (in1.localData == null || in1.localData.Length != localNames.Length)
					throw Store.Fault("InvalidValue", "The item's local data do not match the schema's local fields.");
				foreach (string local in localNames)
				{
					WmEnterpriseField f = state.Field(name, local);
					if (!f.local || f.keyOrdinal >= 0)
						throw Store.Fault("InvalidValue", "Field " + name + "." + local + " is not a local field.");
				}
				MappingInstance instance = state.instances.Find(i => i.entityName == name && Enumerable.Range(0, keyNames.Length).All(k => i.Value(keyNames[k]) == in1.keyData[k]));
				if (instance == null)
				{
					instance = new MappingInstance();
					instance.entityName = name;
					for (int k = 0; k < keyNames.Length; k++)
						instance.SetValue(keyNames[k], in1.keyData[k]);
					state.instances.Add(instance);
				}
				for (int l = 0; l < localNames.Length; l++)
					instance.SetValue(localNames[l], in1.localData[l]);
			}
		}
		#endregion

		#region Transfer: relationships and enterprise UDC fields
		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		[return: SoapElement("getEntityRelationshipsReturn")]
		public EntityRelationship[] getEntityRelationships()
		{
			MappingState state = Store.Section<MappingState>();
			lock (state)
				return state.relationships.ToArray();
		}

		/// <summary>
		/// Adds relationships (all or none) between existing enterprise fields.
		/// </summary>
		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		public void createEntityRelationships(EntityRelationship[] in0)
		{
			MappingState state = Store.Section<MappingState>();
			lock (state)
			{
				List<EntityRelationship> added = new List<EntityRelationship>();
				foreach (EntityRelationship r in in0 ?? new EntityRelationship[0])
				{
					EntityRelationship relationship = new EntityRelationship();
					relationship.primaryField = ApiField(state.Field(r.primaryField.entityName, r.primaryField.fieldName));
					relationship.secondaryField = ApiField(state.Field(r.secondaryField.entityName, r.secondaryField.fieldName));
					if (state.relationships.Concat(added).Any(x => MappingState.Same(x.primaryField, relationship.primaryField) && MappingState.Same(x.secondaryField, relationship.secondaryField)))
						throw Store.Fault("DuplicateObject", "The relationship " + r.primaryField.entityName + "." + r.primaryField.fieldName + " - " + r.secondaryField.entityName + "." + r.secondaryField.fieldName + " already exists.");
					added.Add(relationship);
				}
				state.relationships.AddRange(added);
			}
		}

		private static WmApiField ApiField(WmApiField field)
		{
			WmApiField ret = new WmApiField();
			ret.entityName = field.entityName;
			ret.fieldName = field.fieldName;
			return ret;
		}

		/// <summary>
		/// The enterprise UDC fields of an entity.
		/// </summary>
		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		[return: SoapElement("exportEnterpriseUdcFieldsReturn")]
		public EnterpriseUdcField[] exportEnterpriseUdcFields(WmApiEntity in0)
		{
			MappingState state = Store.Section<MappingState>();
			lock (state)
			{
				string name = state.Entity(in0.entityName).entityName;
				return state.enterpriseUdcFields.FindAll(f => f.entityName == name).ToArray();
			}
		}

		/// <summary>
		/// Adds enterprise UDC fields (all or none) to existing entities.
		/// </summary>
		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		public void importEnterpriseUdcFields(EnterpriseUdcField[] in0)
		{
			MappingState state = Store.Section<MappingState>();
			lock (state)
			{
				List<EnterpriseUdcField> added = new List<EnterpriseUdcField>();
				foreach (EnterpriseUdcField f in in0 ?? new EnterpriseUdcField[0])
				{
					state.Entity(f.entityName);
					MappingState.CheckName(f.fieldName, "Field");
					if (state.enterpriseUdcFields.Concat(added).Any(x => MappingState.Same(x, f)))
						throw Store.Fault("DuplicateObject", "UDC field " + f.entityName + "." + f.fieldName + " already exists.");
					added.Add(f);
				}
				state.enterpriseUdcFields.AddRange(added);
			}
		}
		#endregion
	}
}
