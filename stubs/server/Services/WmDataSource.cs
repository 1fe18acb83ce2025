// Stand-in for the product's enterprise server (not the real server): the data-source service
// (global and local data sources, server set-up and upgrade, agent types, data-source agents and
// agent statistics).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using IxveMex.syvoVex.Editors_v4.WebServices.WmDataSource;
using AA = IxveMex.syvoVex.Editors_v4.WebServices.WmAgentActivity;

namespace StubServer
{
	#region State

	/// <summary>
	/// The data sources and agents of the server.
	/// </summary>
	public class DataSourceState
	{
		/// <summary>
		/// Every data source known globally. configuredOnEnterpriseServer marks those set up on
		/// this server (the local ones), local the server's own data source, enterpriseServer
		/// the enterprise server's data source; deleted marks a local one taken off this server.
		/// </summary>
		public List<WmDataSourceValue> dataSources = new List<WmDataSourceValue>();
		public List<WmAgentType> agentTypes = new List<WmAgentType>();
		public List<WmAgentDataSource> agentDataSources = new List<WmAgentDataSource>();
		/// <summary>
		/// The release the configuration was last set up for; an upgrade is needed while it
		/// differs from the release number of the metadata.
		/// </summary>
		public string configurationVersion;
	}

	#endregion

	/// <summary>
	/// The data-source service at /axis/services/WmDataSource.
	/// </summary>
	[WebService(Namespace = WmDataSource.Ns)]
	[SoapRpcService(RoutingStyle = SoapServiceRoutingStyle.RequestElement)]
	public class WmDataSource : WebService
	{
		public const string Ns = "http://soap.ixvemex.com/service/datasource";

		#region Helpers

		private static string Name(WmDataSourcePk pk)
		{
			return pk == null ? null : pk.name;
		}

		private static WmDataSourceValue Find(DataSourceState state, string name)
		{
			WmDataSourceValue found = state.dataSources.Find(d => d.name == name);
			if (found == null)
				throw Store.Fault("ObjectNotFound", "data source " + name + " does not exist");
			return found;
		}

		private static WmDataSourceValue FindLocal(DataSourceState state, string name)
		{
			WmDataSourceValue found = Find(state, name);
			if (!found.configuredOnEnterpriseServer)
				throw Store.Fault("ObjectNotFound", "data source " + name + " is not configured on this server");
			return found;
		}

		/// <summary>
		/// Takes the values of a data source from the caller's copy; the flags that tell where it
		/// is configured stay the server's.
		/// </summary>
		private static WmDataSourceValue Merge(WmDataSourceValue stored, WmDataSourceValue given, bool takeDeleted)
		{
			given.name = stored.name;
			given.dataSourcePk = new WmDataSourcePk();
			given.dataSourcePk.name = stored.name;
			given.configuredOnEnterpriseServer = stored.configuredOnEnterpriseServer;
			given.local = stored.local;
			given.enterpriseServer = stored.enterpriseServer;
			if (!takeDeleted)
				given.deleted = stored.deleted;
			given.modifyTime = DateTime.Now;
			return given;
		}

		private static void Replace(DataSourceState state, WmDataSourceValue stored, WmDataSourceValue next)
		{
			state.dataSources[state.dataSources.IndexOf(stored)] = next;
		}

		#endregion

		#region Server set-up and upgrade

		/// <summary>
		/// True once the server's own enterprise data source is configured on it.
		/// </summary>
		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		[return: SoapElement("isDSConfiguredReturn")]
		public bool isDSConfigured()
		{
			DataSourceState state = Store.Section<DataSourceState>();
			lock (state)
				return state.dataSources.Exists(d => d.local && d.enterpriseServer && d.configuredOnEnterpriseServer && !d.deleted);
		}

