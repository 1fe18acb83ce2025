/*
 * Users of one server at a time are listed and edited here, with every change sent through the
 * CSecurity held by the CEServer passed in. LoadServers fills the server combo, and choosing a
 * server runs LoadUsers, which lists that server's users and the users, roles and groups offered
 * for adding. Selecting a user runs ShowUser, which reads that user's data again from the server
 * and fills the property grid and the role and group tabs. Each edit handler makes one CSecurity
 * call, reads LastServerCallError at once, reloads with LoadUsers or ShowUser, and only then shows
 * any error, because the reload's own server calls set LastServerCallError again. _canEdit, fixed
 * at construction, decides through EnableButtons whether anything can be edited.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using IxveMex.syvoVex.Common;
using IxveMex.syvoVex.Editors_v4.WebServices.WmLdapApi;

namespace IxveMex.syvoVex.Editors_v4
{
	/// <summary>
	/// User security per server: the users of the chosen server, adding and removing them, the
	/// selected user's security preferences in a property grid, and the user's roles and groups
	/// on that server.
	/// </summary>
	[PEASecurity(Access = "UserView", ProspectEnterprise = true, ProspectWeb = true)]
	[PEASecurity(Access = "UserEdit", ProspectEnterprise = true, ProspectWeb = true)]
	[PEAVersion(Constants.AppEditors.ClientV4)]
	public class frmSecurityEX : IxveMex.syvoVex.Common.frmEditor
	{
		#region Item

		/// <summary>
		/// A list entry with its own display text, for objects whose ToString is not meant for
		/// display.
		/// </summary>
		private class ListItem
		{
			/// <summary>
			/// Holds either a CUser or a WmInetUser; btnAddUser_Click tells the two apart by type.
			/// </summary>
			public object Value;
			private string _text;

			public ListItem(object value, string text)
			{
				Value = value;
				_text = text;
			}

			/// <summary>
			/// The ComboBox shows each item through ToString, so the text given to the constructor
			/// is what the user sees.
			/// </summary>
			public override string ToString()
			{
				return _text;
			}
		}

		#endregion

		#region Data
		/// <summary>
		/// Supplies SecurityData, the CSecurity used for every server call, and is also passed to
		/// each CUserSecurityPrefs.
		/// </summary>
		private CEServer _server;
		private string _className = typeof(frmSecurityEX).Name;
		/// <summary>
		/// Read once in the constructor; a change in the privilege while the form is open is not
		/// picked up.
		/// </summary>
		private bool _canEdit = false;
		#endregion

		#region Controls
		private System.Windows.Forms.Panel pnlServer;
		private System.Windows.Forms.Label lblServer;
		private System.Windows.Forms.ComboBox cboServer;
		private System.Windows.Forms.GroupBox grpUsers;
		private System.Windows.Forms.ListView lvUsers;
		private System.Windows.Forms.ColumnHeader colUserID;
		private System.Windows.Forms.ColumnHeader colLastName;
		private System.Windows.Forms.ColumnHeader colFirstName;
		private System.Windows.Forms.Panel pnlAddUser;
		private System.Windows.Forms.Label lblAvailableUser;
		private System.Windows.Forms.ComboBox cboAvailableUsers;
		private System.Windows.Forms.Label lblRole;
		private System.Windows.Forms.ComboBox cboRole;
		private System.Windows.Forms.Label lblGroup;
		private System.Windows.Forms.ComboBox cboGroup;
		private System.Windows.Forms.Button btnAddUser;
		private System.Windows.Forms.Button btnRemoveUser;
		private System.Windows.Forms.Splitter splUsers;
		private System.Windows.Forms.TabControl tabUser;
		private System.Windows.Forms.TabPage tpgProperties;
		private System.Windows.Forms.PropertyGrid pgUser;
		private System.Windows.Forms.TabPage tpgRoles;
		private System.Windows.Forms.ListBox lstUserRoles;
		private System.Windows.Forms.Panel pnlRoles;
		private System.Windows.Forms.ComboBox cboAvailableRoles;
		private System.Windows.Forms.Button btnAddRole;
		private System.Windows.Forms.Button btnRemoveRole;
		private System.Windows.Forms.TabPage tpgGroups;
		private System.Windows.Forms.ListBox lstUserGroups;
		private System.Windows.Forms.Panel pnlGroups;
		private System.Windows.Forms.ComboBox cboAvailableGroups;
		private System.Windows.Forms.Button btnAddGroup;
		private System.Windows.Forms.Button btnRemoveGroup;
		private System.Windows.Forms.Panel pnlButtons;
		private System.Windows.Forms.Button btnRefresh;
		private System.Windows.Forms.Button btnClose;
		#endregion

		#region Constructor

		public frmSecurityEX(CEServer server)
		{
			_server = server;
			// Must come before LoadServers, which fills cboServer and relies on its
			// SelectedIndexChanged handler.
			InitializeComponent();
			// Set before LoadServers because the loads end in EnableButtons, which reads _canEdit.
			_canEdit = _server.SecurityData.UserHasPrivilege("UserEdit");
			LoadServers();
		}

		#endregion

		#region Windows Form Designer generated code

		/// <summary>
		/// Creates the controls: the server on top, its users on the left, the selected user's
		/// properties, roles and groups on the right.
		/// </summary>
		private void InitializeComponent()
		{
			this.pnlServer = new System.Windows.Forms.Panel();
			this.lblServer = new System.Windows.Forms.Label();
			this.cboServer = new System.Windows.Forms.ComboBox();
			this.grpUsers = new System.Windows.Forms.GroupBox();
			this.lvUsers = new System.Windows.Forms.ListView();
			this.colUserID = new System.Windows.Forms.ColumnHeader();
			this.colLastName = new System.Windows.Forms.ColumnHeader();
			this.colFirstName = new System.Windows.Forms.ColumnHeader();
			this.pnlAddUser = new System.Windows.Forms.Panel();
			this.lblAvailableUser = new System.Windows.Forms.Label();
			this.cboAvailableUsers = new System.Windows.Forms.ComboBox();
			this.lblRole = new System.Windows.Forms.Label();
			this.cboRole = new System.Windows.Forms.ComboBox();
			this.lblGroup = new System.Windows.Forms.Label();
			this.cboGroup = new System.Windows.Forms.ComboBox();
			this.btnAddUser = new System.Windows.Forms.Button();
			this.btnRemoveUser = new System.Windows.Forms.Button();
			this.splUsers = new System.Windows.Forms.Splitter();
			this.tabUser = new System.Windows.Forms.TabControl();
			this.tpgProperties = new System.Windows.Forms.TabPage();
			this.pgUser = new System.Windows.Forms.PropertyGrid();
			this.tpgRoles = new System.Windows.Forms.TabPage();
			this.lstUserRoles = new System.Windows.Forms.ListBox();
			this.pnlRoles = new System.Windows.Forms.Panel();
			this.cboAvailableRoles = new System.Windows.Forms.ComboBox();
			this.btnAddRole = new System.Windows.Forms.Button();
			this.btnRemoveRole = new System.Windows.Forms.Button();
			this.tpgGroups = new System.Windows.Forms.TabPage();
			this.lstUserGroups = new System.Windows.Forms.ListBox();
			this.pnlGroups = new System.Windows.Forms.Panel();
			this.cboAvailableGroups = new System.Windows.Forms.ComboBox();
			this.btnAddGroup = new System.Windows.Forms.Button();
			this.btnRemoveGroup = new System.Windows.Forms.Button();
			this.pnlButtons = new System.Windows.Forms.Panel();
			this.btnRefresh = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.pnlServer.SuspendLayout();
			this.grpUsers.SuspendLayout();
			this.pnlAddUser.SuspendLayout();
			this.tabUser.SuspendLayout();
			this.tpgProperties.SuspendLayout();
			this.tpgRoles.SuspendLayout();
			this.pnlRoles.SuspendLayout();
			this.tpgGroups.SuspendLayout();
			this.pnlGroups.SuspendLayout();
			this.pnlButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblServer
			// 
			this.lblServer.Location = new System.Drawing.Point(8, 11);
			this.lblServer.Name = "lblServer";
			this.lblServer.Size = new System.Drawing.Size(50, 18);
			this.lblServer.Text = "Server:";
			// 
			// cboServer
			// 
			this.cboServer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboServer.Location = new System.Drawing.Point(60, 8);
			this.cboServer.Name = "cboServer";
			this.cboServer.Size = new System.Drawing.Size(260, 21);
			this.cboServer.SelectedIndexChanged += new System.EventHandler(this.cboServer_SelectedIndexChanged);
			// 
			// pnlServer
			// 
			this.pnlServer.Controls.Add(this.lblServer);
			this.pnlServer.Controls.Add(this.cboServer);
			this.pnlServer.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlServer.Name = "pnlServer";
			this.pnlServer.Size = new System.Drawing.Size(860, 38);
			// 
			// colUserID
			// 
			this.colUserID.Text = "User ID";
			this.colUserID.Width = 110;
			// 
			// colLastName
			// 
			this.colLastName.Text = "Last name";
			this.colLastName.Width = 100;
			// 
			// colFirstName
			// 
			this.colFirstName.Text = "First name";
			this.colFirstName.Width = 100;
			// 
			// lvUsers
			// 
			this.lvUsers.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.colUserID,
				this.colLastName,
				this.colFirstName});
			this.lvUsers.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lvUsers.FullRowSelect = true;
			this.lvUsers.HideSelection = false;
			this.lvUsers.MultiSelect = false;
			this.lvUsers.Name = "lvUsers";
			this.lvUsers.View = System.Windows.Forms.View.Details;
			this.lvUsers.SelectedIndexChanged += new System.EventHandler(this.lvUsers_SelectedIndexChanged);
			// 
			// lblAvailableUser
			// 
			this.lblAvailableUser.Location = new System.Drawing.Point(4, 9);
			this.lblAvailableUser.Name = "lblAvailableUser";
			this.lblAvailableUser.Size = new System.Drawing.Size(60, 18);
			this.lblAvailableUser.Text = "User:";
			// 
			// cboAvailableUsers
			// 
			this.cboAvailableUsers.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.cboAvailableUsers.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboAvailableUsers.Location = new System.Drawing.Point(66, 6);
			this.cboAvailableUsers.Name = "cboAvailableUsers";
			this.cboAvailableUsers.Size = new System.Drawing.Size(250, 21);
			// 
			// lblRole
			// 
			this.lblRole.Location = new System.Drawing.Point(4, 36);
			this.lblRole.Name = "lblRole";
			this.lblRole.Size = new System.Drawing.Size(60, 18);
			this.lblRole.Text = "Role:";
			// 
			// cboRole
			// 
			this.cboRole.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.cboRole.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboRole.Location = new System.Drawing.Point(66, 33);
			this.cboRole.Name = "cboRole";
			this.cboRole.Size = new System.Drawing.Size(250, 21);
			// 
			// lblGroup
			// 
			this.lblGroup.Location = new System.Drawing.Point(4, 63);
			this.lblGroup.Name = "lblGroup";
			this.lblGroup.Size = new System.Drawing.Size(60, 18);
			this.lblGroup.Text = "Group:";
			// 
			// cboGroup
			// 
			this.cboGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.cboGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboGroup.Location = new System.Drawing.Point(66, 60);
			this.cboGroup.Name = "cboGroup";
			this.cboGroup.Size = new System.Drawing.Size(250, 21);
			// 
			// btnAddUser
			// 
			this.btnAddUser.Location = new System.Drawing.Point(66, 88);
			this.btnAddUser.Name = "btnAddUser";
			this.btnAddUser.Size = new System.Drawing.Size(90, 24);
			this.btnAddUser.Text = "Add user";
			this.btnAddUser.Click += new System.EventHandler(this.btnAddUser_Click);
			// 
			// btnRemoveUser
			// 
			this.btnRemoveUser.Location = new System.Drawing.Point(162, 88);
			this.btnRemoveUser.Name = "btnRemoveUser";
			this.btnRemoveUser.Size = new System.Drawing.Size(110, 24);
			this.btnRemoveUser.Text = "Remove user";
			this.btnRemoveUser.Click += new System.EventHandler(this.btnRemoveUser_Click);
			// 
			// pnlAddUser
			// 
			this.pnlAddUser.Controls.Add(this.lblAvailableUser);
			this.pnlAddUser.Controls.Add(this.cboAvailableUsers);
			this.pnlAddUser.Controls.Add(this.lblRole);
			this.pnlAddUser.Controls.Add(this.cboRole);
			this.pnlAddUser.Controls.Add(this.lblGroup);
			this.pnlAddUser.Controls.Add(this.cboGroup);
			this.pnlAddUser.Controls.Add(this.btnAddUser);
			this.pnlAddUser.Controls.Add(this.btnRemoveUser);
			this.pnlAddUser.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlAddUser.Name = "pnlAddUser";
			this.pnlAddUser.Size = new System.Drawing.Size(324, 118);
			// 
			// grpUsers
			// 
			this.grpUsers.Controls.Add(this.lvUsers);
			this.grpUsers.Controls.Add(this.pnlAddUser);
			this.grpUsers.Dock = System.Windows.Forms.DockStyle.Left;
			this.grpUsers.Name = "grpUsers";
			this.grpUsers.Size = new System.Drawing.Size(330, 400);
			this.grpUsers.Text = "Users of the server";
			// 
			// splUsers
			// 
			this.splUsers.Dock = System.Windows.Forms.DockStyle.Left;
			this.splUsers.Name = "splUsers";
			this.splUsers.Size = new System.Drawing.Size(4, 400);
			// 
			// pgUser
			// 
			this.pgUser.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pgUser.Name = "pgUser";
			this.pgUser.ToolbarVisible = false;
			this.pgUser.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.pgUser_PropertyValueChanged);
			// 
			// tpgProperties
			// 
			this.tpgProperties.Controls.Add(this.pgUser);
			this.tpgProperties.Name = "tpgProperties";
			this.tpgProperties.Text = "Properties";
			// 
			// lstUserRoles
			// 
			this.lstUserRoles.BackColor = System.Drawing.SystemColors.Window;
			this.lstUserRoles.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lstUserRoles.IntegralHeight = false;
			this.lstUserRoles.Name = "lstUserRoles";
			// 
			// cboAvailableRoles
			// 
			this.cboAvailableRoles.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.cboAvailableRoles.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboAvailableRoles.Location = new System.Drawing.Point(4, 7);
			this.cboAvailableRoles.Name = "cboAvailableRoles";
			this.cboAvailableRoles.Size = new System.Drawing.Size(300, 21);
			// 
			// btnAddRole
			// 
			this.btnAddRole.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnAddRole.Location = new System.Drawing.Point(310, 5);
			this.btnAddRole.Name = "btnAddRole";
			this.btnAddRole.Size = new System.Drawing.Size(90, 24);
			this.btnAddRole.Text = "Assign role";
			this.btnAddRole.Click += new System.EventHandler(this.btnAddRole_Click);
			// 
			// btnRemoveRole
			// 
			this.btnRemoveRole.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnRemoveRole.Location = new System.Drawing.Point(406, 5);
			this.btnRemoveRole.Name = "btnRemoveRole";
			this.btnRemoveRole.Size = new System.Drawing.Size(90, 24);
			this.btnRemoveRole.Text = "Remove role";
			this.btnRemoveRole.Click += new System.EventHandler(this.btnRemoveRole_Click);
			// 
			// pnlRoles
			// 
			this.pnlRoles.Controls.Add(this.cboAvailableRoles);
			this.pnlRoles.Controls.Add(this.btnAddRole);
			this.pnlRoles.Controls.Add(this.btnRemoveRole);
			this.pnlRoles.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlRoles.Name = "pnlRoles";
			this.pnlRoles.Size = new System.Drawing.Size(500, 36);
			// 
			// tpgRoles
			// 
			this.tpgRoles.Controls.Add(this.lstUserRoles);
			this.tpgRoles.Controls.Add(this.pnlRoles);
			this.tpgRoles.Name = "tpgRoles";
			this.tpgRoles.Text = "Roles";
			// 
			// lstUserGroups
			// 
			this.lstUserGroups.BackColor = System.Drawing.SystemColors.Window;
			this.lstUserGroups.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lstUserGroups.IntegralHeight = false;
			this.lstUserGroups.Name = "lstUserGroups";
			// 
			// cboAvailableGroups
			// 
			this.cboAvailableGroups.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.cboAvailableGroups.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboAvailableGroups.Location = new System.Drawing.Point(4, 7);
			this.cboAvailableGroups.Name = "cboAvailableGroups";
			this.cboAvailableGroups.Size = new System.Drawing.Size(300, 21);
			// 
			// btnAddGroup
			// 
			this.btnAddGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnAddGroup.Location = new System.Drawing.Point(310, 5);
			this.btnAddGroup.Name = "btnAddGroup";
			this.btnAddGroup.Size = new System.Drawing.Size(90, 24);
			this.btnAddGroup.Text = "Assign group";
			this.btnAddGroup.Click += new System.EventHandler(this.btnAddGroup_Click);
			// 
			// btnRemoveGroup
			// 
			this.btnRemoveGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnRemoveGroup.Location = new System.Drawing.Point(406, 5);
			this.btnRemoveGroup.Name = "btnRemoveGroup";
			this.btnRemoveGroup.Size = new System.Drawing.Size(90, 24);
			this.btnRemoveGroup.Text = "Remove group";
			this.btnRemoveGroup.Click += new System.EventHandler(this.btnRemoveGroup_Click);
			// 
			// pnlGroups
			// 
			this.pnlGroups.Controls.Add(this.cboAvailableGroups);
			this.pnlGroups.Controls.Add(this.btnAddGroup);
			this.pnlGroups.Controls.Add(this.btnRemoveGroup);
			this.pnlGroups.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlGroups.Name = "pnlGroups";
			this.pnlGroups.Size = new System.Drawing.Size(500, 36);
			// 
			// tpgGroups
			// 
			this.tpgGroups.Controls.Add(this.lstUserGroups);
			this.tpgGroups.Controls.Add(this.pnlGroups);
			this.tpgGroups.Name = "tpgGroups";
			this.tpgGroups.Text = "Groups";
			// 
			// tabUser
			// 
			this.tabUser.Controls.Add(this.tpgProperties);
			this.tabUser.Controls.Add(this.tpgRoles);
			this.tabUser.Controls.Add(this.tpgGroups);
			this.tabUser.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabUser.Name = "tabUser";
			this.tabUser.SelectedIndex = 0;
			// 
			// btnRefresh
			// 
			this.btnRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnRefresh.Location = new System.Drawing.Point(686, 6);
			this.btnRefresh.Name = "btnRefresh";
			this.btnRefresh.Size = new System.Drawing.Size(80, 24);
			this.btnRefresh.Text = "Refresh";
			this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
			// 
			// btnClose
			// 
			this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Location = new System.Drawing.Point(772, 6);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(80, 24);
			this.btnClose.Text = "Close";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// pnlButtons
			// 
			this.pnlButtons.Controls.Add(this.btnRefresh);
			this.pnlButtons.Controls.Add(this.btnClose);
			this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlButtons.Name = "pnlButtons";
			this.pnlButtons.Size = new System.Drawing.Size(860, 36);
			// 
			// frmSecurityEX
			// 
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(860, 520);
			this.Controls.Add(this.tabUser);
			this.Controls.Add(this.splUsers);
			this.Controls.Add(this.grpUsers);
			this.Controls.Add(this.pnlServer);
			this.Controls.Add(this.pnlButtons);
			this.MinimumSize = new System.Drawing.Size(700, 400);
			this.Name = "frmSecurityEX";
			this.Text = "User Security";
			this.pnlServer.ResumeLayout(false);
			this.grpUsers.ResumeLayout(false);
			this.pnlAddUser.ResumeLayout(false);
			this.tabUser.ResumeLayout(false);
			this.tpgProperties.ResumeLayout(false);
			this.tpgRoles.ResumeLayout(false);
			this.pnlRoles.ResumeLayout(false);
			this.tpgGroups.ResumeLayout(false);
			this.pnlGroups.ResumeLayout(false);
			this.pnlButtons.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		#region Properties

		/// <summary>
		/// The server chosen in the combo box, or null.
		/// </summary>
		private CWmServer SelectedServer
		{
			// as gives null both when nothing is chosen and when the item is not a CWmServer.
			get { return cboServer.SelectedItem as CWmServer; }
		}

		/// <summary>
		/// The user selected in the list, or null.
		/// </summary>
		private CUser SelectedUser
		{
			get
			{
				// MultiSelect is off, so at most one item is selected and index 0 is it.
				if (lvUsers.SelectedItems.Count == 0)
					return null;
				return lvUsers.SelectedItems[0].Tag as CUser;
			}
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Fills the server list (sorted by name) and chooses the first server, which loads its
		/// users.
		/// </summary>
		private void LoadServers()
		{
			CSecurity security = _server.SecurityData;

			Hashtable htServers = security.GetServers();
			// Read right after GetServers, before any other call can replace it.
			Exception error = security.LastServerCallError;
			ArrayList names = new ArrayList(htServers.Keys);
			// Servers are ordered by their hashtable key; the combo holds the values and shows
			// them through their ToString.
			names.Sort();

			cboServer.Items.Clear();
			foreach (string name in names)
				cboServer.Items.Add(htServers[name]);

			// Whatever servers came back stay listed; the error is shown on top of them.
			if (error != null)
				ShowServerError(error);

			// Index 0 raises SelectedIndexChanged, which loads the users; with no servers
			// LoadUsers(null) is called directly so the lists are cleared and the buttons
			// disabled.
			if (cboServer.Items.Count > 0)
				cboServer.SelectedIndex = 0;
			else
				LoadUsers(null);
		}

		/// <summary>
		/// Fills the users of the chosen server, the users that can be added to it and the roles
		/// and groups to add them with; selects the user with the given id when it is listed.
		/// </summary>
		private void LoadUsers(string selectUserID)
		{
			CSecurity security = _server.SecurityData;
			CWmServer server = SelectedServer;

			lvUsers.Items.Clear();
			cboAvailableUsers.Items.Clear();
			cboRole.Items.Clear();
			cboGroup.Items.Clear();
			// SelectedUser is null after the clear, so this empties the right-hand side.
			ShowUser();

			if (server == null)
			{
				EnableButtons();
				return;
			}

			Cursor.Current = Cursors.WaitCursor;
			ArrayList alUsers = security.GetUsers(server);
			// The first failure is the one reported: later calls only fill error while it is still
			// null.
			Exception error = security.LastServerCallError;

			lvUsers.BeginUpdate();
			foreach (CUser user in alUsers)
			{
				// Subitems follow the column order: user ID, last name, first name. Tag keeps the
				// CUser for SelectedUser.
				ListViewItem item = new ListViewItem(user.Name);
				item.SubItems.Add(user.LastName);
				item.SubItems.Add(user.FirstName);
				item.Tag = user;
				lvUsers.Items.Add(item);
			}
			lvUsers.EndUpdate();

			// Users that exist but are not on this server come first, then directory users that
			// have no user entry yet.
			foreach (CUser user in security.GetAvailableUsers(server))
				cboAvailableUsers.Items.Add(new ListItem(user, user.FormattedDisplay));
			foreach (WmInetUser inetUser in security.GetAvailableInetUsers(server))
			{
				// CLDAPUser is used only for its display text; the ListItem keeps the raw
				// WmInetUser as its value.
				CLDAPUser ldapUser = new CLDAPUser(inetUser);
				cboAvailableUsers.Items.Add(new ListItem(inetUser, ldapUser.FormattedDisplay));
			}

			foreach (CRole role in security.GetRoles())
				cboRole.Items.Add(role);
			if (error == null)
				error = security.LastServerCallError;
			foreach (CGroup group in security.GetGroups())
				cboGroup.Items.Add(group);
			if (error == null)
				error = security.LastServerCallError;

			// The first entry of each add-user combo is preselected, so Add user works without
			// picking anything.
			if (cboAvailableUsers.Items.Count > 0)
				cboAvailableUsers.SelectedIndex = 0;
			if (cboRole.Items.Count > 0)
				cboRole.SelectedIndex = 0;
			if (cboGroup.Items.Count > 0)
				cboGroup.SelectedIndex = 0;
			Cursor.Current = Cursors.Default;

			// Matching is by Name; selecting the item runs ShowUser through
			// lvUsers_SelectedIndexChanged.
			if (selectUserID != null)
			{
				foreach (ListViewItem item in lvUsers.Items)
				{
					if (((CUser)item.Tag).Name == selectUserID)
					{
						item.Selected = true;
						break;
					}
				}
			}

			// Runs after the reselection so the buttons match the final selection.
			EnableButtons();
			if (error != null)
				ShowServerError(error);
		}

		/// <summary>
		/// Shows the selected user's preferences, roles and groups on the chosen server, read
		/// fresh from the server; clears them when no user is selected.
		/// </summary>
		private void ShowUser()
		{
			CSecurity security = _server.SecurityData;
			CWmServer server = SelectedServer;
			CUser user = SelectedUser;

			// Everything is cleared first, so a null selection or a failed read leaves nothing
			// from the previous user on screen.
			pgUser.SelectedObject = null;
			lstUserRoles.Items.Clear();
			lstUserGroups.Items.Clear();
			cboAvailableRoles.Items.Clear();
			cboAvailableGroups.Items.Clear();

			if (server == null || user == null)
			{
				EnableButtons();
				return;
			}

			Cursor.Current = Cursors.WaitCursor;
			// Reads the user data again, so the preferences below show what the server holds
			// now rather than the copy CSecurity cached for this user and server.
			security.GetUserDataByServer(user, server.WMS, true);
			Exception error = security.LastServerCallError;
			if (error != null)
			{
				// Without fresh data the cache may still hold another user's; nothing is shown.
				Cursor.Current = Cursors.Default;
				EnableButtons();
				ShowServerError(error);
				return;
			}

			ArrayList alRoles = security.GetUserRoles(user, server);
			// As in LoadUsers, the first of these three errors is the one shown.
			error = security.LastServerCallError;
			ArrayList alGroups = security.GetUserGroups(user, server);
			if (error == null)
				error = security.LastServerCallError;
			Hashtable htPrivileges = security.GetUserPrivileges(server, user);
			if (error == null)
				error = security.LastServerCallError;

			// Built from the logged-in server object and the chosen server; the grid edits this
			// object.
			CUserSecurityPrefs prefs = new CUserSecurityPrefs(user, _server, server);

			// The default group is marked, so its display text is the one DefaultGroupEditor
			// shows and the DefaultGroup setter matches.
			foreach (CGroup group in alGroups)
				group.IsDefaultGroup = (group.Name == prefs.DefaultGroup);

			// Privileges are listed in key order; for keys "B" with a value and "A" with null, the
			// list becomes "A" (the name itself), then B's object.
			ArrayList names = new ArrayList(htPrivileges.Keys);
			names.Sort();
			ArrayList alPrivileges = new ArrayList(names.Count);
			foreach (string name in names)
			{
				// A privilege the server does not define is listed by its name.
				if (htPrivileges[name] != null)
					alPrivileges.Add(htPrivileges[name]);
				else
					alPrivileges.Add(name);
			}

			// Set before SelectedObject, so the grid reads complete lists when it first shows the
			// object.
			prefs.UserGroups = alGroups;
			prefs.UserPrivileges = alPrivileges;
			pgUser.SelectedObject = prefs;

			foreach (CRole role in alRoles)
				lstUserRoles.Items.Add(role);
			// The user's current roles are passed in to get the roles offered for assigning.
			foreach (CRole role in security.GetAvailableUserRoles(alRoles))
				cboAvailableRoles.Items.Add(role);
			if (cboAvailableRoles.Items.Count > 0)
				cboAvailableRoles.SelectedIndex = 0;

			foreach (CGroup group in alGroups)
				lstUserGroups.Items.Add(group);
			foreach (CGroup group in security.GetAvailableUserGroups(alGroups))
				cboAvailableGroups.Items.Add(group);
			if (cboAvailableGroups.Items.Count > 0)
				cboAvailableGroups.SelectedIndex = 0;
			Cursor.Current = Cursors.Default;

			EnableButtons();
			if (error != null)
				ShowServerError(error);
		}

		/// <summary>
		/// The editing controls follow the UserEdit privilege and what is selected.
		/// </summary>
		private void EnableButtons()
		{
			bool hasServer = SelectedServer != null;
			// A user counts only when a server is also chosen.
			bool hasUser = hasServer && SelectedUser != null;

			btnAddUser.Enabled = _canEdit && hasServer;
			btnRemoveUser.Enabled = _canEdit && hasUser;
			btnAddRole.Enabled = _canEdit && hasUser;
			btnRemoveRole.Enabled = _canEdit && hasUser;
			btnAddGroup.Enabled = _canEdit && hasUser;
			btnRemoveGroup.Enabled = _canEdit && hasUser;
			// Without UserEdit the whole grid is disabled, so preferences can be viewed but not
			// changed.
			pgUser.Enabled = _canEdit;
		}

		#endregion

		#region Event Handlers

		private void cboServer_SelectedIndexChanged(object sender, EventArgs e)
		{
			// A new server drops any user selection, since user lists differ per server.
			LoadUsers(null);
		}

		private void lvUsers_SelectedIndexChanged(object sender, EventArgs e)
		{
			ShowUser();
		}

		/// <summary>
		/// Puts the chosen user on the server with the chosen role and group. A directory user
		/// without a user entry gets one first (AddInetUser); an existing user is associated with
		/// the server (AddUser).
		/// </summary>
		private void btnAddUser_Click(object sender, EventArgs e)
		{
			CWmServer server = SelectedServer;
			ListItem item = cboAvailableUsers.SelectedItem as ListItem;
			CRole role = cboRole.SelectedItem as CRole;
			CGroup group = cboGroup.SelectedItem as CGroup;

			// The hint key names what is missing; no server call is made.
			if (server == null || item == null || role == null || group == null)
			{
				ShowHint("ChooseUserRoleGroup");
				return;
			}

			CSecurity security = _server.SecurityData;
			CUser user;
			Cursor.Current = Cursors.WaitCursor;
			// The type stored in Value decides between an existing user and a directory entry.
			if (item.Value is CUser)
			{
				user = (CUser)item.Value;
				security.AddUser(server, user, role, group);
			}
			else
			{
				WmInetUser inetUser = (WmInetUser)item.Value;
				// A new CUser is built around the directory entry, taking its userId as
				// ProspectID.
				user = new CUser();
				user.WMIU = inetUser;
				user.ProspectID = inetUser.userId;
				security.AddInetUser(server, user, role, group);
			}
			Cursor.Current = Cursors.Default;

			// Read before LoadUsers, whose server calls would set it again.
			Exception error = security.LastServerCallError;
			// Reselects the user by Name so its details show after the reload.
			LoadUsers(user.Name);
			if (error != null)
				ShowServerError(error);
		}

		/// <summary>
		/// Takes the selected user off the server after confirmation.
		/// </summary>
		private void btnRemoveUser_Click(object sender, EventArgs e)
		{
			CWmServer server = SelectedServer;
			CUser user = SelectedUser;
			if (server == null || user == null)
				return;

			// {0} is the user's name and {1} the server's name.
			string question = string.Format(Messages.GetString(_className, "ConfirmRemoveUser"), user.Name, server.Name);
			if (MessageBox.Show(this, question, Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
				return;

			CSecurity security = _server.SecurityData;
			Cursor.Current = Cursors.WaitCursor;
			security.DeleteUser(server, user);
			Cursor.Current = Cursors.Default;

			Exception error = security.LastServerCallError;
			// After a failure the user is kept selected; after a removal nothing is selected.
			LoadUsers(error != null ? user.Name : null);
			if (error != null)
				ShowServerError(error);
		}

		private void btnAddRole_Click(object sender, EventArgs e)
		{
			CWmServer server = SelectedServer;
			CUser user = SelectedUser;
			CRole role = cboAvailableRoles.SelectedItem as CRole;
			if (server == null || user == null || role == null)
			{
				ShowHint("ChooseRole");
				return;
			}

			CSecurity security = _server.SecurityData;
			security.AddUserRole(server, user, role);
			// Read before ShowUser replaces it with the result of its own server calls.
			Exception error = security.LastServerCallError;
			ShowUser();
			if (error != null)
				ShowServerError(error);
		}

		private void btnRemoveRole_Click(object sender, EventArgs e)
		{
			CWmServer server = SelectedServer;
			CUser user = SelectedUser;
			// Removal takes the role selected in the user's role list, not the one in the assign
			// combo.
			CRole role = lstUserRoles.SelectedItem as CRole;
			if (server == null || user == null || role == null)
			{
				ShowHint("ChooseRole");
				return;
			}

			CSecurity security = _server.SecurityData;
			security.RemoveUserRole(server, user, role);
			Exception error = security.LastServerCallError;
			ShowUser();
			if (error != null)
				ShowServerError(error);
		}

		private void btnAddGroup_Click(object sender, EventArgs e)
		{
			CWmServer server = SelectedServer;
			CUser user = SelectedUser;
			// Assigning takes the group from the combo of groups offered for this user.
			CGroup group = cboAvailableGroups.SelectedItem as CGroup;
			if (server == null || user == null || group == null)
			{
				ShowHint("ChooseGroup");
				return;
			}

			CSecurity security = _server.SecurityData;
			security.AddUserGroup(server, user, group);
			Exception error = security.LastServerCallError;
			ShowUser();
			if (error != null)
				ShowServerError(error);
		}

		private void btnRemoveGroup_Click(object sender, EventArgs e)
		{
			CWmServer server = SelectedServer;
			CUser user = SelectedUser;
			// Removal takes the group selected in the user's group list.
			CGroup group = lstUserGroups.SelectedItem as CGroup;
			if (server == null || user == null || group == null)
			{
				ShowHint("ChooseGroup");
				return;
			}

			CSecurity security = _server.SecurityData;
			security.RemoveUserGroup(server, user, group);
			Exception error = security.LastServerCallError;
			ShowUser();
			if (error != null)
				ShowServerError(error);
		}

		/// <summary>
		/// A new default group has been written to the server by the DefaultGroup setter (which
		/// shows its own error); the user is shown again as the server now has it.
		/// </summary>
		private void pgUser_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
		{
			// Deferred, so the grid finishes its own change before its object is replaced.
			BeginInvoke(new MethodInvoker(ShowUser));
		}

		private void btnRefresh_Click(object sender, EventArgs e)
		{
			// The current user is kept selected across the reload, when still listed.
			CUser user = SelectedUser;
			LoadUsers(user != null ? user.Name : null);
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			// btnClose is also the CancelButton, so Esc reaches this handler too.
			Close();
		}

		#endregion
	}
}
