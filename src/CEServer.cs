using System;
using System.Collections;
using System.Windows.Forms;
using IxveMex.syvoVex.Editors_v4.WebServices.WmLdapApi;
using IxveMex.syvoVex.Editors_v4.WebServices.WmDataSource;

using IxveMex.syvoVex.Common;
using System.Reflection;

namespace IxveMex.syvoVex.Editors_v4
{
	/// <summary>
	/// Summary description for CEServer.
	/// </summary>
	public class CEServer : IxveMex.syvoVex.Common.ServerBase
	{
		#region Private Members

		private WmLdapApiSessionService _lass = null;
		private WmDataSourceSessionService _dsss = null;
		private readonly string className_frmLogin = "frmLogin";

		#endregion

		#region Public Constructor and Destructor

		/// <summary>
		/// Constructor for server object
		/// </summary>
		public CEServer( string uid, string pwd, string wURL ) : base( new CUser( uid, pwd ), wURL )
		{
			_className = typeof(CEServer).Name;
		}

		#endregion

		#region public methods

		public override void Connect()
		{
			//first, call base to ensure server is available and functional. 
			//WebService URLs are initialized in a seperate process from base.
			base.Connect();

			//create service subobjects
			_eData = new EnterpriseData( this );
			if( this.Data.LastServerCallError != null )
			{
				MessageBox.Show( string.Format( Messages.GetString( this._className, "InitializationError" ), 
								this.Data.LastServerCallErrorMsg ), 
								Messages.GetString( this._className, "InitializationError.Title" ), 
								MessageBoxButtons.OK, MessageBoxIcon.Error );
			}
			Data.SetRefresh( 1 ); //in anticipation of refresh
			Data.RefreshPeriod = new System.TimeSpan( 0, 0, CPreferences.RefreshRateEntities ); 

			_aData = new CAgentData( this );
			AgentData.SetRefresh( 1 ); //in anticipation of refresh
			AgentData.RefreshPeriod = new System.TimeSpan( 0, 0, CPreferences.RefreshRateAgents ); 
			_dsData = new CDatasourceData( this );
			DatasourceData.SetRefresh( 1 ); //in anticipation of refresh
			DatasourceData.RefreshPeriod = new System.TimeSpan( 0, 0, CPreferences.RefreshRateDatasources ); 

			this._security = new CSecurity(this);
			SecurityData.SetRefresh( 1 ); //in anticipation of refresh

			//need to set the _urlAdminHelpDefintion
			try
			{
				_urlAdminHelpDefinition = System.IO.Path.Combine( this._urlEnterpriseWS, this.Data.ServerHelpPath );
			}
			catch{}
			CHelp.HelpURL = this.AdminHelpURL;
		}

		#endregion

		#region Object Usage

		/// <summary>
		/// Provides a reference to the Enterprise object used in other editors without creating
		/// another instance of the object and calling Begin()
		/// </summary>
		public EnterpriseData Data
		{
			get{ return _eData as EnterpriseData; }
			set{ _eData = value; }
		}

		/// <summary>
		/// /// Provides a reference to the Agent object used in other editors without creating
		/// another instance of the object and calling Begin()
		/// </summary>
		public CAgentData AgentData
		{
			get{ return _aData as CAgentData; }
			set{ _aData = value; }
		}

		/// <summary>
		/// Provides a reference to the Datasource object used in other editors without creating
		/// another instance of the object and calling Begin()
		/// </summary>
		public CDatasourceData DatasourceData
		{
			get { return _dsData as CDatasourceData; }
			set { _dsData = value; }
		}
		
		public CSecurity SecurityData
		{
			get{ return _security as CSecurity; }
			set { _security = value; }
		}

		private WmLdapApiSessionService LASS
		{
			get 
			{
				if( _lass == null )
				{
					_lass = new WmLdapApiSessionService();

					_lass.Url = this.SecurityServiceURL;
					_lass.Credentials = this.NetworkCredentials;
					_lass.Timeout = 900000;
					_lass.PreAuthenticate = true;
				}
				return _lass;
			}
		}

