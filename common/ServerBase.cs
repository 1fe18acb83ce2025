using System;
using System.Collections;
using System.Net;
using System.Reflection;

namespace IxveMex.syvoVex.Common
{
	/// <summary>
	/// Base of an editors plug-in's server object. It keeps the logged-on user, the user's
	/// privileges and the service root, and composes the web service addresses from that root.
	/// The plug-in supplies the logon checks and its editor windows.
	/// </summary>
	public abstract class ServerBase
	{
		#region Protected Members

		protected string _className = typeof(ServerBase).Name;
		protected UserBase _user = null;
		protected Hashtable _privileges = null;
		protected bool mIsConnected = false;

		/// <summary>
		/// Data objects of the plug-in (enterprise data, agent data, data-source data, security).
		/// Kept untyped because their types live in the plug-in.
		/// </summary>
		protected object _eData = null;
		protected object _aData = null;
		protected object _dsData = null;
		protected object _security = null;

		/// <summary>
		/// The service root, e.g. http://127.0.0.1:11330/axis/services/
		/// </summary>
		protected string _urlEnterpriseWS = "";
		protected string _urlAdminHelpDefinition = "";

		#endregion

		#region Constructor

		/// <summary>
		/// Keeps the user and the service root. A root without a trailing slash gets one, so the
		/// service names can be appended to it.
		/// </summary>
		/// <param name="user">The user who logs on</param>
		/// <param name="url">The service root, e.g. http://host:port/axis/services/</param>
		protected ServerBase( UserBase user, string url )
		{
			_user = user;
			_urlEnterpriseWS = url == null ? "" : url;
			if( _urlEnterpriseWS.Length > 0 && !_urlEnterpriseWS.EndsWith( "/" ) )
			{
				_urlEnterpriseWS += "/";
			}
		}

		#endregion

		#region Public Properties

		public UserBase User
		{
			get { return _user; }
		}

		public Hashtable Privileges
		{
			get { return _privileges; }
		}

		/// <summary>
		/// HTTP credentials built from the current user's id and password.
		/// </summary>
		public NetworkCredential NetworkCredentials
		{
			get
			{
				if( _user == null )
				{
					return new NetworkCredential( "", "" );
				}
				return new NetworkCredential( _user.UserID, _user.PWD );
			}
		}

		public string AdminHelpURL
		{
			get { return _urlAdminHelpDefinition; }
		}

		#endregion

		#region Service URLs

		public string SecurityServiceURL
		{
			get { return _urlEnterpriseWS + "WmLdapApi"; }
		}

		public string DatasourceServiceURL
		{
			get { return _urlEnterpriseWS + "WmDataSource"; }
		}

		public string AgentServiceURL
		{
			get { return _urlEnterpriseWS + "WmAgentActivity"; }
		}

		public string EntDataServiceURL
		{
			get { return _urlEnterpriseWS + "WmEnterpriseMapping"; }
		}

		public string MetaDataServiceURL
		{
			get { return _urlEnterpriseWS + "WmMetaData"; }
		}

		public string HolidayDefinitionURL
		{
			get { return _urlEnterpriseWS + "WmHoliday"; }
		}

		public string GroupLevelAccessURL
		{
			get { return _urlEnterpriseWS + "GroupLevelAccessManager"; }
		}

		public string ProspectPagesURL
		{
			get { return _urlEnterpriseWS + "WmMyProspectPage"; }
		}

		public string RemoteAutoDownloadURL
		{
			get { return _urlEnterpriseWS + "WmRemoteAutoDownload"; }
		}

		public string ReportDefinitionsURL
		{
			get { return _urlEnterpriseWS + "WmReportDefinition"; }
		}

		#endregion

		#region Connection

		/// <summary>
		/// Marks the server as connected. Subclasses create their data objects after calling this.
		/// </summary>
		public virtual void Connect()
		{
			mIsConnected = true;
			CDiagnostics.WriteLine( _className + ".Connect", _urlEnterpriseWS, CDiagnostics.DiagnosticLevel.limited );
		}

		public abstract void Disconnect();

		public abstract void ClearCache();

		#endregion

		#region Server Information

		public abstract bool IsEnterpriseServer { get; }

		public abstract bool IsWebServer { get; }

		public abstract string ServerProductName { get; }

		public abstract string ServerReleaseVersion { get; }

		public abstract string ServerCompanyName { get; }

		#endregion

		#region Logon Sequence

		public abstract bool IsServerConfigured( string serverName, out string message );

		public abstract bool ServerUpgrade( out string message );

		public abstract bool IsUserAuthenticated( out string message );

		public abstract bool UserHasPermissions( out string message );

		public abstract bool CanAccess( MemberInfo mi );

		#endregion

		#region Editors

		public abstract frmEditor frmEquivMap { get; }
		public abstract frmEditor frmEntityDataEditor { get; }
		public abstract frmEditor frmUDC { get; }
		public abstract frmEditor frmLDAPUsers { get; }
		public abstract frmEditor frmSecurity { get; }
		public abstract frmEditor frmSecurityRoles { get; }
		public abstract frmEditor frmInstanceSecurity { get; }
		public abstract frmEditor frmDatasourcesGlobal { get; }
		public abstract frmEditor frmDatasourcesLocal { get; }
		public abstract frmEditor frmImport { get; }
		public abstract frmEditor frmExport { get; }
		public abstract frmEditor frmHollidays { get; }
		public abstract frmEditor frmAgentDatasources { get; }
		public abstract frmEditor frmAgentActivities { get; }
		public abstract frmEditor frmSecurityServers { get; }

		/// <summary>
		/// The editor form types, used to build the security tree.
		/// </summary>
		public abstract Type frmEquivMapType { get; }
		public abstract Type frmEntityDataEditorType { get; }
		public abstract Type frmUDCType { get; }
		public abstract Type frmLDAPUsersType { get; }
		public abstract Type frmSecurityType { get; }
		public abstract Type frmSecurityRolesType { get; }
		public abstract Type frmInstanceSecurityType { get; }
		public abstract Type frmDatasourcesType { get; }
		public abstract Type frmImportType { get; }
		public abstract Type frmExportType { get; }
		public abstract Type frmHollidaysType { get; }
		public abstract Type frmAgentDatasourcesType { get; }
		public abstract Type frmAgentActivitiesType { get; }
		public abstract Type frmSecurityServersType { get; }

		#endregion
	}
}
