/*
 * Lists data sources held by the server's data object and edits them, either the global set or the
 * ones configured on this server, as chosen once in the constructor. LoadDatasources rebuilds the
 * list and clears the selection state. Selecting a row reads that data source again from the
 * server into _current, while New puts a starting value into _new instead; at most one of the two
 * is set at a time, and together they decide what Save does and which buttons are enabled. Save
 * and Delete call the server, then reload the list. Errors come from reading LastServerCallError
 * after each server call, not from exceptions.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using IxveMex.syvoVex.Common;
using IxveMex.syvoVex.Editors_v4.WebServices.WmDataSource;

namespace IxveMex.syvoVex.Editors_v4
{
	/// <summary>
	/// The data sources of one list, global (every data source the system knows) or local (those
	/// configured on this server), with the fields of the selected one; adding, changing and
	/// deleting one in that list. A local data source is added by configuring a global one on
	/// this server.
	/// </summary>
	[PEASecurity(Access = "DatasourceView", ProspectEnterprise = true, ProspectWeb = true)]
	[PEASecurity(Access = "DatasourceEdit", ProspectEnterprise = true, ProspectWeb = true)]
	[PEAVersion(Constants.AppEditors.ClientV4)]
	public class frmDatasources : IxveMex.syvoVex.Common.frmEditor
	{
		#region Data
		private CEServer _server;
		/// <summary>
		/// Key passed to Messages.GetString for every text this form shows.
		/// </summary>
		private string _className = typeof(frmDatasources).Name;
		/// <summary>
		/// Fixed for the form's life; chooses between the global and local server calls and the
		/// meaning of the last list column.
		/// </summary>
		private bool _global = false;
		/// <summary>
		/// Read once in the constructor, so a privilege changed while the form is open is not seen.
		/// </summary>
		private bool _canEdit = false;
		/// <summary>
		/// The selected data source as last read from the server; null when none is selected.
		/// </summary>
		private CDatasource _current = null;
		/// <summary>
		/// The values a new data source starts from while one is being entered; null otherwise.
		/// </summary>
		private WmDataSourceValue _new = null;
		#endregion

		#region Controls
		private System.Windows.Forms.ListView lvDatasources;
		private System.Windows.Forms.ColumnHeader colName;
		private System.Windows.Forms.ColumnHeader colDescription;
		private System.Windows.Forms.ColumnHeader colHost;
		private System.Windows.Forms.ColumnHeader colActive;
		private System.Windows.Forms.ColumnHeader colState;
		private System.Windows.Forms.Splitter splDetails;
		private System.Windows.Forms.GroupBox grpDetails;
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.Label lblDescription;
		private System.Windows.Forms.TextBox txtDescription;
		private System.Windows.Forms.Label lblHostName;
		private System.Windows.Forms.TextBox txtHostName;
		private System.Windows.Forms.Label lblFxDsPort;
		private System.Windows.Forms.TextBox txtFxDsPort;
		private System.Windows.Forms.Label lblWmpmAdminPort;
		private System.Windows.Forms.TextBox txtWmpmAdminPort;
		private System.Windows.Forms.Label lblDbUser;
		private System.Windows.Forms.TextBox txtDbUser;
		private System.Windows.Forms.Label lblDbPassword;
		private System.Windows.Forms.TextBox txtDbPassword;
		private System.Windows.Forms.Label lblJDBCUrl;
		private System.Windows.Forms.TextBox txtJDBCUrl;
		private System.Windows.Forms.Label lblMaxFetchHours;
		private System.Windows.Forms.NumericUpDown nudMaxFetchHours;
		private System.Windows.Forms.Label lblMaxAgents;
		private System.Windows.Forms.NumericUpDown nudMaxAgents;
		private System.Windows.Forms.CheckBox chkActive;
		private System.Windows.Forms.CheckBox chkGroupSecurity;
		private System.Windows.Forms.Label lblState;
		private System.Windows.Forms.Panel pnlButtons;
		private System.Windows.Forms.Label lblAvailable;
		private System.Windows.Forms.ComboBox cboAvailable;
		private System.Windows.Forms.Button btnNew;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.Button btnDelete;
		private System.Windows.Forms.Button btnRefresh;
		private System.Windows.Forms.Button btnClose;
		#endregion

		#region Constructors

		/// <summary>
		/// The local list: the data sources configured on this server.
		/// </summary>
		public frmDatasources(CEServer server) : this(server, false)
		{
		}

		/// <summary>
		/// The global list when global is true, otherwise the local one.
		/// </summary>
		public frmDatasources(CEServer server, bool global)
		{
			_server = server;
			_global = global;
			InitializeComponent();

			_canEdit = _server.SecurityData.UserHasPrivilege("DatasourceEdit");
			Text = _global ? Messages.GetString(_className, "TitleGlobal") : Messages.GetString(_className, "TitleLocal");
			// The last column shows configuredOnEnterpriseServer in the global list and deleted in
			// the local one, matching the row building in LoadDatasources.
			colState.Text = _global ? Messages.GetString(_className, "ColumnConfigured") : Messages.GetString(_className, "ColumnDeleted");
			// Only the local list needs the combo, because a new local data source is picked from
			// the global ones while a new global one starts empty.
			lblAvailable.Visible = !_global;
			cboAvailable.Visible = !_global;

			// Runs after InitializeComponent and the mode settings, since loading reads _global
			// and fills controls.
			LoadDatasources(null);
		}

		#endregion

		#region Windows Form Designer generated code

		/// <summary>
		/// Creates the controls: the list on the left, the fields of the selected data source on
		/// the right, the buttons below.
		/// </summary>
		private void InitializeComponent()
		{
			this.lvDatasources = new System.Windows.Forms.ListView();
			this.colName = new System.Windows.Forms.ColumnHeader();
			this.colDescription = new System.Windows.Forms.ColumnHeader();
			this.colHost = new System.Windows.Forms.ColumnHeader();
			this.colActive = new System.Windows.Forms.ColumnHeader();
			this.colState = new System.Windows.Forms.ColumnHeader();
			this.splDetails = new System.Windows.Forms.Splitter();
			this.grpDetails = new System.Windows.Forms.GroupBox();
			this.lblName = new System.Windows.Forms.Label();
			this.txtName = new System.Windows.Forms.TextBox();
			this.lblDescription = new System.Windows.Forms.Label();
			this.txtDescription = new System.Windows.Forms.TextBox();
			this.lblHostName = new System.Windows.Forms.Label();
			this.txtHostName = new System.Windows.Forms.TextBox();
			this.lblFxDsPort = new System.Windows.Forms.Label();
			this.txtFxDsPort = new System.Windows.Forms.TextBox();
			this.lblWmpmAdminPort = new System.Windows.Forms.Label();
			this.txtWmpmAdminPort = new System.Windows.Forms.TextBox();
			this.lblDbUser = new System.Windows.Forms.Label();
			this.txtDbUser = new System.Windows.Forms.TextBox();
			this.lblDbPassword = new System.Windows.Forms.Label();
			this.txtDbPassword = new System.Windows.Forms.TextBox();
			this.lblJDBCUrl = new System.Windows.Forms.Label();
			this.txtJDBCUrl = new System.Windows.Forms.TextBox();
			this.lblMaxFetchHours = new System.Windows.Forms.Label();
			this.nudMaxFetchHours = new System.Windows.Forms.NumericUpDown();
			this.lblMaxAgents = new System.Windows.Forms.Label();
			this.nudMaxAgents = new System.Windows.Forms.NumericUpDown();
			this.chkActive = new System.Windows.Forms.CheckBox();
			this.chkGroupSecurity = new System.Windows.Forms.CheckBox();
			this.lblState = new System.Windows.Forms.Label();
			this.pnlButtons = new System.Windows.Forms.Panel();
			this.lblAvailable = new System.Windows.Forms.Label();
			this.cboAvailable = new System.Windows.Forms.ComboBox();
			this.btnNew = new System.Windows.Forms.Button();
			this.btnSave = new System.Windows.Forms.Button();
			this.btnDelete = new System.Windows.Forms.Button();
			this.btnRefresh = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.grpDetails.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudMaxFetchHours)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudMaxAgents)).BeginInit();
			this.pnlButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// colName
			// 
			this.colName.Text = "Name";
			this.colName.Width = 110;
			// 
			// colDescription
			// 
			this.colDescription.Text = "Description";
			this.colDescription.Width = 130;
			// 
			// colHost
			// 
			this.colHost.Text = "Host";
			this.colHost.Width = 100;
			// 
			// colActive
			// 
			this.colActive.Text = "Active";
			this.colActive.Width = 50;
			// 
			// colState
			// 
			this.colState.Text = "";
			this.colState.Width = 80;
			// 
			// lvDatasources
			// 
			this.lvDatasources.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.colName,
				this.colDescription,
				this.colHost,
				this.colActive,
				this.colState});
			this.lvDatasources.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lvDatasources.FullRowSelect = true;
			this.lvDatasources.HideSelection = false;
			this.lvDatasources.MultiSelect = false;
			this.lvDatasources.Name = "lvDatasources";
			this.lvDatasources.View = System.Windows.Forms.View.Details;
			this.lvDatasources.SelectedIndexChanged += new System.EventHandler(this.lvDatasources_SelectedIndexChanged);
			// 
			// splDetails
			// 
			this.splDetails.Dock = System.Windows.Forms.DockStyle.Right;
			this.splDetails.Name = "splDetails";
			this.splDetails.Size = new System.Drawing.Size(4, 400);
			// 
			// lblName
			// 
			this.lblName.Location = new System.Drawing.Point(8, 23);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(120, 18);
			this.lblName.Text = "Name:";
			// 
			// txtName
			// 
			this.txtName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.txtName.Location = new System.Drawing.Point(130, 20);
			this.txtName.Name = "txtName";
			this.txtName.ReadOnly = true;
			this.txtName.Size = new System.Drawing.Size(220, 20);
			// 
			// lblDescription
			// 
			this.lblDescription.Location = new System.Drawing.Point(8, 49);
			this.lblDescription.Name = "lblDescription";
			this.lblDescription.Size = new System.Drawing.Size(120, 18);
			this.lblDescription.Text = "Description:";
			// 
			// txtDescription
			// 
			this.txtDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.txtDescription.Location = new System.Drawing.Point(130, 46);
			this.txtDescription.Name = "txtDescription";
			this.txtDescription.Size = new System.Drawing.Size(220, 20);
			// 
			// lblHostName
			// 
			this.lblHostName.Location = new System.Drawing.Point(8, 75);
			this.lblHostName.Name = "lblHostName";
			this.lblHostName.Size = new System.Drawing.Size(120, 18);
			this.lblHostName.Text = "Host name:";
			// 
			// txtHostName
			// 
			this.txtHostName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.txtHostName.Location = new System.Drawing.Point(130, 72);
			this.txtHostName.Name = "txtHostName";
			this.txtHostName.Size = new System.Drawing.Size(220, 20);
			// 
			// lblFxDsPort
			// 
			this.lblFxDsPort.Location = new System.Drawing.Point(8, 101);
			this.lblFxDsPort.Name = "lblFxDsPort";
			this.lblFxDsPort.Size = new System.Drawing.Size(120, 18);
			this.lblFxDsPort.Text = "Data source port:";
			// 
			// txtFxDsPort
			// 
			this.txtFxDsPort.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.txtFxDsPort.Location = new System.Drawing.Point(130, 98);
			this.txtFxDsPort.Name = "txtFxDsPort";
			this.txtFxDsPort.Size = new System.Drawing.Size(220, 20);
			// 
			// lblWmpmAdminPort
			// 
			this.lblWmpmAdminPort.Location = new System.Drawing.Point(8, 127);
			this.lblWmpmAdminPort.Name = "lblWmpmAdminPort";
			this.lblWmpmAdminPort.Size = new System.Drawing.Size(120, 18);
			this.lblWmpmAdminPort.Text = "Admin port:";
			// 
			// txtWmpmAdminPort
			// 
			this.txtWmpmAdminPort.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.txtWmpmAdminPort.Location = new System.Drawing.Point(130, 124);
			this.txtWmpmAdminPort.Name = "txtWmpmAdminPort";
			this.txtWmpmAdminPort.Size = new System.Drawing.Size(220, 20);
			// 
			// lblDbUser
			// 
			this.lblDbUser.Location = new System.Drawing.Point(8, 153);
			this.lblDbUser.Name = "lblDbUser";
			this.lblDbUser.Size = new System.Drawing.Size(120, 18);
			this.lblDbUser.Text = "Database user:";
			// 
			// txtDbUser
			// 
			this.txtDbUser.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.txtDbUser.Location = new System.Drawing.Point(130, 150);
			this.txtDbUser.Name = "txtDbUser";
			this.txtDbUser.Size = new System.Drawing.Size(220, 20);
			// 
			// lblDbPassword
			// 
			this.lblDbPassword.Location = new System.Drawing.Point(8, 179);
			this.lblDbPassword.Name = "lblDbPassword";
			this.lblDbPassword.Size = new System.Drawing.Size(120, 18);
			this.lblDbPassword.Text = "Database password:";
			// 
			// txtDbPassword
			// 
			this.txtDbPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.txtDbPassword.Location = new System.Drawing.Point(130, 176);
			this.txtDbPassword.Name = "txtDbPassword";
			this.txtDbPassword.PasswordChar = '*';
			this.txtDbPassword.Size = new System.Drawing.Size(220, 20);
			// 
			// lblJDBCUrl
			// 
			this.lblJDBCUrl.Location = new System.Drawing.Point(8, 205);
			this.lblJDBCUrl.Name = "lblJDBCUrl";
			this.lblJDBCUrl.Size = new System.Drawing.Size(120, 18);
			this.lblJDBCUrl.Text = "JDBC URL:";
			// 
			// txtJDBCUrl
			// 
			this.txtJDBCUrl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.txtJDBCUrl.Location = new System.Drawing.Point(130, 202);
			this.txtJDBCUrl.Name = "txtJDBCUrl";
			this.txtJDBCUrl.Size = new System.Drawing.Size(220, 20);
			// 
			// lblMaxFetchHours
			// 
			this.lblMaxFetchHours.Location = new System.Drawing.Point(8, 231);
			this.lblMaxFetchHours.Name = "lblMaxFetchHours";
			this.lblMaxFetchHours.Size = new System.Drawing.Size(120, 18);
			this.lblMaxFetchHours.Text = "Max fetch hours:";
			// 
			// nudMaxFetchHours
			// 
			this.nudMaxFetchHours.Location = new System.Drawing.Point(130, 228);
			this.nudMaxFetchHours.Maximum = new decimal(new int[] {100000, 0, 0, 0});
			this.nudMaxFetchHours.Name = "nudMaxFetchHours";
			this.nudMaxFetchHours.Size = new System.Drawing.Size(80, 20);
			// 
			// lblMaxAgents
			// 
			this.lblMaxAgents.Location = new System.Drawing.Point(8, 257);
			this.lblMaxAgents.Name = "lblMaxAgents";
			this.lblMaxAgents.Size = new System.Drawing.Size(120, 18);
			this.lblMaxAgents.Text = "Max agents:";
			// 
			// nudMaxAgents
			// 
			this.nudMaxAgents.Location = new System.Drawing.Point(130, 254);
			this.nudMaxAgents.Maximum = new decimal(new int[] {100000, 0, 0, 0});
			this.nudMaxAgents.Name = "nudMaxAgents";
			this.nudMaxAgents.Size = new System.Drawing.Size(80, 20);
			// 
			// chkActive
			// 
			this.chkActive.Location = new System.Drawing.Point(130, 280);
			this.chkActive.Name = "chkActive";
			this.chkActive.Size = new System.Drawing.Size(200, 20);
			this.chkActive.Text = "Active";
			// 
			// chkGroupSecurity
			// 
			this.chkGroupSecurity.Location = new System.Drawing.Point(130, 302);
			this.chkGroupSecurity.Name = "chkGroupSecurity";
			this.chkGroupSecurity.Size = new System.Drawing.Size(200, 20);
			this.chkGroupSecurity.Text = "Group security";
			// 
			// lblState
			// 
			this.lblState.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.lblState.Location = new System.Drawing.Point(8, 330);
			this.lblState.Name = "lblState";
			this.lblState.Size = new System.Drawing.Size(342, 60);
			// 
			// grpDetails
			// 
			this.grpDetails.Controls.Add(this.lblName);
			this.grpDetails.Controls.Add(this.txtName);
			this.grpDetails.Controls.Add(this.lblDescription);
			this.grpDetails.Controls.Add(this.txtDescription);
			this.grpDetails.Controls.Add(this.lblHostName);
			this.grpDetails.Controls.Add(this.txtHostName);
			this.grpDetails.Controls.Add(this.lblFxDsPort);
			this.grpDetails.Controls.Add(this.txtFxDsPort);
			this.grpDetails.Controls.Add(this.lblWmpmAdminPort);
			this.grpDetails.Controls.Add(this.txtWmpmAdminPort);
			this.grpDetails.Controls.Add(this.lblDbUser);
			this.grpDetails.Controls.Add(this.txtDbUser);
			this.grpDetails.Controls.Add(this.lblDbPassword);
			this.grpDetails.Controls.Add(this.txtDbPassword);
			this.grpDetails.Controls.Add(this.lblJDBCUrl);
			this.grpDetails.Controls.Add(this.txtJDBCUrl);
			this.grpDetails.Controls.Add(this.lblMaxFetchHours);
			this.grpDetails.Controls.Add(this.nudMaxFetchHours);
			this.grpDetails.Controls.Add(this.lblMaxAgents);
			this.grpDetails.Controls.Add(this.nudMaxAgents);
			this.grpDetails.Controls.Add(this.chkActive);
			this.grpDetails.Controls.Add(this.chkGroupSecurity);
			this.grpDetails.Controls.Add(this.lblState);
			this.grpDetails.Dock = System.Windows.Forms.DockStyle.Right;
			this.grpDetails.Name = "grpDetails";
			this.grpDetails.Size = new System.Drawing.Size(360, 400);
			this.grpDetails.Text = "Data source";
			// 
			// lblAvailable
			// 
			this.lblAvailable.Location = new System.Drawing.Point(8, 11);
			this.lblAvailable.Name = "lblAvailable";
			this.lblAvailable.Size = new System.Drawing.Size(150, 18);
			this.lblAvailable.Text = "Data source to configure:";
			// 
			// cboAvailable
			// 
			this.cboAvailable.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboAvailable.Location = new System.Drawing.Point(160, 8);
			this.cboAvailable.Name = "cboAvailable";
			this.cboAvailable.Size = new System.Drawing.Size(160, 21);
			// 
			// btnNew
			// 
			this.btnNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnNew.Location = new System.Drawing.Point(412, 6);
			this.btnNew.Name = "btnNew";
			this.btnNew.Size = new System.Drawing.Size(80, 24);
			this.btnNew.Text = "New";
			this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
			// 
			// btnSave
			// 
			this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSave.Location = new System.Drawing.Point(498, 6);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(80, 24);
			this.btnSave.Text = "Save";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnDelete
			// 
			this.btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnDelete.Location = new System.Drawing.Point(584, 6);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new System.Drawing.Size(80, 24);
			this.btnDelete.Text = "Delete";
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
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
			this.pnlButtons.Controls.Add(this.lblAvailable);
			this.pnlButtons.Controls.Add(this.cboAvailable);
			this.pnlButtons.Controls.Add(this.btnNew);
			this.pnlButtons.Controls.Add(this.btnSave);
			this.pnlButtons.Controls.Add(this.btnDelete);
			this.pnlButtons.Controls.Add(this.btnRefresh);
			this.pnlButtons.Controls.Add(this.btnClose);
			this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlButtons.Name = "pnlButtons";
			this.pnlButtons.Size = new System.Drawing.Size(844, 36);
			// 
			// frmDatasources
			// 
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(844, 470);
			this.Controls.Add(this.lvDatasources);
			this.Controls.Add(this.splDetails);
			this.Controls.Add(this.grpDetails);
			this.Controls.Add(this.pnlButtons);
			this.MinimumSize = new System.Drawing.Size(760, 460);
			this.Name = "frmDatasources";
			this.Text = "Data Sources";
			this.grpDetails.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.nudMaxFetchHours)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudMaxAgents)).EndInit();
			this.pnlButtons.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Fills the list (global: every data source; local: those configured on this server)
		/// and, for the local list, the global data sources that can be configured here; selects
		/// the data source with the given name when it is listed.
		/// </summary>
		private void LoadDatasources(string selectName)
		{
			CDatasourceData dsData = _server.DatasourceData;

			Cursor.Current = Cursors.WaitCursor;
			// Every data source the system knows, read again into the cache of CDatasourceData.
			CDatasources all = dsData.GetDatasources();
			// Captured at once because the next call overwrites it; in the local branch a later
			// error is kept only when there was none yet, so the first failure is the one shown.
			Exception error = dsData.LastServerCallError;

			ArrayList list = new ArrayList();
			if (_global)
			{
				lock (all.SyncRoot)
				{
					foreach (CDatasource ds in all.Values)
						list.Add(ds);
				}
			}
			else
			{
				// Replaces the list with the server's local data sources; the global set is still
				// read above to build the combo.
				list = dsData.GetDatasourcesLocal();
				if (error == null)
					error = dsData.LastServerCallError;

				// A global data source can be configured here when it is not, or was deleted here.
				ArrayList available = new ArrayList();
				lock (all.SyncRoot)
				{
					foreach (CDatasource ds in all.Values)
					{
						// Example: a data source configured here and not deleted is skipped, while
						// one configured here and then deleted is offered again.
						if (!ds.WmDSV.configuredOnEnterpriseServer || ds.WmDSV.deleted)
							available.Add(ds.Name);
					}
				}
				available.Sort();
				cboAvailable.Items.Clear();
				foreach (string name in available)
					cboAvailable.Items.Add(name);
				if (cboAvailable.Items.Count > 0)
					cboAvailable.SelectedIndex = 0;
			}

			// Orders the rows by name; two entries with the same name leave only the later one,
			// since the indexer overwrites.
			SortedList sorted = new SortedList();
			foreach (CDatasource ds in list)
				sorted[ds.Name] = ds;

			// Both are reset because the list is rebuilt and nothing stays selected unless
			// selectName matches.
			_new = null;
			_current = null;
			lvDatasources.BeginUpdate();
			lvDatasources.Items.Clear();
			foreach (CDatasource ds in sorted.Values)
			{
				WmDataSourceValue v = ds.WmDSV;
				ListViewItem item = new ListViewItem(v.name);
				item.SubItems.Add(v.description);
				item.SubItems.Add(v.hostName);
				item.SubItems.Add(YesNo(v.active));
				item.SubItems.Add(YesNo(_global ? v.configuredOnEnterpriseServer : v.deleted));
				item.Tag = ds;
				lvDatasources.Items.Add(item);
			}
			lvDatasources.EndUpdate();
			Cursor.Current = Cursors.Default;

			// Fields are emptied first; when a row matches, setting Selected raises
			// SelectedIndexChanged, which reads that data source from the server and fills the
			// fields again.
			ShowFields(null);
			if (selectName != null)
			{
				foreach (ListViewItem item in lvDatasources.Items)
				{
					if (item.Text == selectName)
					{
						item.Selected = true;
						break;
					}
				}
			}

			// Shown after the list is built, so the user sees whatever data did come back.
			if (error != null)
				ShowServerError(error);
		}

		/// <summary>
		/// Reads the selected data source from the server (global or local as the list is) and
		/// shows its fields.
		/// </summary>
		private void ShowSelected()
		{
			_new = null;
			_current = null;
			if (lvDatasources.SelectedItems.Count == 0)
			{
				ShowFields(null);
				return;
			}

			CDatasourceData dsData = _server.DatasourceData;
			// The Tag supplies only the name; the fields come from a fresh server read below, not
			// from the cached list entry.
			string name = ((CDatasource)lvDatasources.SelectedItems[0].Tag).Name;

			Cursor.Current = Cursors.WaitCursor;
			_current = _global ? dsData.GetDatasourceGlobal(name) : dsData.GetDatasourceLocal(name);
			Exception error = dsData.LastServerCallError;
			Cursor.Current = Cursors.Default;

			if (error != null)
			{
				// With _current null, ShowFields leaves Save and Delete disabled, so a failed read
				// cannot be saved or deleted.
				_current = null;
				ShowFields(null);
				ShowServerError(error);
				return;
			}

			ShowFields(_current.WmDSV);
		}

		/// <summary>
		/// Puts the values into the fields; null empties them.
		/// </summary>
		private void ShowFields(WmDataSourceValue v)
		{
			bool has = v != null;
			if (!has)
				v = new WmDataSourceValue();

			txtName.Text = v.name;
			txtDescription.Text = v.description;
			txtHostName.Text = v.hostName;
			txtFxDsPort.Text = v.fxDsPort;
			txtWmpmAdminPort.Text = v.wmpmAdminPort;
			txtDbUser.Text = v.dbUser;
			txtDbPassword.Text = v.dbPassword;
			txtJDBCUrl.Text = v.JDBCUrl;
			// Clamped because NumericUpDown rejects values outside its range; with Minimum left at
			// 0 and Maximum 100000, a stored 250000 shows as 100000 and -5 as 0, and saving then
			// sends the clamped value.
			nudMaxFetchHours.Value = Math.Max(nudMaxFetchHours.Minimum, Math.Min(nudMaxFetchHours.Maximum, v.maxFetchHours));
			nudMaxAgents.Value = Math.Max(nudMaxAgents.Minimum, Math.Min(nudMaxAgents.Maximum, v.maxAgents));
			chkActive.Checked = v.active;
			chkGroupSecurity.Checked = v.groupSecurity;

			// The state line appears for a selected data source and for a new local one, which
			// shows its global values, but stays empty for a new global one, which has no state
			// yet.
			if (has && (_new == null || !_global))
				lblState.Text = string.Format(Messages.GetString(_className, "State"),
					YesNo(v.local), YesNo(v.enterpriseServer), YesNo(v.configuredOnEnterpriseServer), YesNo(v.deleted), v.modifyTime);
			else
				lblState.Text = "";

			// Only a new global data source gets its name here; a new local one takes the name of
			// the global one it configures.
			txtName.ReadOnly = !(_new != null && _global);
			// Runs last so the buttons reflect the _new and _current that callers set before
			// calling this.
			EnableButtons();
		}

		/// <summary>
		/// A new value with every field of the given one, and the edited fields from the form.
		/// </summary>
		private WmDataSourceValue ReadFields(WmDataSourceValue from)
		{
			// Built as a copy so the passed value, which for a new local data source is the cached
			// one itself, is left unchanged when the form's fields are applied.
			WmDataSourceValue v = new WmDataSourceValue();
			v.JDBCUrl = from.JDBCUrl;
			v.active = from.active;
			v.configuredOnEnterpriseServer = from.configuredOnEnterpriseServer;
			v.currentTimeZoneOffset = from.currentTimeZoneOffset;
			v.dataSourcePk = from.dataSourcePk;
			v.dbPassword = from.dbPassword;
			v.dbUser = from.dbUser;
			v.deleted = from.deleted;
			v.description = from.description;
			v.enterpriseServer = from.enterpriseServer;
			v.fxDsPort = from.fxDsPort;
			v.groupSecurity = from.groupSecurity;
			v.hostName = from.hostName;
			v.local = from.local;
			v.maxAgents = from.maxAgents;
			v.maxFetchHours = from.maxFetchHours;
			v.modifyTime = from.modifyTime;
			v.name = from.name;
			v.wmpmAdminPort = from.wmpmAdminPort;

			// Only a new global data source takes the name from the form: trimmed, so " X "
			// becomes "X", with a new key built from it. Otherwise the name and key are copied
			// unchanged.
			if (!txtName.ReadOnly)
			{
				v.name = txtName.Text.Trim();
				v.dataSourcePk = new WmDataSourcePk();
				v.dataSourcePk.name = v.name;
			}
			v.description = txtDescription.Text;
			v.hostName = txtHostName.Text;
			v.fxDsPort = txtFxDsPort.Text;
			v.wmpmAdminPort = txtWmpmAdminPort.Text;
			v.dbUser = txtDbUser.Text;
			v.dbPassword = txtDbPassword.Text;
			v.JDBCUrl = txtJDBCUrl.Text;
			// The casts fit because both controls allow at most 100000 with no decimals.
			v.maxFetchHours = (int)nudMaxFetchHours.Value;
			v.maxAgents = (int)nudMaxAgents.Value;
			v.active = chkActive.Checked;
			v.groupSecurity = chkGroupSecurity.Checked;
			return v;
		}

		/// <summary>
		/// The editing buttons follow the DatasourceEdit privilege and what is shown.
		/// </summary>
		private void EnableButtons()
		{
			// In the local list New also needs at least one global data source that can be
			// configured here.
			btnNew.Enabled = _canEdit && (_global || cboAvailable.Items.Count > 0);
			btnSave.Enabled = _canEdit && (_new != null || _current != null);
			// Delete stays off while a new data source is being entered, since nothing on the
			// server matches it yet.
			btnDelete.Enabled = _canEdit && _new == null && _current != null;
		}

		private string YesNo(bool value)
		{
			return value ? Messages.GetString(_className, "Yes") : Messages.GetString(_className, "No");
		}

		#endregion

		#region Event Handlers

		private void lvDatasources_SelectedIndexChanged(object sender, EventArgs e)
		{
			ShowSelected();
		}

		/// <summary>
		/// Starts a new data source: in the global list with empty fields and a name to enter, in
		/// the local list from the chosen global data source.
		/// </summary>
		private void btnNew_Click(object sender, EventArgs e)
		{
			WmDataSourceValue v;
			if (_global)
			{
				v = new WmDataSourceValue();
			}
			else
			{
				string name = cboAvailable.SelectedItem as string;
				// No choice, or a name missing from the cached data sources, ends the click
				// without changing the form.
				CDatasource ds = name == null ? null : _server.DatasourceData.Datasources[name];
				if (ds == null)
					return;
				v = ds.WmDSV;
			}

			// Clearing the selection can raise SelectedIndexChanged, whose handler resets _new and
			// _current, so both are set only after it.
			lvDatasources.SelectedItems.Clear();
			_current = null;
			_new = v;
			ShowFields(v);
			if (_global)
				txtName.Focus();
		}

		/// <summary>
		/// Sends the new or changed data source to the server, then reads the list again with it
		/// selected.
		/// </summary>
		private void btnSave_Click(object sender, EventArgs e)
		{
			CDatasourceData dsData = _server.DatasourceData;
			WmDataSourceValue v;

			Cursor.Current = Cursors.WaitCursor;
			// _new is checked first; when neither is set there is nothing to send and the click
			// only restores the cursor.
			if (_new != null)
			{
				v = ReadFields(_new);
				if (_global)
					dsData.CreateDatasourceGlobal(v);
				else
					dsData.AddDatasourceToEnterprise(new CDatasource(v));
			}
			else if (_current != null)
			{
				v = ReadFields(_current.WmDSV);
				if (_global)
					dsData.ModifyDatasourceGlobal(new CDatasource(v));
				else
					dsData.ModifyDatasourceLocal(new CDatasource(v));
			}
			else
			{
				Cursor.Current = Cursors.Default;
				return;
			}
			Cursor.Current = Cursors.Default;

			Exception error = dsData.LastServerCallError;
			if (error != null)
			{
				// The entered values stay in the fields, so they can be corrected.
				ShowServerError(error);
				return;
			}

			// Reloads with the saved name, which selects the row and reads it again from the
			// server; a modified data source keeps its name, so the same row comes back.
			LoadDatasources(v.name);
		}

		/// <summary>
		/// Deletes the selected data source from the list's side (global: from the system;
		/// local: from this server) after confirmation.
		/// </summary>
		private void btnDelete_Click(object sender, EventArgs e)
		{
			if (_current == null)
				return;

			string name = _current.Name;
			string question = string.Format(Messages.GetString(_className, _global ? "ConfirmDeleteGlobal" : "ConfirmDeleteLocal"), name);
			if (MessageBox.Show(this, question, Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
				return;

			CDatasourceData dsData = _server.DatasourceData;
			Cursor.Current = Cursors.WaitCursor;
			if (_global)
				dsData.DeleteDatasourceGlobal(_current);
			else
				dsData.DeleteDatasourceLocal(_current);
			Cursor.Current = Cursors.Default;

			Exception error = dsData.LastServerCallError;
			// After a failed delete the same data source is selected again so it stays shown;
			// after success nothing is selected.
			LoadDatasources(error != null ? name : null);
			if (error != null)
				ShowServerError(error);
		}

		private void btnRefresh_Click(object sender, EventArgs e)
		{
			// Keeps the selected data source across the reload; a new one being entered is dropped
			// because LoadDatasources clears _new.
			LoadDatasources(_current != null ? _current.Name : null);
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			Close();
		}

		#endregion
	}
}
