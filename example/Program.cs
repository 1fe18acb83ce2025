// The host program's part, and no more: it logs on to a server through the plug-in's CEServer
// and opens the editor windows that CEServer hands out. The real host is not in the repository.
using System;
using System.Drawing;
using System.Windows.Forms;
using IxveMex.syvoVex.Common;
using IxveMex.syvoVex.Editors_v4;

namespace AdminHost
{
	/// <summary>
	/// Starts the host: AdminHost.exe &lt;service root URL&gt; &lt;user id&gt; &lt;password&gt;
	/// </summary>
	public class Program
	{
		[STAThread]
		public static int Main( string[] args )
		{
			// With fewer than the three arguments the usage line goes to stderr and exit code 2
			// tells this case apart from a failed logon, which returns 1.
			if( args.Length < 3 )
			{
				Console.Error.WriteLine( "usage: AdminHost.exe <service root URL> <user id> <password>" );
				return 2;
			}
			Application.EnableVisualStyles();

			// The arguments are passed in the order user id, password, service root URL, which
			// differs from the command-line order.
			CEServer server = new CEServer( args[1], args[2], args[0] );
			string message;
			// The server name for the configuration check is only the host part of the URL,
			// without scheme, port or path.
			if( !Logon( server, new Uri( args[0] ).Host, out message ) )
			{
				// The message comes from whichever logon step failed first.
				MessageBox.Show( message, "Logon", MessageBoxButtons.OK, MessageBoxIcon.Error );
				return 1;
			}
			// Run blocks until the host window closes, and that window disconnects in OnClosed.
			Application.Run( new frmHost( server ) );
			return 0;
		}

		/// <summary>
		/// The host's logon sequence: each step must pass before the next; Connect() ends it.
		/// </summary>
		public static bool Logon( CEServer server, string serverName, out string message )
		{
			// The || chain short-circuits, so a failed step stops the later ones and message keeps
			// that step's text; every step writes message, so it is always assigned.
			if( !server.IsServerConfigured( serverName, out message )
				|| !server.IsUserAuthenticated( out message )
				|| !server.UserHasPermissions( out message )
				|| !server.ServerUpgrade( out message ) )
			{
				return false;
			}
			// Connect runs only after all four checks have passed.
			server.Connect();
			return true;
		}
	}

	/// <summary>
	/// The host window: one button per editor that CEServer offers, enabled by CanAccess.
	/// </summary>
	public class frmHost : Form
	{
		private CEServer _server;

		public frmHost( CEServer server )
		{
			_server = server;
			// The window title shows the logged-on user's id.
			this.Text = "Admin Tool - " + server.User.UserID;
			this.ClientSize = new Size( 260, 560 );
			FlowLayoutPanel pnlEditors = new FlowLayoutPanel();
			pnlEditors.Name = "pnlEditors";
			pnlEditors.Dock = DockStyle.Fill;
			pnlEditors.FlowDirection = FlowDirection.TopDown;
			this.Controls.Add( pnlEditors );

			// Each delegate reads the server property only when its button is clicked, not while
			// the window is built.
			AddEditor( pnlEditors, "Mapping", server.frmEquivMapType, delegate { return _server.frmEquivMap; } );
			AddEditor( pnlEditors, "Instance Data", server.frmEntityDataEditorType, delegate { return _server.frmEntityDataEditor; } );
			AddEditor( pnlEditors, "UDCs", server.frmUDCType, delegate { return _server.frmUDC; } );
			AddEditor( pnlEditors, "LDAP Users", server.frmLDAPUsersType, delegate { return _server.frmLDAPUsers; } );
			AddEditor( pnlEditors, "User Security", server.frmSecurityType, delegate { return _server.frmSecurity; } );
			AddEditor( pnlEditors, "Roles and Groups", server.frmSecurityRolesType, delegate { return _server.frmSecurityRoles; } );
			AddEditor( pnlEditors, "Instance Security", server.frmInstanceSecurityType, delegate { return _server.frmInstanceSecurity; } );
			// The global and local data source buttons share one form type, so one CanAccess
			// answer enables or disables both.
			AddEditor( pnlEditors, "Global Data Sources", server.frmDatasourcesType, delegate { return _server.frmDatasourcesGlobal; } );
			AddEditor( pnlEditors, "Local Data Sources", server.frmDatasourcesType, delegate { return _server.frmDatasourcesLocal; } );
			AddEditor( pnlEditors, "Import", server.frmImportType, delegate { return _server.frmImport; } );
			AddEditor( pnlEditors, "Export", server.frmExportType, delegate { return _server.frmExport; } );
			AddEditor( pnlEditors, "Holidays", server.frmHollidaysType, delegate { return _server.frmHollidays; } );
			AddEditor( pnlEditors, "Agent Data Sources", server.frmAgentDatasourcesType, delegate { return _server.frmAgentDatasources; } );
			AddEditor( pnlEditors, "Agent Activities", server.frmAgentActivitiesType, delegate { return _server.frmAgentActivities; } );
			AddEditor( pnlEditors, "Servers", server.frmSecurityServersType, delegate { return _server.frmSecurityServers; } );
		}

		private delegate frmEditor EditorFactory();

		private void AddEditor( FlowLayoutPanel panel, string text, Type formType, EditorFactory factory )
		{
			Button btn = new Button();
			// Spaces are removed for the control name, so "Instance Data" becomes
			// "btnInstanceData".
			btn.Name = "btn" + text.Replace( " ", "" );
			btn.Text = text;
			btn.Width = 230;
			// Access is checked once, when the button is made, and not again later.
			btn.Enabled = _server.CanAccess( formType );
			btn.Click += delegate { factory().Show(); };
			panel.Controls.Add( btn );
		}

		protected override void OnClosed( EventArgs e )
		{
			// This pairs with the Connect in Logon and runs before the base handler raises Closed.
			_server.Disconnect();
			base.OnClosed( e );
		}
	}
}