		private WmDataSourceSessionService DSSS
		{
			get 
			{
				if( _dsss == null )
				{
					_dsss = new WmDataSourceSessionService();

					_dsss.Url = this.DatasourceServiceURL;
					_dsss.Credentials = this.NetworkCredentials;
					_dsss.Timeout = 900000;
					_dsss.PreAuthenticate = true;
				}
				return _dsss;
			}
		}

		public CUser WMUser
		{
			get { return this.User as CUser; }
		}
		#endregion

		#region Protected Members/Properties

		/// <summary>
		/// Is this server a IxveMex enterprise server
		/// </summary>
		public override bool IsEnterpriseServer
		{
			get{ return Data.IsEnterpriseServer; }
		}

		/// <summary>
		/// Is this server a IxveMex web server
		/// </summary>
		public override bool IsWebServer
		{
			get{ return Data.IsWebServer; }
		}

		/// <summary>
		/// Product Name for this particular client
		/// </summary>
		public override string ServerProductName
		{
			get{ return Data.ServerProductName; }
		}

		/// <summary>
		/// Client application version number
		/// </summary>
		public override string ServerReleaseVersion
		{
			get { return Data.ServerReleaseVersion; }
		}

		/// <summary>
		/// Client Company Name
		/// </summary>
		public override string ServerCompanyName
		{
			get{ return Data.ServerCompanyName; }
		}

		#endregion Protected Members

		#region ServerBase required methods

