// Stand-in for the product's enterprise server (not the real server): the LDAP security service
// (directory users, enterprise users, servers, systems, groups, roles and privileges).
using System.Collections.Generic;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using IxveMex.syvoVex.Editors_v4.WebServices.WmLdapApi;

namespace StubServer
{
	#region State

	/// <summary>
	/// The directory and the security set-up of the servers.
	/// </summary>
	public class LdapState
	{
		/// <summary>Directory entries (user id, names, password, administrator flag).</summary>
		public List<WmInetUser> inetUsers = new List<WmInetUser>();
		/// <summary>Enterprise users, each joined to a directory entry.</summary>
		public List<LdapUser> users = new List<LdapUser>();
		public List<WmSystem> systems = new List<WmSystem>();
		public List<WmServer> servers = new List<WmServer>();
		public List<WmGroup> groups = new List<WmGroup>();
		/// <summary>Privilege definitions; privilegeType is the key.</summary>
		public List<WmPrivilege> privileges = new List<WmPrivilege>();
		public List<LdapRole> roles = new List<LdapRole>();
		/// <summary>What each user holds on each server.</summary>
		public List<LdapUserServer> userServers = new List<LdapUserServer>();
		public bool rbacFeatureOn;
		public bool pritatroAEMS;
	}

	/// <summary>
	/// An enterprise user: its id and the id of its directory entry.
	/// </summary>
	public class LdapUser
	{
		public string userId;
		public string inetUserId;
	}

	/// <summary>
	/// A role with the names of its child roles and the types of its own privileges.
	/// </summary>
	public class LdapRole
	{
		public WmRole role;
		[XmlArrayItem("role")]
		public List<string> children = new List<string>();
		[XmlArrayItem("privilege")]
		public List<string> privileges = new List<string>();
	}

	/// <summary>
	/// A user's place on a server: its roles, groups and default group there.
	/// </summary>
	public class LdapUserServer
	{
		public string userId;
		public string server;
		public string defaultGroup;
		[XmlArrayItem("role")]
		public List<string> roles = new List<string>();
		[XmlArrayItem("group")]
		public List<string> groups = new List<string>();
	}

	#endregion

	/// <summary>
	/// The LDAP security service at /axis/services/WmLdapApi.
	/// </summary>
	[WebService(Namespace = WmLdapApi.Ns)]
	[SoapRpcService(RoutingStyle = SoapServiceRoutingStyle.RequestElement)]
	public class WmLdapApi : WebService
	{
		public const string Ns = "http://soap.ixvemex.com/service/ldap";

		#region Helpers (also used by the other services)

		/// <summary>
		/// True when the user id and password are those of a directory entry.
		/// </summary>
		public static bool CheckPassword(string userId, string password)
		{
			LdapState state = Store.Section<LdapState>();
			lock (state)
			{
				WmInetUser inetUser = state.inetUsers.Find(u => u.userId == userId);
				return inetUser != null && inetUser.password == password;
			}
		}

		/// <summary>
		/// Adds the server of a data source (and its system when new), unless the data source has
		/// one. The caller holds the state's lock.
		/// </summary>
		public static void AddServer(LdapState state, string dataSource, string hostName, bool enterpriseServer)
		{
			if (state.servers.Exists(s => s.dataSource == dataSource))
				return;
			if (!string.IsNullOrEmpty(hostName) && !state.systems.Exists(s => s.systemName == hostName))
			{
				WmSystem system = new WmSystem();
				system.systemName = hostName;
				system.ipHostNumber = hostName;
				state.systems.Add(system);
			}
			WmServer server = new WmServer();
			server.serverName = dataSource;
			server.dataSource = dataSource;
			server.system = hostName;
			server.enterpriseServer = enterpriseServer;
			server.serverType = enterpriseServer ? "Enterprise" : "Web";
			state.servers.Add(server);
		}

