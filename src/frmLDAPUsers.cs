/*
 * Lists the directory users through CSecurity, with a column marking those returned as
 * administrators, and shows the selected user in a property grid. Selecting a listed user shows it
 * read-only. New starts an editable CLDAPUser with the typed id, and Add user sends it, then
 * reloads the list with that user selected. _newUser holds the user being entered; any reload or
 * list selection drops it, and Add user is enabled only while it is set.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using IxveMex.syvoVex.Common;
using IxveMex.syvoVex.Editors_v4.WebServices.WmLdapApi;

namespace IxveMex.syvoVex.Editors_v4
{
	/// <summary>
	/// The directory users, with the administrators marked, and a property grid on the selected
	/// one. A new user is entered in the grid (its password through PasswordEditor) and added to
	/// the directory with AddInetUser.
	/// </summary>
	[PEASecurity(Access = "UserView", ProspectEnterprise = true, ProspectWeb = true)]
	[PEASecurity(Access = "UserEdit", ProspectEnterprise = true, ProspectWeb = true)]
	[PEAVersion(Constants.AppEditors.ClientV4)]
	public class frmLDAPUsers : IxveMex.syvoVex.Common.frmEditor
	{
		#region Data
		private CEServer _server;
		private string _className = typeof(frmLDAPUsers).Name;
		/// <summary>
		/// Whether the user holds UserEdit; without it the new-user controls stay disabled.
		/// </summary>
		private bool _canEdit = false;
		/// <summary>
		/// The user being entered; null while an existing user is shown.
		/// </summary>
		private CLDAPUser _newUser = null;
		#endregion

		#region Controls
		private System.Windows.Forms.GroupBox grpUsers;
		private System.Windows.Forms.ListView lvUsers;
		private System.Windows.Forms.ColumnHeader colUserID;
		private System.Windows.Forms.ColumnHeader colFirstName;
		private System.Windows.Forms.ColumnHeader colLastName;
		private System.Windows.Forms.ColumnHeader colEmail;
		private System.Windows.Forms.ColumnHeader colAdmin;
		private System.Windows.Forms.Panel pnlNew;
		private System.Windows.Forms.Label lblNewUserID;
		private System.Windows.Forms.TextBox txtNewUserID;
		private System.Windows.Forms.Button btnNew;
		private System.Windows.Forms.Splitter splUsers;
		private System.Windows.Forms.GroupBox grpUser;
		private System.Windows.Forms.PropertyGrid pgUser;
		private System.Windows.Forms.Panel pnlButtons;
		private System.Windows.Forms.Button btnAdd;
		private System.Windows.Forms.Button btnRefresh;
		private System.Windows.Forms.Button btnClose;
		#endregion

		#region Constructor

		public frmLDAPUsers(CEServer server)
		{
			_server = server;
			InitializeComponent();
			_canEdit = _server.SecurityData.UserHasPrivilege("UserEdit");
			// Only editors may start a new user; Add user stays disabled until New has made one.
			txtNewUserID.Enabled = _canEdit;
			btnNew.Enabled = _canEdit;
			btnAdd.Enabled = false;
			LoadUsers(null);
		}

		#endregion

		#region Windows Form Designer generated code

		/// <summary>
		/// Creates the controls: the user list on the left, the grid on the right.
		/// </summary>
		private void InitializeComponent()
		{
			this.grpUsers = new System.Windows.Forms.GroupBox();
			this.lvUsers = new System.Windows.Forms.ListView();
			this.colUserID = new System.Windows.Forms.ColumnHeader();
			this.colFirstName = new System.Windows.Forms.ColumnHeader();
			this.colLastName = new System.Windows.Forms.ColumnHeader();
			this.colEmail = new System.Windows.Forms.ColumnHeader();
			this.colAdmin = new System.Windows.Forms.ColumnHeader();
			this.pnlNew = new System.Windows.Forms.Panel();
			this.lblNewUserID = new System.Windows.Forms.Label();
			this.txtNewUserID = new System.Windows.Forms.TextBox();
			this.btnNew = new System.Windows.Forms.Button();
			this.splUsers = new System.Windows.Forms.Splitter();
			this.grpUser = new System.Windows.Forms.GroupBox();
			this.pgUser = new System.Windows.Forms.PropertyGrid();
			this.pnlButtons = new System.Windows.Forms.Panel();
			this.btnAdd = new System.Windows.Forms.Button();
			this.btnRefresh = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.grpUsers.SuspendLayout();
			this.pnlNew.SuspendLayout();
			this.grpUser.SuspendLayout();
			this.pnlButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// colUserID
			// 
			this.colUserID.Text = "User ID";
			this.colUserID.Width = 90;
			// 
			// colFirstName
			// 
			this.colFirstName.Text = "First name";
			this.colFirstName.Width = 80;
			// 
			// colLastName
			// 
			this.colLastName.Text = "Last name";
			this.colLastName.Width = 80;
			// 
			// colEmail
			// 
			this.colEmail.Text = "Email";
			this.colEmail.Width = 130;
			// 
			// colAdmin
			// 
			this.colAdmin.Text = "Administrator";
			this.colAdmin.Width = 70;
			// 
			// lvUsers
			// 
			this.lvUsers.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.colUserID,
				this.colFirstName,
				this.colLastName,
				this.colEmail,
				this.colAdmin});
			this.lvUsers.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lvUsers.FullRowSelect = true;
			this.lvUsers.HideSelection = false;
			this.lvUsers.MultiSelect = false;
			this.lvUsers.Name = "lvUsers";
			this.lvUsers.View = System.Windows.Forms.View.Details;
			this.lvUsers.SelectedIndexChanged += new System.EventHandler(this.lvUsers_SelectedIndexChanged);
			// 
			// lblNewUserID
			// 
			this.lblNewUserID.Location = new System.Drawing.Point(4, 9);
			this.lblNewUserID.Name = "lblNewUserID";
			this.lblNewUserID.Size = new System.Drawing.Size(80, 18);
			this.lblNewUserID.Text = "New user ID:";
			// 
			// txtNewUserID
			// 
			this.txtNewUserID.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.txtNewUserID.Location = new System.Drawing.Point(88, 6);
			this.txtNewUserID.Name = "txtNewUserID";
			this.txtNewUserID.Size = new System.Drawing.Size(272, 20);
			// 
			// btnNew
			// 
			this.btnNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnNew.Location = new System.Drawing.Point(366, 4);
			this.btnNew.Name = "btnNew";
			this.btnNew.Size = new System.Drawing.Size(80, 24);
			this.btnNew.Text = "New";
			this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
			// 
			// pnlNew
			// 
			this.pnlNew.Controls.Add(this.lblNewUserID);
			this.pnlNew.Controls.Add(this.txtNewUserID);
			this.pnlNew.Controls.Add(this.btnNew);
			this.pnlNew.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlNew.Name = "pnlNew";
			this.pnlNew.Size = new System.Drawing.Size(450, 34);
			// 
			// grpUsers
			// 
			this.grpUsers.Controls.Add(this.lvUsers);
			this.grpUsers.Controls.Add(this.pnlNew);
			this.grpUsers.Dock = System.Windows.Forms.DockStyle.Left;
			this.grpUsers.Name = "grpUsers";
			this.grpUsers.Size = new System.Drawing.Size(460, 400);
			this.grpUsers.Text = "Directory users";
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
			// 
			// grpUser
			// 
			this.grpUser.Controls.Add(this.pgUser);
			this.grpUser.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grpUser.Name = "grpUser";
			this.grpUser.Text = "User";
			// 
			// btnAdd
			// 
			this.btnAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnAdd.Location = new System.Drawing.Point(584, 6);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new System.Drawing.Size(80, 24);
			this.btnAdd.Text = "Add user";
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// btnRefresh
			// 
			this.btnRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnRefresh.Location = new System.Drawing.Point(670, 6);
			this.btnRefresh.Name = "btnRefresh";
			this.btnRefresh.Size = new System.Drawing.Size(80, 24);
			this.btnRefresh.Text = "Refresh";
			this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
			// 
			// btnClose
			// 
			this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Location = new System.Drawing.Point(756, 6);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(80, 24);
			this.btnClose.Text = "Close";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// pnlButtons
			// 
			this.pnlButtons.Controls.Add(this.btnAdd);
			this.pnlButtons.Controls.Add(this.btnRefresh);
			this.pnlButtons.Controls.Add(this.btnClose);
			this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlButtons.Name = "pnlButtons";
			this.pnlButtons.Size = new System.Drawing.Size(844, 36);
			// 
			// frmLDAPUsers
			// 
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(844, 480);
			this.Controls.Add(this.grpUser);
			this.Controls.Add(this.splUsers);
			this.Controls.Add(this.grpUsers);
			this.Controls.Add(this.pnlButtons);
			this.MinimumSize = new System.Drawing.Size(600, 300);
			this.Name = "frmLDAPUsers";
			this.Text = "Directory Users";
			this.grpUsers.ResumeLayout(false);
			this.pnlNew.ResumeLayout(false);
			this.grpUser.ResumeLayout(false);
			this.pnlButtons.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Fills the list with the directory users, marking those the directory names as
		/// administrators, and selects the user with the given id when it is listed.
		/// </summary>
		private void LoadUsers(string selectUserID)
		{
			CSecurity security = _server.SecurityData;

			Cursor.Current = Cursors.WaitCursor;
			ArrayList alUsers = security.GetInetUsers();
			// Failures are read from LastServerCallError after each call, not caught as
			// exceptions.
			Exception error = security.LastServerCallError;

			Hashtable htAdmins = new Hashtable();
			// Administrators are fetched only when the user list came back; after a failure no
			// user is marked.
			if (error == null)
			{
				foreach (WmInetUser admin in security.GetLDAPAdminUsers())
				{
					// Null ids and repeated ids are skipped, since Hashtable.Add throws on either.
					if (admin.userId != null && !htAdmins.ContainsKey(admin.userId))
						htAdmins.Add(admin.userId, admin);
				}
				error = security.LastServerCallError;
			}

			// Every reload drops a new user that was not yet added and clears the grid.
			_newUser = null;
			btnAdd.Enabled = false;
			pgUser.SelectedObject = null;
			lvUsers.BeginUpdate();
			lvUsers.Items.Clear();
			foreach (WmInetUser wmiu in alUsers)
			{
				CLDAPUser user = new CLDAPUser(wmiu);
				ListViewItem item = new ListViewItem(user.UserID);
				item.SubItems.Add(user.FirstName);
				item.SubItems.Add(user.LastName);
				item.SubItems.Add(user.Email);
				// A user is marked when its id matches an administrator id exactly as a string.
				item.SubItems.Add(htAdmins.ContainsKey(user.UserID) ? Messages.GetString(_className, "Yes") : "");
				item.Tag = user;
				lvUsers.Items.Add(item);
				// Selecting the item raises lvUsers_SelectedIndexChanged, which shows that user
				// read-only in the grid.
				if (selectUserID != null && user.UserID == selectUserID)
					item.Selected = true;
			}
			lvUsers.EndUpdate();
			// The cursor is reset before any error is shown.
			Cursor.Current = Cursors.Default;

			if (error != null)
				ShowServerError(error);
		}

		/// <summary>
		/// Existing users are shown read-only: the directory offers no operation that changes
		/// them. Only a new user is edited in the grid.
		/// </summary>
		private void ShowUser(CLDAPUser user, bool editable)
		{
			pgUser.SelectedObject = user;
			pgUser.Enabled = editable;
		}

		#endregion

		#region Event Handlers

		private void lvUsers_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The event also fires with nothing selected, as when btnNew_Click clears the
			// selection; in that case the grid is left as it is.
			if (lvUsers.SelectedItems.Count == 0)
				return;

			// Choosing a listed user drops a new user that was not added yet.
			_newUser = null;
			btnAdd.Enabled = false;
			ShowUser((CLDAPUser)lvUsers.SelectedItems[0].Tag, false);
		}

		/// <summary>
		/// Starts a new user with the typed id; its other fields and password are then entered in
		/// the grid.
		/// </summary>
		private void btnNew_Click(object sender, EventArgs e)
		{
			string uid = txtNewUserID.Text.Trim();
			if (uid.Length == 0)
			{
				ShowHint("EnterUserID");
				return;
			}

			_newUser = new CLDAPUser();
			_newUser.UserID = uid;
			// Clearing the list selection raises the change event with nothing selected, which
			// returns early, so the grid below shows only the new user.
			lvUsers.SelectedItems.Clear();
			ShowUser(_newUser, true);
			btnAdd.Enabled = true;
		}

		/// <summary>
		/// Adds the new user to the directory; on success the list is read again with that user
		/// selected.
		/// </summary>
		private void btnAdd_Click(object sender, EventArgs e)
		{
			if (_newUser == null)
				return;

			CUser user = new CUser();
			// The service object for the new user comes from the grid's CLDAPUser, with its id set
			// as ProspectID.
			user.WMIU = _newUser.WMIU;
			user.ProspectID = _newUser.UserID;

			CSecurity security = _server.SecurityData;
			Cursor.Current = Cursors.WaitCursor;
			security.AddInetUser(user);
			Cursor.Current = Cursors.Default;
			// On failure the new user and the grid stay, so the entry can be corrected and added
			// again.
			if (security.LastServerCallError != null)
			{
				ShowServerError(security.LastServerCallError);
				return;
			}

			// The id box is emptied and the list reloaded; the reload clears _newUser and disables
			// Add user.
			txtNewUserID.Text = "";
			LoadUsers(user.UserID);
		}

		private void btnRefresh_Click(object sender, EventArgs e)
		{
			LoadUsers(null);
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			Close();
		}

		#endregion
	}
}
