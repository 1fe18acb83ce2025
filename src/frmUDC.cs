/*
 * Loading runs as a chain of selection events. The form's Load fills the module-version drop-down
 * and picks the first entry, that change reloads the nominated list and the entities, and picking
 * an entity reloads the remote list. Each list row keeps its CWMMVUDCField in Tag, which the
 * property grid, Nominate and Remove read back. Server calls report failure through
 * _server.Data.LastServerCallError, which is checked or shown after each call. After a nomination
 * or removal both lists are reloaded from the server.
 */
using System.Collections;
using System.Windows.Forms;

using IxveMex.syvoVex.Common;

namespace IxveMex.syvoVex.Editors_v4
{
	/// <summary>
	/// Editor of the UDC fields nominated for a module version. It lists the nominated fields
	/// of the chosen module version and the remote UDC fields of one of its entities; remote
	/// fields are nominated together with the fields they depend on, and a nomination can be
	/// removed. The property grid shows the selected field.
	/// </summary>
	[PEASecurity(Access="UDCsView", ProspectEnterprise=true, ProspectWeb=false)]
	[PEASecurity(Access="UDCsEdit", ProspectEnterprise=true, ProspectWeb=false)]
	[PEAVersion(Constants.AppEditors.ClientV4)]
	public class frmUDC : IxveMex.syvoVex.Common.frmEditor
	{
		#region Fields
		private CEServer _server;
		/// <summary>
		/// Set once in the constructor; it only decides whether Nominate and Remove are enabled.
		/// </summary>
		private bool _canEdit;

		private System.Windows.Forms.Panel pnlTop;
		private System.Windows.Forms.Label lblModuleVersion;
		private System.Windows.Forms.ComboBox cboModuleVersion;
		private System.Windows.Forms.Label lblEntity;
		private System.Windows.Forms.ComboBox cboEntity;
		private System.Windows.Forms.SplitContainer splMain;
		private System.Windows.Forms.SplitContainer splLists;
		private System.Windows.Forms.Label lblNominated;
		private System.Windows.Forms.ListView lvNominated;
		private System.Windows.Forms.Panel pnlNominated;
		private System.Windows.Forms.Button btnRemove;
		private System.Windows.Forms.Label lblRemote;
		private System.Windows.Forms.ListView lvRemote;
		private System.Windows.Forms.Panel pnlRemote;
		private System.Windows.Forms.Button btnNominate;
		private System.Windows.Forms.PropertyGrid pgField;
		private System.Windows.Forms.Panel pnlButtons;
		private System.Windows.Forms.Button btnRefresh;
		private System.Windows.Forms.Button btnClose;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		#endregion