		/// <summary>
		/// Removes the server of a data source and every user's place on it. The caller holds the
		/// state's lock.
		/// </summary>
		public static void RemoveServer(LdapState state, string dataSource)
		{
			WmServer server = state.servers.Find(s => s.dataSource == dataSource);
			if (server == null)
				return;
			state.servers.Remove(server);
			state.userServers.RemoveAll(us => us.server == server.serverName);
		}

		/// <summary>
		/// Gives the directory user inetUserId (made an enterprise user when not yet one) a place
		/// on the server with the role and default group; for initializeSystem.
		/// </summary>
		public static void AssociateInetUser(string inetUserId, string serverName, string roleName, string groupName)
		{
			LdapState state = Store.Section<LdapState>();
			lock (state)
			{
				if (!state.inetUsers.Exists(u => u.userId == inetUserId))
					throw Store.Fault("ObjectNotFound", "directory user " + inetUserId + " does not exist");
				FindRole(state, roleName);
				FindGroup(state, groupName);
				LdapUser user = state.users.Find(u => u.inetUserId == inetUserId);
				if (user == null)
				{
					user = new LdapUser();
					user.userId = inetUserId;
					user.inetUserId = inetUserId;
					state.users.Add(user);
				}
				LdapUserServer place = state.userServers.Find(us => us.userId == user.userId && us.server == serverName);
				if (place == null)
				{
					place = new LdapUserServer();
					place.userId = user.userId;
					place.server = serverName;
					state.userServers.Add(place);
				}
				if (!place.roles.Contains(roleName))
					place.roles.Add(roleName);
				if (!place.groups.Contains(groupName))
					place.groups.Add(groupName);
				place.defaultGroup = groupName;
			}
		}

		/// <summary>
		/// Checks that the role and group exist (ObjectNotFound otherwise).
		/// </summary>
		public static void CheckRoleAndGroup(string roleName, string groupName)
		{
			LdapState state = Store.Section<LdapState>();
			lock (state)
			{
				FindRole(state, roleName);
				FindGroup(state, groupName);
			}
		}

		/// <summary>
		/// True when the group exists.
		/// </summary>
		public static bool GroupExists(string groupName)
		{
			LdapState state = Store.Section<LdapState>();
			lock (state)
				return state.groups.Exists(g => g.groupName == groupName);
		}

		private static string UserKey(WmUser user)
		{
			if (user == null)
				throw Store.Fault("InvalidValue", "no user given");
			if (!string.IsNullOrEmpty(user.userId))
				return user.userId;
			return user.inetUser == null ? "" : user.inetUser.userId;
		}

		private static LdapUser FindUser(LdapState state, WmUser user)
		{
			string key = UserKey(user);
			LdapUser found = state.users.Find(u => u.userId == key);
			if (found == null)
				throw Store.Fault("ObjectNotFound", "user " + key + " does not exist");
			return found;
		}

		private static WmServer FindServer(LdapState state, WmServer server)
		{
			string name = server == null ? null : server.serverName;
			WmServer found = state.servers.Find(s => s.serverName == name);
			if (found == null)
				throw Store.Fault("ObjectNotFound", "server " + name + " does not exist");
			return found;
		}

		private static WmGroup FindGroup(LdapState state, string groupName)
		{
			WmGroup found = state.groups.Find(g => g.groupName == groupName);
			if (found == null)
				throw Store.Fault("ObjectNotFound", "group " + groupName + " does not exist");
			return found;
		}

		private static LdapRole FindRole(LdapState state, string roleName)
		{
			LdapRole found = state.roles.Find(r => r.role.roleName == roleName);
			if (found == null)
				throw Store.Fault("ObjectNotFound", "role " + roleName + " does not exist");
			return found;
		}

		private static LdapUserServer FindPlace(LdapState state, LdapUser user, WmServer server)
		{
			LdapUserServer found = state.userServers.Find(us => us.userId == user.userId && us.server == server.serverName);
			if (found == null)
				throw Store.Fault("ObjectNotFound", "user " + user.userId + " is not on server " + server.serverName);
			return found;
		}