		/// <summary>
		/// initializes the server configuration on a newly installed system
		/// </summary>
		/// <param name="serverName"></param>
		/// <param name="message"></param>
		/// <returns></returns>
		public override bool IsServerConfigured( string serverName, out string message )
		{
			bool retVal = false;
			message = "";
			Cursor.Current = Cursors.AppStarting;

			try
			{
				// The server is treated as unconfigured only when this call returns false; if it
				// throws, the catch below returns false with the exception text in message and no
				// setup wizard is shown.
				retVal = DSSS.isDSConfigured();

				if( retVal == false )
				{
					string rightName = "";
					// The user must both map to a WmUser and be an LDAP admin before the new
					// server can be initialized. IsUserAuthenticated also replaces _user, so
					// WMUser reads the rebuilt user from here on.
					if( this.IsUserAuthenticated( out rightName ) && this.WMUser.IsLDAPAdmin )
					{
						// Either role is accepted. The rightName passed in is overwritten with the
						// RoleFound or RoleNotFound text, or with an error message if getRoles
						// throws.
						if( RoleExists( "AllPrivileges", out rightName ) || RoleExists( "SystemAdministrator", out rightName ) )
						{
                            CDiagnostics.WriteLine("IsServerConfigured", Messages.GetString(this.className_frmLogin, "ServerNotConfigured"), CDiagnostics.DiagnosticLevel.limited);
							WmSystemDataSource sysDS = new WmSystemDataSource();
							sysDS.inetUserId = WMUser.UserID;
							sysDS.defaultGroup = "Admin";
							sysDS.roleName = "SystemAdministrator";
							ArrayList al = new ArrayList();
							try
							{
								// A failure to list systems is swallowed, so the wizard still
								// opens, just with an empty system list.
								WmSystem[] wmSystems = this.LASS.getSystems();
								foreach( WmSystem wmS in wmSystems )
								{
									// Null entries returned by the service are skipped and logged
									// instead of being wrapped in CSystem.
									if( wmS != null)
									{
										CSystem newS = new CSystem( wmS );
										al.Add( newS );
									}
                                    else
                                    {
                                        CDiagnostics.WriteLine("GetSystems", Messages.GetString("CSecurity", "SkipEmptySystem"), CDiagnostics.DiagnosticLevel.verbose);
                                    }

								}
							}
							catch{}
                            
							wizNewServerInfo wiz = new wizNewServerInfo();
                            wiz.SystemList = al;

							// The caller's server name is offered only when the wizard has no name
							// of its own.
							if( wiz.ServerName.Length == 0 )
							{
								wiz.ServerName = serverName;
							}

							// keep showing the dialog until they cancel or provide valid information
							while( true )
							{
								if( wiz.ShowDialog() == System.Windows.Forms.DialogResult.Cancel )
								{
									retVal = false;
									message = Messages.GetString( className_frmLogin, "LogonCanceled" );
									// A cancel returns before initializeSystem is called, so
									// nothing is written to the server.
									Cursor.Current = Cursors.Default;
									return retVal;
								}
								else
								{
									// if all of the info is filled out, then exit the loop
									if( wiz.ServerName.Length > 0 )
									{
										sysDS.name = wiz.ServerName;
										sysDS.description = wiz.DSDescription;
										sysDS.hostName = wiz.DSHostname;
										sysDS.fxDsPort = wiz.FxDSPort;
										sysDS.wmpmAdminPort = wiz.WmPMAdminPort;

										break;
									}
									// Need to make sure there is at least a Server Name entered. This is the only required property right now.
									MessageBox.Show( Messages.GetString( className_frmLogin, "ServerName" ) );
								}
							}

							// This runs only after the wizard produced a name. If it throws, the
							// outer catch sets message and retVal stays false.
							this.DSSS.initializeSystem( sysDS ); 
							CDiagnostics.WriteLine("IsServerConfigured", String.Format( Messages.GetString( this.className_frmLogin, "ServerConfigured" ), sysDS.name ), CDiagnostics.DiagnosticLevel.limited );
							retVal = true;
						}
						else // shouldn't be getting here, because if they are an LDAP admin, they
							// should have the SysAdmin role, or at a minimum the global set of privileges
						{
							message =  String.Format( Messages.GetString( this.className_frmLogin, "ReqRoleNotFound" ), "AllPrivileges", rightName );
                            CDiagnostics.WriteLine("IsServerConfigured", message, CDiagnostics.DiagnosticLevel.minimal);
						}
					}
					else
					{
						message = String.Format( Messages.GetString( this.className_frmLogin, "NotAuthorized" ), rightName );
                        CDiagnostics.WriteLine("IsServerConfigured", message, CDiagnostics.DiagnosticLevel.minimal);
					}
				}
			}
			catch( System.Exception e )
			{
                message = Constants.GetMessageFromLocalizedError(e.Message);
                try
                {
                    // When there is no inner exception, the null access throws and the catch
                    // leaves message unchanged.
                    message += "\n\n" + e.InnerException.Message;
                }
                catch
                {
                    //if there is no inner execption there is no reason to do anything here
                }

                CDiagnostics.WriteLine("IsServerConfigured", message, CDiagnostics.DiagnosticLevel.minimal);
			}
 
			Cursor.Current = Cursors.Default;
			return retVal;
		}
	