		/// <summary>
		/// Sets up a new server: its own data source, its server and system in the directory, and
		/// the named directory user on it with the named role and default group.
		/// </summary>
		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		public void initializeSystem(WmSystemDataSource in0)
		{
			if (string.IsNullOrEmpty(in0.name))
				throw Store.Fault("InvalidValue", "the server needs a name");
			WmLdapApi.CheckRoleAndGroup(in0.roleName, in0.defaultGroup);
			DataSourceState state = Store.Section<DataSourceState>();
			lock (state)
			{
				if (state.dataSources.Exists(d => d.local && d.configuredOnEnterpriseServer))
					throw Store.Fault("DuplicateObject", "the server is already configured");
				if (state.dataSources.Exists(d => d.name == in0.name))
					throw Store.Fault("DuplicateObject", "data source " + in0.name + " already exists");
				WmDataSourceValue ds = new WmDataSourceValue();
				ds.name = in0.name;
				ds.dataSourcePk = new WmDataSourcePk();
				ds.dataSourcePk.name = in0.name;
				ds.description = in0.description;
				ds.hostName = in0.hostName;
				ds.fxDsPort = in0.fxDsPort;
				ds.wmpmAdminPort = in0.wmpmAdminPort;
				ds.active = true;
				ds.local = true;
				ds.enterpriseServer = true;
				ds.configuredOnEnterpriseServer = true;
				ds.maxFetchHours = 24;
				ds.modifyTime = DateTime.Now;
				state.dataSources.Add(ds);
			}
			LdapState ldap = Store.Section<LdapState>();
			lock (ldap)
				WmLdapApi.AddServer(ldap, in0.name, in0.hostName, true);
			WmLdapApi.AssociateInetUser(in0.inetUserId, in0.name, in0.roleName, in0.defaultGroup);
		}

		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		[return: SoapElement("isUpgradeNeededReturn")]
		public bool isUpgradeNeeded()
		{
			string release = WmMetaData.ReleaseNumber();
			DataSourceState state = Store.Section<DataSourceState>();
			lock (state)
				return state.configurationVersion != release;
		}

		/// <summary>
		/// Brings the configuration to the current release.
		/// </summary>
		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		public void upgradeServer()
		{
			string release = WmMetaData.ReleaseNumber();
			DataSourceState state = Store.Section<DataSourceState>();
			lock (state)
				state.configurationVersion = release;
		}

		#endregion

		#region Data sources

		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		[return: SoapElement("getAllDataSourcesReturn")]
		public WmDataSourceValue[] getAllDataSources()
		{
			DataSourceState state = Store.Section<DataSourceState>();
			lock (state)
				return state.dataSources.ToArray();
		}

		/// <summary>
		/// The data sources configured on this server (deleted ones included, flagged).
		/// </summary>
		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		[return: SoapElement("getAllDataSourcesLocalReturn")]
		public WmDataSourceValue[] getAllDataSourcesLocal()
		{
			DataSourceState state = Store.Section<DataSourceState>();
			lock (state)
				return state.dataSources.FindAll(d => d.configuredOnEnterpriseServer).ToArray();
		}

		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		[return: SoapElement("getDataSourceGlobalReturn")]
		public WmDataSourceValue getDataSourceGlobal(WmDataSourcePk in0)
		{
			DataSourceState state = Store.Section<DataSourceState>();
			lock (state)
				return Find(state, Name(in0));
		}

		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		[return: SoapElement("getDataSourceLocalReturn")]
		public WmDataSourceValue getDataSourceLocal(WmDataSourcePk in0)
		{
			DataSourceState state = Store.Section<DataSourceState>();
			lock (state)
				return FindLocal(state, Name(in0));
		}