		private static WmUser ToWmUser(LdapState state, LdapUser user)
		{
			WmUser wmUser = new WmUser();
			wmUser.userId = user.userId;
			wmUser.inetUser = state.inetUsers.Find(u => u.userId == user.inetUserId);
			return wmUser;
		}

		private static WmUser[] ToWmUsers(LdapState state, IEnumerable<string> userIds)
		{
			List<WmUser> result = new List<WmUser>();
			foreach (string userId in userIds)
			{
				LdapUser user = state.users.Find(u => u.userId == userId);
				if (user != null)
					result.Add(ToWmUser(state, user));
			}
			return result.ToArray();
		}

		private static WmRole[] ToWmRoles(LdapState state, IEnumerable<string> roleNames)
		{
			List<WmRole> result = new List<WmRole>();
			foreach (string roleName in roleNames)
			{
				LdapRole role = state.roles.Find(r => r.role.roleName == roleName);
				if (role != null)
					result.Add(role.role);
			}
			return result.ToArray();
		}

		/// <summary>
		/// The role and every role below it.
		/// </summary>
		private static List<string> RoleClosure(LdapState state, string roleName)
		{
			List<string> closure = new List<string>();
			Queue<string> next = new Queue<string>();
			next.Enqueue(roleName);
			while (next.Count > 0)
			{
				string name = next.Dequeue();
				if (closure.Contains(name))
					continue;
				closure.Add(name);
				LdapRole role = state.roles.Find(r => r.role.roleName == name);
				if (role != null)
					foreach (string child in role.children)
						next.Enqueue(child);
			}
			return closure;
		}

		private static WmUserData ToUserData(LdapState state, LdapUserServer place)
		{
			List<string> privileges = new List<string>();
			foreach (string roleName in place.roles)
				foreach (string name in RoleClosure(state, roleName))
				{
					LdapRole role = state.roles.Find(r => r.role.roleName == name);
					if (role == null)
						continue;
					foreach (string privilege in role.privileges)
						if (!privileges.Contains(privilege))
							privileges.Add(privilege);
				}
			WmUserData data = new WmUserData();
			data.userId = place.userId;
			data.server = place.server;
			data.defaultGroup = place.defaultGroup;
			data.roles = place.roles.ToArray();
			data.groups = place.groups.ToArray();
			data.privileges = privileges.ToArray();
			return data;
		}

		/// <summary>
		/// Checks and sets a role's children and privileges from a hierarchy.
		/// </summary>
		private static void SetHierarchy(LdapState state, LdapRole role, WmRoleHierarchy hierarchy)
		{
			List<string> children = new List<string>();
			if (hierarchy.children != null)
				foreach (WmRole child in hierarchy.children)
				{
					FindRole(state, child.roleName);
					if (RoleClosure(state, child.roleName).Contains(role.role.roleName))
						throw Store.Fault("InvalidValue", "role " + child.roleName + " cannot be a child of role " + role.role.roleName);
					if (!children.Contains(child.roleName))
						children.Add(child.roleName);
				}
			List<string> privileges = new List<string>();
			if (hierarchy.privileges != null)
				foreach (WmPrivilege privilege in hierarchy.privileges)
				{
					if (!state.privileges.Exists(p => p.privilegeType == privilege.privilegeType))
						throw Store.Fault("ObjectNotFound", "privilege " + privilege.privilegeType + " does not exist");
					if (!privileges.Contains(privilege.privilegeType))
						privileges.Add(privilege.privilegeType);
				}
			role.children = children;
			role.privileges = privileges;
		}

		#endregion

		#region Users

		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		[return: SoapElement("authenticateUserReturn")]
		public bool authenticateUser(string in0, string in1)
		{
			return CheckPassword(in0, in1);
		}

		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		[return: SoapElement("getAdminUsersReturn")]
		public WmInetUser[] getAdminUsers()
		{
			LdapState state = Store.Section<LdapState>();
			lock (state)
				return state.inetUsers.FindAll(u => u.adminUser).ToArray();
		}

		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		[return: SoapElement("getInetUsersReturn")]
		public WmInetUser[] getInetUsers()
		{
			LdapState state = Store.Section<LdapState>();
			lock (state)
				return state.inetUsers.ToArray();
		}