		#region Construction
		public frmUDC(CEServer server)
		{
			InitializeComponent();
			_server = server;

			// The edit privilege is read once, so a change to it takes effect only when the form
			// is opened again.
			_canEdit = _server.SecurityData.UserHasPrivilege("UDCsEdit");
			this.btnNominate.Enabled = _canEdit;
			this.btnRemove.Enabled = _canEdit;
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
			this.lblModuleVersion = new System.Windows.Forms.Label();
			this.cboModuleVersion = new System.Windows.Forms.ComboBox();
			this.lblEntity = new System.Windows.Forms.Label();
			this.cboEntity = new System.Windows.Forms.ComboBox();
			this.splMain = new System.Windows.Forms.SplitContainer();
			this.splLists = new System.Windows.Forms.SplitContainer();
			this.lblNominated = new System.Windows.Forms.Label();
			this.lvNominated = new System.Windows.Forms.ListView();
			this.pnlNominated = new System.Windows.Forms.Panel();
			this.btnRemove = new System.Windows.Forms.Button();
			this.lblRemote = new System.Windows.Forms.Label();
			this.lvRemote = new System.Windows.Forms.ListView();
			this.pnlRemote = new System.Windows.Forms.Panel();
			this.btnNominate = new System.Windows.Forms.Button();
			this.pgField = new System.Windows.Forms.PropertyGrid();
			this.pnlButtons = new System.Windows.Forms.Panel();
			this.btnRefresh = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.pnlTop.SuspendLayout();
			this.splMain.Panel1.SuspendLayout();
			this.splMain.Panel2.SuspendLayout();
			this.splMain.SuspendLayout();
			this.splLists.Panel1.SuspendLayout();
			this.splLists.Panel2.SuspendLayout();
			this.splLists.SuspendLayout();
			this.pnlNominated.SuspendLayout();
			this.pnlRemote.SuspendLayout();
			this.pnlButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlTop
			// 
			this.pnlTop.Controls.Add(this.lblModuleVersion);
			this.pnlTop.Controls.Add(this.cboModuleVersion);
			this.pnlTop.Controls.Add(this.lblEntity);
			this.pnlTop.Controls.Add(this.cboEntity);
			this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlTop.Name = "pnlTop";
			this.pnlTop.Size = new System.Drawing.Size(680, 36);
			this.pnlTop.TabIndex = 0;
			// 
			// lblModuleVersion
			// 
			this.lblModuleVersion.Location = new System.Drawing.Point(8, 10);
			this.lblModuleVersion.Name = "lblModuleVersion";
			this.lblModuleVersion.Size = new System.Drawing.Size(96, 16);
			this.lblModuleVersion.Text = "Module version:";
			// 
			// cboModuleVersion
			// 
			this.cboModuleVersion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboModuleVersion.Location = new System.Drawing.Point(108, 7);
			this.cboModuleVersion.Name = "cboModuleVersion";
			this.cboModuleVersion.Size = new System.Drawing.Size(200, 21);
			this.cboModuleVersion.Sorted = true;
			this.cboModuleVersion.TabIndex = 0;
			this.cboModuleVersion.SelectedIndexChanged += new System.EventHandler(this.cboModuleVersion_SelectedIndexChanged);
			// 
			// lblEntity
			// 
			this.lblEntity.Location = new System.Drawing.Point(320, 10);
			this.lblEntity.Name = "lblEntity";
			this.lblEntity.Size = new System.Drawing.Size(48, 16);
			this.lblEntity.Text = "Entity:";
			// 
			// cboEntity
			// 
			this.cboEntity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboEntity.Location = new System.Drawing.Point(372, 7);
			this.cboEntity.Name = "cboEntity";
			this.cboEntity.Size = new System.Drawing.Size(200, 21);
			this.cboEntity.Sorted = true;
			this.cboEntity.TabIndex = 1;
			this.cboEntity.SelectedIndexChanged += new System.EventHandler(this.cboEntity_SelectedIndexChanged);
			// 
			// splMain
			// 
			this.splMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splMain.Name = "splMain";
			this.splMain.Panel1.Controls.Add(this.splLists);
			this.splMain.Panel2.Controls.Add(this.pgField);
			this.splMain.Size = new System.Drawing.Size(680, 364);
			this.splMain.SplitterDistance = 420;
			this.splMain.TabIndex = 1;
			// 
			// splLists
			// 
			this.splLists.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splLists.Name = "splLists";
			this.splLists.Orientation = System.Windows.Forms.Orientation.Horizontal;
			this.splLists.Panel1.Controls.Add(this.lvNominated);
			this.splLists.Panel1.Controls.Add(this.pnlNominated);
			this.splLists.Panel1.Controls.Add(this.lblNominated);
			this.splLists.Panel2.Controls.Add(this.lvRemote);
			this.splLists.Panel2.Controls.Add(this.pnlRemote);
			this.splLists.Panel2.Controls.Add(this.lblRemote);
			this.splLists.Size = new System.Drawing.Size(420, 364);
			this.splLists.SplitterDistance = 180;
			this.splLists.TabIndex = 0;
			// 
			// lblNominated
			// 
			this.lblNominated.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblNominated.Name = "lblNominated";
			this.lblNominated.Size = new System.Drawing.Size(420, 18);
			this.lblNominated.Text = "Nominated UDC fields of the module version:";
			// 
			// lvNominated
			// 
			this.lvNominated.Columns.Add("Name", 120, System.Windows.Forms.HorizontalAlignment.Left);
			this.lvNominated.Columns.Add("Entity", 100, System.Windows.Forms.HorizontalAlignment.Left);
			this.lvNominated.Columns.Add("Data source", 90, System.Windows.Forms.HorizontalAlignment.Left);
			this.lvNominated.Columns.Add("Description", 120, System.Windows.Forms.HorizontalAlignment.Left);
			this.lvNominated.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lvNominated.FullRowSelect = true;
			this.lvNominated.HideSelection = false;
			this.lvNominated.Name = "lvNominated";
			this.lvNominated.TabIndex = 0;
			this.lvNominated.View = System.Windows.Forms.View.Details;
			this.lvNominated.SelectedIndexChanged += new System.EventHandler(this.lvNominated_SelectedIndexChanged);
			// 
			// pnlNominated
			// 
			this.pnlNominated.Controls.Add(this.btnRemove);
			this.pnlNominated.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlNominated.Name = "pnlNominated";
			this.pnlNominated.Size = new System.Drawing.Size(420, 32);
			this.pnlNominated.TabIndex = 1;
			// 
			// btnRemove
			// 
			this.btnRemove.Location = new System.Drawing.Point(4, 4);
			this.btnRemove.Name = "btnRemove";
			this.btnRemove.Size = new System.Drawing.Size(140, 24);
			this.btnRemove.TabIndex = 0;
			this.btnRemove.Text = "&Remove nomination";
			this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
			// 
			// lblRemote
			// 
			this.lblRemote.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblRemote.Name = "lblRemote";
			this.lblRemote.Size = new System.Drawing.Size(420, 18);
			this.lblRemote.Text = "Remote UDC fields of the entity:";
			// 
			// lvRemote
			// 
			this.lvRemote.Columns.Add("Name", 120, System.Windows.Forms.HorizontalAlignment.Left);
			this.lvRemote.Columns.Add("Entity", 100, System.Windows.Forms.HorizontalAlignment.Left);
			this.lvRemote.Columns.Add("Data source", 90, System.Windows.Forms.HorizontalAlignment.Left);
			this.lvRemote.Columns.Add("Description", 120, System.Windows.Forms.HorizontalAlignment.Left);
			this.lvRemote.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lvRemote.FullRowSelect = true;
			this.lvRemote.HideSelection = false;
			this.lvRemote.Name = "lvRemote";
			this.lvRemote.TabIndex = 0;
			this.lvRemote.View = System.Windows.Forms.View.Details;
			this.lvRemote.SelectedIndexChanged += new System.EventHandler(this.lvRemote_SelectedIndexChanged);
			// 
			// pnlRemote
			// 
			this.pnlRemote.Controls.Add(this.btnNominate);
			this.pnlRemote.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlRemote.Name = "pnlRemote";
			this.pnlRemote.Size = new System.Drawing.Size(420, 32);
			this.pnlRemote.TabIndex = 1;
			// 
			// btnNominate
			// 
			this.btnNominate.Location = new System.Drawing.Point(4, 4);
			this.btnNominate.Name = "btnNominate";
			this.btnNominate.Size = new System.Drawing.Size(140, 24);
			this.btnNominate.TabIndex = 0;
			this.btnNominate.Text = "&Nominate";
			this.btnNominate.Click += new System.EventHandler(this.btnNominate_Click);
			// 
			// pgField
			// 
			this.pgField.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pgField.Name = "pgField";
			this.pgField.TabIndex = 0;
			this.pgField.ToolbarVisible = false;
			// 
			// pnlButtons
			// 
			this.pnlButtons.Controls.Add(this.btnRefresh);
			this.pnlButtons.Controls.Add(this.btnClose);
			this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlButtons.Name = "pnlButtons";
			this.pnlButtons.Size = new System.Drawing.Size(680, 40);
			this.pnlButtons.TabIndex = 2;
			// 
			// btnRefresh
			// 
			this.btnRefresh.Location = new System.Drawing.Point(8, 8);
			this.btnRefresh.Name = "btnRefresh";
			this.btnRefresh.Size = new System.Drawing.Size(88, 24);
			this.btnRefresh.TabIndex = 0;
			this.btnRefresh.Text = "Re&fresh";
			this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
			// 
			// btnClose
			// 
			this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Location = new System.Drawing.Point(584, 8);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(88, 24);
			this.btnClose.TabIndex = 1;
			this.btnClose.Text = "&Close";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// frmUDC
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(680, 440);
			this.Controls.Add(this.splMain);
			this.Controls.Add(this.pnlTop);
			this.Controls.Add(this.pnlButtons);
			this.MinimumSize = new System.Drawing.Size(600, 320);
			this.Name = "frmUDC";
			this.Text = "UDC Nomination";
			this.Load += new System.EventHandler(this.frmUDC_Load);
			this.pnlTop.ResumeLayout(false);
			this.splMain.Panel1.ResumeLayout(false);
			this.splMain.Panel2.ResumeLayout(false);
			this.splMain.ResumeLayout(false);
			this.splLists.Panel1.ResumeLayout(false);
			this.splLists.Panel2.ResumeLayout(false);
			this.splLists.ResumeLayout(false);
			this.pnlNominated.ResumeLayout(false);
			this.pnlRemote.ResumeLayout(false);
			this.pnlButtons.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		#region Module versions and entities
		/// <summary>
		/// One entry a module version. UDC fields belong to the module version, not to a group;
		/// the entry is the default group's where there is one, as
		/// EnterpriseData.GetPromotedUDCFields() takes it.
		/// </summary>
		private void LoadModuleVersions()
		{
			// Keyed by MVName, so groups sharing a module-version name collapse to one drop-down
			// entry.
			Hashtable byName = new Hashtable();
			// Cleared first so that ShowServerError below reports only an error from this load,
			// not one left by an earlier call.
			_server.Data.LastServerCallError = null;
			CModuleVersionCollection mvs = _server.Data.GetModuleVersions();
			// Enumerated under the collection's SyncRoot so that code locking the same object
			// cannot change it mid-loop.
			lock(mvs.SyncRoot)
			{
				foreach(CModuleVersion mv in mvs.Values)
				{
					CModuleVersion known = byName[mv.MVName] as CModuleVersion;
					// The first entry of a name is kept unless a later one belongs to the default
					// group and the kept one does not. Example: group A (not default) then group B
					// (default) under one name keeps B; if both are default, A stays.
					if(known == null || (!known.WMMVG.defaultGroup && mv.WMMVG.defaultGroup))
					{
						byName[mv.MVName] = mv;
					}
				}
			}
			this.cboModuleVersion.BeginUpdate();
			this.cboModuleVersion.Items.Clear();
			foreach(CModuleVersion mv in byName.Values)
			{
				this.cboModuleVersion.Items.Add(new ModuleVersionItem(mv));
			}
			this.cboModuleVersion.EndUpdate();
			ShowServerError(_server.Data.LastServerCallError);
			if(this.cboModuleVersion.Items.Count > 0)
			{
				// Setting the index raises SelectedIndexChanged, which loads the nominated list
				// and the entities; with no module versions nothing is loaded and both lists stay
				// empty.
				this.cboModuleVersion.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// The module version chosen, or null.
		/// </summary>
		private CModuleVersion SelectedModuleVersion
		{
			get
			{
				ModuleVersionItem item = this.cboModuleVersion.SelectedItem as ModuleVersionItem;
				return item == null ? null : item.ModuleVersion;
			}
		}

		/// <summary>
		/// The module-version entity chosen, or null.
		/// </summary>
		private CWMMVEntity SelectedEntity
		{
			get
			{
				CModuleVersion mv = SelectedModuleVersion;
				string name = this.cboEntity.SelectedItem as string;
				if(mv == null || name == null)
				{
					return null;
				}
				// Entities are looked up by the group name of the module version kept in
				// LoadModuleVersions, so the default group's entities are used where one exists.
				return _server.Data.GetModuleEntities(mv.MVGName)[name];
			}
		}

		private void LoadEntities()
		{
			this.cboEntity.BeginUpdate();
			this.cboEntity.Items.Clear();
			CModuleVersion mv = SelectedModuleVersion;
			if(mv != null)
			{
				foreach(CWMMVEntity mve in _server.Data.GetModuleEntities(mv.MVGName).Values)
				{
					this.cboEntity.Items.Add(mve.Name);
				}
			}
			this.cboEntity.EndUpdate();
			// Selecting the first entity raises SelectedIndexChanged, which runs LoadRemote. With
			// no entities that event does not fire, so LoadRemote is called directly to empty the
			// remote list of the previous module version.
			if(this.cboEntity.Items.Count > 0)
			{
				this.cboEntity.SelectedIndex = 0;
			}
			else
			{
				LoadRemote();
			}
		}

		private void frmUDC_Load(object sender, System.EventArgs e)
		{
			LoadModuleVersions();
		}

		private void cboModuleVersion_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Nominated fields depend only on the module version; LoadEntities ends by reloading
			// the remote list for the new entity.
			LoadNominated();
			LoadEntities();
		}

		private void cboEntity_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			LoadRemote();
		}
		#endregion

		#region UDC fields
		/// <summary>
		/// Lists the UDC fields nominated for the chosen module version.
		/// </summary>
		private void LoadNominated()
		{
			CModuleVersion mv = SelectedModuleVersion;
			CWMMVUDCFieldArrayList fields = null;
			if(mv != null)
			{
				// Errors are shown only when a call was made; with no module version the list is
				// simply emptied.
				fields = _server.Data.GetPromotedUDCFields(mv);
				ShowServerError(_server.Data.LastServerCallError);
			}
			FillList(this.lvNominated, fields);
		}

		/// <summary>
		/// Lists the remote UDC fields of the chosen module-version entity.
		/// </summary>
		private void LoadRemote()
		{
			CModuleVersion mv = SelectedModuleVersion;
			CWMMVEntity mve = SelectedEntity;
			CWMMVUDCFieldArrayList fields = null;
			if(mv != null && mve != null)
			{
				fields = _server.Data.GetRemoteUDCFields(mv, mve);
				ShowServerError(_server.Data.LastServerCallError);
			}
			FillList(this.lvRemote, fields);
		}

		private void FillList(ListView lv, CWMMVUDCFieldArrayList fields)
		{
			lv.BeginUpdate();
			// A null list leaves the view empty, which is how LoadNominated and LoadRemote clear
			// it.
			lv.Items.Clear();
			if(fields != null)
			{
				for(int i = 0; i < fields.Count; i++)
				{
					CWMMVUDCField f = fields[i];
					ListViewItem item = new ListViewItem(new string[]{f.Name, f.ParentEntity, f.DSName, f.Description});
					// The field object itself is kept on the row; the selection handlers, Nominate
					// and Remove cast Tag back to CWMMVUDCField.
					item.Tag = f;
					lv.Items.Add(item);
				}
			}
			lv.EndUpdate();
			// The grid is cleared because the object it showed may no longer be in either list.
			this.pgField.SelectedObject = null;
		}

		/// <summary>
		/// Key of a UDC field within its module version.
		/// </summary>
		private static string FieldKey(CWMMVUDCField f)
		{
			// Example: field Total of entity Order gives "Order.Total", so fields with the same
			// name in different entities stay distinct.
			return f.ParentEntity + "." + f.Name;
		}

		private void lvNominated_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// When the selection is cleared the grid keeps showing the last field chosen.
			if(this.lvNominated.SelectedItems.Count > 0)
			{
				this.pgField.SelectedObject = this.lvNominated.SelectedItems[0].Tag;
			}
		}