		/// <summary>
		/// Adds a data source to the directory (not yet configured on this server), with its
		/// server.
		/// </summary>
		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		[return: SoapElement("createDataSourceGlobalReturn")]
		public WmDataSourceValue createDataSourceGlobal(WmDataSourceValue in0)
		{
			if (string.IsNullOrEmpty(in0.name))
				throw Store.Fault("InvalidValue", "a data source needs a name");
			DataSourceState state = Store.Section<DataSourceState>();
			lock (state)
			{
				if (state.dataSources.Exists(d => d.name == in0.name))
					throw Store.Fault("DuplicateObject", "data source " + in0.name + " already exists");
				in0.dataSourcePk = new WmDataSourcePk();
				in0.dataSourcePk.name = in0.name;
				in0.configuredOnEnterpriseServer = false;
				in0.local = false;
				in0.enterpriseServer = false;
				in0.deleted = false;
				in0.modifyTime = DateTime.Now;
				state.dataSources.Add(in0);
			}
			LdapState ldap = Store.Section<LdapState>();
			lock (ldap)
				WmLdapApi.AddServer(ldap, in0.name, in0.hostName, false);
			return in0;
		}

		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		[return: SoapElement("updateDataSourceGlobalReturn")]
		public WmDataSourceValue updateDataSourceGlobal(WmDataSourceValue in0)
		{
			DataSourceState state = Store.Section<DataSourceState>();
			lock (state)
			{
				WmDataSourceValue stored = Find(state, in0.name);
				WmDataSourceValue next = Merge(stored, in0, false);
				Replace(state, stored, next);
				return next;
			}
		}

		/// <summary>
		/// Removes a data source from the directory, with its server and the users' places on it.
		/// </summary>
		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		public void deleteDataSourceGlobal(WmDataSourcePk in0)
		{
			DataSourceState state = Store.Section<DataSourceState>();
			lock (state)
			{
				WmDataSourceValue stored = Find(state, Name(in0));
				if (stored.local)
					throw Store.Fault("SystemDefined", "data source " + stored.name + " is the server's own");
				state.dataSources.Remove(stored);
				state.agentDataSources.RemoveAll(a => a.dataSourceName == stored.name);
			}
			LdapState ldap = Store.Section<LdapState>();
			lock (ldap)
				WmLdapApi.RemoveServer(ldap, Name(in0));
		}

		/// <summary>
		/// Configures a data source of the directory on this server (again, when it was deleted
		/// here).
		/// </summary>
		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		[return: SoapElement("createDataSourceLocalReturn")]
		public WmDataSourceValue createDataSourceLocal(WmDataSourceValue in0)
		{
			DataSourceState state = Store.Section<DataSourceState>();
			lock (state)
			{
				WmDataSourceValue stored = Find(state, in0.name);
				if (stored.configuredOnEnterpriseServer && !stored.deleted)
					throw Store.Fault("DuplicateObject", "data source " + stored.name + " is already configured on this server");
				WmDataSourceValue next = Merge(stored, in0, false);
				next.configuredOnEnterpriseServer = true;
				next.deleted = false;
				Replace(state, stored, next);
				return next;
			}
		}

		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		[return: SoapElement("updateDataSourceLocalReturn")]
		public WmDataSourceValue updateDataSourceLocal(WmDataSourceValue in0)
		{
			DataSourceState state = Store.Section<DataSourceState>();
			lock (state)
			{
				WmDataSourceValue stored = FindLocal(state, in0.name);
				WmDataSourceValue next = Merge(stored, in0, true);
				Replace(state, stored, next);
				return next;
			}
		}

		/// <summary>
		/// Takes a data source off this server: it stays, marked deleted and inactive.
		/// </summary>
		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		public void deleteDataSourceLocal(WmDataSourcePk in0)
		{
			DataSourceState state = Store.Section<DataSourceState>();
			lock (state)
			{
				WmDataSourceValue stored = FindLocal(state, Name(in0));
				if (stored.local)
					throw Store.Fault("SystemDefined", "data source " + stored.name + " is the server's own");
				if (stored.deleted)
					throw Store.Fault("ObjectNotFound", "data source " + stored.name + " is already deleted");
				stored.deleted = true;
				stored.active = false;
				stored.modifyTime = DateTime.Now;
			}
		}

		#endregion