		/// <summary>
		/// The enterprise user of a directory entry, or null when it has none.
		/// </summary>
		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		[return: SoapElement("getUserForInetUserReturn")]
		public WmUser getUserForInetUser(WmInetUser in0)
		{
			LdapState state = Store.Section<LdapState>();
			lock (state)
			{
				LdapUser user = state.users.Find(u => u.inetUserId == in0.userId);
				return user == null ? null : ToWmUser(state, user);
			}
		}

		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		[return: SoapElement("getUsersReturn")]
		public WmUser[] getUsers()
		{
			LdapState state = Store.Section<LdapState>();
			lock (state)
				return ToWmUsers(state, state.users.ConvertAll(u => u.userId));
		}

		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		[return: SoapElement("getUsersByServerReturn")]
		public WmUser[] getUsersByServer(WmServer in0)
		{
			LdapState state = Store.Section<LdapState>();
			lock (state)
			{
				WmServer server = FindServer(state, in0);
				return ToWmUsers(state, state.userServers.FindAll(us => us.server == server.serverName).ConvertAll(us => us.userId));
			}
		}

		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		[return: SoapElement("getUsersByServerAndGroupReturn")]
		public WmUser[] getUsersByServerAndGroup(WmServer in0, WmGroup in1)
		{
			LdapState state = Store.Section<LdapState>();
			lock (state)
			{
				WmServer server = FindServer(state, in0);
				WmGroup group = FindGroup(state, in1.groupName);
				return ToWmUsers(state, state.userServers.FindAll(us => us.server == server.serverName && us.groups.Contains(group.groupName)).ConvertAll(us => us.userId));
			}
		}

		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		[return: SoapElement("getUsersByServerAndRoleReturn")]
		public WmUser[] getUsersByServerAndRole(WmServer in0, WmRole in1)
		{
			LdapState state = Store.Section<LdapState>();
			lock (state)
			{
				WmServer server = FindServer(state, in0);
				LdapRole role = FindRole(state, in1.roleName);
				return ToWmUsers(state, state.userServers.FindAll(us => us.server == server.serverName && us.roles.Contains(role.role.roleName)).ConvertAll(us => us.userId));
			}
		}

		/// <summary>
		/// Makes an enterprise user; its directory entry is added too when it is not there yet.
		/// </summary>
		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		public void addUser(WmUser in0)
		{
			LdapState state = Store.Section<LdapState>();
			lock (state)
			{
				string userId = UserKey(in0);
				if (string.IsNullOrEmpty(userId) || in0.inetUser == null || string.IsNullOrEmpty(in0.inetUser.userId))
					throw Store.Fault("LDAPValidation", "a user needs a user id");
				if (state.users.Exists(u => u.userId == userId))
					throw Store.Fault("DuplicateObject", "user " + userId + " already exists");
				if (!state.inetUsers.Exists(u => u.userId == in0.inetUser.userId))
				{
					if (string.IsNullOrEmpty(in0.inetUser.password))
						throw Store.Fault("LDAPValidation", "directory user " + in0.inetUser.userId + " needs a password");
					state.inetUsers.Add(in0.inetUser);
				}
				LdapUser user = new LdapUser();
				user.userId = userId;
				user.inetUserId = in0.inetUser.userId;
				state.users.Add(user);
			}
		}

		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		[return: SoapElement("getUserDataReturn")]
		public WmUserData[] getUserData(WmUser in0)
		{
			LdapState state = Store.Section<LdapState>();
			lock (state)
			{
				LdapUser user = FindUser(state, in0);
				return state.userServers.FindAll(us => us.userId == user.userId).ConvertAll(us => ToUserData(state, us)).ToArray();
			}
		}

