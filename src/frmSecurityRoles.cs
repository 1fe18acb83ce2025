/*
 * Lets a user browse and edit the roles and groups held by the server, through the server's
 * SecurityData object. The constructor reads the UserEdit privilege once. LoadRoles and LoadGroups
 * then fill the lists, and choosing a role runs ShowRole, which fetches that role's privileges,
 * child roles and the candidates for both. Each edit handler calls the server, reads
 * LastServerCallError at once, reloads the affected view from the server and only then shows the
 * error, so the display follows what the server holds rather than what was asked for.
 * EnableButtons ties the edit controls to the privilege and to the role selection.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using IxveMex.syvoVex.Common;
using IxveMex.syvoVex.Editors_v4.WebServices.WmLdapApi;

namespace IxveMex.syvoVex.Editors_v4
{
	/// <summary>
	/// Roles and groups: the roles with the selected one's properties, child roles and
	/// privileges; creating and deleting roles; the groups with creating and deleting them.
	/// System-defined roles and groups carry the asterisk of their display text, and the server
	/// refuses to change them.
	/// </summary>
	[PEASecurity(Access = "UserView", ProspectEnterprise = true, ProspectWeb = true)]
	[PEASecurity(Access = "UserEdit", ProspectEnterprise = true, ProspectWeb = true)]
	[PEAVersion(Constants.AppEditors.ClientV4)]
	public class frmSecurityRoles : IxveMex.syvoVex.Common.frmEditor
	{
		#region Data
		private CEServer _server;
		/// <summary>
		/// Name under which Confirm looks up its question texts in Messages.
		/// </summary>
		private string _className = typeof(frmSecurityRoles).Name;
		/// <summary>
		/// Read once in the constructor; Refresh does not read it again, so a privilege change only
		/// shows in a newly opened window.
		/// </summary>
		private bool _canEdit = false;
		#endregion

		#region Controls
		private System.Windows.Forms.TabControl tabMain;
		private System.Windows.Forms.TabPage tpgRoles;
		private System.Windows.Forms.GroupBox grpRoles;
		private System.Windows.Forms.ListBox lstRoles;
		private System.Windows.Forms.Panel pnlRoleButtons;
		private System.Windows.Forms.TextBox txtNewRole;
		private System.Windows.Forms.Button btnCreateRole;
		private System.Windows.Forms.Button btnDeleteRole;
		private System.Windows.Forms.Splitter splRoles;
		private System.Windows.Forms.TabControl tabRole;
		private System.Windows.Forms.TabPage tpgRoleProperties;
		private System.Windows.Forms.PropertyGrid pgRole;
		private System.Windows.Forms.TabPage tpgChildRoles;
		private System.Windows.Forms.ListBox lstChildRoles;
		private System.Windows.Forms.Panel pnlChildRoles;
		private System.Windows.Forms.ComboBox cboAvailableChildRoles;
		private System.Windows.Forms.Button btnAddChildRole;
		private System.Windows.Forms.Button btnRemoveChildRole;
		private System.Windows.Forms.TabPage tpgPrivileges;
		private System.Windows.Forms.GroupBox grpRolePrivileges;
		private System.Windows.Forms.ListBox lstRolePrivileges;
		private System.Windows.Forms.GroupBox grpAvailablePrivileges;
		private System.Windows.Forms.ListBox lstAvailablePrivileges;
		private System.Windows.Forms.Panel pnlPrivileges;
		private System.Windows.Forms.Button btnAddPrivileges;
		private System.Windows.Forms.Button btnRemovePrivileges;
		private System.Windows.Forms.TabPage tpgGroups;
		private System.Windows.Forms.ListBox lstGroups;
		private System.Windows.Forms.Panel pnlGroupButtons;
		private System.Windows.Forms.TextBox txtNewGroup;
		private System.Windows.Forms.Button btnCreateGroup;
		private System.Windows.Forms.Button btnDeleteGroup;
		private System.Windows.Forms.Panel pnlButtons;
		private System.Windows.Forms.Button btnRefresh;
		private System.Windows.Forms.Button btnClose;
		#endregion

		#region Constructor

		public frmSecurityRoles(CEServer server)
		{
			_server = server;
			InitializeComponent();
			// Set before LoadRoles and LoadGroups because both reach EnableButtons, which reads
			// it.
			_canEdit = _server.SecurityData.UserHasPrivilege("UserEdit");
			LoadRoles(null);
			LoadGroups();
		}

		#endregion

		#region Windows Form Designer generated code

		/// <summary>
		/// Creates the controls: a Roles page (role list, and the selected role's properties,
		/// child roles and privileges) and a Groups page.
		/// </summary>
		private void InitializeComponent()
		{
			this.tabMain = new System.Windows.Forms.TabControl();
			this.tpgRoles = new System.Windows.Forms.TabPage();
			this.grpRoles = new System.Windows.Forms.GroupBox();
			this.lstRoles = new System.Windows.Forms.ListBox();
			this.pnlRoleButtons = new System.Windows.Forms.Panel();
			this.txtNewRole = new System.Windows.Forms.TextBox();
			this.btnCreateRole = new System.Windows.Forms.Button();
			this.btnDeleteRole = new System.Windows.Forms.Button();
			this.splRoles = new System.Windows.Forms.Splitter();
			this.tabRole = new System.Windows.Forms.TabControl();
			this.tpgRoleProperties = new System.Windows.Forms.TabPage();
			this.pgRole = new System.Windows.Forms.PropertyGrid();
			this.tpgChildRoles = new System.Windows.Forms.TabPage();
			this.lstChildRoles = new System.Windows.Forms.ListBox();
			this.pnlChildRoles = new System.Windows.Forms.Panel();
			this.cboAvailableChildRoles = new System.Windows.Forms.ComboBox();
			this.btnAddChildRole = new System.Windows.Forms.Button();
			this.btnRemoveChildRole = new System.Windows.Forms.Button();
			this.tpgPrivileges = new System.Windows.Forms.TabPage();
			this.grpRolePrivileges = new System.Windows.Forms.GroupBox();
			this.lstRolePrivileges = new System.Windows.Forms.ListBox();
			this.grpAvailablePrivileges = new System.Windows.Forms.GroupBox();
			this.lstAvailablePrivileges = new System.Windows.Forms.ListBox();
			this.pnlPrivileges = new System.Windows.Forms.Panel();
			this.btnAddPrivileges = new System.Windows.Forms.Button();
			this.btnRemovePrivileges = new System.Windows.Forms.Button();
			this.tpgGroups = new System.Windows.Forms.TabPage();
			this.lstGroups = new System.Windows.Forms.ListBox();
			this.pnlGroupButtons = new System.Windows.Forms.Panel();
			this.txtNewGroup = new System.Windows.Forms.TextBox();
			this.btnCreateGroup = new System.Windows.Forms.Button();
			this.btnDeleteGroup = new System.Windows.Forms.Button();
			this.pnlButtons = new System.Windows.Forms.Panel();
			this.btnRefresh = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.tabMain.SuspendLayout();
			this.tpgRoles.SuspendLayout();
			this.grpRoles.SuspendLayout();
			this.pnlRoleButtons.SuspendLayout();
			this.tabRole.SuspendLayout();
			this.tpgRoleProperties.SuspendLayout();
			this.tpgChildRoles.SuspendLayout();
			this.pnlChildRoles.SuspendLayout();
			this.tpgPrivileges.SuspendLayout();
			this.grpRolePrivileges.SuspendLayout();
			this.grpAvailablePrivileges.SuspendLayout();
			this.pnlPrivileges.SuspendLayout();
			this.tpgGroups.SuspendLayout();
			this.pnlGroupButtons.SuspendLayout();
			this.pnlButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// lstRoles
			// 
			this.lstRoles.BackColor = System.Drawing.SystemColors.Window;
			this.lstRoles.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lstRoles.IntegralHeight = false;
			this.lstRoles.Name = "lstRoles";
			this.lstRoles.SelectedIndexChanged += new System.EventHandler(this.lstRoles_SelectedIndexChanged);
			// 
			// txtNewRole
			// 
			this.txtNewRole.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.txtNewRole.Location = new System.Drawing.Point(4, 6);
			this.txtNewRole.Name = "txtNewRole";
			this.txtNewRole.Size = new System.Drawing.Size(236, 20);
			// 
			// btnCreateRole
			// 
			this.btnCreateRole.Location = new System.Drawing.Point(4, 32);
			this.btnCreateRole.Name = "btnCreateRole";
			this.btnCreateRole.Size = new System.Drawing.Size(90, 24);
			this.btnCreateRole.Text = "Create role";
			this.btnCreateRole.Click += new System.EventHandler(this.btnCreateRole_Click);
			// 
			// btnDeleteRole
			// 
			this.btnDeleteRole.Location = new System.Drawing.Point(100, 32);
			this.btnDeleteRole.Name = "btnDeleteRole";
			this.btnDeleteRole.Size = new System.Drawing.Size(90, 24);
			this.btnDeleteRole.Text = "Delete role";
			this.btnDeleteRole.Click += new System.EventHandler(this.btnDeleteRole_Click);
			// 
			// pnlRoleButtons
			// 
			this.pnlRoleButtons.Controls.Add(this.txtNewRole);
			this.pnlRoleButtons.Controls.Add(this.btnCreateRole);
			this.pnlRoleButtons.Controls.Add(this.btnDeleteRole);
			this.pnlRoleButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlRoleButtons.Name = "pnlRoleButtons";
			this.pnlRoleButtons.Size = new System.Drawing.Size(244, 62);
			// 
			// grpRoles
			// 
			this.grpRoles.Controls.Add(this.lstRoles);
			this.grpRoles.Controls.Add(this.pnlRoleButtons);
			this.grpRoles.Dock = System.Windows.Forms.DockStyle.Left;
			this.grpRoles.Name = "grpRoles";
			this.grpRoles.Size = new System.Drawing.Size(250, 400);
			this.grpRoles.Text = "Roles";
			// 
			// splRoles
			// 
			this.splRoles.Dock = System.Windows.Forms.DockStyle.Left;
			this.splRoles.Name = "splRoles";
			this.splRoles.Size = new System.Drawing.Size(4, 400);
			// 
			// pgRole
			// 
			this.pgRole.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pgRole.Name = "pgRole";
			this.pgRole.ToolbarVisible = false;
			// 
			// tpgRoleProperties
			// 
			this.tpgRoleProperties.Controls.Add(this.pgRole);
			this.tpgRoleProperties.Name = "tpgRoleProperties";
			this.tpgRoleProperties.Text = "Properties";
			// 
			// lstChildRoles
			// 
			this.lstChildRoles.BackColor = System.Drawing.SystemColors.Window;
			this.lstChildRoles.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lstChildRoles.IntegralHeight = false;
			this.lstChildRoles.Name = "lstChildRoles";
			// 
			// cboAvailableChildRoles
			// 
			this.cboAvailableChildRoles.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.cboAvailableChildRoles.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboAvailableChildRoles.Location = new System.Drawing.Point(4, 7);
			this.cboAvailableChildRoles.Name = "cboAvailableChildRoles";
			this.cboAvailableChildRoles.Size = new System.Drawing.Size(260, 21);
			// 
			// btnAddChildRole
			// 
			this.btnAddChildRole.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnAddChildRole.Location = new System.Drawing.Point(270, 5);
			this.btnAddChildRole.Name = "btnAddChildRole";
			this.btnAddChildRole.Size = new System.Drawing.Size(100, 24);
			this.btnAddChildRole.Text = "Add child role";
			this.btnAddChildRole.Click += new System.EventHandler(this.btnAddChildRole_Click);
			// 
			// btnRemoveChildRole
			// 
			this.btnRemoveChildRole.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnRemoveChildRole.Location = new System.Drawing.Point(376, 5);
			this.btnRemoveChildRole.Name = "btnRemoveChildRole";
			this.btnRemoveChildRole.Size = new System.Drawing.Size(110, 24);
			this.btnRemoveChildRole.Text = "Remove child role";
			this.btnRemoveChildRole.Click += new System.EventHandler(this.btnRemoveChildRole_Click);
			// 
			// pnlChildRoles
			// 
			this.pnlChildRoles.Controls.Add(this.cboAvailableChildRoles);
			this.pnlChildRoles.Controls.Add(this.btnAddChildRole);
			this.pnlChildRoles.Controls.Add(this.btnRemoveChildRole);
			this.pnlChildRoles.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlChildRoles.Name = "pnlChildRoles";
			this.pnlChildRoles.Size = new System.Drawing.Size(490, 36);
			// 
			// tpgChildRoles
			// 
			this.tpgChildRoles.Controls.Add(this.lstChildRoles);
			this.tpgChildRoles.Controls.Add(this.pnlChildRoles);
			this.tpgChildRoles.Name = "tpgChildRoles";
			this.tpgChildRoles.Text = "Child roles";
			// 
			// lstRolePrivileges
			// 
			this.lstRolePrivileges.BackColor = System.Drawing.SystemColors.Window;
			this.lstRolePrivileges.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lstRolePrivileges.IntegralHeight = false;
			this.lstRolePrivileges.Name = "lstRolePrivileges";
			this.lstRolePrivileges.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			// 
			// grpRolePrivileges
			// 
			this.grpRolePrivileges.Controls.Add(this.lstRolePrivileges);
			this.grpRolePrivileges.Dock = System.Windows.Forms.DockStyle.Left;
			this.grpRolePrivileges.Name = "grpRolePrivileges";
			this.grpRolePrivileges.Size = new System.Drawing.Size(240, 300);
			this.grpRolePrivileges.Text = "Privileges of the role";
			// 
			// lstAvailablePrivileges
			// 
			this.lstAvailablePrivileges.BackColor = System.Drawing.SystemColors.Window;
			this.lstAvailablePrivileges.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lstAvailablePrivileges.IntegralHeight = false;
			this.lstAvailablePrivileges.Name = "lstAvailablePrivileges";
			this.lstAvailablePrivileges.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			// 
			// grpAvailablePrivileges
			// 
			this.grpAvailablePrivileges.Controls.Add(this.lstAvailablePrivileges);
			this.grpAvailablePrivileges.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grpAvailablePrivileges.Name = "grpAvailablePrivileges";
			this.grpAvailablePrivileges.Text = "Available privileges";
			// 
			// btnAddPrivileges
			// 
			this.btnAddPrivileges.Location = new System.Drawing.Point(4, 5);
			this.btnAddPrivileges.Name = "btnAddPrivileges";
			this.btnAddPrivileges.Size = new System.Drawing.Size(110, 24);
			this.btnAddPrivileges.Text = "< Add selected";
			this.btnAddPrivileges.Click += new System.EventHandler(this.btnAddPrivileges_Click);
			// 
			// btnRemovePrivileges
			// 
			this.btnRemovePrivileges.Location = new System.Drawing.Point(120, 5);
			this.btnRemovePrivileges.Name = "btnRemovePrivileges";
			this.btnRemovePrivileges.Size = new System.Drawing.Size(120, 24);
			this.btnRemovePrivileges.Text = "Remove selected >";
			this.btnRemovePrivileges.Click += new System.EventHandler(this.btnRemovePrivileges_Click);
			// 
			// pnlPrivileges
			// 
			this.pnlPrivileges.Controls.Add(this.btnAddPrivileges);
			this.pnlPrivileges.Controls.Add(this.btnRemovePrivileges);
			this.pnlPrivileges.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlPrivileges.Name = "pnlPrivileges";
			this.pnlPrivileges.Size = new System.Drawing.Size(490, 36);
			// 
			// tpgPrivileges
			// 
			this.tpgPrivileges.Controls.Add(this.grpAvailablePrivileges);
			this.tpgPrivileges.Controls.Add(this.grpRolePrivileges);
			this.tpgPrivileges.Controls.Add(this.pnlPrivileges);
			this.tpgPrivileges.Name = "tpgPrivileges";
			this.tpgPrivileges.Text = "Privileges";
			// 
			// tabRole
			// 
			this.tabRole.Controls.Add(this.tpgRoleProperties);
			this.tabRole.Controls.Add(this.tpgChildRoles);
			this.tabRole.Controls.Add(this.tpgPrivileges);
			this.tabRole.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabRole.Name = "tabRole";
			this.tabRole.SelectedIndex = 0;
			// 
			// tpgRoles
			// 
			this.tpgRoles.Controls.Add(this.tabRole);
			this.tpgRoles.Controls.Add(this.splRoles);
			this.tpgRoles.Controls.Add(this.grpRoles);
			this.tpgRoles.Name = "tpgRoles";
			this.tpgRoles.Text = "Roles";
			// 
			// lstGroups
			// 
			this.lstGroups.BackColor = System.Drawing.SystemColors.Window;
			this.lstGroups.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lstGroups.IntegralHeight = false;
			this.lstGroups.Name = "lstGroups";
			// 
			// txtNewGroup
			// 
			this.txtNewGroup.Location = new System.Drawing.Point(4, 7);
			this.txtNewGroup.Name = "txtNewGroup";
			this.txtNewGroup.Size = new System.Drawing.Size(236, 20);
			// 
			// btnCreateGroup
			// 
			this.btnCreateGroup.Location = new System.Drawing.Point(246, 5);
			this.btnCreateGroup.Name = "btnCreateGroup";
			this.btnCreateGroup.Size = new System.Drawing.Size(100, 24);
			this.btnCreateGroup.Text = "Create group";
			this.btnCreateGroup.Click += new System.EventHandler(this.btnCreateGroup_Click);
			// 
			// btnDeleteGroup
			// 
			this.btnDeleteGroup.Location = new System.Drawing.Point(352, 5);
			this.btnDeleteGroup.Name = "btnDeleteGroup";
			this.btnDeleteGroup.Size = new System.Drawing.Size(100, 24);
			this.btnDeleteGroup.Text = "Delete group";
			this.btnDeleteGroup.Click += new System.EventHandler(this.btnDeleteGroup_Click);
			// 
			// pnlGroupButtons
			// 
			this.pnlGroupButtons.Controls.Add(this.txtNewGroup);
			this.pnlGroupButtons.Controls.Add(this.btnCreateGroup);
			this.pnlGroupButtons.Controls.Add(this.btnDeleteGroup);
			this.pnlGroupButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlGroupButtons.Name = "pnlGroupButtons";
			this.pnlGroupButtons.Size = new System.Drawing.Size(760, 36);
			// 
			// tpgGroups
			// 
			this.tpgGroups.Controls.Add(this.lstGroups);
			this.tpgGroups.Controls.Add(this.pnlGroupButtons);
			this.tpgGroups.Name = "tpgGroups";
			this.tpgGroups.Text = "Groups";
			// 
			// tabMain
			// 
			this.tabMain.Controls.Add(this.tpgRoles);
			this.tabMain.Controls.Add(this.tpgGroups);
			this.tabMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabMain.Name = "tabMain";
			this.tabMain.SelectedIndex = 0;
			// 
			// btnRefresh
			// 
			this.btnRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnRefresh.Location = new System.Drawing.Point(626, 6);
			this.btnRefresh.Name = "btnRefresh";
			this.btnRefresh.Size = new System.Drawing.Size(80, 24);
			this.btnRefresh.Text = "Refresh";
			this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
			// 
			// btnClose
			// 
			this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Location = new System.Drawing.Point(712, 6);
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
			this.pnlButtons.Size = new System.Drawing.Size(800, 36);
			// 
			// frmSecurityRoles
			// 
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(800, 500);
			this.Controls.Add(this.tabMain);
			this.Controls.Add(this.pnlButtons);
			this.MinimumSize = new System.Drawing.Size(640, 400);
			this.Name = "frmSecurityRoles";
			this.Text = "Roles and Groups";
			this.tabMain.ResumeLayout(false);
			this.tpgRoles.ResumeLayout(false);
			this.grpRoles.ResumeLayout(false);
			this.pnlRoleButtons.ResumeLayout(false);
			this.tabRole.ResumeLayout(false);
			this.tpgRoleProperties.ResumeLayout(false);
			this.tpgChildRoles.ResumeLayout(false);
			this.pnlChildRoles.ResumeLayout(false);
			this.tpgPrivileges.ResumeLayout(false);
			this.grpRolePrivileges.ResumeLayout(false);
			this.grpAvailablePrivileges.ResumeLayout(false);
			this.pnlPrivileges.ResumeLayout(false);
			this.tpgGroups.ResumeLayout(false);
			this.pnlGroupButtons.ResumeLayout(false);
			this.pnlButtons.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		#region Properties

		private CRole SelectedRole
		{
			// Null when nothing is selected or the list is empty; every handler that edits a role
			// checks this first.
			get { return lstRoles.SelectedItem as CRole; }
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Fills the role list and selects the role with the given name when it is listed.
		/// </summary>
		private void LoadRoles(string selectName)
		{
			CSecurity security = _server.SecurityData;

			Cursor.Current = Cursors.WaitCursor;
			ArrayList alRoles = security.GetRoles();
			// Read straight after GetRoles, before selecting a role triggers ShowRole and its own
			// server calls, so the error reported belongs to the list fetch.
			Exception error = security.LastServerCallError;

			lstRoles.BeginUpdate();
			lstRoles.Items.Clear();
			foreach (CRole role in alRoles)
				lstRoles.Items.Add(role);
			lstRoles.EndUpdate();
			Cursor.Current = Cursors.Default;

			// Matching is by Name, so a name kept from before the reload finds the role in the new
			// list; e.g. after creating Editors, LoadRoles("Editors") sets SelectedItem, which
			// raises SelectedIndexChanged and runs ShowRole. A name that is null or no longer
			// listed leaves nothing selected.
			if (selectName != null)
			{
				foreach (CRole role in lstRoles.Items)
				{
					if (role.Name == selectName)
					{
						lstRoles.SelectedItem = role;
						break;
					}
				}
			}
			// Selecting a role above has shown it already.
			if (SelectedRole == null)
				ShowRole();

			// Shown last, after the list and the details are in place.
			if (error != null)
				ShowServerError(error);
		}

		/// <summary>
		/// Shows the selected role's properties, child roles and privileges as the server has
		/// them now; clears them when no role is selected.
		/// </summary>
		private void ShowRole()
		{
			CSecurity security = _server.SecurityData;
			CRole role = SelectedRole;

			// Cleared first so the previous role's entries never mix with the new one's, and so
			// having no role selected leaves every detail empty.
			pgRole.SelectedObject = null;
			lstChildRoles.Items.Clear();
			cboAvailableChildRoles.Items.Clear();
			lstRolePrivileges.Items.Clear();
			lstAvailablePrivileges.Items.Clear();

			if (role == null)
			{
				EnableButtons();
				return;
			}

			Cursor.Current = Cursors.WaitCursor;
			ArrayList alPrivileges = security.GetRolePrivileges(role);
			Exception error = security.LastServerCallError;

			CRoleSecurityPrefs prefs = new CRoleSecurityPrefs(role);
			// The same privilege list feeds the property grid, the privilege list box and
			// GetAvailableRolePrivileges, which receives the role's current privileges rather than
			// the role itself.
			prefs.Privileges = alPrivileges;
			pgRole.SelectedObject = prefs;

			ArrayList alChildren = security.GetRoles(role);
			// Each later call sets error only if none is held yet, so the first failure is the one
			// shown; e.g. if GetRoles(role) and GetAvailableRoleRoles both fail, only the GetRoles
			// error reaches ShowServerError.
			if (error == null)
				error = security.LastServerCallError;
			foreach (CRole child in alChildren)
				lstChildRoles.Items.Add(child);

			ArrayList alPossible = security.GetAvailableRoleRoles(role);
			if (error == null)
				error = security.LastServerCallError;
			foreach (CRole possible in alPossible)
				cboAvailableChildRoles.Items.Add(possible);
			// Preselecting the first candidate gives btnAddChildRole a child without the user
			// picking one; an empty box leaves SelectedItem null, which that handler turns into a
			// hint.
			if (cboAvailableChildRoles.Items.Count > 0)
				cboAvailableChildRoles.SelectedIndex = 0;

			foreach (CPrivilege privilege in alPrivileges)
				lstRolePrivileges.Items.Add(privilege);
			ArrayList alAvailable = security.GetAvailableRolePrivileges(alPrivileges);
			if (error == null)
				error = security.LastServerCallError;
			foreach (CPrivilege privilege in alAvailable)
				lstAvailablePrivileges.Items.Add(privilege);
			Cursor.Current = Cursors.Default;

			EnableButtons();
			if (error != null)
				ShowServerError(error);
		}

		/// <summary>
		/// Fills the group list.
		/// </summary>
		private void LoadGroups()
		{
			CSecurity security = _server.SecurityData;

			ArrayList alGroups = security.GetGroups();
			Exception error = security.LastServerCallError;

			lstGroups.BeginUpdate();
			lstGroups.Items.Clear();
			foreach (CGroup group in alGroups)
				lstGroups.Items.Add(group);
			lstGroups.EndUpdate();

			// Called here as well so the group controls are set at startup and after each group
			// change.
			EnableButtons();
			if (error != null)
				ShowServerError(error);
		}

		/// <summary>
		/// The editing controls follow the UserEdit privilege and what is selected.
		/// </summary>
		private void EnableButtons()
		{
			bool hasRole = SelectedRole != null;

			txtNewRole.Enabled = _canEdit;
			btnCreateRole.Enabled = _canEdit;
			btnDeleteRole.Enabled = _canEdit && hasRole;
			btnAddChildRole.Enabled = _canEdit && hasRole;
			btnRemoveChildRole.Enabled = _canEdit && hasRole;
			btnAddPrivileges.Enabled = _canEdit && hasRole;
			btnRemovePrivileges.Enabled = _canEdit && hasRole;
			txtNewGroup.Enabled = _canEdit;
			btnCreateGroup.Enabled = _canEdit;
			// Delete group is enabled even with no group selected, because btnDeleteGroup_Click
			// checks the selection itself; likewise the child role buttons ignore the child
			// selections, which their handlers check.
			btnDeleteGroup.Enabled = _canEdit;
		}

		/// <summary>
		/// The selected entries of a list box, as a list.
		/// </summary>
		private ArrayList SelectedEntries(ListBox list)
		{
			// Copied into a new ArrayList so the server calls get a plain list that stays the same
			// when ShowRole later clears the list box.
			ArrayList al = new ArrayList(list.SelectedItems.Count);
			foreach (object o in list.SelectedItems)
				al.Add(o);
			return al;
		}

		private bool Confirm(string key, string name)
		{
			// The name fills the {0} placeholder of the text found under key; only a Yes answer
			// returns true.
			string question = string.Format(Messages.GetString(_className, key), name);
			return MessageBox.Show(this, question, Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
		}

		#endregion

		#region Event Handlers

		private void lstRoles_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Also runs when LoadRoles sets SelectedItem, which is how a reload shows the
			// reselected role.
			ShowRole();
		}

		private void btnCreateRole_Click(object sender, EventArgs e)
		{
			// Trimmed, so a name of only spaces counts as empty and gets the hint.
			string name = txtNewRole.Text.Trim();
			if (name.Length == 0)
			{
				ShowHint("EnterRoleName");
				return;
			}

			// Only roleName is set on the new WmRole before it is wrapped in a CRole and sent.
			WmRole wmr = new WmRole();
			wmr.roleName = name;
			CRole role = new CRole(wmr);

			CSecurity security = _server.SecurityData;
			if (!security.CreateRole(role))
			{
				ShowServerError(security.LastServerCallError);
				return;
			}

			// The text is cleared only on success, so a refused name stays in the box for
			// correction; LoadRoles(name) then selects the new role.
			txtNewRole.Text = "";
			LoadRoles(name);
		}

		private void btnDeleteRole_Click(object sender, EventArgs e)
		{
			CRole role = SelectedRole;
			if (role == null || !Confirm("ConfirmDeleteRole", role.Name))
				return;

			CSecurity security = _server.SecurityData;
			bool deleted = security.DeleteRole(role);
			// Read before LoadRoles, whose own server calls come after. A deleted role reloads
			// with nothing selected; a failed delete reselects the same role by name.
			Exception error = security.LastServerCallError;
			LoadRoles(deleted ? null : role.Name);
			if (!deleted)
				ShowServerError(error);
		}

		private void btnAddChildRole_Click(object sender, EventArgs e)
		{
			CRole role = SelectedRole;
			CRole child = cboAvailableChildRoles.SelectedItem as CRole;
			if (role == null || child == null)
			{
				ShowHint("ChooseRole");
				return;
			}

			CSecurity security = _server.SecurityData;
			// The result of AddRoleRole is not checked; failure is judged only by
			// LastServerCallError, and ShowRole redisplays the server's state either way.
			security.AddRoleRole(role, child);
			Exception error = security.LastServerCallError;
			ShowRole();
			if (error != null)
				ShowServerError(error);
		}

		private void btnRemoveChildRole_Click(object sender, EventArgs e)
		{
			CRole role = SelectedRole;
			CRole child = lstChildRoles.SelectedItem as CRole;
			if (role == null || child == null)
			{
				ShowHint("ChooseRole");
				return;
			}

			CSecurity security = _server.SecurityData;
			// As with adding, the error is read first and then the view is rebuilt from the
			// server.
			security.RemoveRoleRole(role, child);
			Exception error = security.LastServerCallError;
			ShowRole();
			if (error != null)
				ShowServerError(error);
		}

		private void btnAddPrivileges_Click(object sender, EventArgs e)
		{
			CRole role = SelectedRole;
			ArrayList privileges = SelectedEntries(lstAvailablePrivileges);
			if (role == null || privileges.Count == 0)
			{
				ShowHint("ChoosePrivilege");
				return;
			}

			CSecurity security = _server.SecurityData;
			// All selected privileges go to the server in one call, and the rebuilt lists show
			// which of them the role now has.
			security.AddRolePrivileges(role, privileges);
			Exception error = security.LastServerCallError;
			ShowRole();
			if (error != null)
				ShowServerError(error);
		}

		private void btnRemovePrivileges_Click(object sender, EventArgs e)
		{
			CRole role = SelectedRole;
			ArrayList privileges = SelectedEntries(lstRolePrivileges);
			if (role == null || privileges.Count == 0)
			{
				ShowHint("ChoosePrivilege");
				return;
			}

			CSecurity security = _server.SecurityData;
			security.RemoveRolePrivileges(role, privileges);
			Exception error = security.LastServerCallError;
			ShowRole();
			if (error != null)
				ShowServerError(error);
		}

		private void btnCreateGroup_Click(object sender, EventArgs e)
		{
			string name = txtNewGroup.Text.Trim();
			if (name.Length == 0)
			{
				ShowHint("EnterGroupName");
				return;
			}

			WmGroup wmg = new WmGroup();
			wmg.groupName = name;

			CSecurity security = _server.SecurityData;
			// On failure the list is not reloaded and the typed name stays in the box.
			if (!security.CreateGroup(new CGroup(wmg)))
			{
				ShowServerError(security.LastServerCallError);
				return;
			}

			txtNewGroup.Text = "";
			LoadGroups();
		}

		private void btnDeleteGroup_Click(object sender, EventArgs e)
		{
			CGroup group = lstGroups.SelectedItem as CGroup;
			if (group == null)
			{
				ShowHint("ChooseGroup");
				return;
			}
			if (!Confirm("ConfirmDeleteGroup", group.Name))
				return;

			CSecurity security = _server.SecurityData;
			bool deleted = security.DeleteGroup(group);
			// Read before LoadGroups makes its own call; the list is reloaded whether or not the
			// delete succeeded.
			Exception error = security.LastServerCallError;
			LoadGroups();
			if (!deleted)
				ShowServerError(error);
		}

		private void btnRefresh_Click(object sender, EventArgs e)
		{
			CRole role = SelectedRole;
			// The selection is carried over by name; with none selected, LoadRoles leaves the
			// details empty.
			LoadRoles(role != null ? role.Name : null);
			LoadGroups();
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			Close();
		}

		#endregion
	}
}
