/*
 * Lets a user pick an entity and edit its instance rows in a grid bound to the table the server
 * data layer returns. On form load the entity list is filled. Each selection detaches the previous
 * instance, which drops its held edits, then fetches a new one, subscribes to its change-error
 * event and binds the grid. The AutoSave check box state is pushed into the bound instance, and
 * UpdateButtons keeps Save and Undo in step with it. A change the server refuses queues a single
 * deferred reload, guarded by _reloadPending. Edit rights are read once, in the constructor.
 */
using System;
using System.Windows.Forms;

using IxveMex.syvoVex.Common;

namespace IxveMex.syvoVex.Editors_v4
{
	/// <summary>
	/// Editor of the instance data of one enterprise entity. The grid shows CInstance.GetTable:
	/// key and local columns can be edited, remote and unimplemented columns are read-only as
	/// CInstance marks them. With AutoSave each edit goes to the server at once; without it the
	/// edits are held until Save (CInstance.SaveChanges) or dropped by Undo (RejectChanges).
	/// </summary>
	[PEASecurity(Access="EntityDataView", ProspectEnterprise=true, ProspectWeb=false)]
	[PEASecurity(Access="EntityDataEdit", ProspectEnterprise=true, ProspectWeb=false)]
	[PEAVersion(Constants.AppEditors.ClientV4)]
	public class frmEntityDataEditor : IxveMex.syvoVex.Common.frmEditor
	{
		#region Fields
		private CEServer _server;
		/// <summary>
		/// The instance bound to the grid; null while no entity is chosen or when the fetch threw.
		/// </summary>
		private CInstance _instance;
		private string _className;
		private bool _canEdit;
		/// <summary>
		/// Set when a reload has been queued by a refused change and cleared when ReloadInstance
		/// runs, so several errors from one edit queue only one reload.
		/// </summary>
		private bool _reloadPending = false;

		private System.Windows.Forms.Panel pnlTop;
		private System.Windows.Forms.Label lblEntity;
		private System.Windows.Forms.ComboBox cboEntity;
		private System.Windows.Forms.CheckBox chkAutoSave;
		private System.Windows.Forms.DataGridView grdInstances;
		private System.Windows.Forms.Panel pnlButtons;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.Button btnUndo;
		private System.Windows.Forms.Button btnRefresh;
		private System.Windows.Forms.Button btnClose;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		#endregion