		/// <summary>
		/// What the user holds on the server, or null when the user is not on it.
		/// </summary>
		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		[return: SoapElement("getUserDataByServerReturn")]
		public WmUserData getUserDataByServer(WmUser in0, WmServer in1)
		{
			LdapState state = Store.Section<LdapState>();
			lock (state)
			{
				LdapUser user = FindUser(state, in0);
				WmServer server = FindServer(state, in1);
				LdapUserServer place = state.userServers.Find(us => us.userId == user.userId && us.server == server.serverName);
				return place == null ? null : ToUserData(state, place);
			}
		}

		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		public void createServerUserAssociation(WmServer in0, WmUser in1, WmRole in2, WmGroup in3)
		{
			LdapState state = Store.Section<LdapState>();
			lock (state)
			{
				WmServer server = FindServer(state, in0);
				LdapUser user = FindUser(state, in1);
				LdapRole role = FindRole(state, in2 == null ? null : in2.roleName);
				WmGroup group = FindGroup(state, in3 == null ? null : in3.groupName);
				if (state.userServers.Exists(us => us.userId == user.userId && us.server == server.serverName))
					throw Store.Fault("DuplicateObject", "user " + user.userId + " is already on server " + server.serverName);
				LdapUserServer place = new LdapUserServer();
				place.userId = user.userId;
				place.server = server.serverName;
				place.roles.Add(role.role.roleName);
				place.groups.Add(group.groupName);
				place.defaultGroup = group.groupName;
				state.userServers.Add(place);
			}
		}

		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		public void deleteServerUserAssociation(WmServer in0, WmUser in1)
		{
			LdapState state = Store.Section<LdapState>();
			lock (state)
			{
				WmServer server = FindServer(state, in0);
				LdapUser user = FindUser(state, in1);
				state.userServers.Remove(FindPlace(state, user, server));
			}
		}

		/// <summary>
		/// Makes one of the user's groups on the server its default group.
		/// </summary>
		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		public void updateDefaultGroup(WmUser in0, WmServer in1, WmGroup in2)
		{
			LdapState state = Store.Section<LdapState>();
			lock (state)
			{
				LdapUserServer place = FindPlace(state, FindUser(state, in0), FindServer(state, in1));
				WmGroup group = FindGroup(state, in2 == null ? null : in2.groupName);
				if (!place.groups.Contains(group.groupName))
					throw Store.Fault("ObjectNotFound", "user " + place.userId + " is not in group " + group.groupName + " on server " + place.server);
				place.defaultGroup = group.groupName;
			}
		}

		#endregion

		#region Servers and systems

		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		[return: SoapElement("getServersReturn")]
		public WmServer[] getServers()
		{
			LdapState state = Store.Section<LdapState>();
			lock (state)
				return state.servers.ToArray();
		}

		/// <summary>
		/// The server of a data source, or null when the data source has none.
		/// </summary>
		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		[return: SoapElement("getServerByDataSourceReturn")]
		public WmServer getServerByDataSource(string in0)
		{
			LdapState state = Store.Section<LdapState>();
			lock (state)
				return state.servers.Find(s => s.dataSource == in0);
		}

		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		[return: SoapElement("getSystemsReturn")]
		public WmSystem[] getSystems()
		{
			LdapState state = Store.Section<LdapState>();
			lock (state)
				return state.systems.ToArray();
		}

		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		[return: SoapElement("isRbacFeatureOnReturn")]
		public bool isRbacFeatureOn()
		{
			LdapState state = Store.Section<LdapState>();
			lock (state)
				return state.rbacFeatureOn;
		}

		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		[return: SoapElement("isPritatroAEMSReturn")]
		public bool isPritatroAEMS()
		{
			LdapState state = Store.Section<LdapState>();
			lock (state)
				return state.pritatroAEMS;
		}

		#endregion