		/// <summary>
		/// Upgrades the server configuration to the new version
		/// </summary>
		/// <param name="message">A message indicating the status of the method</param>
		/// <returns>Returns true if the server config was upgraded to new version</returns>
		public override bool ServerUpgrade( out string message )
		{
			message = ""; 

			// Users who are not LDAP admins skip the upgrade check and always get true.
			if( this.WMUser.IsLDAPAdmin )
			{
				if( this.IsServerUpgradeNeeded( out message ) )
				{
					frmPopUpDialog upgradeDialog = new frmPopUpDialog();
					upgradeDialog.DSService = this.DSSS;
					upgradeDialog.SetCaption = "Upgrade Server";
					// The dialog is shown modeless so it stays visible while ProcessUpgrade runs.
					upgradeDialog.Show();
					if( !upgradeDialog.ProcessUpgrade() )
					{
						// something is wrong, so don't allow them to continue
						return false;
					}
				}
				else if( message != "" )
				{
					MessageBox.Show( message, "Upgrade Server", MessageBoxButtons.OK, MessageBoxIcon.Error );
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Checks the server configuration version to see if it needs to be upgraded
		/// </summary>
		/// <param name="message"></param>
		/// <returns></returns>
		private bool IsServerUpgradeNeeded( out string message )
		{
			// checks to see if any server upgrades possible.
			message = "";
			bool retVal = false;

			try
			{
                // If this throws, false is returned with the error in message. ServerUpgrade reads
                // that combination as a failure, not as "no upgrade needed".
                retVal = DSSS.isUpgradeNeeded();
            }
			catch(System.Exception e)
			{
                message = Constants.GetMessageFromLocalizedError(e.Message);
                CDiagnostics.WriteLine("IsServerUpgradeNeeded", message, CDiagnostics.DiagnosticLevel.minimal);
			}
			return retVal;
		}

		/// <summary>
		/// Checks to see if a WmUser exists for the user
		/// </summary>
		/// <returns></returns>
		public override bool IsUserAuthenticated( out string message )
		{
			bool retVal = false;
			message = "";
			try
			{
				// see if the user has a WmUser
				WmUser wmUser = this.LASS.getUserForInetUser( WMUser.WMIU );
				if( wmUser != null )
				{
					// On success the logon user is replaced by one built from the server's WmUser
					// record.
					this._user = new CUser( wmUser );
					retVal = true;
				}
				else
				{
                    message = Messages.GetString(this.className_frmLogin, "NoWMUserInfo");
                    CDiagnostics.WriteLine("IsUserAuthenticated", message, CDiagnostics.DiagnosticLevel.limited);
				}
			}
			catch( System.Exception e )
			{
                message = Constants.GetMessageFromLocalizedError(e.Message);
                CDiagnostics.WriteLine("IsUserAuthenticated", message, CDiagnostics.DiagnosticLevel.minimal);
			}
			return retVal;
		}

		/// <summary>
		/// Takes the privileges pushed down from the server and checks to see if the user
		/// has the any privileges to use the application
		/// </summary>
		/// <param name="message"></param>
		/// <returns></returns>
		public override bool UserHasPermissions( out string message )
		{
			bool retVal = false;
			message = "";
			try
			{
				WmDataSourceValue[] allDSV = DSSS.getAllDataSourcesLocal();

				// dsValue stays null when no enterprise data source exists, which the check below
				// reports.
				WmDataSourceValue dsValue = null;
				for( int dsInx = 0; dsInx < allDSV.Length; dsInx++ )
				{
					if( allDSV[ dsInx ].enterpriseServer == true )
					{
						dsValue = allDSV[ dsInx ];
						break;
					}
				}
				if( dsValue == null )
				{
					message = Messages.GetString( this.className_frmLogin, "NoServerFound" ); 
                    CDiagnostics.WriteLine("UserHasPermissions", message, CDiagnostics.DiagnosticLevel.limited);
					return false;
				}

				WmServer wmServer = LASS.getServerByDataSource( dsValue.name );
				// Errors from fetching privileges come back through this out value instead of
				// being thrown, so the permission test below still runs.
				Exception getPrivilegeEx = null;
				this._privileges = this.GetUserPrivileges( new CWmServer( wmServer ), this.WMUser, out getPrivilegeEx );
				if(getPrivilegeEx != null)
				{
                    CDiagnostics.WriteLine("UserHasPermissions(error)", getPrivilegeEx.Message, CDiagnostics.DiagnosticLevel.minimal);
					message = Constants.GetMessageFromLocalizedError(getPrivilegeEx.Message);
				}
			}
			catch( System.Exception e )
			{
                message = Constants.GetMessageFromLocalizedError(e.Message);
                CDiagnostics.WriteLine("UserHasPermissions", message, CDiagnostics.DiagnosticLevel.minimal);
			}
			// The permission test runs even after an exception, against whatever _privileges held
			// before. Holding any one of these privileges is enough to use the application.
			retVal = this.HasPermissions( "DataExport" ) || this.HasPermissions( "DataImport" )
				|| this.HasPermissions( "AgentEdit" ) || this.HasPermissions( "AgentView" )
				|| this.HasPermissions( "DatasourceEdit" ) || this.HasPermissions( "DatasourceView" )
				|| this.HasPermissions( "EntityDataEdit" ) || this.HasPermissions( "EntityDataView" )
				|| this.HasPermissions( "MappingEdit" ) || this.HasPermissions( "MappingView" )
				|| this.HasPermissions( "UserEdit" ) || this.HasPermissions( "UserView" )
				|| this.HasPermissions( "UDCsEdit" ) || this.HasPermissions( "UDCsView" )
				|| this.HasPermissions( "HolidayEdit" );
			// A missing privilege overwrites any earlier error message with NoPrivileges.
			if( retVal == false )
			{
				message = String.Format( Messages.GetString( this.className_frmLogin, "NoPrivileges" ), this.WMUser.Name );
			}

			return retVal;
		}

		/// <summary>
		/// Clears Caches in object, and all sub objects ...
		/// Why needed:
		///  o after a cache refresh
		/// </summary>
		public override void ClearCache()
		{
			this.Data.ClearCache();
			this.SecurityData.ClearCache();
			this.AgentData.ClearCache();
			this.DatasourceData.ClearCache();
		}

		/// <summary>
		/// Is a certain permission available for the user of this server
		/// </summary>
		/// <param name="secPermissions"></param>
		/// <returns></returns>
		private bool HasPermissions( string secPermissions )
		{
			// Throws if _privileges has never been assigned.
			return this._privileges.ContainsKey( secPermissions );
		}

		/// <summary>
		/// Duplicate of member in CSecurity
		/// </summary>
		/// <param name="mi"></param>
		/// <returns></returns>
		public override bool CanAccess( MemberInfo mi )
		{
			bool hasAccess = false;
			try
			{
				// Any exception from the security object counts as access denied.
				hasAccess = SecurityData.CanAccess( mi );
			}
			catch{};
			return hasAccess;
		}

		#endregion ServerBase Required Methods

		#region Client Specific Methods

		/// <summary>
		/// Use this to hold kinda constant editors for the editor's use
		/// </summary>
		public override IxveMex.syvoVex.Common.frmEditor frmEquivMap
		{
			// Each get builds a new form, so callers own the instance they receive and should not
			// expect the same window back.
			get{ return new frmEquivMap( this ); }
		}
				
		public override IxveMex.syvoVex.Common.frmEditor frmEntityDataEditor
		{
			get{ return new frmEntityDataEditor( this ); }
		}

		public override IxveMex.syvoVex.Common.frmEditor frmUDC
		{
			get{ return new frmUDC( this ); }
		}

		public override IxveMex.syvoVex.Common.frmEditor frmLDAPUsers
		{
			get{ return new frmLDAPUsers( this ); }
		}

		public override IxveMex.syvoVex.Common.frmEditor frmSecurity
		{
			get{ return new frmSecurityEX( this ); }
		}

		public override IxveMex.syvoVex.Common.frmEditor frmSecurityRoles
		{
			get{ return new frmSecurityRoles( this ); }
		}

		public override IxveMex.syvoVex.Common.frmEditor frmInstanceSecurity 
		{
			get{ return new frmInstanceSecurity( this ); }
		}
		
		public override IxveMex.syvoVex.Common.frmEditor frmDatasourcesGlobal
		{
			// The true argument opens the global data source view; the one-argument form below
			// opens the local view.
			get{ return new frmDatasources( this, true ); }
		}

		public override IxveMex.syvoVex.Common.frmEditor frmDatasourcesLocal
		{
			get{ return new frmDatasources( this ); }
		}

		public override IxveMex.syvoVex.Common.frmEditor frmImport
		{
			get{ return new frmTransmit( this, Constants.TransmitType.Import ); }
		}

		public override IxveMex.syvoVex.Common.frmEditor frmExport
		{
			get{ return new frmTransmit( this, Constants.TransmitType.Export ); }
		}

		public override IxveMex.syvoVex.Common.frmEditor frmHollidays
		{
			get{ return new frmHollidays( this ); }
		}

		public override IxveMex.syvoVex.Common.frmEditor frmAgentDatasources
		{
			get{ return new frmAgentDatasources( this ); }
		}

		public override IxveMex.syvoVex.Common.frmEditor frmAgentActivities
		{
			get{ return new frmAgentActivities( this ); }
		}

		public override IxveMex.syvoVex.Common.frmEditor frmSecurityServers
		{
			get{ return new frmSecurityServers( this ); }
		}

		/// <summary>
		/// use to build security tree.  We need to pass the ide to the base
		/// </summary>
		public override Type frmEquivMapType
		{
			get{ return typeof(frmEquivMap); }
		}

		public override Type frmEntityDataEditorType
		{
			get{ return typeof(frmEntityDataEditor); }
		}

		public override Type frmUDCType
		{
			get{ return typeof(frmUDC); }
		}
		public override Type frmLDAPUsersType
		{
			get{ return typeof(frmLDAPUsers); }
		}
		public override Type frmSecurityType
		{
			get{ return typeof( frmSecurityEX ); }
		}
		public override Type frmSecurityRolesType
		{
			get{ return typeof(frmSecurityRoles); }
		}
		public override Type frmInstanceSecurityType 
		{
			get{ return typeof(frmInstanceSecurity); }
		}
		public override Type frmDatasourcesType
		{
			get{ return typeof(frmDatasources); }
		}
		public override Type frmImportType
		{
			get{ return typeof( frmTransmit ); }
		}
		/// <summary>
		/// Import and export share one form type; they differ only in the TransmitType passed at
		/// construction.
		/// </summary>
		public override Type frmExportType
		{
			get{ return typeof( frmTransmit ); }
		}
		public override Type frmHollidaysType
		{
			get{ return typeof(frmHollidays); }
		}
		public override Type frmAgentDatasourcesType
		{
			get{ return typeof(frmAgentDatasources); }
		}
		public override Type frmAgentActivitiesType
		{
			get{ return typeof(frmAgentActivities); }
		}
		public override Type frmSecurityServersType
		{
			get{ return typeof(frmSecurityServers); }
		}

		/// <summary>
		/// Gets the privileges for a specific user on a specific server.
		/// This is a slimmed-down version of EMSSLogon:createWmUserData that only
        /// builds the privileges portion, not the UI or other security objects.
		/// </summary>
        /// <param name="server">Server to use when getting privileges</param>
		/// <param name="user">User to get privileges</param>
		/// <param name="lastEMSS_Error">Exception from EMSS, which should be display to user..</param>
		private Hashtable GetUserPrivileges( CWmServer server, CUser user, 
												out System.Exception lastEMSS_Error )
		{
			Hashtable htUserPrivileges = new Hashtable();
			lastEMSS_Error = null;
			try
			{
				// gets all privileges in system. Intended for data cache... but we can use to crossreference
				Hashtable all = this.GetPrivilegesHT();
				WmUserData wmUserData = LASS.getUserDataByServer( user.WMU, server.WMS );
				// Privilege names the user holds that have no definition in the system are still
				// added, with a null value. HasPermissions checks keys only, so those names still
				// count. Duplicate names are added once.
				foreach( string privilegeName in wmUserData.privileges )
				{
					CPrivilege cp = all[ privilegeName ] as CPrivilege;
					if( ! htUserPrivileges.ContainsKey( privilegeName ) )
					{
						htUserPrivileges.Add( privilegeName, cp );
					}
				}
			}
			catch( System.Exception e )
			{
				if( server != null && user != null )
				{
					CDiagnostics.WriteLine( string.Format( "GetUserPrivileges({0}, {1})", 
						server.Name, user.Name ), e.Message, CDiagnostics.DiagnosticLevel.minimal );
				}
				else
				{
                    CDiagnostics.WriteLine( "GetUserPrivileges(error)", e.Message, CDiagnostics.DiagnosticLevel.minimal );
				}
				lastEMSS_Error = e;
			}
			// On error, this returns whatever entries had been collected before the failure.
			return htUserPrivileges;
		}

		/// <summary>
		/// Get all privilege definitions from the system, and add it to the hashtable.
		/// Because we can do cross-referencing ...
		/// </summary>
		/// <returns>Hashtable of privilege definition from system</returns>
		private Hashtable GetPrivilegesHT()
		{
			ArrayList tmpAL = this.GetPrivileges();
			Hashtable tmpHT = new Hashtable( tmpAL.Count );
			foreach( CPrivilege cp in tmpAL )
			{
				// Add throws on a duplicate privilege Type, and that exception escapes to
				// GetUserPrivileges.
				tmpHT.Add( cp.Type, cp );
			}
			return tmpHT;

		}

		/// <summary>
		/// Gets a list of all privileges on system
		/// </summary>
		/// <returns>Non-categorized list of all privilege definitions on system.</returns>
		private ArrayList GetPrivileges()
		{
			ArrayList alPrivileges = new ArrayList();

			try
			{
				WmPrivilege[] wmPrivileges = this.LASS.getPrivileges();
				foreach( WmPrivilege wmPrivilege in wmPrivileges )
				{
					alPrivileges.Add( new CPrivilege( wmPrivilege ) );
				}
			}
			catch( System.Exception e )
			{
                CDiagnostics.WriteLine("GetPrivileges", e.Message, CDiagnostics.DiagnosticLevel.minimal);
			}

			return alPrivileges;
		}

		/// <summary>
		/// new user functions for handling login
		/// </summary>
		/// <returns></returns>
		public bool isRbacFeatureOn()
        {
            bool flag = false;
            try
            {
                flag = this.LASS.isRbacFeatureOn();
            }
            catch (System.Exception ee)
            {
                CDiagnostics.WriteLine("isRbacFeatureOn", ee.Message, CDiagnostics.DiagnosticLevel.minimal);
            }
            return flag;
        }

		public bool isPritatroAEMS()
		{
			bool flag = false;
			try
			{
				flag = this.LASS.isPritatroAEMS();
			}
			catch (System.Exception ee)
			{
				CDiagnostics.WriteLine("isPritatroAEMS()", ee.Message, CDiagnostics.DiagnosticLevel.minimal);
			}
			return flag;
		}

		private bool RoleExists( string roleName, out string message )
		{
			bool retVal = false;
			message = Messages.GetString( className_frmLogin, "RoleNotFound" );
			try
			{
				WmRole[] wmRoles = this.LASS.getRoles();
				foreach( WmRole wmRole in wmRoles )
				{
					// Role names are compared exactly, with case sensitivity.
					if( wmRole.roleName.Equals( roleName ) )
					{
						retVal = true;
						message = Messages.GetString( className_frmLogin, "RoleFound" );
						break;
					}
				}
			}
			catch( System.Exception e )
			{
				string eMessage = Constants.GetMessageFromLocalizedError( e.Message );
                CDiagnostics.WriteLine("RoleExists", eMessage, CDiagnostics.DiagnosticLevel.minimal);
				message = eMessage;
			}
			return retVal;
		}

		#endregion Client Specific Methods

		#region Connectivity / disconnect methods

		/// <summary>
		/// Overridden this method to dispose of the enterprise data
		/// </summary>
		public override void Disconnect()
		{
			// The user is reset before the data objects are released, so nothing keeps the old
			// credentials.
			this._user = new CUser();
			this.mIsConnected = false;
			// dispose of enterprise data
			if( this.Data != null )
			{
				Data.ClearCache();
				Data.Dispose();
				Data = null;
			}
			if( this.AgentData != null )
			{
				AgentData.ClearCache();
				AgentData.Dispose();
				AgentData = null;
			}
			if( this.DatasourceData != null )
			{
				DatasourceData.ClearCache();
				DatasourceData.Dispose();
				DatasourceData = null;
			}
			if( this.SecurityData != null )
			{
				SecurityData.ClearCache();
				SecurityData.Dispose();
				SecurityData = null;
			}

			// Clears the help URL that Connect set.
			CHelp.HelpURL = "";
		}

		#endregion Connectivity / disconnect methods	
	}
}
