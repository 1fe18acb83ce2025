/*
 * Wraps a web service session proxy for an LDAP-backed store of users, groups, roles, privileges,
 * servers and systems, and converts its arrays into the local CUser, CGroup, CRole, CPrivilege,
 * CWmServer and CSystem wrappers. Almost every service call first clears _lastEMSS_Error, then
 * logs and stores any exception instead of throwing, so callers check LastServerCallError after
 * each call to tell an empty result from a failed one. The "Available" methods compute a set
 * difference: they put the selected items in a Hashtable keyed by name, then keep every candidate
 * whose name is absent. Role and privilege edits are read-modify-write: the whole role hierarchy
 * is fetched, its arrays are rebuilt, and it is sent back with modifyRole. The XML methods export
 * and import roles, groups and users on top of these calls, and raise ProgressStatus and
 * TransmitError so that one bad item is reported without stopping the run.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Collections;
using IxveMex.syvoVex.Common;
using IxveMex.syvoVex.Editors_v4.WebServices;
using WmLdapApi = IxveMex.syvoVex.Editors_v4.WebServices.WmLdapApi;

namespace IxveMex.syvoVex.Editors_v4
{
	/// <summary>
	/// Builds on CBaseServiceAPI, which supplies _server (URLs, credentials, privileges, data
	/// sources), _className, the refresh flags and the _lastEMSS_Error slot that every method here
	/// resets and fills.
	/// </summary>
	public class CSecurity : CBaseServiceAPI
	{
		#region Event handling
		// Event declarations/definitions/Accessors
		// Event delegates 								
		public delegate void TransmitErrorHandler(object sender, CTransmitErrorEventArgs e);
		public delegate void ProgressStatusHandler(object sender, CTransmitProgressEventArgs e);
		// Events 
		public event TransmitErrorHandler TransmitError;
		// Event Accessors 
		public event ProgressStatusHandler ProgressStatus;
		#endregion

		#region CSecurity Data
		/// <summary>
		/// Service proxy that every server call in this class goes through; the constructor sets it
		/// up from the server settings. It is public, so callers can also reach the service
		/// directly.
		/// </summary>
		public WmLdapApiSessionService _LASS;
		/// <summary>
		/// Privilege cache filled lazily by GetPrivileges and emptied by ClearCache. An empty list
		/// means "not loaded", so a server that returns no privileges is asked again on every call.
		/// </summary>
		private ArrayList _alAllPrivileges = new ArrayList();
		/// <summary>
		/// Single-entry cache for GetUserDataByServer: it holds the data last fetched, and the
		/// userId and server fields on it serve as the cache key.
		/// </summary>
		private WmLdapApi.WmUserData _wmud = new WmLdapApi.WmUserData();
		#endregion

		#region Constructor / Destructor

		/// <summary>
		/// Points the proxy at the security service URL and reuses the server's network
		/// credentials, so the same identity is used here as for the other service APIs.
		/// </summary>
		public CSecurity(CEServer Server)
			: base(Server)
		{
			_className = this.GetType().Name;
			_LASS = new WmLdapApiSessionService();
			_LASS.Url = _server.SecurityServiceURL;
			// The value is 900000. If it is in milliseconds, as for .NET web service proxies, long
			// LDAP listings get 15 minutes before the call fails.
			_LASS.Timeout = 900000;
			_LASS.Credentials = _server.NetworkCredentials;
			// With PreAuthenticate set, the credentials go out with the first request instead of
			// only after the server answers with an authentication challenge.
			_LASS.PreAuthenticate = true;
		}

		public override void Dispose()
		{
			base.Dispose();
		}
		#endregion

		#region Private Methods
		#endregion

		#region Public Overloaded Methods

		/// <summary>
		/// Blocks the calling thread for as long as _autoRefresh stays true, calling
		/// CheckRefreshState on each pass. Something else must clear the flag for this method to
		/// return.
		/// </summary>
		protected override void RefreshCache()
		{
			while (_autoRefresh)
			{
				CheckRefreshState();
			}
		}

		/// <summary>
		/// After this call, the next GetPrivileges goes back to the service. OnDataCacheReset then
		/// lets listeners know that cached data is gone.
		/// </summary>
		public override void ClearCache()
		{
			_alAllPrivileges.Clear();
			OnDataCacheReset();
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Decides access from the member's custom attributes. Any one PEASecurityAttribute that
		/// matches the server type and a held privilege grants access. Any one PEAVersionAttribute
		/// for ClientV4 satisfies the version check. A member with no attributes, or a null member,
		/// is allowed. Example: one security attribute that fails and one that passes, plus a
		/// version attribute for another editor, gives false because the version check fails.
		/// </summary>
		public bool CanAccess(System.Reflection.MemberInfo mi)
		{
			bool canAccess = false;
			bool hasSecurityAttribute = false;
			bool hasVersionAttribute = false;
			bool isCorrectVersion = false;

			if (mi != null)
			{
				Attribute[] attributes;

				attributes = Attribute.GetCustomAttributes(mi);

				foreach (Attribute attr in attributes)
				{
					if (attr is PEASecurityAttribute)
					{
						PEASecurityAttribute sa;

						sa = (PEASecurityAttribute)attr;
						hasSecurityAttribute = true;
						if (IsServerTypeCorrect(sa) && UserHasPrivilege(sa))
							canAccess = true;

					}
					if (attr is PEAVersionAttribute)
					{
						PEAVersionAttribute va;

						va = (PEAVersionAttribute)attr;
						hasVersionAttribute = true;
						if (va.editorVersion == Constants.AppEditors.ClientV4)
							isCorrectVersion = true;
					}
				}
			}

			// Only the security outcome is checked here. When it passes, the result depends only
			// on whether a version attribute was seen and, if so, whether it matched.
			if (!hasSecurityAttribute || (hasSecurityAttribute && canAccess == true))
			{
				if (hasVersionAttribute)
				{
					if (hasVersionAttribute)
						return isCorrectVersion;
					else
						return false;
				}
				else
					return true;
			}

			return false;
		}

		public bool IsServerTypeCorrect(PEASecurityAttribute sa)
		{
			// && binds tighter than ||. So the result is true when the attribute allows enterprise
			// and this is an enterprise server, or when it allows web and this is a web server.
			return (sa.ProspectEnterprise && _server.Data.IsEnterpriseServer || sa.ProspectWeb && _server.Data.IsWebServer);
		}

		/// <summary>
		/// A null attribute yields false. Otherwise the check is delegated to the string overload
		/// using the attribute's Access name.
		/// </summary>
		public bool UserHasPrivilege(PEASecurityAttribute sa)
		{
			bool userHasPrivilege = false;
			if (sa != null)
				userHasPrivilege = UserHasPrivilege(sa.Access);

			return userHasPrivilege;
		}

		public bool UserHasPrivilege(string privilegeName)
		{
			// Checks the privilege table already loaded on _server, not the service, so it costs
			// no call. The match is an exact key lookup in that table.
			return _server.Privileges.ContainsKey(privilegeName);
		}

		/// <summary>
		/// Users are matched by Name only, against the user the server session belongs to.
		/// </summary>
		public bool IsCurrentUser(CUser user)
		{
			bool isCurrentUser = false;

			if (_server.WMUser.Name == user.Name)
				isCurrentUser = true;

			return isCurrentUser;
		}

		/// <summary>
		/// Returns false both when the service rejects the pair and when the call throws. Only
		/// LastServerCallError tells the two apart, because it is cleared first and set only in the
		/// catch.
		/// </summary>
		public bool AuthenticateUser(string uid, string pwd)
		{
			_lastEMSS_Error = null;
			try
			{
				return _LASS.authenticateUser(uid, pwd);
			}
			catch (Exception ex)
			{
				_lastEMSS_Error = ex;
				CDiagnostics.WriteLine("AuthenticateUser", ex.Message, CDiagnostics.DiagnosticLevel.High);
			}

			return false;
		}

		/// <summary>
		/// Authenticates with the same credentials the proxy was configured with in the
		/// constructor.
		/// </summary>
		public bool AuthenticateUser()
		{
			return AuthenticateUser(_server.NetworkCredentials.UserName, _server.NetworkCredentials.Password);
		}

		// User Operations
		public ArrayList GetLDAPAdminUsers()
		{
			// Returns the raw WmInetUser objects without wrapping them. Null entries are logged at
			// medium level and skipped. If the call throws, the entries gathered so far are
			// returned and the error is stored.
			ArrayList alAdmins = new ArrayList();

			_lastEMSS_Error = null;
			try
			{
				WmLdapApi.WmInetUser[] inetusers = _LASS.getAdminUsers();

				foreach (WmLdapApi.WmInetUser iu in inetusers)
				{
					if (iu != null)
						alAdmins.Add(iu);
					else
						CDiagnostics.WriteLine("GetLDAPAdminUsers", Messages.GetString(_className, "SkipEmptyInetUser"), CDiagnostics.DiagnosticLevel.Medium);

				}
			}
			catch (Exception ex)
			{
				CDiagnostics.WriteLine("GetLDAPAdminUsers()", ex.Message, CDiagnostics.DiagnosticLevel.High);
				_lastEMSS_Error = ex;
			}
			return alAdmins;
		}

		// Select User(s)
		public ArrayList GetUsers(CWmServer server)
		{
			// Users assigned to the given server, each wrapped in a CUser. A failure leaves an
			// empty or partial list and the stored error.
			ArrayList al = new ArrayList();

			_lastEMSS_Error = null;
			try
			{
				WmLdapApi.WmUser[] users = _LASS.getUsersByServer(server.WMS);

				foreach (WmLdapApi.WmUser user in users)
					al.Add(new CUser(user));

			}
			catch (Exception ex)
			{
				// The catch checks server for null only so that the log label can name the server
				// when there is one.
				if (server != null)
					CDiagnostics.WriteLine(string.Format("GetUsers({0})", server.Name), ex.Message, CDiagnostics.DiagnosticLevel.High);
				else
					CDiagnostics.WriteLine("GetUsers(error)", ex.Message, CDiagnostics.DiagnosticLevel.High);

				_lastEMSS_Error = ex;
			}
			return al;
		}

		/// <summary>
		/// Every user known to the service, wrapped as CUser. Null entries are logged and dropped
		/// rather than wrapped.
		/// </summary>
		public ArrayList GetUsers()
		{
			ArrayList al = new ArrayList();

			_lastEMSS_Error = null;
			try
			{    
				WmLdapApi.WmUser[] users = _LASS.getUsers();
				foreach (WmLdapApi.WmUser user in users)
				{
					if (user != null)
						al.Add(new CUser(user));
					else
						CDiagnostics.WriteLine("GetUsers", Messages.GetString(_className, "SkipEmptyUser"), CDiagnostics.DiagnosticLevel.Medium);

				}
			}
			catch (Exception ex)
			{
				CDiagnostics.WriteLine("GetUsers()", ex.Message, CDiagnostics.DiagnosticLevel.High);
				_lastEMSS_Error = ex;
			}
			return al;
		}

		public ArrayList GetInetUsers()
		{
			// Returns all internet users as raw WmInetUser objects. GetAvailableInetUsers filters
			// them against the users already known.
			ArrayList al = new ArrayList();

			_lastEMSS_Error = null;
			try
			{
				WmLdapApi.WmInetUser[] users = _LASS.getInetUsers();

				foreach (WmLdapApi.WmInetUser user in users)
					al.Add(user);
			}
			catch (Exception ex)
			{
				CDiagnostics.WriteLine("GetInetUsers()", ex.Message, CDiagnostics.DiagnosticLevel.High);
				_lastEMSS_Error = ex;
			}
			return al;
		}

		// Populates the UserConfigUI's Available User(s) Tree
		public ArrayList GetAvailableInetUsers(CWmServer server)
		{
			// Internet users that are not yet users, matched by userId. Example: users with ids a
			// and b, internet users a, b and c, gives [c]. Failures inside GetUsers or
			// GetInetUsers are recorded by those methods; this method's own catch only logs.
			ArrayList alAvailable = new ArrayList();

			ArrayList allUsers = GetUsers();
			try
			{
				Hashtable htallUsers = new Hashtable(allUsers.Count);
				foreach (CUser user in allUsers)
				{
					// A second user with the same userId is logged and ignored, so the first one
					// seen stays in the lookup table.
					if (!htallUsers.ContainsKey(user.WMIU.userId))
						htallUsers.Add(user.WMIU.userId, user);
					else
					{
						string message = string.Format(Messages.GetString(_className, "SkipExistingUser"), user.WMIU.userId, user.Name);
						CDiagnostics.WriteLine(string.Format("GetAvailableInetUsers({0})", server.Name), message, CDiagnostics.DiagnosticLevel.High);
					}
				}

				ArrayList allInetUsers = GetInetUsers();
				foreach (WmLdapApi.WmInetUser inetUser in allInetUsers)
				{
					if (!htallUsers.ContainsKey(inetUser.userId))
						alAvailable.Add(inetUser);
				}
			}
			catch (Exception ex)
			{
				if (server != null)
					CDiagnostics.WriteLine(string.Format("GetAvailableInetUsers({0})", server.Name), ex.Message, CDiagnostics.DiagnosticLevel.High);
				else
					CDiagnostics.WriteLine("GetAvailableInetUsers(error)", ex.Message, CDiagnostics.DiagnosticLevel.High);

			}
			return alAvailable;
		}

		// Populates the UserConfigUI's Available User(s) Tree
		public ArrayList GetAvailableUsers(CWmServer server)
		{
			// Users not yet assigned to the server: all users minus the server's users, matched by
			// Name. Example: all users [ann, bob, cy], server users [bob], gives [ann, cy].
			ArrayList alAvailable = new ArrayList();

			ArrayList alSelected = GetUsers(server);
			try
			{
				// Hashtable.Add throws on a repeated name. The catch then returns the list still
				// empty, because nothing has been added to it yet.
				Hashtable htSelected = new Hashtable(alSelected.Count);
				foreach (CUser user in alSelected)
					htSelected.Add(user.Name, user);

				ArrayList alAll = GetUsers();
				foreach (CUser user in alAll)
				{
					if (!htSelected.ContainsKey(user.Name))
						alAvailable.Add(user);
				}
			}
			catch (Exception ex)
			{
				if (server != null)
					CDiagnostics.WriteLine(string.Format("GetAvailableUsers({0})", server.Name), ex.Message, CDiagnostics.DiagnosticLevel.High);
				else
					CDiagnostics.WriteLine("GetAvailableUsers(error)", ex.Message, CDiagnostics.DiagnosticLevel.High);

			}
			return alAvailable;
		}
		#endregion

		#region Group related Methods
		// Populates the UserConfigUI's Groups User(s) List
		public ArrayList GetGroupUsers(CGroup group, CWmServer server)
		{
			// Users on the given server that belong to the given group, wrapped as CUser.
			ArrayList al = new ArrayList();

			_lastEMSS_Error = null;
			try
			{
				WmLdapApi.WmUser[] users = _LASS.getUsersByServerAndGroup(server.WMS, group.WMG);

				foreach (WmLdapApi.WmUser user in users)
					al.Add(new CUser(user));
			}
			catch (Exception ex)
			{
				if (server != null && group != null)
					CDiagnostics.WriteLine(string.Format("GetGroupUsers({0}, {1})", group.Name, server.Name), ex.Message, CDiagnostics.DiagnosticLevel.High);
				else
					CDiagnostics.WriteLine("GetGroupUsers(error)", ex.Message, CDiagnostics.DiagnosticLevel.High);

				_lastEMSS_Error = ex;
			}
			return al;
		}

		// Populates the UserConfigUI's Available User(s) Tree
		public ArrayList GetAvailableGroupUsers(ArrayList alSelected, CWmServer server)
		{
			// The caller supplies the already selected users, and the candidates are only the
			// server's users. The result is the server users whose Name is not in alSelected. This
			// method does not reset the stored error; only the GetUsers call inside it sets it.
			ArrayList alAvailable = new ArrayList();

			try
			{
				Hashtable htSelected = new Hashtable(alSelected.Count);
				foreach (CUser user in alSelected)
					htSelected.Add(user.Name, user);

				ArrayList alAll = GetUsers(server);
				foreach (CUser user in alAll)
				{
					if (!htSelected.ContainsKey(user.Name))
						alAvailable.Add(user);
				}
			}
			catch (Exception ex)
			{
				CDiagnostics.WriteLine(string.Format("GetAvailableGroupUsers()"), ex.Message, CDiagnostics.DiagnosticLevel.High);
			}
			return alAvailable;
		}
		#endregion

		#region Role related Methods

		// Populates the UserConfigUI's Group(s) Tree
		public ArrayList GetRoleUsers(CRole role, CWmServer server)
		{
			// Users on the given server that hold the given role, wrapped as CUser.
			ArrayList al = new ArrayList();

			_lastEMSS_Error = null;
			try
			{
				WmLdapApi.WmUser[] users = _LASS.getUsersByServerAndRole(server.WMS, role.WMR);

				foreach (WmLdapApi.WmUser user in users)
					al.Add(new CUser(user));
			}
			catch (Exception ex)
			{
				if (server != null && role != null)
					CDiagnostics.WriteLine(string.Format("GetRoleUsers({0}, {1})", role.Name, server.Name), ex.Message, CDiagnostics.DiagnosticLevel.High);
				else
					CDiagnostics.WriteLine("GetRoleUsers(error)", ex.Message, CDiagnostics.DiagnosticLevel.High);

				_lastEMSS_Error = ex;
			}
			return al;
		}

		// Populates the UserConfigUI's Available Role User(s) Tree
		public ArrayList GetAvailableRoleUsers(ArrayList alSelected, CWmServer server)
		{
			// Same set difference as GetAvailableGroupUsers: the server's users minus the caller's
			// selected list, matched by Name.
			ArrayList alAvailable = new ArrayList();

			try
			{
				Hashtable htSelected = new Hashtable(alSelected.Count);
				foreach (CUser user in alSelected)
					htSelected.Add(user.Name, user);

				ArrayList alAll = GetUsers(server);
				foreach (CUser user in alAll)
				{
					if (!htSelected.ContainsKey(user.Name))
						alAvailable.Add(user);
				}
			}
			catch (Exception ex)
			{
				if (server != null)
					CDiagnostics.WriteLine(string.Format("GetAvailableRoleUsers({0})", server.Name), ex.Message, CDiagnostics.DiagnosticLevel.High);
				else
					CDiagnostics.WriteLine("GetAvailableRoleUsers(error)", ex.Message, CDiagnostics.DiagnosticLevel.High);

			}
			return alAvailable;
		}
		#endregion

		// Miscellaneous
		#region Miscellaneous Methods


		// returns a hash of server name - WmUserData for each server the user has access
		public Hashtable GetUserData(CUser user)
		{
			// Builds a table keyed by server name, with one WmUserData for each server the user
			// has data on. A null reply gives an empty table. A repeated server name makes Add
			// throw, so the table stays partial and the error is stored.
			Hashtable htUserData = new Hashtable();

			_lastEMSS_Error = null;
			try
			{
				WmLdapApi.WmUserData[] retVal = _LASS.getUserData(user.WMU);
				if (retVal != null)
				{
					foreach (WmLdapApi.WmUserData data in retVal)
					{
						htUserData.Add(data.server, data);
					}
				}
			}
			catch (Exception ex)
			{
				if (user != null)
					CDiagnostics.WriteLine(string.Format("GetUserData({0})", user.Name), ex.Message, CDiagnostics.DiagnosticLevel.High);
				else
					CDiagnostics.WriteLine("GetUserData(error)", ex.Message, CDiagnostics.DiagnosticLevel.High);

				_lastEMSS_Error = ex;
			}
			return htUserData;
		}

		// returns a wmud object for that user and server.
		public WmLdapApi.WmUserData GetUserDataByServer(CUser user, WmLdapApi.WmServer server)
		{
			// Goes back to the service only when the requested user id or server name differs from
			// the cached _wmud. Two calls in a row for the same user and server therefore cost one
			// request. On failure the previous cached object is returned together with the stored
			// error. The caller gets the shared cached instance itself, so changing it changes the
			// cache.
			_lastEMSS_Error = null;
			// The service may have returned null last time. An empty object is put back so that
			// the key comparison below can read its fields.
			if (_wmud == null)
				_wmud = new WmLdapApi.WmUserData();

			if (user.WMU.userId != _wmud.userId || server.serverName != _wmud.server)
			{
				try
				{
					_wmud = _LASS.getUserDataByServer(user.WMU, server);
				}
				catch (Exception ex)
				{
					if (user != null)
						CDiagnostics.WriteLine(string.Format("GetUserDataByServer({0})", user.Name), ex.Message, CDiagnostics.DiagnosticLevel.High);
					else
						CDiagnostics.WriteLine("GetUserDataByServer(error)", ex.Message, CDiagnostics.DiagnosticLevel.High);

					_lastEMSS_Error = ex;
				}
			}
			return _wmud;
		}

		// returns a wmud object for that user and server.
		public WmLdapApi.WmUserData GetUserDataByServer(CUser user, WmLdapApi.WmServer server, bool Refresh)
		{
			// Same single-entry cache as the overload above, except that Refresh set to true
			// forces a new fetch even when user and server match the cached entry.
			_lastEMSS_Error = null;
			if (_wmud == null)
				_wmud = new WmLdapApi.WmUserData();

			if (Refresh || user.WMU.userId != _wmud.userId || server.serverName != _wmud.server)
			{
				try
				{
					_wmud = _LASS.getUserDataByServer(user.WMU, server);
				}
				catch (Exception ex)
				{
					if (user != null)
						CDiagnostics.WriteLine(string.Format("GetUserDataByServer({0})", user.Name), ex.Message, CDiagnostics.DiagnosticLevel.High);
					else
						CDiagnostics.WriteLine("GetUserDataByServer(error)", ex.Message, CDiagnostics.DiagnosticLevel.High);

					_lastEMSS_Error = ex;
				}
			}
			return _wmud;
		}

		public void AddUser(CWmServer server, CUser user,
		CRole role, CGroup group)
		{
			// Creates the user's association with a server in one call, with the given role and
			// group. This is how a user first gets onto a server; AddUserRole and AddUserGroup
			// then add further roles and groups.
			_lastEMSS_Error = null;
			try
			{
				_LASS.createServerUserAssociation(server.WMS, user.WMU, role.WMR, group.WMG);
			}
			catch (Exception ex)
			{
				if (user != null && server != null)
					CDiagnostics.WriteLine(string.Format("AddUser({0}, {1})", server.Name, user.Name), ex.Message, CDiagnostics.DiagnosticLevel.High);
				else
					CDiagnostics.WriteLine("AddUser(error)", ex.Message, CDiagnostics.DiagnosticLevel.High);

				_lastEMSS_Error = ex;
			}
		}

		/// <summary>
		/// Adds the user record itself, not a server association.
		/// </summary>
		public void AddInetUser(CUser user)
		{
			_lastEMSS_Error = null;
			try
			{
				_LASS.addUser(user.WMU);
			}
			catch (Exception ex)
			{
				if (user != null)
					CDiagnostics.WriteLine(string.Format("AddInetUser({0})", user.Name), ex.Message, CDiagnostics.DiagnosticLevel.High);
				else
					CDiagnostics.WriteLine("AddInetUser(error)", ex.Message, CDiagnostics.DiagnosticLevel.High);

				_lastEMSS_Error = ex;
			}
		}

		public void AddInetUser(CWmServer server, CUser user,
								CRole role, CGroup group)
		{
			// Adds the user, then the server association only if that succeeded. AddInetUser
			// resets and sets _lastEMSS_Error itself, so the check reflects only that call. If the
			// user record cannot be added, no association is attempted.
			_lastEMSS_Error = null;
			try
			{
				AddInetUser(user);

				if (_lastEMSS_Error == null)
					AddUser(server, user, role, group);

			}
			catch (Exception ex)
			{
				if (user != null && server != null)
					CDiagnostics.WriteLine(string.Format("AddInetUser({0}, {1})", server.Name, user.Name), ex.Message, CDiagnostics.DiagnosticLevel.High);
				else
					CDiagnostics.WriteLine("AddInetUser(error)", ex.Message, CDiagnostics.DiagnosticLevel.High);

				_lastEMSS_Error = ex;
			}
		}

		/// <summary>
		/// Only the user's association with this server is removed through
		/// deleteServerUserAssociation. No call here removes the user record itself.
		/// </summary>
		public void DeleteUser(CWmServer server, CUser user)
		{
			_lastEMSS_Error = null;
			try
			{
				_LASS.deleteServerUserAssociation(server.WMS, user.WMU);
			}
			catch (Exception ex)
			{
				if (user != null && server != null)
					CDiagnostics.WriteLine(string.Format("DeleteUser({0}, {1})", server.Name, user.Name), ex.Message, CDiagnostics.DiagnosticLevel.High);
				else
					CDiagnostics.WriteLine("DeleteUser(error)", ex.Message, CDiagnostics.DiagnosticLevel.High);

				_lastEMSS_Error = ex;
			}
		}

		/// <summary>
		/// Returns false and stores the error when the service throws. Unlike most setters here, it
		/// takes the raw service types rather than the wrappers.
		/// </summary>
		public bool UpdateDefaultGroup(WmLdapApi.WmUser user, WmLdapApi.WmServer server, WmLdapApi.WmGroup group)
		{
			_lastEMSS_Error = null;
			try
			{
				_LASS.updateDefaultGroup(user, server, group);
			}
			catch (Exception ex)
			{
				CDiagnostics.WriteLine(string.Format("UpdateGroup: User: ({0}) - Server({1}) - Group: ({2})", user.userId, server.serverName, group.groupName), ex.Message, CDiagnostics.DiagnosticLevel.High);
				_lastEMSS_Error = ex;
				return false;
			}

			return true;
		}

		#endregion

		#region Manage Server related Methods

		// Populates the ServerConfigUI's Server(s) Combo Box
		public Hashtable GetServers()
		{
			// Keyed by serverName, with CWmServer values. A repeated server name makes Add throw,
			// which leaves the table partial and stores the error.
			Hashtable htWmServers = new Hashtable();

			_lastEMSS_Error = null;
			try
			{
				WmLdapApi.WmServer[] servers = _LASS.getServers();

				foreach (WmLdapApi.WmServer server in servers)
					htWmServers.Add(server.serverName, new CWmServer(server));
			}
			catch (Exception ex)
			{
				CDiagnostics.WriteLine("GetServers()", ex.Message, CDiagnostics.DiagnosticLevel.High);
				_lastEMSS_Error = ex;
			}
			return htWmServers;
		}

		/// <summary>
		/// Looks up one server per data source and drops any data source whose lookup returns null,
		/// so the result can be shorter than the input. The stored error reflects only the last
		/// lookup.
		/// </summary>
		public ArrayList GetDSServers(ArrayList datasources)
		{
			ArrayList al = new ArrayList(datasources.Count);

			foreach (CDatasource ds in datasources)
			{
				CWmServer server = GetServer(ds);
				if (server != null)
					al.Add(server);
			}

			return al;
		}

		// Populates the ServerConfigUI's Server(s) Combo Box
		public CWmServer GetServer(CDatasource datasource)
		{
			// Returns null both when the service knows no server for the data source and when the
			// call fails. SaveUsersAsXML uses LastServerCallError to tell the two apart.
			CWmServer ret = null;

			_lastEMSS_Error = null;
			try
			{
				WmLdapApi.WmServer server = _LASS.getServerByDataSource(datasource.Name);
				if (server != null)
					ret = new CWmServer(server);
			}
			catch (Exception ex)
			{
				if (datasource != null)
					CDiagnostics.WriteLine(string.Format("GetServer({0})", datasource.Name), ex.Message, CDiagnostics.DiagnosticLevel.High);
				else
					CDiagnostics.WriteLine("GetServer(error)", ex.Message, CDiagnostics.DiagnosticLevel.High);

				_lastEMSS_Error = ex;
			}
			return ret;
		}
		#endregion

		#region Manage System related Methods

		/// <summary>
		/// All systems wrapped as CSystem. Null entries are logged and skipped.
		/// </summary>
		public ArrayList GetSystems()
		{
			ArrayList al = new ArrayList();

			_lastEMSS_Error = null;
			try
			{
				WmLdapApi.WmSystem[] systems = _LASS.getSystems();

				foreach (WmLdapApi.WmSystem system in systems)
				{
					if (system != null)
						al.Add(new CSystem(system));
					else
						CDiagnostics.WriteLine("GetSystems", Messages.GetString(_className, "SkipEmptySystem"), CDiagnostics.DiagnosticLevel.Medium);

				}
			}
			catch (Exception ex)
			{
				CDiagnostics.WriteLine("GetSystems()", ex.Message, CDiagnostics.DiagnosticLevel.High);
				_lastEMSS_Error = ex;
			}
			return al;
		}
		#endregion

		#region Privilege related Methods

		/// <summary>
		/// Rebuilt from the cached list on each call and keyed by privilege Type. With no try block
		/// here, a repeated Type makes Hashtable.Add throw out of this method.
		/// </summary>
		public Hashtable GetPrivilegesHT()
		{
			ArrayList alPrivileges = GetPrivileges();
			Hashtable htPrivileges = new Hashtable(alPrivileges.Count);

			foreach (CPrivilege priv in alPrivileges)
				htPrivileges.Add(priv.Type, priv);

			return htPrivileges;
		}

		// Populates the UserConfigUI's Available Privilege(s) Tree
		public ArrayList GetPrivileges()
		{
			// Returns the cached list object itself, so callers share and can alter it. If the
			// fetch fails partway, the partial non-empty list stays cached until ClearCache.
			_lastEMSS_Error = null;
			if (_alAllPrivileges.Count == 0)
			{
				try
				{
					WmLdapApi.WmPrivilege[] privs = _LASS.getPrivileges();
					foreach (WmLdapApi.WmPrivilege priv in privs)
						_alAllPrivileges.Add(new CPrivilege(priv));
				}
				catch (Exception ex)
				{
					CDiagnostics.WriteLine("GetPrivileges", ex.Message, CDiagnostics.DiagnosticLevel.High);
					_lastEMSS_Error = ex;
				}
			}

			return _alAllPrivileges;
		}

		//Hashtable has name/privilege pairs.
		public Hashtable GetUserPrivileges(CWmServer server, CUser user)
		{
			// Maps each privilege string in the user's server data to the CPrivilege whose Type
			// matches. Strings with no match are stored with a null value, and repeats are stored
			// once. Example: ["A","A","B"] with only A known gives {A: its CPrivilege, B: null}.
			// The data is fetched directly, bypassing the _wmud cache.
			Hashtable ht = new Hashtable();

			_lastEMSS_Error = null;
			try
			{
				Hashtable htPriv = GetPrivilegesHT();

				WmLdapApi.WmUserData userData = _LASS.getUserDataByServer(user.WMU, server.WMS);

				foreach (string privilege in userData.privileges)
				{
					CPrivilege p = htPriv[privilege] as CPrivilege;
					if (!ht.ContainsKey(privilege))
						ht.Add(privilege, p);
				}
			}
			catch (Exception ex)
			{
				if (server != null && user != null)
					CDiagnostics.WriteLine(string.Format("GetUserPrivileges({0}, {1})", server.Name, user.Name), ex.Message, CDiagnostics.DiagnosticLevel.High);
				else
					CDiagnostics.WriteLine("GetUserPrivileges(error)", ex.Message, CDiagnostics.DiagnosticLevel.High);

				_lastEMSS_Error = ex;
			}

			return ht;
		}

		public ArrayList GetRolePrivileges(CRole role)
		{
			// If GetRole fails it returns null and stores the error. The overload below turns null
			// into an empty list, so the catch here does not run and the error from GetRole stays
			// recorded.
			ArrayList al = new ArrayList();

			_lastEMSS_Error = null;
			try
			{
				WmLdapApi.WmRoleHierarchy rh = GetRole(role);
				al = GetRolePrivileges(rh);
			}
			catch (Exception ex)
			{
				if (role != null)
					CDiagnostics.WriteLine(string.Format("GetRolePrivileges({0})", role.Name), ex.Message, CDiagnostics.DiagnosticLevel.High);
				else
					CDiagnostics.WriteLine("GetRolePrivileges(error)", ex.Message, CDiagnostics.DiagnosticLevel.High);

				_lastEMSS_Error = ex;
			}
			return al;
		}

		public ArrayList GetRolePrivileges(WmLdapApi.WmRoleHierarchy wmrh)
		{
			// Makes no service call. It wraps the hierarchy's privileges, handles a null hierarchy
			// or array as empty, and logs null entries with the parent role's name.
			ArrayList al = new ArrayList();
			if (wmrh != null && wmrh.privileges != null)
			{
				foreach (WmLdapApi.WmPrivilege privilege in wmrh.privileges)
				{
					if (privilege != null)
						al.Add(new CPrivilege(privilege));
					else
						CDiagnostics.WriteLine("GetRolePrivileges", string.Format(Messages.GetString(_className, "SkipEmptyPriv"), wmrh.parent.roleName), CDiagnostics.DiagnosticLevel.Medium);
				}
			}
			return al;
		}

		// Populates the RoleConfigUI's Available Privilege Tree
		public ArrayList GetAvailableRolePrivileges(ArrayList alSelected)
		{
			// Privileges from the cached full list whose Name is not in alSelected. Note that
			// names are compared here, while GetPrivilegesHT keys by Type.
			ArrayList alAvailable = new ArrayList();
			_lastEMSS_Error = null;
			try
			{
				Hashtable htSelected = new Hashtable(alSelected.Count);
				foreach (CPrivilege priv in alSelected)
					htSelected.Add(priv.Name, priv);

				ArrayList alAll = GetPrivileges();
				foreach (CPrivilege priv in alAll)
				{
					if (!htSelected.ContainsKey(priv.Name))
						alAvailable.Add(priv);
				}
			}
			catch (Exception ex)
			{
				CDiagnostics.WriteLine("GetAvailableRolePrivileges()", ex.Message, CDiagnostics.DiagnosticLevel.High);
				_lastEMSS_Error = ex;
			}
			return alAvailable;
		}

		/// <summary>
		/// Wraps the single privilege in a one-item list so that both entry points share one
		/// read-modify-write path.
		/// </summary>
		public void AddRolePrivilege(CRole role, CPrivilege privilege)
		{
			ArrayList al = new ArrayList(1);
			al.Add(privilege);
			AddRolePrivileges(role, al);
		}

		/// <summary>
		/// Fetches the role hierarchy, rebuilds its privilege array as the existing privileges
		/// followed by the new ones, and sends the whole hierarchy back. If GetRole failed, rh is
		/// null, the assignment to rh.privileges throws, and the catch records that error in place
		/// of the first.
		/// </summary>
		public void AddRolePrivileges(CRole role, ArrayList privileges)
		{
			_lastEMSS_Error = null;
			try
			{
				WmLdapApi.WmRoleHierarchy rh = GetRole(role);
				ArrayList alPrivileges = GetRolePrivileges(rh);

				ArrayList alNewPrivileges = new ArrayList();
				foreach (CPrivilege priv in alPrivileges)
					alNewPrivileges.Add(priv.WMP);
				foreach (CPrivilege priv in privileges)
					alNewPrivileges.Add(priv.WMP);

				// ToArray with the element type is needed because the proxy field is a typed
				// WmPrivilege array, not an object array.
				rh.privileges = (WmLdapApi.WmPrivilege[])alNewPrivileges.ToArray(typeof(WmLdapApi.WmPrivilege));

				_LASS.modifyRole(rh);
			}
			catch (Exception ex)
			{
				if (role != null)
					CDiagnostics.WriteLine(string.Format("AddRolePrivileges({0})", role.Name), ex.Message, CDiagnostics.DiagnosticLevel.High);
				else
					CDiagnostics.WriteLine("AddRolePrivileges(error)", ex.Message, CDiagnostics.DiagnosticLevel.High);

				_lastEMSS_Error = ex;
			}
		}

		public void RemoveRolePrivilege(CRole role, CPrivilege privilege)
		{
			ArrayList al = new ArrayList(1);
			al.Add(privilege);
			RemoveRolePrivileges(role, al);
		}

		/// <summary>
		/// Removal is by Name. Example: a role with A, B and C, asked to drop B, is sent back with
		/// [A, C]. A repeated name in the removal list makes Add throw before anything is sent.
		/// </summary>
		public void RemoveRolePrivileges(CRole role, ArrayList privileges)
		{
			_lastEMSS_Error = null;
			try
			{
				Hashtable htRemove = new Hashtable();
				foreach (CPrivilege priv in privileges)
					htRemove.Add(priv.Name, priv);

				WmLdapApi.WmRoleHierarchy rh = GetRole(role);
				ArrayList alPrivileges = GetRolePrivileges(rh);

				ArrayList alNewPrivileges = new ArrayList();
				foreach (CPrivilege priv in alPrivileges)
				{
					if (!htRemove.ContainsKey(priv.Name))
						alNewPrivileges.Add(priv.WMP);
				}

				rh.privileges = (WmLdapApi.WmPrivilege[])alNewPrivileges.ToArray(typeof(WmLdapApi.WmPrivilege));

				_LASS.modifyRole(rh);
			}
			catch (Exception ex)
			{
				if (role != null)
					CDiagnostics.WriteLine(string.Format("RemoveRolePrivilege({0})", role.Name), ex.Message, CDiagnostics.DiagnosticLevel.High);
				else
					CDiagnostics.WriteLine("RemoveRolePrivilege(error)", ex.Message, CDiagnostics.DiagnosticLevel.High);

				_lastEMSS_Error = ex;
			}
		}
		#endregion

		#region Group related Methods

		/// <summary>
		/// Keyed by group Name, which is how the XML import looks up groups. A failed GetGroups
		/// gives an empty table. A repeated name throws out of this method.
		/// </summary>
		public Hashtable GetGroupsHT()
		{
			Hashtable ht = new Hashtable();

			foreach (CGroup group in GetGroups())
				ht.Add(group.Name, group);

			return ht;
		}

		// Populates the UserConfigUI's Available Group(s) Tree
		public ArrayList GetGroups()
		{
			// All groups wrapped as CGroup.
			ArrayList al = new ArrayList();

			_lastEMSS_Error = null;
			try
			{
				WmLdapApi.WmGroup[] groups = _LASS.getGroups();

				foreach (WmLdapApi.WmGroup group in groups)
					al.Add(new CGroup(group));

			}
			catch (Exception ex)
			{
				CDiagnostics.WriteLine("GetGroups", ex.Message, CDiagnostics.DiagnosticLevel.High);
				_lastEMSS_Error = ex;
			}
			return al;
		}

		// Populates the UserConfigUI's Available User Groups List
		public ArrayList GetUserGroups(CUser user, CWmServer server)
		{
			// Groups the user belongs to on the server. A null reply from the service gives an
			// empty list.
			ArrayList al = new ArrayList();

			_lastEMSS_Error = null;
			try
			{
				WmLdapApi.WmGroup[] groups = _LASS.getGroupsByServerAndUser(server.WMS, user.WMU);

				if (groups != null)
				{
					foreach (WmLdapApi.WmGroup group in groups)
						al.Add(new CGroup(group));
				}
			}
			catch (Exception ex)
			{
				CDiagnostics.WriteLine(string.Format("GetUserGroups({0}, {1})", user.Name, server.Name), ex.Message, CDiagnostics.DiagnosticLevel.High);
				_lastEMSS_Error = ex;
			}
			return al;
		}

		// Populates the UserConfigUI's Available User Groups List
		public ArrayList GetAvailableUserGroups(ArrayList alSelected)
		{
			// All groups minus the caller's selected list, matched by Name.
			ArrayList alAvailable = new ArrayList();
			try
			{
				Hashtable htSelected = new Hashtable(alSelected.Count);
				foreach (CGroup group in alSelected)
					htSelected.Add(group.Name, group);

				ArrayList alAll = GetGroups();
				foreach (CGroup group in alAll)
				{
					if (!htSelected.ContainsKey(group.Name))
						alAvailable.Add(group);
				}
			}
			catch (Exception ex)
			{
				CDiagnostics.WriteLine("GetAvailableUserGroups()", ex.Message, CDiagnostics.DiagnosticLevel.High);
			}
			return alAvailable;
		}

		/// <summary>
		/// Adds the group to the user's membership on the given server.
		/// </summary>
		public void AddUserGroup(CWmServer server, CUser user, CGroup group)
		{
			_lastEMSS_Error = null;
			try
			{
				_LASS.assignGroup(user.WMU, server.WMS, group.WMG);
			}
			catch (Exception ex)
			{
				CDiagnostics.WriteLine(string.Format("AddUserGroup({0}, {1}, {2})", server.Name, user.Name, group.Name), ex.Message, CDiagnostics.DiagnosticLevel.High);
				_lastEMSS_Error = ex;
			}
		}

		/// <summary>
		/// Removes the group from the user's membership on the given server.
		/// </summary>
		public void RemoveUserGroup(CWmServer server, CUser user, CGroup group)
		{
			_lastEMSS_Error = null;
			try
			{
				_LASS.unassignGroup(user.WMU, server.WMS, group.WMG);
			}
			catch (Exception ex)
			{
				CDiagnostics.WriteLine(string.Format("RemoveUserGroup({0}, {1}, {2})", server.Name, user.Name, group.Name), ex.Message, CDiagnostics.DiagnosticLevel.High);
				_lastEMSS_Error = ex;
			}
		}

		/// <summary>
		/// Returns false and stores the error on failure. LoadGroupsFromXML relies on the stored
		/// error to report the problem.
		/// </summary>
		public bool CreateGroup(CGroup group)
		{
			_lastEMSS_Error = null;
			try
			{
				_LASS.addGroup(group.WMG);
			}
			catch (Exception ex)
			{
				CDiagnostics.WriteLine(string.Format("CreateGroup({0})", group.Name), ex.Message, CDiagnostics.DiagnosticLevel.High);
				_lastEMSS_Error = ex;
				return false;
			}

			return true;
		}

		/// <summary>
		/// Returns false and stores the error on failure.
		/// </summary>
		public bool DeleteGroup(CGroup group)
		{
			_lastEMSS_Error = null;
			try
			{
				_LASS.deleteGroup(group.WMG);
			}
			catch (Exception ex)
			{
				CDiagnostics.WriteLine(string.Format("DeleteGroup({0})", group.Name), ex.Message, CDiagnostics.DiagnosticLevel.High);
				_lastEMSS_Error = ex;
				return false;
			}
			return true;
		}
		#endregion

		#region Role Related Methods

		/// <summary>
		/// Returns the full hierarchy (parent, children, privileges) that the read-modify-write
		/// methods edit, or null on failure with the error stored.
		/// </summary>
		public WmLdapApi.WmRoleHierarchy GetRole(CRole role)
		{
			WmLdapApi.WmRoleHierarchy roleH = null;
			_lastEMSS_Error = null;
			try
			{
				roleH = _LASS.getRoleHierarchy(role.WMR);
			}
			catch (Exception ex)
			{
				if (role != null)
					CDiagnostics.WriteLine(string.Format("GetRole({0})", role.Name), ex.Message, CDiagnostics.DiagnosticLevel.High);
				else
					CDiagnostics.WriteLine("GetRole(error)", ex.Message, CDiagnostics.DiagnosticLevel.High);

				_lastEMSS_Error = ex;
			}
			return roleH;
		}

		// Populates the UserConfigUI's Role(s) Tree
		public Hashtable GetRolesHT()
		{
			// Keyed by role Name. Both imports use it to decide whether a role already exists and
			// to resolve role names found in the XML.
			Hashtable ht = new Hashtable();

			foreach (CRole role in GetRoles())
				ht.Add(role.Name, role);

			return ht;
		}

		// Populates the UserConfigUI's Role(s) Tree
		public ArrayList GetRoles()
		{
			// All roles wrapped as CRole.
			ArrayList al = new ArrayList();

			_lastEMSS_Error = null;
			try
			{
				WmLdapApi.WmRole[] roles = _LASS.getRoles();

				foreach (WmLdapApi.WmRole role in roles)
					al.Add(new CRole(role));
			}
			catch (Exception ex)
			{
				CDiagnostics.WriteLine("GetRoles", ex.Message, CDiagnostics.DiagnosticLevel.High);
				_lastEMSS_Error = ex;
			}

			return al;
		}

		/// <summary>
		/// The direct child roles of the given role, taken from its hierarchy. A null hierarchy or
		/// a null children array gives an empty list.
		/// </summary>
		public ArrayList GetRoles(CRole role)
		{
			ArrayList al = new ArrayList();

			_lastEMSS_Error = null;
			try
			{
				WmLdapApi.WmRoleHierarchy rh = _LASS.getRoleHierarchy(role.WMR);

				if (rh != null && rh.children != null)
				{
					foreach (WmLdapApi.WmRole r in rh.children)
						al.Add(new CRole(r));

				}

			}
			catch (Exception ex)
			{
				if (role != null)
					CDiagnostics.WriteLine(string.Format("GetRoles({0})", role.Name), ex.Message, CDiagnostics.DiagnosticLevel.High);
				else
					CDiagnostics.WriteLine("GetRoles(error)", ex.Message, CDiagnostics.DiagnosticLevel.High);

				_lastEMSS_Error = ex;
			}

			return al;
		}

		// Populates the UserConfigUI's Available User Roles Tree
		public ArrayList GetUserRoles(CUser user, CWmServer server)
		{
			// Roles the user holds on the server. A null reply gives an empty list, and null
			// entries are logged and skipped.
			ArrayList al = new ArrayList();

			_lastEMSS_Error = null;
			try
			{
				WmLdapApi.WmRole[] roles = _LASS.getRolesByServerAndUser(server.WMS, user.WMU);

				if (roles != null)
				{
					foreach (WmLdapApi.WmRole role in roles)
					{
						if (role != null)
							al.Add(new CRole(role));
						else
							CDiagnostics.WriteLine("GetUserRoles", Messages.GetString(_className, "SkipEmptyRole"), CDiagnostics.DiagnosticLevel.Medium);
					}
				}

			}
			catch (Exception ex)
			{
				if (user != null && server != null)
					CDiagnostics.WriteLine(string.Format("GetUserRoles({0}, {1})", user.Name, server.Name), ex.Message, CDiagnostics.DiagnosticLevel.High);
				else
					CDiagnostics.WriteLine("GetUserRoles(error)", ex.Message, CDiagnostics.DiagnosticLevel.High);

				_lastEMSS_Error = ex;
			}
			return al;
		}

		// Populates the UserConfigUI's Available Roles Tree
		public ArrayList GetAvailableRoleRoles(CRole role)
		{
			// The service decides which roles may become children of this role, and no local
			// filtering is applied.
			ArrayList al = new ArrayList();

			_lastEMSS_Error = null;
			try
			{
				WmLdapApi.WmRole[] roles = _LASS.getPossibleChildRoles(role.WMR);

				foreach (WmLdapApi.WmRole r in roles)
					al.Add(new CRole(r));

			}
			catch (Exception ex)
			{
				if (role != null)
					CDiagnostics.WriteLine(string.Format("GetAvailableRoleRoles({0})", role.Name), ex.Message, CDiagnostics.DiagnosticLevel.High);
				else
					CDiagnostics.WriteLine("GetAvailableRoleRoles(error)", ex.Message, CDiagnostics.DiagnosticLevel.High);

				_lastEMSS_Error = ex;
			}

			return al;
		}

		// Populates the UserConfigUI's Available Roles Tree
		public ArrayList GetAvailableUserRoles(ArrayList alSelected)
		{
			// All roles minus the caller's selected list, matched by Name.
			ArrayList alAvailable = new ArrayList();
			try
			{
				Hashtable htSelected = new Hashtable(alSelected.Count);
				foreach (CRole role in alSelected)
					htSelected.Add(role.Name, role);

				ArrayList alAll = GetRoles();
				foreach (CRole role in alAll)
				{
					if (!htSelected.ContainsKey(role.Name))
						alAvailable.Add(role);
				}
			}
			catch (Exception ex)
			{
				CDiagnostics.WriteLine("GetAvailableUserRoles()", ex.Message, CDiagnostics.DiagnosticLevel.High);
			}
			return alAvailable;
		}

		/// <summary>
		/// Appends the role to the existing children, starting from an empty list when the
		/// hierarchy has none, and sends the whole hierarchy back.
		/// </summary>
		public void AddRoleRole(CRole role, CRole addedRole)
		{
			_lastEMSS_Error = null;
			try
			{
				WmLdapApi.WmRoleHierarchy rh = GetRole(role);
				ArrayList al = new ArrayList();
				if (rh.children != null)
					al.AddRange(rh.children);

				al.Add(addedRole.WMR);
				rh.children = (WmLdapApi.WmRole[])al.ToArray(typeof(WmLdapApi.WmRole));

				_LASS.modifyRole(rh);
			}
			catch (Exception ex)
			{
				if (role != null && addedRole != null)
					CDiagnostics.WriteLine(string.Format("AddRoleRole({0}, {1})", role.Name, addedRole.Name), ex.Message, CDiagnostics.DiagnosticLevel.High);
				else
					CDiagnostics.WriteLine("AddRoleRole(error)", ex.Message, CDiagnostics.DiagnosticLevel.High);

				_lastEMSS_Error = ex;
			}
		}

		/// <summary>
		/// Keeps every child whose roleName differs from removedRole.Name. string.Equals is ordinal
		/// here, so the match is case-sensitive. Example: children [Ed, Viewer] with removed "Ed"
		/// sends [Viewer].
		/// </summary>
		public void RemoveRoleRole(CRole role, CRole removedRole)
		{
			_lastEMSS_Error = null;
			try
			{
				WmLdapApi.WmRoleHierarchy rh = GetRole(role);
				ArrayList al = new ArrayList();

				for (int i = 0; i < rh.children.Length; i++)
				{
					if (!rh.children[i].roleName.Equals(removedRole.Name))
						al.Add(rh.children[i]);
				}

				rh.children = (WmLdapApi.WmRole[])al.ToArray(typeof(WmLdapApi.WmRole));

				_LASS.modifyRole(rh);
			}
			catch (Exception ex)
			{
				if (role != null && removedRole != null)
					CDiagnostics.WriteLine(string.Format("RemoveRoleRole({0}, {1})", role.Name, removedRole.Name), ex.Message, CDiagnostics.DiagnosticLevel.High);
				else
					CDiagnostics.WriteLine("RemoveRoleRole(error)", ex.Message, CDiagnostics.DiagnosticLevel.High);
				_lastEMSS_Error = ex;
			}
		}

		/// <summary>
		/// Adds one more role to a user who already has an association on the server.
		/// </summary>
		public void AddUserRole(CWmServer server, CUser user, CRole role)
		{
			_lastEMSS_Error = null;
			try
			{
				_LASS.assignRole(user.WMU, server.WMS, role.WMR);
			}
			catch (Exception ex)
			{
				if (server != null && user != null && role != null)
					CDiagnostics.WriteLine(string.Format("AddUserRole({0}, {1}, {2})", server.Name, user.Name, role.Name), ex.Message, CDiagnostics.DiagnosticLevel.High);
				else
					CDiagnostics.WriteLine("AddUserRole(error)", ex.Message, CDiagnostics.DiagnosticLevel.High);

				_lastEMSS_Error = ex;
			}
		}

		/// <summary>
		/// Removes one role from the user on the server.
		/// </summary>
		public void RemoveUserRole(CWmServer server, CUser user, CRole role)
		{
			_lastEMSS_Error = null;
			try
			{
				_LASS.unassignRole(user.WMU, server.WMS, role.WMR);
			}
			catch (Exception ex)
			{
				if (server != null && user != null && role != null)
					CDiagnostics.WriteLine(string.Format("RemoveUserRole({0}, {1}, {2})", server.Name, user.Name, role.Name), ex.Message, CDiagnostics.DiagnosticLevel.High);
				else
					CDiagnostics.WriteLine("RemoveUserRole(error)", ex.Message, CDiagnostics.DiagnosticLevel.High);

				_lastEMSS_Error = ex;
			}
		}

		/// <summary>
		/// Sends a hierarchy with only the parent set, so the new role starts without children or
		/// privileges. LoadRolesFromXML fills those in afterwards with modifyRole.
		/// </summary>
		public bool CreateRole(CRole role)
		{
			_lastEMSS_Error = null;
			try
			{
				WmLdapApi.WmRoleHierarchy rh = new WmLdapApi.WmRoleHierarchy();
				rh.parent = role.WMR;
				_LASS.addRole(rh);
			}
			catch (Exception ex)
			{
				if (role != null)
					CDiagnostics.WriteLine(string.Format("CreateRole({0})", role.Name), ex.Message, CDiagnostics.DiagnosticLevel.High);
				else
					CDiagnostics.WriteLine("CreateRole(error)", ex.Message, CDiagnostics.DiagnosticLevel.High);

				_lastEMSS_Error = ex;
				return false;
			}

			return true;
		}

		/// <summary>
		/// Returns false and stores the error on failure.
		/// </summary>
		public bool DeleteRole(CRole role)
		{
			_lastEMSS_Error = null;
			try
			{
                _LASS.deleteRole(role.WMR);
			}
			catch (Exception ex)
			{
				if (role != null)
					CDiagnostics.WriteLine(string.Format("DeleteRole({0})", role.Name), ex.Message, CDiagnostics.DiagnosticLevel.High);
				else
					CDiagnostics.WriteLine("DeleteRole(error)", ex.Message, CDiagnostics.DiagnosticLevel.High);

				_lastEMSS_Error = ex;
				return false;
			}
			return true;
		}
		#endregion

		#region XML Methods

		//WmUserData Serializer
		static XmlSerializer _wmUserDataSerializer = null;



		/// <summary>
		/// Built once and reused. An XmlSerializer made with attribute overrides is not cached by
		/// the framework, so building it anew for each user would generate fresh serializer code
		/// each time. Export and import both use this instance, so the overrides for privileges,
		/// roles and groups shape the written and the read format alike.
		/// </summary>
		private static XmlSerializer WmUserDataSerializer()
		{
			if (_wmUserDataSerializer == null)
			{
				XmlAttributeOverrides xao = new XmlAttributeOverrides();

                Constants.SetXmlIgnoreOverride(xao, typeof(WmLdapApi.WmUserData), "privileges");
                Constants.SetXmlStringArrayOverride(xao, typeof(WmLdapApi.WmUserData), "roles", "role");
				Constants.SetXmlStringArrayOverride(xao, typeof(WmLdapApi.WmUserData), "groups", "group");

                _wmUserDataSerializer = new XmlSerializer(typeof(WmLdapApi.WmUserData), xao);
			}
			return _wmUserDataSerializer;
		}

		static XmlSerializer _wmRoleDataSerializer = null;

		/// <summary>
		/// Built once for role hierarchies. The fields named in these overrides (the parent, and a
		/// privilege's contexts, description and name) are the ones LoadRolesFromXML supplies
		/// itself after reading.
		/// </summary>
		private static XmlSerializer WmRoleDataSerializer()
		{
			if (_wmRoleDataSerializer == null)
			{
				XmlAttributeOverrides xao = new XmlAttributeOverrides();

                Constants.SetXmlIgnoreOverride(xao, typeof(WmLdapApi.WmRoleHierarchy), "parent");
                Constants.SetXmlIgnoreOverride(xao, typeof(WmLdapApi.WmPrivilege), "applicationContexts");
                Constants.SetXmlIgnoreOverride(xao, typeof(WmLdapApi.WmPrivilege), "description");
                Constants.SetXmlIgnoreOverride(xao, typeof(WmLdapApi.WmPrivilege), "privilegeName");

                _wmRoleDataSerializer = new XmlSerializer(typeof(WmLdapApi.WmRoleHierarchy), xao);
			}
			return _wmRoleDataSerializer;
		}


		/// <summary>
		/// Writes Roles containing one Role element per role. Each holds the role's own serialized
		/// data followed by its hierarchy. If the hierarchy cannot be fetched, TransmitError is
		/// raised and the Role element is closed with only the role data.
		/// </summary>
		public void SaveRolesAsXML(XmlTextWriter xWriter)
		{
			xWriter.WriteStartElement("Roles");

			ArrayList alRoles = GetRoles();
			int i = 1;
			int iCount = alRoles.Count;

			foreach (CRole role in alRoles)
			{
				xWriter.WriteStartElement("Role");

				// The post-increment means the first role reports GetPercentage(1, n) and the last
				// reports GetPercentage(n, n).
				CTransmitProgressEventArgs args = new CTransmitProgressEventArgs(this, "Export Roles", "Exporting Roles", "Processing Role: ( " + role.Name + " )", CTransmitData.GetPercentage((i++), iCount), 100);
				OnProgressStatus(this, args);

				role.Serialize(xWriter);

				WmLdapApi.WmRoleHierarchy rh = this.GetRole(role);
				if (this.LastServerCallError != null)
				{
					CTransmitErrorEventArgs err = new CTransmitErrorEventArgs("LoadGroupsFromXML - CreateGroup", LastServerCallError);
					OnTransmitError(this, err);
					xWriter.WriteEndElement();   //Close "Role" WriteStartElement
				}
				else
				{
					WmRoleDataSerializer().Serialize(xWriter, rh);
					xWriter.WriteEndElement();   //Close "Role" WriteStartElement
				}
			}

			xWriter.WriteEndElement();		//Close "Roles" WriteStartElement
		}

		/// <summary>
		/// Reads Role elements until the reader meets the end element that closes the list. Roles
		/// missing by name are created first. Then every hierarchy inside the Role is applied with
		/// modifyRole, so an existing role is updated rather than skipped.
		/// </summary>
		public void LoadRolesFromXML(XmlTextReader xReader)
		{
			Hashtable htRoles = GetRolesHT();

			int i = 1;
			// The total is not known while reading, so progress cycles against a fixed 100. The
			// 150th role reports 150 % 100 = 50.
			int iCount = 100;
			int count = 0;

			while (xReader.NodeType != XmlNodeType.EndElement)
			{
				// Moves the reader onto the Role content before the role deserializes itself.
				xReader.Read(); //"Role"
				CRole role = new CRole();
				role.Deserialize(xReader);

				count = i++ % iCount;
				CTransmitProgressEventArgs args = new CTransmitProgressEventArgs(this, "Import Roles", "Importing Roles", "Processing Role: ( " + role.Name + " )", CTransmitData.GetPercentage(count, iCount), 100);
				OnProgressStatus(this, args);

				if (!htRoles.ContainsKey(role.Name))
				{
					CreateRole(role);
					if (this.LastServerCallError != null)
					{
						CTransmitErrorEventArgs err = new CTransmitErrorEventArgs("LoadRolesFromXML - Create Role", LastServerCallError);
						OnTransmitError(this, err);
					}
				}

				while (xReader.NodeType != XmlNodeType.EndElement)
				{
					// The serializer consumes one hierarchy element and advances the reader. The
					// loop ends at the Role end element.
					WmLdapApi.WmRoleHierarchy roleh = (WmLdapApi.WmRoleHierarchy)WmRoleDataSerializer().Deserialize(xReader);
					// The parent is not read from the XML, so it is taken from the enclosing role.
					// modifyRole then targets that role.
					roleh.parent = role.WMR;
					if (roleh.privileges != null)
					{
						for (int y = 0; y < roleh.privileges.Length; y++)
						{
							// The stored names are not read back from the XML, so a fixed
							// placeholder is put in each privilege's name field before the
							// hierarchy is sent.
							roleh.privileges[y].privilegeName = "No Name Persisted";
						}
					}

					// A failed modifyRole is logged and reported, and the import moves on to the
					// next hierarchy.
					try
					{
						_LASS.modifyRole(roleh);
					}
					catch (Exception ex)
					{
						CDiagnostics.WriteLine("LoadRolesFromXML", ex.Message, CDiagnostics.DiagnosticLevel.High);
						CTransmitErrorEventArgs err = new CTransmitErrorEventArgs("LoadRolesFromXML - Add Priveledges and Childs", ex);
						OnTransmitError(this, err);
					}
				}

				xReader.ReadEndElement();	//Close "Role"
			}
		}

		/// <summary>
		/// Writes Groups with each group's own serialized output directly inside it, without a
		/// per-group wrapper element.
		/// </summary>
		public void SaveGroupsAsXML(XmlTextWriter xWriter)
		{
			xWriter.WriteStartElement("Groups");

			ArrayList alGroups = GetGroups();
			int i = 1;
			int iCount = alGroups.Count;

			foreach (CGroup group in alGroups)
			{
				CTransmitProgressEventArgs args = new CTransmitProgressEventArgs(this, "Export Groups", "Exporting Groups", "Processing Group: ( " + group.Name + " )", CTransmitData.GetPercentage((i++), iCount), 100);
				OnProgressStatus(this, args);

				group.Serialize(xWriter);
			}

			xWriter.WriteEndElement();  //Close "Groups" WriteStartElement
		}

		/// <summary>
		/// Unlike the role import, there is no Read before Deserialize, so CGroup.Deserialize must
		/// move the reader forward or the loop will not end. Every group is sent to CreateGroup
		/// without checking whether it exists, and any failure is reported through TransmitError.
		/// </summary>
		public void LoadGroupsFromXML(XmlTextReader xReader)
		{
			int i = 1;
			int iCount = 100;
			int count = 0;

			while (xReader.NodeType != XmlNodeType.EndElement)
			{
				CGroup group = new CGroup();
				group.Deserialize(xReader);

				count = i++ % iCount;
				CTransmitProgressEventArgs args = new CTransmitProgressEventArgs(this, "Import Groups", "Importing Groups", "Processing Group: ( " + group.Name + " )", CTransmitData.GetPercentage(count, iCount), 100);
				OnProgressStatus(this, args);

				this.CreateGroup(group);
				if (this.LastServerCallError != null)
				{
					CTransmitErrorEventArgs err = new CTransmitErrorEventArgs("LoadGroupsFromXML - CreateGroup", LastServerCallError);
					OnTransmitError(this, err);
				}
			}
		}

		/// <summary>
		/// Writes two sections. Servers holds one entry for each data source configured on the
		/// enterprise server and not deleted. Users holds, for each user with data on at least one
		/// exported server, the user element followed by UserServerData with one WmUserData per
		/// server.
		/// </summary>
		public void SaveUsersAsXML(XmlTextWriter xWriter)
		{
			Hashtable htWmServers = new Hashtable();

			//write servers:
			xWriter.WriteStartElement("Servers");

			int i = 1;
			// The count covers every data source, including the ones skipped, so with 4 data
			// sources of which 2 are exported the last report is GetPercentage(2, 4).
			int iCount = _server.DatasourceData.Datasources.Count;

			foreach (CDatasource ds in _server.DatasourceData.Datasources.Values)
			{
				// The non-short-circuit & on two bools gives the same result as &&, with both
				// sides evaluated.
				if (ds.WmDSV.configuredOnEnterpriseServer & !ds.WmDSV.deleted)
				{
					CWmServer server = this.GetServer(ds);
					// A data source whose server cannot be read or is not defined is reported, and
					// its users' data is left out.
					if (server == null)
					{
						// GetServer returns null both on failure and when no server exists.
						// Without a stored error, a new exception is made so that the skip is
						// still reported.
						Exception ex = LastServerCallError;
						if (ex == null)
						{
							ex = new System.Exception(string.Format("Skipping data source {0} --> Server not defined", ds.Name));
							ex.Source = this._className;
						}
						CTransmitErrorEventArgs err = new CTransmitErrorEventArgs("SaveUsersAsXML - GetServer", ex);
						OnTransmitError(this, err);
						continue;
					}
					CTransmitProgressEventArgs args = new CTransmitProgressEventArgs(this, "Export Users", "Export User Accounts Information", "Processing Server: ( " + server.Name + " )", CTransmitData.GetPercentage((i++), iCount), 100);
					OnProgressStatus(this, args);

					// Only exported servers go into htWmServers, and the user section below asks
					// only those servers for user data.
					htWmServers.Add(server.Name, server);
					server.Serialize(xWriter);
				}
			}

			xWriter.WriteEndElement();  //Close "Servers" WriteStartElement

			//write users:
			xWriter.WriteStartElement("Users");

			{
				ArrayList alUsers = this.GetUsers();
				i = 1;
				iCount = alUsers.Count;

				foreach (CUser user in alUsers)
				{
					try
					{
						CTransmitProgressEventArgs args = new CTransmitProgressEventArgs(this, "Export Users", "Exporting User Information", "Processing User: ( " + user.Name + " )", CTransmitData.GetPercentage((i++), iCount), 100);
						OnProgressStatus(this, args);

						// Server data is collected first, so a user with no data on any exported
						// server writes no User element at all.
						ArrayList alWmUserData = new ArrayList();

						foreach (CWmServer server in htWmServers.Values)
						{
                            // The server changes on each pass, so the single-entry cache in
                            // GetUserDataByServer fetches again on almost every call. A failure is
                            // reported and that server is left out for this user.
                            WmLdapApi.WmUserData wmud = this.GetUserDataByServer(user, server.WMS);
							if (this.LastServerCallError != null)
							{
								CTransmitErrorEventArgs err = new CTransmitErrorEventArgs("SaveUsersAsXML - GetUserDataByServer", LastServerCallError);
								OnTransmitError(this, err);
							}
							else if (wmud != null)
								alWmUserData.Add(wmud);
						}

						if (alWmUserData.Count > 0)
						{
							xWriter.WriteStartElement("User");

							user.Serialize(xWriter);

							xWriter.WriteStartElement("UserServerData");

                            foreach (WmLdapApi.WmUserData uData in alWmUserData)
							{
								WmUserDataSerializer().Serialize(xWriter, uData);
							}

							xWriter.WriteEndElement();   //Close "UserServerData" WriteStartElement

							xWriter.WriteEndElement();   //Close "User" WriteStartElement
						}
					}
					catch (Exception ex)
					{
						CTransmitErrorEventArgs err = new CTransmitErrorEventArgs("SaveUsersAsXML - User.SaveAsXML", ex);
						OnTransmitError(this, err);
					}
				}

				xWriter.WriteEndElement();  //Close "Users" WriteStartElement
			}
		}

		/// <summary>
		/// Imports users written by SaveUsersAsXML. tStruct.ServersImported maps each exported
		/// server name to a CWmServer, and tStruct also decides which data sources are imported.
		/// Roles and groups are resolved by name against what exists now, so roles and groups
		/// should be imported first.
		/// </summary>
		public void LoadUsersFromXML(XmlTextReader xReader, CTransmitData.TransmitStruct tStruct)
		{
			//Roles
			Hashtable htRoles = GetRolesHT();

			//Groups
			Hashtable htGroups = GetGroupsHT();

			// The server of the first local data source that is configured on the enterprise
			// server and not deleted. It stays null if there is none or the lookup fails.
			CWmServer localServer = null;
			//Datasources
			foreach (CDatasource ds in _server.DatasourceData.Datasources.Values)
			{
				if (ds.WmDSV.local & ds.WmDSV.configuredOnEnterpriseServer & !ds.WmDSV.deleted)
				{
					localServer = this.GetServer(ds);
					break;
				}
			}

			int i = 1;
			int iCount = 100;
			int count = 0;

			//Users
			while (xReader.NodeType != XmlNodeType.EndElement)
			{
				// Stays empty when AddInetUser succeeds, so the duplicate test below only sees a
				// key taken from a real error.
				string key = "";
				xReader.Read(); //"User"
				CUser user = new CUser();
				user.Deserialize(xReader);

				count = i++ % iCount;
				CTransmitProgressEventArgs args = new CTransmitProgressEventArgs(this, "Import Users", "Import User Information", "Processing User: ( " + user.Name + " )", CTransmitData.GetPercentage(count, iCount), 100);
				OnProgressStatus(this, args);

				this.AddInetUser(user);
				if (LastServerCallError != null)
				{
					CTransmitErrorEventArgs err = new CTransmitErrorEventArgs("LoadGroupsFromXML - CreateGroup", LastServerCallError);
					OnTransmitError(this, err);
					key = IxveMex.syvoVex.Common.Constants.GetMessageErrorKey(LastServerCallError.Message);
				}

				// A user that could not be added is still processed when the error key is classed
				// as a duplicate, meaning the user already exists. Their server data is then
				// applied to the existing account.
				if (LastServerCallError == null || IxveMex.syvoVex.Common.Constants.MessageIsDuplicateObject(key))
				{
					// Steps into UserServerData so that the inner loop starts on its first
					// WmUserData.
					xReader.Read();

					while (xReader.NodeType != XmlNodeType.EndElement)
					{
                        WmLdapApi.WmUserData wmud = (WmLdapApi.WmUserData)WmUserDataSerializer().Deserialize(xReader);
						// Finds the server this block of data was exported from, by the server
						// name stored in the data.
						CWmServer wmServer = (CWmServer)tStruct.ServersImported[wmud.server];
						// Data for data sources not chosen for import has already been consumed by
						// the deserializer and is simply dropped.
						if (CTransmitData.ImportDS(wmServer.Datasource, tStruct))
						{
							CDatasource ds = CTransmitData.GetImportDSByName(wmServer.Datasource, tStruct);
							if (ds.WmDSV.local)	 //when restoring clients, the local server needs to be set to the enterprise server (which is the primary server)
								wmServer = localServer;

							ArrayList alRoles = new ArrayList(wmud.roles.Length);
							ArrayList alGroups = new ArrayList(wmud.groups.Length);

							for (int j = 0; j < wmud.roles.Length; j++)
							{
								string role = wmud.roles[j];
								if (htRoles.ContainsKey(role))
									alRoles.Add(htRoles[role]);
								else
								{
									Exception ex = new System.Exception(string.Format("Skipping role {0} --> Role not defined", role));
									ex.Source = this._className;
									CTransmitErrorEventArgs err = new CTransmitErrorEventArgs("LoadUsersFromXML - AddUser", ex);
									OnTransmitError(this, err);
								}
							}

							for (int j = 0; j < wmud.groups.Length; j++)
							{
								string group = wmud.groups[j];
								if (htGroups.ContainsKey(group))
									alGroups.Add(htGroups[group]);
								else
								{
									Exception ex = new System.Exception(string.Format("Skipping group {0} --> Group not defined", group));
									ex.Source = this._className;
									CTransmitErrorEventArgs err = new CTransmitErrorEventArgs("LoadUsersFromXML - AddUser", ex);
									OnTransmitError(this, err);
								}
							}

							// The first known role goes into the association call, and
							// WebUserBasic is used when none resolved. Example: roles [Admin,
							// Editor] gives the association with Admin and then AddUserRole for
							// Editor.
							CRole defaultRole = (CRole)htRoles["WebUserBasic"];
							if (alRoles.Count > 0)
								defaultRole = (CRole)alRoles[0];

							// The association always uses the Everybody group. The user's exported
							// groups are added by the loop below.
							this.AddUser(wmServer, user, defaultRole, (CGroup)htGroups["Everybody"]);
							if (this.LastServerCallError != null)
							{
								CTransmitErrorEventArgs err = new CTransmitErrorEventArgs("LoadUsersFromXML - AddUser", LastServerCallError);
								OnTransmitError(this, err);
							}

							// Starts at 1 because the role at index 0 was already given in the
							// association.
							for (int j = 1; j < alRoles.Count; j++)
							{
								this.AddUserRole(wmServer, user, (CRole)alRoles[j]);
								if (this.LastServerCallError != null)
								{
									CTransmitErrorEventArgs err = new CTransmitErrorEventArgs("LoadUsersFromXML - AddUserRole", LastServerCallError);
									OnTransmitError(this, err);
								}
							}

							// Starts at 0, since the association used Everybody rather than any of
							// the exported groups.
							for (int j = 0; j < alGroups.Count; j++)
							{
								this.AddUserGroup(wmServer, user, (CGroup)alGroups[j]);
								if (this.LastServerCallError != null)
								{
									CTransmitErrorEventArgs err = new CTransmitErrorEventArgs("LoadUsersFromXML - AddUserGroup", LastServerCallError);
									OnTransmitError(this, err);
								}
							}

							//set default group, when the user has one and it is defined on this system
							CGroup defaultGroup = wmud.defaultGroup == null ? null : (CGroup)htGroups[wmud.defaultGroup];
							if (defaultGroup != null)
								this.UpdateDefaultGroup(user.WMU, wmServer.WMS, defaultGroup.WMG);
						}
					} // while (xReader.NodeType != XmlNodeType.EndElement)

					// Closes UserServerData after its last WmUserData has been read.
					xReader.ReadEndElement(); //Close "UserServerData" ReadEndElement
				}
				else
				{
					// For a user that could not be added, the rest of the user's XML is passed
					// over so that no server data is applied.
					xReader.Skip();
				}


				// Closes the User element so the outer loop starts at the next user or at the end
				// of the list.
				xReader.ReadEndElement(); //Close "User" ReadEndElement
			}
		}
		#endregion

		#region Events code
		/// <summary>
		/// Unlike OnProgressStatus, exceptions thrown by listeners are not caught here and reach
		/// the import or export loop that raised the event.
		/// </summary>
		protected void OnTransmitError(object sender, CTransmitErrorEventArgs e)
		{
			// If there are listeners 
			if (TransmitError != null)
			{
				// Execute the invocationList
				TransmitError(sender, e);
			}
		}

		/// <summary>
		/// Exceptions from progress listeners are swallowed, so a failing progress display cannot
		/// stop an import or export.
		/// </summary>
		protected void OnProgressStatus(object sender, CTransmitProgressEventArgs e)
		{
			if (ProgressStatus != null)
			{
				try
				{
					ProgressStatus(sender, e);
				}
				catch { }
			}
		}
		#endregion
	}
}