		#region Groups

		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		[return: SoapElement("getGroupsReturn")]
		public WmGroup[] getGroups()
		{
			LdapState state = Store.Section<LdapState>();
			lock (state)
				return state.groups.ToArray();
		}

		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		[return: SoapElement("getGroupsByServerAndUserReturn")]
		public WmGroup[] getGroupsByServerAndUser(WmServer in0, WmUser in1)
		{
			LdapState state = Store.Section<LdapState>();
			lock (state)
			{
				LdapUserServer place = FindPlace(state, FindUser(state, in1), FindServer(state, in0));
				return state.groups.FindAll(g => place.groups.Contains(g.groupName)).ToArray();
			}
		}

		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		public void addGroup(WmGroup in0)
		{
			LdapState state = Store.Section<LdapState>();
			lock (state)
			{
				if (string.IsNullOrEmpty(in0.groupName))
					throw Store.Fault("InvalidValue", "a group needs a name");
				if (state.groups.Exists(g => g.groupName == in0.groupName))
					throw Store.Fault("DuplicateObject", "group " + in0.groupName + " already exists");
				WmGroup group = new WmGroup();
				group.groupName = in0.groupName;
				state.groups.Add(group);
			}
		}

		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		public void deleteGroup(WmGroup in0)
		{
			LdapState state = Store.Section<LdapState>();
			lock (state)
			{
				WmGroup group = FindGroup(state, in0.groupName);
				if (group.systemDefined)
					throw Store.Fault("SystemDefined", "group " + group.groupName + " is system defined");
				state.groups.Remove(group);
				foreach (LdapUserServer place in state.userServers)
				{
					place.groups.Remove(group.groupName);
					if (place.defaultGroup == group.groupName)
						place.defaultGroup = place.groups.Count > 0 ? place.groups[0] : null;
				}
			}
			GroupLevelAccessManager.RemoveGroup(in0.groupName);
		}

		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		public void assignGroup(WmUser in0, WmServer in1, WmGroup in2)
		{
			LdapState state = Store.Section<LdapState>();
			lock (state)
			{
				LdapUserServer place = FindPlace(state, FindUser(state, in0), FindServer(state, in1));
				WmGroup group = FindGroup(state, in2 == null ? null : in2.groupName);
				if (place.groups.Contains(group.groupName))
					throw Store.Fault("DuplicateObject", "user " + place.userId + " is already in group " + group.groupName + " on server " + place.server);
				place.groups.Add(group.groupName);
			}
		}

		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		public void unassignGroup(WmUser in0, WmServer in1, WmGroup in2)
		{
			LdapState state = Store.Section<LdapState>();
			lock (state)
			{
				LdapUserServer place = FindPlace(state, FindUser(state, in0), FindServer(state, in1));
				string groupName = in2 == null ? null : in2.groupName;
				if (!place.groups.Remove(groupName))
					throw Store.Fault("ObjectNotFound", "user " + place.userId + " is not in group " + groupName + " on server " + place.server);
				if (place.defaultGroup == groupName)
					place.defaultGroup = place.groups.Count > 0 ? place.groups[0] : null;
			}
		}

		#endregion

		#region Roles and privileges

		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		[return: SoapElement("getRolesReturn")]
		public WmRole[] getRoles()
		{
			LdapState state = Store.Section<LdapState>();
			lock (state)
				return state.roles.ConvertAll(r => r.role).ToArray();
		}

		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		[return: SoapElement("getRolesByServerAndUserReturn")]
		public WmRole[] getRolesByServerAndUser(WmServer in0, WmUser in1)
		{
			LdapState state = Store.Section<LdapState>();
			lock (state)
			{
				LdapUserServer place = FindPlace(state, FindUser(state, in1), FindServer(state, in0));
				return ToWmRoles(state, place.roles);
			}
		}