		private void lvRemote_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(this.lvRemote.SelectedItems.Count > 0)
			{
				this.pgField.SelectedObject = this.lvRemote.SelectedItems[0].Tag;
			}
		}

		/// <summary>
		/// Nominates the selected remote fields together with the fields each depends on
		/// (GetDependentUDCs); fields already nominated are not sent again. One field goes
		/// through NominateUDC, several through NominateUDCFields.
		/// </summary>
		private void btnNominate_Click(object sender, System.EventArgs e)
		{
			CModuleVersion mv = SelectedModuleVersion;
			if(mv == null || this.lvRemote.SelectedItems.Count == 0)
			{
				return;
			}
			// Seeded with every nominated field so that those fields are skipped below.
			Hashtable taken = new Hashtable();
			foreach(ListViewItem item in this.lvNominated.Items)
			{
				taken[FieldKey((CWMMVUDCField)item.Tag)] = true;
			}
			CWMMVUDCFieldArrayList toNominate = new CWMMVUDCFieldArrayList();
			Cursor.Current = Cursors.WaitCursor;
			foreach(ListViewItem item in this.lvRemote.SelectedItems)
			{
				CWMMVUDCField f = (CWMMVUDCField)item.Tag;
				// A selected field goes in before its dependents; a dependent shared by several
				// selected fields is added once, thanks to taken.
				AddOnce(toNominate, taken, f);
				CWMMVUDCFieldArrayList dependents = _server.Data.GetDependentUDCs(mv, f);
				// A failed dependency lookup ends the whole action before anything is sent, so no
				// field is nominated.
				if(_server.Data.LastServerCallError != null)
				{
					Cursor.Current = Cursors.Default;
					ShowServerError(_server.Data.LastServerCallError);
					return;
				}
				for(int i = 0; i < dependents.Count; i++)
				{
					AddOnce(toNominate, taken, dependents[i]);
				}
			}
			// With zero fields, when all were already nominated, no call is made, but the lists
			// are still reloaded.
			if(toNominate.Count == 1)
			{
				_server.Data.NominateUDC(toNominate[0]);
			}
			else if(toNominate.Count > 1)
			{
				_server.Data.NominateUDCFields(mv, toNominate);
			}
			Cursor.Current = Cursors.Default;
			ShowServerError(_server.Data.LastServerCallError);
			LoadNominated();
			LoadRemote();
		}