		#region Agents

		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		[return: SoapElement("getAllAgentTypesReturn")]
		public WmAgentType[] getAllAgentTypes()
		{
			DataSourceState state = Store.Section<DataSourceState>();
			lock (state)
				return state.agentTypes.ToArray();
		}

		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		[return: SoapElement("updateAgentTypeReturn")]
		public WmAgentType updateAgentType(WmAgentType in0)
		{
			DataSourceState state = Store.Section<DataSourceState>();
			lock (state)
			{
				int index = state.agentTypes.FindIndex(a => a.name == in0.name);
				if (index < 0)
					throw Store.Fault("ObjectNotFound", "agent type " + in0.name + " does not exist");
				state.agentTypes[index] = in0;
				return in0;
			}
		}

		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		[return: SoapElement("getAllAgentDataSourcesReturn")]
		public WmAgentDataSource[] getAllAgentDataSources()
		{
			DataSourceState state = Store.Section<DataSourceState>();
			lock (state)
				return state.agentDataSources.ToArray();
		}

		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		[return: SoapElement("updateAgentDataSourceReturn")]
		public WmAgentDataSource updateAgentDataSource(WmAgentDataSource in0)
		{
			DataSourceState state = Store.Section<DataSourceState>();
			lock (state)
			{
				int index = state.agentDataSources.FindIndex(a => a.dataSourceName == in0.dataSourceName && a.agentName == in0.agentName);
				if (index < 0)
					throw Store.Fault("ObjectNotFound", "agent " + in0.agentName + " of data source " + in0.dataSourceName + " does not exist");
				state.agentDataSources[index] = in0;
				return in0;
			}
		}

		/// <summary>
		/// For each data-source agent, its activities of the last in0 hours: runs ended then, by
		/// final state, and those running now.
		/// </summary>
		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		[return: SoapElement("getAgentStatsReturn")]
		public WmAgentStatsValue[] getAgentStats(int in0)
		{
			List<WmAgentDataSource> agents;
			DataSourceState state = Store.Section<DataSourceState>();
			lock (state)
				agents = new List<WmAgentDataSource>(state.agentDataSources);

			AA.WmPastAgentActivity[] past;
			AA.WmCurrentAgentActivity[] current;
			WmAgentActivity.Snapshot(out current, out past);

			string[] endStates = new string[] { WmAgentActivity.Completed, WmAgentActivity.Failed, WmAgentActivity.Cancelled };
			DateTime since = DateTime.Now.AddHours(-in0);
			List<WmAgentStats> rows = new List<WmAgentStats>();
			foreach (WmAgentDataSource agent in agents)
			{
				int[] counts = new int[endStates.Length];
				int ended = 0;
				foreach (AA.WmPastAgentActivity activity in past)
				{
					DateTime end;
					if (activity.agentType != agent.agentName || activity.dataSource != agent.dataSourceName
						|| !DateTime.TryParseExact(activity.endTime, WmAgentActivity.TimeFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out end)
						|| end < since)
						continue;
					ended++;
					int index = Array.IndexOf(endStates, activity.state);
					if (index >= 0)
						counts[index]++;
				}
				int running = Array.FindAll(current, a => a.agentType == agent.agentName && a.dataSource == agent.dataSourceName && a.state == WmAgentActivity.Running).Length;

				WmAgentStats row = new WmAgentStats();
				row.agentName = agent.agentName;
				row.dataSourceName = agent.dataSourceName;
				row.data = new string[] { ended.ToString(), counts[0].ToString(), counts[1].ToString(), counts[2].ToString(), running.ToString() };
				rows.Add(row);
			}

			WmAgentStatsValue value = new WmAgentStatsValue();
			value.statsType = "Activities of the last " + in0 + " hours";
			value.colKeys = new string[] { "Ended", WmAgentActivity.Completed, WmAgentActivity.Failed, WmAgentActivity.Cancelled, WmAgentActivity.Running };
			value.agentStats = rows.ToArray();
			return new WmAgentStatsValue[] { value };
		}

		#endregion
	}
}
