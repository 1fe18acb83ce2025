// Stand-in for the product's enterprise server (not the real server): the group-level access
// service (the instances of an entity on a data source, and which of them each group may see).
using System.Collections.Generic;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using GLA = IxveMex.syvoVex.Editors_v4.WebServices.GroupLevelAccess;

namespace StubServer
{
	#region State

	/// <summary>
	/// The instances per data source and entity, and the instances each group may see on a data
	/// source.
	/// </summary>
	public class GroupLevelAccessState
	{
		public List<InstanceSet> instances = new List<InstanceSet>();
		/// <summary>One entry per data source and group: its entity and the instances it may see.</summary>
		public List<GLA.GroupLevelAccess> selections = new List<GLA.GroupLevelAccess>();
	}

	/// <summary>
	/// The instances (full keys) of one entity on one data source.
	/// </summary>
	public class InstanceSet
	{
		public string dataSource;
		public string entityName;
		[XmlArrayItem("key")]
		public List<string> fullkeys = new List<string>();
	}

	#endregion

	/// <summary>
	/// The group-level access service at /axis/services/GroupLevelAccessManager.
	/// </summary>
	[WebService(Namespace = GroupLevelAccessManager.Ns)]
	[SoapRpcService(RoutingStyle = SoapServiceRoutingStyle.RequestElement)]
	public class GroupLevelAccessManager : WebService
	{
		public const string Ns = "http://soap.ixvemex.com/service/api/grouplevelaccess";

		private static string Name(GLA.WmDataSourcePk pk)
		{
			return pk == null ? null : pk.name;
		}

		private static InstanceSet FindInstances(GroupLevelAccessState state, string dataSource, string entityName)
		{
			InstanceSet found = state.instances.Find(i => i.dataSource == dataSource && i.entityName == entityName);
			if (found == null)
				throw Store.Fault("ObjectNotFound", "entity " + entityName + " has no instances on data source " + dataSource);
			return found;
		}

		/// <summary>
		/// Forgets what a deleted group could see.
		/// </summary>
		public static void RemoveGroup(string groupName)
		{
			GroupLevelAccessState state = Store.Section<GroupLevelAccessState>();
			lock (state)
				state.selections.RemoveAll(s => s.group.groupName == groupName);
		}

		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		[return: SoapElement("getAllInstancesReturn")]
		public string[] getAllInstances(GLA.WmDataSourcePk in0, string in1)
		{
			GroupLevelAccessState state = Store.Section<GroupLevelAccessState>();
			lock (state)
				return FindInstances(state, Name(in0), in1).fullkeys.ToArray();
		}

		/// <summary>
		/// What the group may see on the data source, or null when nothing was chosen for it.
		/// </summary>
		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		[return: SoapElement("getSelectedInstancesReturn")]
		public GLA.GroupLevelAccess getSelectedInstances(GLA.WmDataSourcePk in0, GLA.WmGroup in1)
		{
			string groupName = in1 == null ? null : in1.groupName;
			GroupLevelAccessState state = Store.Section<GroupLevelAccessState>();
			lock (state)
				return state.selections.Find(s => s.datasource.name == Name(in0) && s.group.groupName == groupName);
		}

		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		[return: SoapElement("getSelectedInstancesForAllReturn")]
		public GLA.GroupLevelAccess[] getSelectedInstancesForAll()
		{
			GroupLevelAccessState state = Store.Section<GroupLevelAccessState>();
			lock (state)
				return state.selections.ToArray();
		}

		/// <summary>
		/// Sets the instances the group may see on the data source (replacing what it had there).
		/// </summary>
		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		public void associateInstancesWithGroup(GLA.GroupLevelAccess in0)
		{
			string groupName = in0.group == null ? null : in0.group.groupName;
			if (!WmLdapApi.GroupExists(groupName))
				throw Store.Fault("ObjectNotFound", "group " + groupName + " does not exist");
			GroupLevelAccessState state = Store.Section<GroupLevelAccessState>();
			lock (state)
			{
				InstanceSet instances = FindInstances(state, Name(in0.datasource), in0.entityName);
				if (in0.fullkeys == null)
					in0.fullkeys = new string[0];
				foreach (string key in in0.fullkeys)
					if (!instances.fullkeys.Contains(key))
						throw Store.Fault("ObjectNotFound", "instance " + key + " of entity " + in0.entityName + " does not exist on data source " + instances.dataSource);
				state.selections.RemoveAll(s => s.datasource.name == instances.dataSource && s.group.groupName == groupName);
				state.selections.Add(in0);
			}
		}
	}
}
