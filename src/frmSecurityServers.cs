/*
 * Shows, read-only, the servers and systems returned by the server's SecurityData object. The
 * constructor and Refresh both call LoadLists, which clears both list views, fills the servers
 * sorted by name and the systems in the order returned, and then reports at most one error.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using IxveMex.syvoVex.Common;

namespace IxveMex.syvoVex.Editors_v4
{
	/// <summary>
	/// Read-only lists of the servers known to the directory (with their kind, data source and
	/// system) and of the systems.
	/// </summary>
	[PEASecurity(Access = "UserView", ProspectEnterprise = true, ProspectWeb = true)]
	[PEASecurity(Access = "UserEdit", ProspectEnterprise = true, ProspectWeb = true)]
	[PEAVersion(Constants.AppEditors.ClientV4)]
	public class frmSecurityServers : IxveMex.syvoVex.Common.frmEditor
	{
		#region Data
		private CEServer _server;
		/// <summary>
		/// Name under which Messages looks up the Yes and No texts of the enterprise column.
		/// </summary>
		private string _className = typeof(frmSecurityServers).Name;
		#endregion

		#region Controls
		private System.Windows.Forms.GroupBox grpServers;
		private System.Windows.Forms.ListView lvServers;
		private System.Windows.Forms.ColumnHeader colServerName;
		private System.Windows.Forms.ColumnHeader colServerType;
		private System.Windows.Forms.ColumnHeader colServerDatasource;
		private System.Windows.Forms.ColumnHeader colServerSystem;
		private System.Windows.Forms.ColumnHeader colServerEnterprise;
		private System.Windows.Forms.GroupBox grpSystems;
		private System.Windows.Forms.ListView lvSystems;
		private System.Windows.Forms.ColumnHeader colSystemName;
		private System.Windows.Forms.ColumnHeader colSystemHost;
		private System.Windows.Forms.Panel pnlButtons;
		private System.Windows.Forms.Button btnRefresh;
		private System.Windows.Forms.Button btnClose;
		#endregion

		#region Constructor

		public frmSecurityServers(CEServer server)
		{
			_server = server;
			InitializeComponent();
			LoadLists();
		}

		#endregion

		#region Windows Form Designer generated code

		/// <summary>
		/// Creates the controls; the two lists share the window, servers above systems.
		/// </summary>
		private void InitializeComponent()
		{
			this.grpServers = new System.Windows.Forms.GroupBox();
			this.lvServers = new System.Windows.Forms.ListView();
			this.colServerName = new System.Windows.Forms.ColumnHeader();
			this.colServerType = new System.Windows.Forms.ColumnHeader();
			this.colServerDatasource = new System.Windows.Forms.ColumnHeader();
			this.colServerSystem = new System.Windows.Forms.ColumnHeader();
			this.colServerEnterprise = new System.Windows.Forms.ColumnHeader();
			this.grpSystems = new System.Windows.Forms.GroupBox();
			this.lvSystems = new System.Windows.Forms.ListView();
			this.colSystemName = new System.Windows.Forms.ColumnHeader();
			this.colSystemHost = new System.Windows.Forms.ColumnHeader();
			this.pnlButtons = new System.Windows.Forms.Panel();
			this.btnRefresh = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.grpServers.SuspendLayout();
			this.grpSystems.SuspendLayout();
			this.pnlButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// colServerName
			// 
			this.colServerName.Text = "Server";
			this.colServerName.Width = 120;
			// 
			// colServerType
			// 
			this.colServerType.Text = "Type";
			this.colServerType.Width = 90;
			// 
			// colServerDatasource
			// 
			this.colServerDatasource.Text = "Data source";
			this.colServerDatasource.Width = 120;
			// 
			// colServerSystem
			// 
			this.colServerSystem.Text = "System";
			this.colServerSystem.Width = 120;
			// 
			// colServerEnterprise
			// 
			this.colServerEnterprise.Text = "Enterprise server";
			this.colServerEnterprise.Width = 100;
			// 
			// lvServers
			// 
			this.lvServers.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.colServerName,
				this.colServerType,
				this.colServerDatasource,
				this.colServerSystem,
				this.colServerEnterprise});
			this.lvServers.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lvServers.FullRowSelect = true;
			this.lvServers.HideSelection = false;
			this.lvServers.MultiSelect = false;
			this.lvServers.Name = "lvServers";
			this.lvServers.View = System.Windows.Forms.View.Details;
			// 
			// grpServers
			// 
			this.grpServers.Controls.Add(this.lvServers);
			this.grpServers.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grpServers.Name = "grpServers";
			this.grpServers.Text = "Servers";
			// 
			// colSystemName
			// 
			this.colSystemName.Text = "System";
			this.colSystemName.Width = 200;
			// 
			// colSystemHost
			// 
			this.colSystemHost.Text = "IP host number";
			this.colSystemHost.Width = 200;
			// 
			// lvSystems
			// 
			this.lvSystems.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.colSystemName,
				this.colSystemHost});
			this.lvSystems.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lvSystems.FullRowSelect = true;
			this.lvSystems.HideSelection = false;
			this.lvSystems.MultiSelect = false;
			this.lvSystems.Name = "lvSystems";
			this.lvSystems.View = System.Windows.Forms.View.Details;
			// 
			// grpSystems
			// 
			this.grpSystems.Controls.Add(this.lvSystems);
			this.grpSystems.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.grpSystems.Height = 170;
			this.grpSystems.Name = "grpSystems";
			this.grpSystems.Text = "Systems";
			// 
			// btnRefresh
			// 
			this.btnRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnRefresh.Location = new System.Drawing.Point(452, 6);
			this.btnRefresh.Name = "btnRefresh";
			this.btnRefresh.Size = new System.Drawing.Size(80, 24);
			this.btnRefresh.Text = "Refresh";
			this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
			// 
			// btnClose
			// 
			this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Location = new System.Drawing.Point(540, 6);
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
			this.pnlButtons.Height = 36;
			this.pnlButtons.Name = "pnlButtons";
			this.pnlButtons.Size = new System.Drawing.Size(628, 36);
			// 
			// frmSecurityServers
			// 
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(628, 460);
			this.Controls.Add(this.grpServers);
			this.Controls.Add(this.grpSystems);
			this.Controls.Add(this.pnlButtons);
			this.MinimumSize = new System.Drawing.Size(400, 300);
			this.Name = "frmSecurityServers";
			this.Text = "Servers and Systems";
			this.grpServers.ResumeLayout(false);
			this.grpSystems.ResumeLayout(false);
			this.pnlButtons.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Fills both lists from the server; a failed call is shown and leaves its list empty.
		/// </summary>
		private void LoadLists()
		{
			CSecurity security = _server.SecurityData;

			Cursor.Current = Cursors.WaitCursor;
			lvServers.Items.Clear();
			lvSystems.Items.Clear();

			Hashtable htServers = security.GetServers();
			// Read before GetSystems is called, so the servers fetch keeps its own error.
			Exception serverError = security.LastServerCallError;
			// Hashtable keys come in no set order, so they are copied and sorted; e.g. keys B, A,
			// C list as A, B, C.
			ArrayList names = new ArrayList(htServers.Keys);
			names.Sort();
			lvServers.BeginUpdate();
			foreach (string name in names)
			{
				CWmServer server = (CWmServer)htServers[name];
				ListViewItem item = new ListViewItem(server.Name);
				item.SubItems.Add(server.ServerType);
				item.SubItems.Add(server.Datasource);
				item.SubItems.Add(server.System);
				item.SubItems.Add(server.IsEServer ? Messages.GetString(_className, "Yes") : Messages.GetString(_className, "No"));
				// Tag keeps the object behind each row, as it does for the systems below.
				item.Tag = server;
				lvServers.Items.Add(item);
			}
			lvServers.EndUpdate();

			ArrayList alSystems = security.GetSystems();
			Exception systemError = security.LastServerCallError;
			lvSystems.BeginUpdate();
			foreach (CSystem system in alSystems)
			{
				ListViewItem item = new ListViewItem(system.SystemName);
				item.SubItems.Add(system.IPHostNumber);
				item.Tag = system;
				lvSystems.Items.Add(item);
			}
			lvSystems.EndUpdate();
			Cursor.Current = Cursors.Default;

			// When both calls fail, only the servers error is shown.
			if (serverError != null)
				ShowServerError(serverError);
			else if (systemError != null)
				ShowServerError(systemError);
		}

		#endregion

		#region Event Handlers

		private void btnRefresh_Click(object sender, EventArgs e)
		{
			LoadLists();
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			Close();
		}

		#endregion
	}
}
