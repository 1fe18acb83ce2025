/*
 * Edits which instances of an entity a user group may see on a data source, through the
 * group-level access web service. Three combo boxes choose the data source, group and entity. A
 * change of data source or group reads the group's stored selection with getSelectedInstances, and
 * that selection can also choose the entity. The entity's instances are then listed with
 * getAllInstances, and those in the selection are checked. Save sends the checked instances with
 * associateInstancesWithGroup and reads the selection back. The _filling flag silences the combo
 * change events while code sets them, so each user change causes a single load.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using IxveMex.syvoVex.Common;
using GLA = IxveMex.syvoVex.Editors_v4.WebServices.GroupLevelAccess;

namespace IxveMex.syvoVex.Editors_v4
{
	/// <summary>
	/// Group-level instance security: for a data source, a group and an entity, the entity's
	/// instances with those the group may see checked; the checked set is saved for the group.
	/// </summary>
	[PEASecurity(Access = "UserView", ProspectEnterprise = true, ProspectWeb = true)]
	[PEASecurity(Access = "UserEdit", ProspectEnterprise = true, ProspectWeb = true)]
	[PEAVersion(Constants.AppEditors.ClientV4)]
	public class frmInstanceSecurity : IxveMex.syvoVex.Common.frmEditor
	{
		#region Data
		private CEServer _server;
		private string _className = typeof(frmInstanceSecurity).Name;
		/// <summary>
		/// Whether the user holds UserEdit; without it Save stays disabled.
		/// </summary>
		private bool _canEdit = false;
		/// <summary>
		/// Service client built once in the constructor and used by every load and save.
		/// </summary>
		private GroupLevelAccessManagerRemoteService _GLAMRS;
		/// <summary>
		/// What the server holds for the chosen data source and group; null when nothing is
		/// chosen or the call failed.
		/// </summary>
		private GLA.GroupLevelAccess _selected = null;
		/// <summary>
		/// Set while the combo boxes are filled in code, so their change events do not load.
		/// </summary>
		private bool _filling = false;
		#endregion

		#region Controls
		private System.Windows.Forms.Panel pnlChoose;
		private System.Windows.Forms.Label lblDatasource;
		private System.Windows.Forms.ComboBox cboDatasource;
		private System.Windows.Forms.Label lblGroup;
		private System.Windows.Forms.ComboBox cboGroup;
		private System.Windows.Forms.Label lblEntity;
		private System.Windows.Forms.ComboBox cboEntity;
		private System.Windows.Forms.GroupBox grpInstances;
		private System.Windows.Forms.CheckedListBox clbInstances;
		private System.Windows.Forms.Panel pnlButtons;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.Button btnClose;
		#endregion

		#region Constructor

		public frmInstanceSecurity(CEServer server)
		{
			_server = server;

			// The same service settings as CTransmitData.GLAMRS.
			_GLAMRS = new GroupLevelAccessManagerRemoteService();
			_GLAMRS.Url = _server.GroupLevelAccessURL;
			// Timeout is in milliseconds, so 900000 allows fifteen minutes per call.
			_GLAMRS.Timeout = 900000;
			_GLAMRS.Credentials = _server.NetworkCredentials;
			_GLAMRS.PreAuthenticate = true;

			// The controls must exist before LoadChoices fills them and EnableButtons sets Save.
			InitializeComponent();
			_canEdit = _server.SecurityData.UserHasPrivilege("UserEdit");
			LoadChoices();
			EnableButtons();
		}

		#endregion

		#region Windows Form Designer generated code

		/// <summary>
		/// Creates the controls: the three choices on top, the instance list below.
		/// </summary>
		private void InitializeComponent()
		{
			this.pnlChoose = new System.Windows.Forms.Panel();
			this.lblDatasource = new System.Windows.Forms.Label();
			this.cboDatasource = new System.Windows.Forms.ComboBox();
			this.lblGroup = new System.Windows.Forms.Label();
			this.cboGroup = new System.Windows.Forms.ComboBox();
			this.lblEntity = new System.Windows.Forms.Label();
			this.cboEntity = new System.Windows.Forms.ComboBox();
			this.grpInstances = new System.Windows.Forms.GroupBox();
			this.clbInstances = new System.Windows.Forms.CheckedListBox();
			this.pnlButtons = new System.Windows.Forms.Panel();
			this.btnSave = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.pnlChoose.SuspendLayout();
			this.grpInstances.SuspendLayout();
			this.pnlButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblDatasource
			// 
			this.lblDatasource.Location = new System.Drawing.Point(8, 11);
			this.lblDatasource.Name = "lblDatasource";
			this.lblDatasource.Size = new System.Drawing.Size(80, 18);
			this.lblDatasource.Text = "Data source:";
			// 
			// cboDatasource
			// 
			this.cboDatasource.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.cboDatasource.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboDatasource.Location = new System.Drawing.Point(90, 8);
			this.cboDatasource.Name = "cboDatasource";
			this.cboDatasource.Size = new System.Drawing.Size(380, 21);
			this.cboDatasource.SelectedIndexChanged += new System.EventHandler(this.cboDatasource_SelectedIndexChanged);
			// 
			// lblGroup
			// 
			this.lblGroup.Location = new System.Drawing.Point(8, 38);
			this.lblGroup.Name = "lblGroup";
			this.lblGroup.Size = new System.Drawing.Size(80, 18);
			this.lblGroup.Text = "Group:";
			// 
			// cboGroup
			// 
			this.cboGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.cboGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboGroup.Location = new System.Drawing.Point(90, 35);
			this.cboGroup.Name = "cboGroup";
			this.cboGroup.Size = new System.Drawing.Size(380, 21);
			this.cboGroup.SelectedIndexChanged += new System.EventHandler(this.cboGroup_SelectedIndexChanged);
			// 
			// lblEntity
			// 
			this.lblEntity.Location = new System.Drawing.Point(8, 65);
			this.lblEntity.Name = "lblEntity";
			this.lblEntity.Size = new System.Drawing.Size(80, 18);
			this.lblEntity.Text = "Entity:";
			// 
			// cboEntity
			// 
			this.cboEntity.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.cboEntity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboEntity.Location = new System.Drawing.Point(90, 62);
			this.cboEntity.Name = "cboEntity";
			this.cboEntity.Size = new System.Drawing.Size(380, 21);
			this.cboEntity.SelectedIndexChanged += new System.EventHandler(this.cboEntity_SelectedIndexChanged);
			// 
			// pnlChoose
			// 
			this.pnlChoose.Controls.Add(this.lblDatasource);
			this.pnlChoose.Controls.Add(this.cboDatasource);
			this.pnlChoose.Controls.Add(this.lblGroup);
			this.pnlChoose.Controls.Add(this.cboGroup);
			this.pnlChoose.Controls.Add(this.lblEntity);
			this.pnlChoose.Controls.Add(this.cboEntity);
			this.pnlChoose.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlChoose.Name = "pnlChoose";
			this.pnlChoose.Size = new System.Drawing.Size(480, 92);
			// 
			// clbInstances
			// 
			this.clbInstances.CheckOnClick = true;
			this.clbInstances.BackColor = System.Drawing.SystemColors.Window;
			this.clbInstances.Dock = System.Windows.Forms.DockStyle.Fill;
			this.clbInstances.IntegralHeight = false;
			this.clbInstances.Name = "clbInstances";
			// 
			// grpInstances
			// 
			this.grpInstances.Controls.Add(this.clbInstances);
			this.grpInstances.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grpInstances.Name = "grpInstances";
			this.grpInstances.Text = "Instances the group may see";
			// 
			// btnSave
			// 
			this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSave.Location = new System.Drawing.Point(306, 6);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(80, 24);
			this.btnSave.Text = "Save";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnClose
			// 
			this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Location = new System.Drawing.Point(392, 6);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(80, 24);
			this.btnClose.Text = "Close";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// pnlButtons
			// 
			this.pnlButtons.Controls.Add(this.btnSave);
			this.pnlButtons.Controls.Add(this.btnClose);
			this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlButtons.Name = "pnlButtons";
			this.pnlButtons.Size = new System.Drawing.Size(480, 36);
			// 
			// frmInstanceSecurity
			// 
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(480, 480);
			this.Controls.Add(this.grpInstances);
			this.Controls.Add(this.pnlChoose);
			this.Controls.Add(this.pnlButtons);
			this.MinimumSize = new System.Drawing.Size(360, 300);
			this.Name = "frmInstanceSecurity";
			this.Text = "Instance Security";
			this.pnlChoose.ResumeLayout(false);
			this.grpInstances.ResumeLayout(false);
			this.pnlButtons.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Fills the data sources (those not deleted), the groups and the enterprise entities,
		/// each sorted by name, and chooses the first data source and group.
		/// </summary>
		private void LoadChoices()
		{
			Exception error = null;

			// Setting SelectedIndex below raises the change events; with _filling set they do
			// nothing, and LoadSelection runs once at the end instead.
			_filling = true;
			cboDatasource.Items.Clear();
			ArrayList dsNames = new ArrayList();
			foreach (CDatasource ds in _server.DatasourceData.Datasources.Values)
			{
				if (!ds.WmDSV.deleted)
					dsNames.Add(ds.Name);
			}
			dsNames.Sort();
			foreach (string name in dsNames)
				cboDatasource.Items.Add(name);

			CSecurity security = _server.SecurityData;
			cboGroup.Items.Clear();
			foreach (CGroup group in security.GetGroups())
				cboGroup.Items.Add(group);
			error = security.LastServerCallError;

			EnterpriseData data = _server.Data;
			cboEntity.Items.Clear();
			CWMEnterpriseEntityCollection entities = data.GetEntities();
			// Only the first failure is kept: an entity error is shown only when the group call
			// succeeded.
			if (error == null)
				error = data.LastServerCallError;
			ArrayList entityNames = new ArrayList(entities.Keys);
			entityNames.Sort();
			foreach (string name in entityNames)
				cboEntity.Items.Add(name);

			// No entity is chosen here; LoadSelection chooses it from the stored selection, and
			// until one is chosen no instances are listed and Save is disabled.
			if (cboDatasource.Items.Count > 0)
				cboDatasource.SelectedIndex = 0;
			if (cboGroup.Items.Count > 0)
				cboGroup.SelectedIndex = 0;
			_filling = false;

			if (error != null)
				ShowServerError(error);

			LoadSelection();
		}

		/// <summary>
		/// Reads what the chosen group may see on the chosen data source and chooses the entity
		/// that selection is for; then lists the instances.
		/// </summary>
		private void LoadSelection()
		{
			// Cleared first, so a missing choice or a failed call leaves no selection from another
			// group or data source to check instances with.
			_selected = null;
			string dsName = cboDatasource.SelectedItem as string;
			CGroup group = cboGroup.SelectedItem as CGroup;

			if (dsName != null && group != null)
			{
				Cursor.Current = Cursors.WaitCursor;
				try
				{
					_selected = _GLAMRS.getSelectedInstances(DatasourcePk(dsName), GroupOf(group));
				}
				catch (Exception ex)
				{
					// The cursor is reset before the error is shown; after a failure _selected
					// stays null.
					Cursor.Current = Cursors.Default;
					CDiagnostics.WriteLine("frmInstanceSecurity.LoadSelection", ex.Message, CDiagnostics.DiagnosticLevel.Errors);
					ShowServerError(ex);
				}
				Cursor.Current = Cursors.Default;
			}

			// If the stored entity is not in the entity list, the previous entity choice stays.
			if (_selected != null && _selected.entityName != null && cboEntity.Items.Contains(_selected.entityName))
			{
				// Guarded so the entity change event does not list the instances; LoadInstances
				// below lists them once.
				_filling = true;
				cboEntity.SelectedItem = _selected.entityName;
				_filling = false;
			}

			LoadInstances();
		}

		/// <summary>
		/// Lists the chosen entity's instances on the chosen data source, checking those in the
		/// group's selection when it is for this entity.
		/// </summary>
		private void LoadInstances()
		{
			string dsName = cboDatasource.SelectedItem as string;
			string entity = cboEntity.SelectedItem as string;

			// The old list is cleared first, so a failed call or a missing choice leaves it empty
			// rather than showing another entity's instances.
			clbInstances.BeginUpdate();
			clbInstances.Items.Clear();
			clbInstances.EndUpdate();

			if (dsName != null && entity != null)
			{
				string[] instances = null;
				Cursor.Current = Cursors.WaitCursor;
				try
				{
					instances = _GLAMRS.getAllInstances(DatasourcePk(dsName), entity);
				}
				catch (Exception ex)
				{
					Cursor.Current = Cursors.Default;
					CDiagnostics.WriteLine("frmInstanceSecurity.LoadInstances", ex.Message, CDiagnostics.DiagnosticLevel.Errors);
					ShowServerError(ex);
				}
				Cursor.Current = Cursors.Default;

				Hashtable htChecked = new Hashtable();
				// Checks apply only when the stored selection is for this entity; for any other
				// entity every instance starts unchecked.
				if (_selected != null && _selected.entityName == entity && _selected.fullkeys != null)
				{
					foreach (string key in _selected.fullkeys)
					{
						// Null keys are skipped because a Hashtable rejects them; duplicate keys
						// collapse into one entry.
						if (key != null)
							htChecked[key] = key;
					}
				}

				if (instances != null)
				{
					clbInstances.BeginUpdate();
					foreach (string instance in instances)
						clbInstances.Items.Add(instance, htChecked.ContainsKey(instance));
					clbInstances.EndUpdate();
				}
			}

			// Save depends on the entity choice, so the button state is set again after each
			// listing.
			EnableButtons();
		}

		private GLA.WmDataSourcePk DatasourcePk(string name)
		{
			// Only the name identifies the data source to the service.
			GLA.WmDataSourcePk pk = new GLA.WmDataSourcePk();
			pk.name = name;
			return pk;
		}

		/// <summary>
		/// The group in the service's own type.
		/// </summary>
		private GLA.WmGroup GroupOf(CGroup group)
		{
			GLA.WmGroup wmg = new GLA.WmGroup();
			wmg.groupName = group.Name;
			wmg.systemDefined = group.IsSystemDefined;
			return wmg;
		}

		private void EnableButtons()
		{
			// Save needs the UserEdit privilege and a data source, a group and an entity all
			// chosen.
			btnSave.Enabled = _canEdit && cboDatasource.SelectedItem != null && cboGroup.SelectedItem != null && cboEntity.SelectedItem != null;
		}

		#endregion

		#region Event Handlers

		private void cboDatasource_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!_filling)
				LoadSelection();
		}

		private void cboGroup_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!_filling)
				LoadSelection();
		}

		private void cboEntity_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Changing the entity only relists the instances; it keeps the selection already read
			// for the current data source and group.
			if (!_filling)
				LoadInstances();
		}

		/// <summary>
		/// Saves the checked instances as what the group may see on the data source, then reads
		/// the selection back from the server.
		/// </summary>
		private void btnSave_Click(object sender, EventArgs e)
		{
			string dsName = cboDatasource.SelectedItem as string;
			CGroup group = cboGroup.SelectedItem as CGroup;
			string entity = cboEntity.SelectedItem as string;
			if (dsName == null || group == null || entity == null)
				return;

			GLA.GroupLevelAccess gla = new GLA.GroupLevelAccess();
			gla.datasource = DatasourcePk(dsName);
			gla.group = GroupOf(group);
			gla.entityName = entity;
			// Keys are taken in list order from the checked items; with none checked an empty
			// array is sent.
			string[] keys = new string[clbInstances.CheckedItems.Count];
			for (int i = 0; i < keys.Length; i++)
				keys[i] = (string)clbInstances.CheckedItems[i];
			gla.fullkeys = keys;

			Cursor.Current = Cursors.WaitCursor;
			try
			{
				_GLAMRS.associateInstancesWithGroup(gla);
			}
			catch (Exception ex)
			{
				Cursor.Current = Cursors.Default;
				CDiagnostics.WriteLine("frmInstanceSecurity.Save", ex.Message, CDiagnostics.DiagnosticLevel.Errors);
				ShowServerError(ex);
			}
			Cursor.Current = Cursors.Default;

			// Runs whether or not the save failed, so the checks and the entity choice show what
			// the server holds afterwards.
			LoadSelection();
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			Close();
		}

		#endregion
	}
}