		#region Construction
		public frmEntityDataEditor(CEServer server)
		{
			InitializeComponent();
			_className = GetType().Name;
			_server = server;

			// Without the edit right the grid is read-only, AutoSave is locked, and UpdateButtons
			// keeps Save and Undo off.
			_canEdit = _server.SecurityData.UserHasPrivilege("EntityDataEdit");
			this.grdInstances.ReadOnly = !_canEdit;
			this.chkAutoSave.Enabled = _canEdit;
			// No instance is bound yet, so nothing can be saved or undone.
			this.btnSave.Enabled = false;
			this.btnUndo.Enabled = false;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
				// Rejects held edits and unsubscribes from the instance before the form goes away.
				DetachInstance();
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.pnlTop = new System.Windows.Forms.Panel();
			this.lblEntity = new System.Windows.Forms.Label();
			this.cboEntity = new System.Windows.Forms.ComboBox();
			this.chkAutoSave = new System.Windows.Forms.CheckBox();
			this.grdInstances = new System.Windows.Forms.DataGridView();
			this.pnlButtons = new System.Windows.Forms.Panel();
			this.btnSave = new System.Windows.Forms.Button();
			this.btnUndo = new System.Windows.Forms.Button();
			this.btnRefresh = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.grdInstances)).BeginInit();
			this.pnlTop.SuspendLayout();
			this.pnlButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlTop
			// 
			this.pnlTop.Controls.Add(this.lblEntity);
			this.pnlTop.Controls.Add(this.cboEntity);
			this.pnlTop.Controls.Add(this.chkAutoSave);
			this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlTop.Name = "pnlTop";
			this.pnlTop.Size = new System.Drawing.Size(592, 36);
			this.pnlTop.TabIndex = 0;
			// 
			// lblEntity
			// 
			this.lblEntity.Location = new System.Drawing.Point(8, 10);
			this.lblEntity.Name = "lblEntity";
			this.lblEntity.Size = new System.Drawing.Size(48, 16);
			this.lblEntity.Text = "Entity:";
			// 
			// cboEntity
			// 
			this.cboEntity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboEntity.Location = new System.Drawing.Point(60, 7);
			this.cboEntity.Name = "cboEntity";
			this.cboEntity.Size = new System.Drawing.Size(240, 21);
			this.cboEntity.Sorted = true;
			this.cboEntity.TabIndex = 0;
			this.cboEntity.SelectedIndexChanged += new System.EventHandler(this.cboEntity_SelectedIndexChanged);
			// 
			// chkAutoSave
			// 
			this.chkAutoSave.Checked = true;
			this.chkAutoSave.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkAutoSave.Location = new System.Drawing.Point(316, 8);
			this.chkAutoSave.Name = "chkAutoSave";
			this.chkAutoSave.Size = new System.Drawing.Size(200, 20);
			this.chkAutoSave.TabIndex = 1;
			this.chkAutoSave.Text = "Save each change at once";
			this.chkAutoSave.CheckedChanged += new System.EventHandler(this.chkAutoSave_CheckedChanged);
			// 
			// grdInstances
			// 
			this.grdInstances.AllowUserToAddRows = false;
			this.grdInstances.AllowUserToDeleteRows = false;
			this.grdInstances.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grdInstances.Name = "grdInstances";
			this.grdInstances.TabIndex = 1;
			this.grdInstances.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.grdInstances_DataError);
			// 
			// pnlButtons
			// 
			this.pnlButtons.Controls.Add(this.btnSave);
			this.pnlButtons.Controls.Add(this.btnUndo);
			this.pnlButtons.Controls.Add(this.btnRefresh);
			this.pnlButtons.Controls.Add(this.btnClose);
			this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlButtons.Name = "pnlButtons";
			this.pnlButtons.Size = new System.Drawing.Size(592, 40);
			this.pnlButtons.TabIndex = 2;
			// 
			// btnSave
			// 
			this.btnSave.Location = new System.Drawing.Point(8, 8);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(88, 24);
			this.btnSave.TabIndex = 0;
			this.btnSave.Text = "&Save";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnUndo
			// 
			this.btnUndo.Location = new System.Drawing.Point(104, 8);
			this.btnUndo.Name = "btnUndo";
			this.btnUndo.Size = new System.Drawing.Size(88, 24);
			this.btnUndo.TabIndex = 1;
			this.btnUndo.Text = "&Undo";
			this.btnUndo.Click += new System.EventHandler(this.btnUndo_Click);
			// 
			// btnRefresh
			// 
			this.btnRefresh.Location = new System.Drawing.Point(200, 8);
			this.btnRefresh.Name = "btnRefresh";
			this.btnRefresh.Size = new System.Drawing.Size(88, 24);
			this.btnRefresh.TabIndex = 2;
			this.btnRefresh.Text = "&Refresh";
			this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
			// 
			// btnClose
			// 
			this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Location = new System.Drawing.Point(496, 8);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(88, 24);
			this.btnClose.TabIndex = 3;
			this.btnClose.Text = "&Close";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// frmEntityDataEditor
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(592, 373);
			this.Controls.Add(this.grdInstances);
			this.Controls.Add(this.pnlTop);
			this.Controls.Add(this.pnlButtons);
			this.MinimumSize = new System.Drawing.Size(420, 240);
			this.Name = "frmEntityDataEditor";
			this.Text = "Entity Data";
			this.Load += new System.EventHandler(this.frmEntityDataEditor_Load);
			((System.ComponentModel.ISupportInitialize)(this.grdInstances)).EndInit();
			this.pnlTop.ResumeLayout(false);
			this.pnlButtons.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		#region Entities
		/// <summary>
		/// Lists the enterprise entities that are defined and enabled, the only ones with
		/// instance data.
		/// </summary>
		private void LoadEntities()
		{
			this.cboEntity.BeginUpdate();
			this.cboEntity.Items.Clear();
			// Cleared before the call so the error read afterwards belongs to GetEntities alone.
			_server.Data.LastServerCallError = null;
			CWMEnterpriseEntityCollection entities = _server.Data.GetEntities();
			// The entity collection is enumerated under its SyncRoot lock.
			lock(entities.SyncRoot)
			{
				foreach(CWMEnterpriseEntity entity in entities.Values)
				{
					if(entity.IsDefined && entity.IsEnabled)
					{
						this.cboEntity.Items.Add(entity.Name);
					}
				}
			}
			this.cboEntity.EndUpdate();
			ShowServerError(_server.Data.LastServerCallError);
		}

		private void frmEntityDataEditor_Load(object sender, System.EventArgs e)
		{
			LoadEntities();
		}

		private void cboEntity_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			LoadInstance();
		}
		#endregion

		#region Instances
		/// <summary>
		/// Binds the grid to the instance table of the chosen entity.
		/// </summary>
		private void LoadInstance()
		{
			// Detaching first rejects the previous entity's held edits before the grid is unbound.
			DetachInstance();
			this.grdInstances.DataSource = null;
			// SelectedItem is null when the list is empty; Save and Undo are then turned off and
			// nothing is fetched.
			string entityName = this.cboEntity.SelectedItem as string;
			if(entityName == null)
			{
				UpdateButtons();
				return;
			}
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				_instance = _server.Data.GetInstances(entityName);
			}
			catch(Exception ex)
			{
				_instance = null;
				ShowServerError(ex);
			}
			if(_instance != null)
			{
				// The new instance takes the current check box state before the grid binds, so the
				// first edit already follows the chosen mode.
				_instance.AutoSave = this.chkAutoSave.Checked;
				_instance.DataChangeError += new CBaseDataAPI.DataChangeErrorHandler(instance_DataChangeError);
				this.grdInstances.DataSource = _instance.GetTable;
			}
			Cursor.Current = Cursors.Default;
			UpdateButtons();
		}

		/// <summary>
		/// Stops listening to the instance shown until now. Edits still held (AutoSave off) are
		/// dropped, so the cached instance keeps the values the server has.
		/// </summary>
		private void DetachInstance()
		{
			if(_instance != null)
			{
				// RejectChanges runs only when edits can be held (AutoSave off) and a table
				// exists.
				if(!_instance.AutoSave && _instance.GetTable != null)
				{
					_instance.RejectChanges();
				}
				_instance.DataChangeError -= new CBaseDataAPI.DataChangeErrorHandler(instance_DataChangeError);
				_instance = null;
			}
		}

		/// <summary>
		/// Fetches the chosen entity's instances from the server again.
		/// </summary>
		private void ReloadInstance()
		{
			// Cleared first, so a change refused after this reload can queue another one.
			_reloadPending = false;
			DetachInstance();
			this.grdInstances.DataSource = null;
			// The cache is cleared so that LoadInstance fetches the entity again instead of
			// reusing the cached instance.
			_server.Data.ClearInstanceCache();
			LoadInstance();
		}

		/// <summary>
		/// Save and Undo only do something while edits are held (AutoSave off).
		/// </summary>
		private void UpdateButtons()
		{
			// Example: with the edit right and AutoSave off, both buttons enable; with AutoSave on
			// or no entity chosen, both disable.
			bool held = _canEdit && _instance != null && !_instance.AutoSave;
			this.btnSave.Enabled = held;
			this.btnUndo.Enabled = held;
		}

		/// <summary>
		/// A change the server refused: the item in CInstance is set back, so the table is read
		/// again from the server once the grid has finished its edit.
		/// </summary>
		private void instance_DataChangeError(object sender, CDataChangeErrorEventArgs e)
		{
			string msg = Constants.GetMessageFromLocalizedError(e.ErrorException.Message);
			CDiagnostics.WriteLine(_className, msg, CDiagnostics.DiagnosticLevel.Error);
			ShowServerError(e.ErrorException);
			// Only with AutoSave on, and only once: a second error arriving before the queued
			// reload runs finds _reloadPending set.
			if(_instance != null && _instance.AutoSave && !_reloadPending)
			{
				_reloadPending = true;
				// BeginInvoke runs the reload after the current grid edit event returns, so the
				// data source is not swapped in the middle of an edit.
				this.BeginInvoke(new MethodInvoker(ReloadInstance));
			}
		}

		private void grdInstances_DataError(object sender, DataGridViewDataErrorEventArgs e)
		{
			ShowMessage(e.Exception.Message);
			// The message is shown, and the grid then does not throw.
			e.ThrowException = false;
		}

		private void chkAutoSave_CheckedChanged(object sender, System.EventArgs e)
		{
			if(_instance != null)
			{
				// Commits the open cell edit so it is handled under the old mode before the
				// switch.
				this.grdInstances.EndEdit();
				// The setter saves the held edits before it switches.
				_instance.AutoSave = this.chkAutoSave.Checked;
			}
			UpdateButtons();
		}

		private void btnSave_Click(object sender, System.EventArgs e)
		{
			if(_instance == null)
			{
				return;
			}
			this.grdInstances.EndEdit();
			// Ending the grid edit and then the binding edit pushes the current row's values into
			// the table before SaveChanges reads it.
			BindingContext[this.grdInstances.DataSource].EndCurrentEdit();
			_instance.SaveChanges();
		}

		private void btnUndo_Click(object sender, System.EventArgs e)
		{
			if(_instance == null)
			{
				return;
			}
			// Cancels the open cell edit first so its value is not written back after
			// RejectChanges.
			this.grdInstances.CancelEdit();
			_instance.RejectChanges();
		}

		private void btnRefresh_Click(object sender, System.EventArgs e)
		{
			ReloadInstance();
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void ShowMessage(string msg)
		{
			MessageBox.Show(this, msg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
		#endregion
	}
}
