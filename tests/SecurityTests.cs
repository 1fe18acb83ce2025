/*
 * Drives the security editors through their forms: each test logs on with StandIn.LogOn, opens a
 * form with Dialogs.Show, fills controls found by name and presses buttons, then checks what the
 * form shows, the recorded message texts, or what a second logon through LogOnAgain reads from the
 * server. GridEdit plays the PropertyGrid's part for properties that have a UITypeEditor. Answer
 * replies to the password and message boxes those actions raise and keeps the message texts.
 * Choose, NameOf and Names select and compare list entries by their domain name. Each Answer is
 * scoped by a using block around the presses whose boxes it should reply to.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Xml;
using IxveMex.syvoVex.Common;
using Xunit;

namespace IxveMex.syvoVex.Editors_v4.Tests
{
	/// <summary>
	/// J10 to J13: directory users, user security per server, roles and groups, servers; and the
	/// rules of CSecurity and the property-grid editors they rest on.
	/// </summary>
	public class SecurityTests
	{
		#region Helpers

		/// <summary>
		/// Edits a property of the grid's object as the PropertyGrid does: through the property's
		/// UITypeEditor, whose dialogs are shown modally and whose drop-down is handed to pick;
		/// the value is set when the editor returns another one.
		/// </summary>
		private sealed class GridEdit : ITypeDescriptorContext, IWindowsFormsEditorService
		{
			/// <summary>
			/// The object whose property is edited; handed to the editor through Instance.
			/// </summary>
			private object _instance;
			/// <summary>
			/// Found by property name through TypeDescriptor; the collection's indexer gives null
			/// for an unknown name, so Edit then fails with a NullReferenceException.
			/// </summary>
			private PropertyDescriptor _descriptor;
			/// <summary>
			/// Receives the editor's drop-down control once it is shown; null when Edit got no
			/// pick, so an editor that opens a drop-down would then throw.
			/// </summary>
			private Action<Control> _pick;

			/// <summary>
			/// Reads the current value, lets the editor run with this GridEdit as both context and
			/// service provider, and writes back only a changed result. For example, a password
			/// editor that rejects the input and returns the old value leaves the setter uncalled.
			/// </summary>
			public static void Edit( object instance, string property, Action<Control> pick = null )
			{
				GridEdit edit = new GridEdit();
				edit._instance = instance;
				edit._descriptor = TypeDescriptor.GetProperties( instance )[property];
				edit._pick = pick;
				// GetEditor gives null for a property without a UITypeEditor, and EditValue on it
				// would throw.
				UITypeEditor editor = (UITypeEditor)edit._descriptor.GetEditor( typeof( UITypeEditor ) );
				object old = edit._descriptor.GetValue( instance );
				// The editor may call GetService, ShowDialog or DropDownControl before it returns,
				// so any Answer handler must already be in place.
				object value = editor.EditValue( edit, edit, old );
				// Static object.Equals handles null on either side before calling Equals.
				if( !Equals( value, old ) )
					edit._descriptor.SetValue( instance, value );
			}

			/// <summary>
			/// There is no container, changing is always allowed, and change notifications go
			/// nowhere.
			/// </summary>
			public IContainer Container { get { return null; } }
			public object Instance { get { return _instance; } }
			public PropertyDescriptor PropertyDescriptor { get { return _descriptor; } }
			public bool OnComponentChanging() { return true; }
			public void OnComponentChanged() { }

			/// <summary>
			/// Only the editor service is offered; every other service request gets null.
			/// </summary>
			public object GetService( Type serviceType )
			{
				return serviceType == typeof( IWindowsFormsEditorService ) ? this : null;
			}

			/// <summary>
			/// Shows the editor's form modally; the call blocks until it closes and its result goes
			/// back to the editor.
			/// </summary>
			public DialogResult ShowDialog( Form dialog )
			{
				return dialog.ShowDialog();
			}

			/// <summary>
			/// Hosts the control on a throwaway form and shows it without blocking. DoEvents lets
			/// the control create its handle and fill its items before _pick selects in it.
			/// </summary>
			public void DropDownControl( Control control )
			{
				using( Form dropDown = new Form() )
				{
					dropDown.Controls.Add( control );
					dropDown.Show();
					Application.DoEvents();
					_pick( control );
					// Taken off the form before the using disposes it, because disposing a form
					// also disposes its child controls, which the editor still reads after this
					// returns.
					dropDown.Controls.Remove( control );
				}
			}

			/// <summary>
			/// Nothing to do: DropDownControl returns on its own once _pick has run.
			/// </summary>
			public void CloseDropDown()
			{
			}
		}

		/// <summary>
		/// Answers the password boxes with the given entries in turn, and every message box with
		/// button, or OK where it has no such button (its text kept in messages).
		/// </summary>
		private static Dialogs Answer( List<string> messages, string button, params string[] entries )
		{
			// Entries go to the input boxes in order; a box beyond the last entry makes Dequeue
			// throw InvalidOperationException. A password edit takes two entries, e.g. " secret "
			// to enter and " secret " to confirm.
			Queue<string> inputs = new Queue<string>( entries );
			// The handler returns false for any form that is neither an input box nor a message
			// box, leaving it unanswered.
			return new Dialogs( delegate( Form form )
			{
				if( form is wizInputBox )
				{
					Dialogs.Find<TextBox>( form, "txtInput" ).Text = inputs.Dequeue();
					return Dialogs.Click( form, "OK" );
				}
				// Message boxes are recognised by their runtime type name only.
				if( form.GetType().Name != "MessageBoxForm" )
					return false;
				messages.Add( Dialogs.MessageOf( form ) );
				// The || falls back to OK when the requested button cannot be clicked, e.g. an
				// error box that has OK only while "Yes" was asked for.
				return Dialogs.Click( form, button ) || Dialogs.Click( form, "OK" );
			} );
		}

		/// <summary>
		/// Chooses the entry of a combo box or list box whose text starts with the given name
		/// (or whose CRole, CGroup, CPrivilege or CWmServer name it is).
		/// </summary>
		private static void Choose( ListControl list, string name )
		{
			// ListControl has no Items of its own, so the list is cast by type; any other
			// ListControl throws InvalidCastException.
			IList items = list is ComboBox ? (IList)( (ComboBox)list ).Items : ( (ListBox)list ).Items;
			for( int i = 0; i < items.Count; i++ )
			{
				// The first entry whose domain name is name, or whose text starts with name and a
				// space, wins: "guest" matches "guest (Guest, Gus)" but "gue" matches nothing.
				if( NameOf( items[i] ) == name || items[i].ToString().StartsWith( name + " " ) )
				{
					// In a multi-select list box SetSelected adds to the selection, so successive
					// calls build up a set, as the three privileges do; SelectedIndex would
					// replace it.
					if( list is ListBox && ( (ListBox)list ).SelectionMode != SelectionMode.One )
						( (ListBox)list ).SetSelected( i, true );
					else
						list.SelectedIndex = i;
					return;
				}
			}
			// An absent entry fails the test here rather than at a later assertion.
			throw new InvalidOperationException( name + " is not listed in " + list.Name );
		}

		/// <summary>
		/// For a CPrivilege the name is its Type, not a Name property; any other item is compared
		/// by its ToString text.
		/// </summary>
		private static string NameOf( object item )
		{
			if( item is CRole )
				return ( (CRole)item ).Name;
			if( item is CGroup )
				return ( (CGroup)item ).Name;
			if( item is CPrivilege )
				return ( (CPrivilege)item ).Type;
			if( item is CWmServer )
				return ( (CWmServer)item ).Name;
			return item.ToString();
		}

		/// <summary>
		/// Sorted so list order does not matter; expected lists are therefore written in sorted
		/// order.
		/// </summary>
		private static List<string> Names( IEnumerable items )
		{
			List<string> names = new List<string>();
			foreach( object item in items )
				names.Add( NameOf( item ) );
			names.Sort();
			return names;
		}

		#endregion

		[Fact]
		public void UserAddedInDirectoryIsPutOnServerAndLogsOnWithTheRole()
		{
			using( StandIn s = StandIn.LogOn() )
			{
				List<string> messages = new List<string>();

				// J10: a new directory user, its password entered twice (with spaces around it)
				frmLDAPUsers users = Dialogs.Show<frmLDAPUsers>( s.CEServer.frmLDAPUsers );
				Dialogs.Find<TextBox>( users, "txtNewUserID" ).Text = "kwong";
				Dialogs.Press( users, "btnNew" );
				CLDAPUser newUser = (CLDAPUser)Dialogs.Find<PropertyGrid>( users, "pgUser" ).SelectedObject;
				TypeDescriptor.GetProperties( newUser )["FirstName"].SetValue( newUser, "Kim" );
				TypeDescriptor.GetProperties( newUser )["LastName"].SetValue( newUser, "Wong" );
				// Two entries because the password is asked for twice; the later logon with
				// "secret" expects the surrounding spaces not to be kept.
				using( Answer( messages, "OK", " secret ", " secret " ) )
					GridEdit.Edit( newUser, "PWD" );
				// Any box raised while adding is answered OK, but its text is recorded and
				// messages must stay empty.
				using( Answer( messages, "OK" ) )
					Dialogs.Press( users, "btnAdd" );
				users.Close();

				// J11: put on the enterprise server with a role and a group, a second group made
				// the default one
				frmSecurityEX security = Dialogs.Show<frmSecurityEX>( s.CEServer.frmSecurity );
				Choose( Dialogs.Find<ComboBox>( security, "cboServer" ), "Central" );
				Choose( Dialogs.Find<ComboBox>( security, "cboAvailableUsers" ), "kwong" );
				Choose( Dialogs.Find<ComboBox>( security, "cboRole" ), "WebUserBasic" );
				Choose( Dialogs.Find<ComboBox>( security, "cboGroup" ), "Analysts" );
				using( Answer( messages, "OK" ) )
				{
					// btnAddUser uses the role and group chosen above; the Groups tab then adds a
					// second group to the same user.
					Dialogs.Press( security, "btnAddUser" );
					TabControl tabs = Dialogs.Find<TabControl>( security, "tabUser" );
					tabs.SelectedTab = Dialogs.Find<TabPage>( security, "tpgGroups" );
					Choose( Dialogs.Find<ComboBox>( security, "cboAvailableGroups" ), "Everybody" );
					Dialogs.Press( security, "btnAddGroup" );
					tabs.SelectedTab = Dialogs.Find<TabPage>( security, "tpgProperties" );
					CUserSecurityPrefs prefs = (CUserSecurityPrefs)Dialogs.Find<PropertyGrid>( security, "pgUser" ).SelectedObject;
					Assert.Equal( "kwong", prefs.Name );
					// The DefaultGroup editor opens a drop-down list box; pick chooses Everybody
					// in it.
					GridEdit.Edit( prefs, "DefaultGroup", control => Choose( (ListBox)control, "Everybody" ) );
				}
				security.Close();
				Assert.Empty( messages );

				// the user logs on with the password and holds what the role gives
				CEServer kwong = s.LogOnAgain( "kwong", "secret" );
				CWmServer central = (CWmServer)kwong.SecurityData.GetServers()["Central"];
				// true asks for the data to be read again rather than taken from cache, as the
				// last caching test shows.
				var data = kwong.SecurityData.GetUserDataByServer( kwong.WMUser, central.WMS, true );
				Assert.Equal( "Everybody", data.defaultGroup );
				Assert.Equal( new List<string> { "Analysts", "Everybody" }, Names( data.groups ) );
				Assert.Equal( new List<string> { "WebUserBasic" }, Names( data.roles ) );
				CRole role = (CRole)s.CEServer.SecurityData.GetRolesHT()["WebUserBasic"];
				// The privileges the user holds must be exactly those the role gives, both
				// compared as sorted names.
				Assert.Equal( Names( s.CEServer.SecurityData.GetRolePrivileges( role ) ), Names( kwong.Privileges.Keys ) );
				kwong.Disconnect();
			}
		}

		[Fact]
		public void ServersAndSystemsAreListed()
		{
			using( StandIn s = StandIn.LogOn() )
			{
				frmSecurityServers form = Dialogs.Show<frmSecurityServers>( s.CEServer.frmSecurityServers );
				List<string> servers = new List<string>();
				// Five columns per row joined with "|"; the expected order is the list view's own,
				// not sorted.
				foreach( ListViewItem item in Dialogs.Find<ListView>( form, "lvServers" ).Items )
					servers.Add( string.Join( "|", new string[] { item.Text, item.SubItems[1].Text, item.SubItems[2].Text, item.SubItems[3].Text, item.SubItems[4].Text } ) );
				List<string> systems = new List<string>();
				foreach( ListViewItem item in Dialogs.Find<ListView>( form, "lvSystems" ).Items )
					systems.Add( item.Text + "|" + item.SubItems[1].Text );
				form.Close();

				// Looked up from the message resources, so the comparison follows whatever text
				// they hold.
				string yes = Messages.GetString( "frmSecurityServers", "Yes" );
				string no = Messages.GetString( "frmSecurityServers", "No" );
				Assert.Equal( new List<string> { "Branch1|Web|Branch1|branchhost1|" + no, "Branch2|Web|Branch2|branchhost2|" + no, "Central|Enterprise|Central|centralhost|" + yes }, servers );
				Assert.Equal( new List<string> { "centralhost|192.0.2.10", "branchhost1|192.0.2.20", "branchhost2|192.0.2.30" }, systems );
			}
		}

		[Fact]
		public void PasswordEditorRefusesEmptyOrDifferingPasswordAndDirectoryRefusesUserWithout()
		{
			using( StandIn s = StandIn.LogOn() )
			{
				List<string> messages = new List<string>();
				frmLDAPUsers users = Dialogs.Show<frmLDAPUsers>( s.CEServer.frmLDAPUsers );
				Dialogs.Find<TextBox>( users, "txtNewUserID" ).Text = "nopass";
				Dialogs.Press( users, "btnNew" );
				CLDAPUser newUser = (CLDAPUser)Dialogs.Find<PropertyGrid>( users, "pgUser" ).SelectedObject;
				// Six entries for three boxes in pairs: "   " twice is refused as empty, so blank
				// counts as zero length; "abc" then "abd" is refused as differing; btnAdd then
				// fails because the user has no password.
				using( Answer( messages, "OK", "   ", "   ", "abc", "abd" ) )
				{
					GridEdit.Edit( newUser, "PWD" );
					GridEdit.Edit( newUser, "PWD" );
					Dialogs.Press( users, "btnAdd" );
				}
				users.Close();

				// One message per refusal in that order: empty password, differing password, then
				// the server's LDAP validation error, whose text only starts with the resource
				// string.
				Assert.Equal( 3, messages.Count );
				Assert.Equal( Messages.GetString( "PasswordEditor", "ErrorZeroLength" ), messages[0] );
				Assert.Equal( Messages.GetString( "PasswordEditor", "ErrorNotTheSame" ), messages[1] );
				Assert.StartsWith( Messages.GetString( "ServerErrors", "LDAPValidation" ), messages[2] );
				// A second client sees the directory as stored, so the refused user "nopass" must
				// be absent.
				CEServer other = s.LogOnAgain();
				frmLDAPUsers reopened = Dialogs.Show<frmLDAPUsers>( other.frmLDAPUsers );
				// the directory's users, its administrators marked
				List<string> ids = new List<string>();
				foreach( ListViewItem item in Dialogs.Find<ListView>( reopened, "lvUsers" ).Items )
					ids.Add( item.Text + "|" + item.SubItems[4].Text );
				reopened.Close();
				other.Disconnect();
				Assert.Equal( new List<string> { "admin|" + Messages.GetString( "frmLDAPUsers", "Yes" ), "jsmith|", "guest|", "mlee|" }, ids );
			}
		}
		[Fact]
		public void RoleKeepsChildRoleAndPrivilegesAndGroupsAreCreatedAndDeleted()
		{
			using( StandIn s = StandIn.LogOn() )
			{
				List<string> messages = new List<string>();
				frmSecurityRoles form = Dialogs.Show<frmSecurityRoles>( s.CEServer.frmSecurityRoles );
				// Yes answers the one question expected, the confirmation before deleting a group.
				using( Answer( messages, "Yes" ) )
				{
					Dialogs.Find<TextBox>( form, "txtNewRole" ).Text = "Auditor";
					Dialogs.Press( form, "btnCreateRole" );
					// Creating a role selects it, so the later tab actions apply to Auditor.
					Assert.Equal( "Auditor", NameOf( Dialogs.Find<ListBox>( form, "lstRoles" ).SelectedItem ) );

					TabControl tabs = Dialogs.Find<TabControl>( form, "tabRole" );
					tabs.SelectedTab = Dialogs.Find<TabPage>( form, "tpgChildRoles" );
					Choose( Dialogs.Find<ComboBox>( form, "cboAvailableChildRoles" ), "WebUserBasic" );
					Dialogs.Press( form, "btnAddChildRole" );

					// three privileges added, one of them taken away again
					tabs.SelectedTab = Dialogs.Find<TabPage>( form, "tpgPrivileges" );
					ListBox available = Dialogs.Find<ListBox>( form, "lstAvailablePrivileges" );
					// The list allows several selections, so these three calls select all three
					// before a single add.
					Choose( available, "DataExport" );
					Choose( available, "DataImport" );
					Choose( available, "HolidayEdit" );
					Dialogs.Press( form, "btnAddPrivileges" );
					// HolidayEdit is taken back out, leaving DataExport and DataImport to be
					// checked after reopening.
					Choose( Dialogs.Find<ListBox>( form, "lstRolePrivileges" ), "HolidayEdit" );
					Dialogs.Press( form, "btnRemovePrivileges" );

					Dialogs.Find<TabControl>( form, "tabMain" ).SelectedTab = Dialogs.Find<TabPage>( form, "tpgGroups" );
					Dialogs.Find<TextBox>( form, "txtNewGroup" ).Text = "Auditors";
					Dialogs.Press( form, "btnCreateGroup" );
					Choose( Dialogs.Find<ListBox>( form, "lstGroups" ), "Analysts" );
					Dialogs.Press( form, "btnDeleteGroup" );
				}
				form.Close();
				// only the question before deleting the group
				Assert.Equal( new List<string> { string.Format( Messages.GetString( "frmSecurityRoles", "ConfirmDeleteGroup" ), "Analysts" ) }, messages );

				// reopened by another client, the editor shows what the server keeps
				CEServer other = s.LogOnAgain();
				frmSecurityRoles reopened = Dialogs.Show<frmSecurityRoles>( other.frmSecurityRoles );
				// Chosen by domain name, since Choose compares through NameOf for CRole items.
				Choose( Dialogs.Find<ListBox>( reopened, "lstRoles" ), "Auditor" );
				Assert.Equal( new List<string> { "WebUserBasic" }, Names( Dialogs.Find<ListBox>( reopened, "lstChildRoles" ).Items ) );
				Assert.Equal( new List<string> { "DataExport", "DataImport" }, Names( Dialogs.Find<ListBox>( reopened, "lstRolePrivileges" ).Items ) );
				// Analysts was deleted and Auditors created; Admin and Everybody stay.
				Assert.Equal( new List<string> { "Admin", "Auditors", "Everybody" }, Names( Dialogs.Find<ListBox>( reopened, "lstGroups" ).Items ) );
				reopened.Close();
				other.Disconnect();
			}
		}

		[Fact]
		public void SystemDefinedRolesAndGroupsAreMarkedAndTheServerRefusesToChangeThem()
		{
			using( StandIn s = StandIn.LogOn() )
			{
				List<string> messages = new List<string>();
				frmSecurityRoles form = Dialogs.Show<frmSecurityRoles>( s.CEServer.frmSecurityRoles );
				ListBox roles = Dialogs.Find<ListBox>( form, "lstRoles" );
				ListBox groups = Dialogs.Find<ListBox>( form, "lstGroups" );
				List<string> shown = new List<string>();
				foreach( object item in roles.Items )
					shown.Add( item.ToString() );
				foreach( object item in groups.Items )
					shown.Add( item.ToString() );
				// Taken from the items' ToString texts in list order: system-defined roles and
				// groups end with an asterisk, and display names differ from domain names.
				Assert.Equal( new List<string> { "All privileges*", "System administrator*", "Basic web user", "Admin*", "Everybody*", "Analysts" }, shown );

				using( Answer( messages, "Yes" ) )
				{
					// Matched through NameOf, because the shown text is "System administrator*".
					Choose( roles, "SystemAdministrator" );
					TabControl tabs = Dialogs.Find<TabControl>( form, "tabRole" );
					tabs.SelectedTab = Dialogs.Find<TabPage>( form, "tpgChildRoles" );
					Choose( Dialogs.Find<ComboBox>( form, "cboAvailableChildRoles" ), "WebUserBasic" );
					Dialogs.Press( form, "btnAddChildRole" );
					// The deletion is refused, so the role stays selected.
					Dialogs.Press( form, "btnDeleteRole" );
					Assert.Equal( "SystemAdministrator", NameOf( roles.SelectedItem ) );

					Dialogs.Find<TabControl>( form, "tabMain" ).SelectedTab = Dialogs.Find<TabPage>( form, "tpgGroups" );
					Choose( groups, "Everybody" );
					Dialogs.Press( form, "btnDeleteGroup" );
				}
				form.Close();

				// an error after each change; the two deletions were asked first
				Assert.Equal( 5, messages.Count );
				// With Yes answering the confirmations, the five texts run: error on adding the
				// child role, delete-role question, its error, delete-group question, its error;
				// errors only start with the resource text.
				string refused = Messages.GetString( "ServerErrors", "SystemDefined" );
				Assert.StartsWith( refused, messages[0] );
				Assert.StartsWith( refused, messages[2] );
				Assert.StartsWith( refused, messages[4] );

				CEServer other = s.LogOnAgain();
				CRole administrator = (CRole)other.SecurityData.GetRolesHT()["SystemAdministrator"];
				// The refused change left the administrator role with its one child role.
				Assert.Equal( new List<string> { "AllPrivileges" }, Names( other.SecurityData.GetRoles( administrator ) ) );
				Assert.True( other.SecurityData.GetGroupsHT().ContainsKey( "Everybody" ) );
				other.Disconnect();
			}
		}
		[Fact]
		public void UserLosesGroupRoleAndPlaceOnTheServer()
		{
			using( StandIn s = StandIn.LogOn() )
			{
				List<string> messages = new List<string>();
				frmSecurityEX form = Dialogs.Show<frmSecurityEX>( s.CEServer.frmSecurity );
				Choose( Dialogs.Find<ComboBox>( form, "cboServer" ), "Central" );
				Dialogs.Select( Dialogs.Find<ListView>( form, "lvUsers" ), "jsmith" );
				ListBox groups = Dialogs.Find<ListBox>( form, "lstUserGroups" );
				ListBox roles = Dialogs.Find<ListBox>( form, "lstUserRoles" );
				TabControl tabs = Dialogs.Find<TabControl>( form, "tabUser" );
				// No refuses the remove-user question asked by btnRemoveUser below.
				using( Answer( messages, "No" ) )
				{
					// the default group taken away: the server makes the other one the default
					tabs.SelectedTab = Dialogs.Find<TabPage>( form, "tpgGroups" );
					Choose( groups, "Everybody" );
					Dialogs.Press( form, "btnRemoveGroup" );
					// With Everybody gone the server makes Analysts the default, shown with a
					// suffix in the list text.
					Assert.Equal( new List<string> { "Analysts - Default Group" }, new List<string>( Array.ConvertAll( new ArrayList( groups.Items ).ToArray(), item => item.ToString() ) ) );

					tabs.SelectedTab = Dialogs.Find<TabPage>( form, "tpgRoles" );
					Choose( roles, "WebUserBasic" );
					Dialogs.Press( form, "btnRemoveRole" );
					Assert.Empty( roles.Items );
					// With no role left, the user also has no privileges in the property grid.
					Assert.Empty( ( (CUserSecurityPrefs)Dialogs.Find<PropertyGrid>( form, "pgUser" ).SelectedObject ).UserPrivileges );

					// not taken off the server when the user says No
					Dialogs.Press( form, "btnRemoveUser" );
					// After No both users are still on the server.
					Assert.Equal( 2, Dialogs.Find<ListView>( form, "lvUsers" ).Items.Count );
				}
				// Asked again and answered Yes, the user is removed, leaving one.
				using( Answer( messages, "Yes" ) )
					Dialogs.Press( form, "btnRemoveUser" );
				Assert.Equal( 1, Dialogs.Find<ListView>( form, "lvUsers" ).Items.Count );
				form.Close();

				string question = string.Format( Messages.GetString( "frmSecurityEX", "ConfirmRemoveUser" ), "jsmith", "Central" );
				// The same question was asked both times and no other box appeared.
				Assert.Equal( new List<string> { question, question }, messages );
				// Without a place on the server the user cannot log on; the refusal is thrown as
				// an InvalidOperationException whose message ends with the NoPrivileges text.
				InvalidOperationException refused = Assert.Throws<InvalidOperationException>( () => s.LogOnAgain( "jsmith", "jsmith" ) );
				Assert.EndsWith( string.Format( Messages.GetString( "frmLogin", "NoPrivileges" ), "jsmith" ), refused.Message );
			}
		}

		[Fact]
		public void DirectoryUserIsPutOnAServerOnceAndUserDataIsCachedUntilRefreshed()
		{
			using( StandIn s = StandIn.LogOn() )
			{
				List<string> messages = new List<string>();
				frmSecurityEX form = Dialogs.Show<frmSecurityEX>( s.CEServer.frmSecurity );
				Choose( Dialogs.Find<ComboBox>( form, "cboServer" ), "Central" );
				// users not on the server first, then directory users without a user entry
				ComboBox available = Dialogs.Find<ComboBox>( form, "cboAvailableUsers" );
				// Sorted display texts; the users already on Central are not offered.
				Assert.Equal( new List<string> { "guest (Guest, Gus)", "mlee (mlee@example.com)" }, Names( available.Items ) );
				Choose( available, "mlee" );
				using( Answer( messages, "OK" ) )
					Dialogs.Press( form, "btnAddUser" );
				form.Close();
				Assert.Empty( messages );

				CEServer other = s.LogOnAgain();
				CSecurity security = other.SecurityData;
				Hashtable servers = security.GetServers();
				CWmServer central = (CWmServer)servers["Central"];
				CWmServer branch2 = (CWmServer)servers["Branch2"];
				CUser mlee = null;
				foreach( CUser user in security.GetUsers( central ) )
					if( user.Name == "mlee" )
						mlee = user;
				Assert.NotNull( mlee );

				// a user entry that exists already is refused, and no place on the server is made
				CRole role = (CRole)security.GetRolesHT()["WebUserBasic"];
				CGroup everybody = (CGroup)security.GetGroupsHT()["Everybody"];
				// The failing call does not throw; its error is kept in LastServerCallError.
				security.AddInetUser( branch2, mlee, role, everybody );
				// The error's message is reduced to its key, which must be the duplicate-object
				// one.
				Assert.True( Constants.MessageIsDuplicateObject( Constants.GetMessageErrorKey( security.LastServerCallError.Message ) ) );
				Assert.Empty( security.GetUsers( branch2 ) );

				// the data of one user and server is read once, and again only when asked to
				var data = security.GetUserDataByServer( mlee, central.WMS );
				// Changed through the first client, so the second client's cached data is now out
				// of date.
				s.CEServer.SecurityData.AddUserGroup( central, mlee, everybody );
				// The same object comes back without a server call error, so the change is not
				// seen yet.
				Assert.Same( data, security.GetUserDataByServer( mlee, central.WMS ) );
				Assert.Null( security.LastServerCallError );
				// Passing true reads the data again and shows the added group.
				Assert.Contains( "Everybody", security.GetUserDataByServer( mlee, central.WMS, true ).groups );
				other.Disconnect();
			}
		}
		[Fact]
		public void ViewPrivilegesOpenTheEditorsWithoutEditingAndServerTypeGatesEnterpriseEditors()
		{
			// The seed data is altered so the server reports itself a web server rather than an
			// enterprise server, and the logon below uses it.
			string webServer = Seeds.Edit( delegate( XmlDocument doc )
			{
				doc.SelectSingleNode( "//MetaDataState/enterpriseServer" ).InnerText = "false";
				doc.SelectSingleNode( "//MetaDataState/webServer" ).InnerText = "true";
			} );
			using( StandIn s = StandIn.LogOn( webServer ) )
			{
				// the administrator holds every privilege, but the mapping editor is for enterprise
				// servers only
				Assert.True( s.CEServer.CanAccess( s.CEServer.frmHollidaysType ) );
				Assert.False( s.CEServer.CanAccess( s.CEServer.frmEquivMapType ) );

				// jsmith has the view privileges of WebUserBasic only
				CEServer jsmith = s.LogOnAgain( "jsmith", "jsmith" );
				Assert.True( jsmith.CanAccess( jsmith.frmLDAPUsersType ) );
				Assert.True( jsmith.CanAccess( jsmith.frmSecurityRolesType ) );
				Assert.False( jsmith.CanAccess( jsmith.frmHollidaysType ) );
				Assert.False( jsmith.CanAccess( jsmith.frmExportType ) );

				frmLDAPUsers users = Dialogs.Show<frmLDAPUsers>( jsmith.frmLDAPUsers );
				// Without edit privileges the form opens, but creating a user is disabled.
				Assert.False( Dialogs.Find<Button>( users, "btnNew" ).Enabled );
				Assert.False( Dialogs.Find<TextBox>( users, "txtNewUserID" ).Enabled );
				users.Close();

				frmSecurityEX security = Dialogs.Show<frmSecurityEX>( jsmith.frmSecurity );
				Choose( Dialogs.Find<ComboBox>( security, "cboServer" ), "Central" );
				Dialogs.Select( Dialogs.Find<ListView>( security, "lvUsers" ), "jsmith" );
				// The user's data is still shown, while each editing control, the grid among them,
				// is disabled.
				Assert.NotNull( Dialogs.Find<PropertyGrid>( security, "pgUser" ).SelectedObject );
				foreach( string name in new string[] { "btnAddUser", "btnRemoveUser", "btnAddRole", "btnRemoveGroup", "pgUser" } )
					Assert.False( Dialogs.Find<Control>( security, name ).Enabled, name );
				security.Close();

				frmSecurityRoles roles = Dialogs.Show<frmSecurityRoles>( jsmith.frmSecurityRoles );
				Choose( Dialogs.Find<ListBox>( roles, "lstRoles" ), "WebUserBasic" );
				// Privileges are listed for reading, while every button that would change roles or
				// groups is disabled.
				Assert.NotEmpty( Dialogs.Find<ListBox>( roles, "lstRolePrivileges" ).Items );
				foreach( string name in new string[] { "btnCreateRole", "btnDeleteRole", "btnAddPrivileges", "btnAddChildRole", "btnCreateGroup", "btnDeleteGroup" } )
					Assert.False( Dialogs.Find<Control>( roles, name ).Enabled, name );
				roles.Close();
				jsmith.Disconnect();
			}
		}
	}
}