		/// <summary>
		/// The roles that may become children of the role: not itself, not one of its children,
		/// not one that has it below (no cycles).
		/// </summary>
		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		[return: SoapElement("getPossibleChildRolesReturn")]
		public WmRole[] getPossibleChildRoles(WmRole in0)
		{
			LdapState state = Store.Section<LdapState>();
			lock (state)
			{
				LdapRole role = FindRole(state, in0.roleName);
				List<string> names = new List<string>();
				foreach (LdapRole other in state.roles)
					if (!role.children.Contains(other.role.roleName) && !RoleClosure(state, other.role.roleName).Contains(role.role.roleName))
						names.Add(other.role.roleName);
				return ToWmRoles(state, names);
			}
		}

		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		[return: SoapElement("getRoleHierarchyReturn")]
		public WmRoleHierarchy getRoleHierarchy(WmRole in0)
		{
			LdapState state = Store.Section<LdapState>();
			lock (state)
			{
				LdapRole role = FindRole(state, in0.roleName);
				WmRoleHierarchy hierarchy = new WmRoleHierarchy();
				hierarchy.parent = role.role;
				hierarchy.children = ToWmRoles(state, role.children);
				hierarchy.privileges = state.privileges.FindAll(p => role.privileges.Contains(p.privilegeType)).ToArray();
				return hierarchy;
			}
		}

		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		public void addRole(WmRoleHierarchy in0)
		{
			LdapState state = Store.Section<LdapState>();
			lock (state)
			{
				if (in0.parent == null || string.IsNullOrEmpty(in0.parent.roleName))
					throw Store.Fault("InvalidValue", "a role needs a name");
				if (state.roles.Exists(r => r.role.roleName == in0.parent.roleName))
					throw Store.Fault("DuplicateObject", "role " + in0.parent.roleName + " already exists");
				LdapRole role = new LdapRole();
				role.role = in0.parent;
				role.role.systemDefined = false;
				SetHierarchy(state, role, in0);
				state.roles.Add(role);
			}
		}

		/// <summary>
		/// Replaces the role's children and privileges with those of the hierarchy.
		/// </summary>
		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		public void modifyRole(WmRoleHierarchy in0)
		{
			LdapState state = Store.Section<LdapState>();
			lock (state)
			{
				LdapRole role = FindRole(state, in0.parent == null ? null : in0.parent.roleName);
				if (role.role.systemDefined)
					throw Store.Fault("SystemDefined", "role " + role.role.roleName + " is system defined");
				SetHierarchy(state, role, in0);
			}
		}

		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		public void deleteRole(WmRole in0)
		{
			LdapState state = Store.Section<LdapState>();
			lock (state)
			{
				LdapRole role = FindRole(state, in0.roleName);
				if (role.role.systemDefined)
					throw Store.Fault("SystemDefined", "role " + role.role.roleName + " is system defined");
				state.roles.Remove(role);
				foreach (LdapRole other in state.roles)
					other.children.Remove(role.role.roleName);
				foreach (LdapUserServer place in state.userServers)
					place.roles.Remove(role.role.roleName);
			}
		}

		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		public void assignRole(WmUser in0, WmServer in1, WmRole in2)
		{
			LdapState state = Store.Section<LdapState>();
			lock (state)
			{
				LdapUserServer place = FindPlace(state, FindUser(state, in0), FindServer(state, in1));
				LdapRole role = FindRole(state, in2 == null ? null : in2.roleName);
				if (place.roles.Contains(role.role.roleName))
					throw Store.Fault("DuplicateObject", "user " + place.userId + " already has role " + role.role.roleName + " on server " + place.server);
				place.roles.Add(role.role.roleName);
			}
		}

		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		public void unassignRole(WmUser in0, WmServer in1, WmRole in2)
		{
			LdapState state = Store.Section<LdapState>();
			lock (state)
			{
				LdapUserServer place = FindPlace(state, FindUser(state, in0), FindServer(state, in1));
				string roleName = in2 == null ? null : in2.roleName;
				if (!place.roles.Remove(roleName))
					throw Store.Fault("ObjectNotFound", "user " + place.userId + " has no role " + roleName + " on server " + place.server);
			}
		}

		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		[return: SoapElement("getPrivilegesReturn")]
		public WmPrivilege[] getPrivileges()
		{
			LdapState state = Store.Section<LdapState>();
			lock (state)
				return state.privileges.ToArray();
		}

		#endregion
	}
}