		private static void AddOnce(CWMMVUDCFieldArrayList list, Hashtable taken, CWMMVUDCField f)
		{
			string key = FieldKey(f);
			if(!taken.ContainsKey(key))
			{
				taken[key] = true;
				list.Add(f);
			}
		}

		/// <summary>
		/// Removes the nomination of each selected nominated field.
		/// </summary>
		private void btnRemove_Click(object sender, System.EventArgs e)
		{
			if(this.lvNominated.SelectedItems.Count == 0)
			{
				return;
			}
			Cursor.Current = Cursors.WaitCursor;
			// Each field is removed by its own call. The loop stops at the first error, but
			// earlier removals stay done, and both lists are reloaded either way.
			foreach(ListViewItem item in this.lvNominated.SelectedItems)
			{
				_server.Data.RemoveUDCNomination((CWMMVUDCField)item.Tag);
				if(_server.Data.LastServerCallError != null)
				{
					Cursor.Current = Cursors.Default;
					ShowServerError(_server.Data.LastServerCallError);
					break;
				}
			}
			Cursor.Current = Cursors.Default;
			LoadNominated();
			LoadRemote();
		}

		private void btnRefresh_Click(object sender, System.EventArgs e)
		{
			LoadNominated();
			LoadRemote();
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
		#endregion

		#region ModuleVersionItem
		/// <summary>
		/// A module version in the drop-down, shown by its module:version name.
		/// </summary>
		private class ModuleVersionItem
		{
			/// <summary>
			/// The module version shown by this entry; the combo is Sorted, so entries are ordered
			/// by the ToString text.
			/// </summary>
			private CModuleVersion _mv;

			public ModuleVersionItem(CModuleVersion mv)
			{
				_mv = mv;
			}

			public CModuleVersion ModuleVersion
			{
				get { return _mv; }
			}

			public override string ToString()
			{
				return _mv.MVName;
			}
		}
		#endregion
	}
}
