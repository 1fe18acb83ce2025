/*
 * Runs logon, first-time server set-up and upgrade against a stub server started from a seed XML,
 * either through StandIn, which hands back a client already logged on, or through Launcher with
 * CEServer clients built by hand. Any dialog the code under test opens is answered by a Dialogs
 * handler installed for the length of a using block; each handler returns false for forms it
 * leaves alone. UnconfiguredSeed strips the Central data source and its directory server entries,
 * so IsServerConfigured has to run the set-up wizard. The upgrade test instead sets the seed's
 * configuration version back so that the server reports an upgrade as needed.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using IxveMex.syvoVex.Common;
using StubServer;
using Xunit;

namespace IxveMex.syvoVex.Editors_v4.Tests
{
	/// <summary>
	/// J1 to J3: logon, first-time set-up and upgrade, through CEServer as the host runs them.
	/// </summary>
	public class LogonTests
	{
		[Fact]
		public void AdminLogsOnAndConnects()
		{
			using( StandIn standIn = StandIn.LogOn() )
			{
				CEServer server = standIn.CEServer;
				Assert.True( server.Data.IsEnterpriseServer );
				Assert.True( server.Privileges.ContainsKey( "MappingEdit" ) );
				Assert.True( server.CanAccess( server.frmEquivMapType ) );
				Assert.Null( server.Data.LastServerCallError );

				// the feature flags are the server's, asked before any other directory call
				CEServer fresh = new CEServer( "admin", "admin", standIn.Server.Root );
				Assert.True( fresh.isRbacFeatureOn() );
				Assert.False( fresh.isPritatroAEMS() );
			}
		}

		[Fact]
		public void HostWindowOffersTheEditorsTheUserMayOpen()
		{
			// jsmith holds the view privileges of WebUserBasic only
			using( StandIn standIn = StandIn.LogOn( null, "jsmith", "jsmith" ) )
			using( AdminHost.frmHost host = new AdminHost.frmHost( standIn.CEServer ) )
			{
				host.Show();
				Application.DoEvents();
				Assert.True( Dialogs.Find<Button>( host, "btnMapping" ).Enabled );
				Assert.True( Dialogs.Find<Button>( host, "btnAgentActivities" ).Enabled );
				Assert.False( Dialogs.Find<Button>( host, "btnHolidays" ).Enabled );
				Assert.False( Dialogs.Find<Button>( host, "btnExport" ).Enabled );

				Button servers = Dialogs.Find<Button>( host, "btnServers" );
				// Counting the open forms before and after the click shows that the click opened
				// exactly one new form, and the last entry in OpenForms is taken to be that form.
				int before = Application.OpenForms.Count;
				servers.PerformClick();
				Form opened = Application.OpenForms[ Application.OpenForms.Count - 1 ];
				Assert.Equal( before + 1, Application.OpenForms.Count );
				Assert.IsType<frmSecurityServers>( opened );
				opened.Close();
			}
		}

		[Fact]
		public void WrongPasswordAndUserWithoutPrivilegesAreRefused()
		{
			using( Launcher launcher = Launcher.Start( Seeds.Shipped ) )
			{
				string message;
				CEServer wrong = new CEServer( "admin", "wrong", launcher.Root );
				// Logon reports failure through its return value and puts the reason in message;
				// for a wrong password only a non-empty reason is checked, while the no-privilege
				// case below is compared word for word with the localized NoPrivileges text with
				// the user's name filled in.
				Assert.False( AdminHost.Program.Logon( wrong, "127.0.0.1", out message ) );
				Assert.NotEqual( "", message );

				// guest is a directory user with no roles on the enterprise server
				CEServer guest = new CEServer( "guest", "guest", launcher.Root );
				Assert.False( AdminHost.Program.Logon( guest, "127.0.0.1", out message ) );
				Assert.Equal( String.Format( Messages.GetString( "frmLogin", "NoPrivileges" ), guest.WMUser.Name ), message );
			}
		}

		/// <summary>
		/// A seed whose server has no data source of its own yet.
		/// </summary>
		private static string UnconfiguredSeed()
		{
			return Seeds.Edit( delegate( XmlDocument doc )
			{
				Seeds.Remove( doc, "//DataSourceState/dataSources/WmDataSourceValue[name='Central']" );
				Seeds.Remove( doc, "//LdapState/servers/WmServer[serverName='Central']" );
				Seeds.Remove( doc, "//LdapState/userServers/LdapUserServer[server='Central']" );
			} );
		}

		[Fact]
		public void FirstTimeSetUpConfiguresTheServer()
		{
			using( Launcher launcher = Launcher.Start( UnconfiguredSeed() ) )
			{
				CEServer server = new CEServer( "admin", "admin", launcher.Root );
				string message;
				bool configured;
				using( new Dialogs( delegate( Form form )
				{
					// Only the server-info wizard is filled in; returning false leaves every other
					// form to be handled elsewhere.
					if( !( form is wizNewServerInfo ) )
						return false;
					Assert.Equal( 3, Dialogs.Find<ComboBox>( form, "cboHostname" ).Items.Count );
					Dialogs.Find<TextBox>( form, "txtServerName" ).Text = "Central";
					Dialogs.Find<TextBox>( form, "txtDescription" ).Text = "set up by the test";
					return Dialogs.Click( form, "OK" );
				} ) )
				{
					configured = server.IsServerConfigured( "127.0.0.1", out message );
				}
				// The reason is passed as the assertion text so that a failure shows what
				// IsServerConfigured said.
				Assert.True( configured, message );

				// A second client logging on from scratch shows that the set-up was stored on the
				// server and not only in the first client object.
				CEServer again = new CEServer( "admin", "admin", launcher.Root );
				Assert.True( AdminHost.Program.Logon( again, "127.0.0.1", out message ), message );
				Assert.True( again.Privileges.ContainsKey( "DataExport" ) );
				again.Disconnect();
			}
		}

		[Fact]
		public void FirstTimeSetUpAsksAgainWithoutNameAndStopsOnCancel()
		{
			using( Launcher launcher = Launcher.Start( UnconfiguredSeed() ) )
			{
				CEServer server = new CEServer( "admin", "admin", launcher.Root );
				string message;
				int wizards = 0;
				bool configured;
				Dialogs dialogs;
				using( dialogs = new Dialogs( delegate( Form form )
				{
					if( form is wizNewServerInfo )
					{
						wizards++;
						Dialogs.Find<TextBox>( form, "txtServerName" ).Text = "";
						// The first wizard is confirmed with an empty name, which brings up the
						// message box asking for a name and then the wizard again; the second time
						// it is cancelled, so IsServerConfigured gives false with the
						// LogonCanceled text, as the asserts below check.
						return Dialogs.Click( form, wizards == 1 ? "OK" : "Cancel" );
					}
					// the message box that asks for the server name
					return Dialogs.Click( form, "OK" );
				} ) )
				{
					configured = server.IsServerConfigured( "", out message );
				}
				Assert.False( configured );
				Assert.Equal( 2, wizards );
				Assert.Contains( dialogs.Seen, seen => seen.StartsWith( "MessageBoxForm" ) );
				Assert.Equal( Messages.GetString( "frmLogin", "LogonCanceled" ), message );

				CEServer again = new CEServer( "admin", "admin", launcher.Root );
				// Cancelling at once on a new client also fails, which shows that the cancelled
				// attempt above left the server unconfigured.
				using( new Dialogs( form => Dialogs.Click( form, "Cancel" ) ) )
					Assert.False( again.IsServerConfigured( "", out message ) );
			}
		}

		[Fact]
		public void UpgradeRunsOnceForTheAdministrator()
		{
			string seed = Seeds.Edit( doc => doc.SelectSingleNode( "//DataSourceState/configurationVersion" ).InnerText = "3.0.0" );
			using( Launcher launcher = Launcher.Start( seed ) )
			{
				string message;
				// a user who is not a directory administrator is never asked to upgrade
				CEServer user = new CEServer( "jsmith", "jsmith", launcher.Root );
				Assert.True( user.IsUserAuthenticated( out message ), message );
				// ServerUpgrade returns true for this user as well, so a true here does not prove
				// that an upgrade ran; the isUpgradeNeeded check on a new service proxy after the
				// administrator's call does.
				Assert.True( user.ServerUpgrade( out message ) );

				CEServer admin = new CEServer( "admin", "admin", launcher.Root );
				Assert.True( admin.IsUserAuthenticated( out message ), message );
				Assert.True( admin.ServerUpgrade( out message ), message );

				Assert.False( new WmDataSourceSessionService { Url = admin.DatasourceServiceURL, Credentials = admin.NetworkCredentials }.isUpgradeNeeded() );
			}
		}
	}
}
