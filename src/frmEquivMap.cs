/*
 * Editor window for enterprise entities, their fields and their mapping onto module-version
 * groups, working through the EnterpriseData object reached as _server.Data. Most edits follow one
 * pattern: clear LastServerCallError, then call EnterpriseData or set a property on a cached
 * entity or field, then show any recorded error, then reload the affected list by name. Reloading
 * by name keeps the selection and shows what the server actually kept. Selection drives both
 * pages: the tree fills the field list and property grid, and the group list fills the entity
 * mapping list, which fills the field mapping list. The _loading flag stops check box changes made
 * by the form from being sent, and a private drop-down window picks a module entity or field.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using IxveMex.syvoVex.Common;
using IxveMex.syvoVex.Editors_v4.WebServices.WmEnterpriseMapping;
using IxveMex.UtilityLibrary.WinControls;

namespace IxveMex.syvoVex.Editors_v4
{
	/// <summary>
	/// The mapping editor. The first page edits the enterprise entities and their fields: the
	/// entity tree, the selected entity's fields and a property grid on the selected entity or
	/// field. Edits are made through the properties of CWMEnterpriseEntity and
	/// CWMEnterpriseField, whose change events EnterpriseData writes through to the server (and
	/// rolls back when the server refuses). The second page edits the module-version groups and,
	/// for the selected group, which module-version entity and field each enterprise entity and
	/// field is mapped to.
	/// </summary>
	[PEASecurity(Access="MappingView", ProspectEnterprise=true, ProspectWeb=false)]
	[PEASecurity(Access="MappingEdit", ProspectEnterprise=true, ProspectWeb=false)]
	[PEAVersion(Constants.AppEditors.ClientV4)]
	public class frmEquivMap : IxveMex.syvoVex.Common.frmEditor
	{
		#region Fields
		/// <summary>
		/// Preference keys of the two drop-down sizes and the column widths of the field
		/// drop-down, the names CModuleVersion.SaveDropDownSizes stores them under.
		/// </summary>
		private static readonly string EMAP_DD_NAME = "Ent Map Dropdown";
		/// <summary>
		/// Each key is used directly, so any change here leaves previously stored preferences
		/// unread.
		/// </summary>
		private static readonly string FMAP_DD_NAME = "FieldMap Dropdown";
		/// <summary>
		/// Only a prefix: each column width is stored under this name, a dot and the column name,
		/// as LoadDropDownSizes builds it.
		/// </summary>
		private static readonly string FMAP_LVWIDTH_NAME = "FMddWidth";
		/// <summary>
		/// Columns of the module field lists, in the order EnterpriseData fills them: name,
		/// heading 1, heading 2, description, group type.
		/// </summary>
		private static readonly string[] FIELD_DD_COLUMNS = new string[]{"Name", "Heading 1", "Heading 2", "Description", "Group"};

		private CEServer _server;
		/// <summary>
		/// Section name passed to Messages.GetString when AskName looks up its prompts.
		/// </summary>
		private string _className;
		/// <summary>
		/// Read once in the constructor from the "MappingEdit" privilege; every Update...Controls
		/// method combines it with the current selection.
		/// </summary>
		private bool _canEdit;
		/// <summary>
		/// True while the form itself sets the entity and field check boxes, so their change
		/// handlers do not send anything.
		/// </summary>
		private bool _loading = false;

		private System.Windows.Forms.TabControl tabMain;
		private System.Windows.Forms.TabPage tpgEntities;
		private System.Windows.Forms.TabPage tpgMapping;

		private System.Windows.Forms.SplitContainer splEntities;
		private System.Windows.Forms.SplitContainer splFields;
		private System.Windows.Forms.TreeView tvEntities;
		private System.Windows.Forms.Panel pnlEntity;
		private System.Windows.Forms.Button btnAddEntity;
		private System.Windows.Forms.Button btnDeleteEntity;
		private System.Windows.Forms.Button btnRenameEntity;
		private System.Windows.Forms.Button btnRefresh;
		private System.Windows.Forms.CheckBox chkDefined;
		private System.Windows.Forms.CheckBox chkEntityEnabled;
		private System.Windows.Forms.Label lblParent;
		private System.Windows.Forms.ComboBox cboParent;
		private System.Windows.Forms.ListView lvFields;
		private System.Windows.Forms.Panel pnlField;
		private System.Windows.Forms.Button btnAddField;
		private System.Windows.Forms.CheckBox chkNewFieldDimension;
		private System.Windows.Forms.Button btnDeleteField;
		private System.Windows.Forms.Button btnRenameField;
		private System.Windows.Forms.CheckBox chkFieldEnabled;
		private System.Windows.Forms.Label lblKeyOrdinal;
		private System.Windows.Forms.NumericUpDown nudKeyOrdinal;
		private System.Windows.Forms.Button btnSetKey;
		private System.Windows.Forms.PropertyGrid pgProperties;

		private System.Windows.Forms.Panel pnlGroups;
		private System.Windows.Forms.Label lblGroups;
		private System.Windows.Forms.ListBox lstGroups;
		private System.Windows.Forms.Panel pnlGroupButtons;
		private System.Windows.Forms.Button btnNewGroup;
		private System.Windows.Forms.Button btnRenameGroup;
		private System.Windows.Forms.Button btnRemoveGroup;
		private System.Windows.Forms.Button btnRefreshMapping;
		private System.Windows.Forms.SplitContainer splMapping;
		private System.Windows.Forms.ListView lvEntityMap;
		private System.Windows.Forms.Panel pnlEntityMap;
		private System.Windows.Forms.Button btnMapEntity;
		private System.Windows.Forms.Button btnClearEntityMap;
		private System.Windows.Forms.ListView lvFieldMap;
		private System.Windows.Forms.Panel pnlFieldMap;
		private System.Windows.Forms.Button btnMapField;
		private System.Windows.Forms.Button btnClearFieldMap;

		private System.Windows.Forms.Panel pnlButtons;
		private System.Windows.Forms.Button btnClose;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		#endregion

		#region Construction
		public frmEquivMap(CEServer server)
		{
			// The controls must exist before the image lists and enabled states below are set on
			// them.
			InitializeComponent();
			_className = GetType().Name;
			_server = server;
			// Static and guarded, so only the first editor opened in a session reads the
			// preferences.
			LoadDropDownSizes();

			this.tvEntities.ImageList = CEntityIcons.ImageList;
			this.lvFields.SmallImageList = CEntityIcons.ImageList;

			// Add entity, new group and the property grid depend only on this privilege; the other
			// buttons also need a selection and are set by the three Update calls below.
			_canEdit = _server.SecurityData.UserHasPrivilege("MappingEdit");
			this.btnAddEntity.Enabled = _canEdit;
			this.btnNewGroup.Enabled = _canEdit;
			this.pgProperties.Enabled = _canEdit;
			// Nothing is selected yet, so these calls disable every selection-dependent control
			// until Load fills the lists.
			UpdateEntityControls();
			UpdateFieldControls();
			UpdateMappingControls();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the designer container is disposed here; the base class handles the rest.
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
			this.tabMain = new System.Windows.Forms.TabControl();
			this.tpgEntities = new System.Windows.Forms.TabPage();
			this.tpgMapping = new System.Windows.Forms.TabPage();
			this.splEntities = new System.Windows.Forms.SplitContainer();
			this.splFields = new System.Windows.Forms.SplitContainer();
			this.tvEntities = new System.Windows.Forms.TreeView();
			this.pnlEntity = new System.Windows.Forms.Panel();
			this.btnAddEntity = new System.Windows.Forms.Button();
			this.btnDeleteEntity = new System.Windows.Forms.Button();
			this.btnRenameEntity = new System.Windows.Forms.Button();
			this.btnRefresh = new System.Windows.Forms.Button();
			this.chkDefined = new System.Windows.Forms.CheckBox();
			this.chkEntityEnabled = new System.Windows.Forms.CheckBox();
			this.lblParent = new System.Windows.Forms.Label();
			this.cboParent = new System.Windows.Forms.ComboBox();
			this.lvFields = new System.Windows.Forms.ListView();
			this.pnlField = new System.Windows.Forms.Panel();
			this.btnAddField = new System.Windows.Forms.Button();
			this.chkNewFieldDimension = new System.Windows.Forms.CheckBox();
			this.btnDeleteField = new System.Windows.Forms.Button();
			this.btnRenameField = new System.Windows.Forms.Button();
			this.chkFieldEnabled = new System.Windows.Forms.CheckBox();
			this.lblKeyOrdinal = new System.Windows.Forms.Label();
			this.nudKeyOrdinal = new System.Windows.Forms.NumericUpDown();
			this.btnSetKey = new System.Windows.Forms.Button();
			this.pgProperties = new System.Windows.Forms.PropertyGrid();
			this.pnlGroups = new System.Windows.Forms.Panel();
			this.lblGroups = new System.Windows.Forms.Label();
			this.lstGroups = new System.Windows.Forms.ListBox();
			this.pnlGroupButtons = new System.Windows.Forms.Panel();
			this.btnNewGroup = new System.Windows.Forms.Button();
			this.btnRenameGroup = new System.Windows.Forms.Button();
			this.btnRemoveGroup = new System.Windows.Forms.Button();
			this.btnRefreshMapping = new System.Windows.Forms.Button();
			this.splMapping = new System.Windows.Forms.SplitContainer();
			this.lvEntityMap = new System.Windows.Forms.ListView();
			this.pnlEntityMap = new System.Windows.Forms.Panel();
			this.btnMapEntity = new System.Windows.Forms.Button();
			this.btnClearEntityMap = new System.Windows.Forms.Button();
			this.lvFieldMap = new System.Windows.Forms.ListView();
			this.pnlFieldMap = new System.Windows.Forms.Panel();
			this.btnMapField = new System.Windows.Forms.Button();
			this.btnClearFieldMap = new System.Windows.Forms.Button();
			this.pnlButtons = new System.Windows.Forms.Panel();
			this.btnClose = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.nudKeyOrdinal)).BeginInit();
			this.tabMain.SuspendLayout();
			this.tpgEntities.SuspendLayout();
			this.tpgMapping.SuspendLayout();
			this.splEntities.Panel1.SuspendLayout();
			this.splEntities.Panel2.SuspendLayout();
			this.splEntities.SuspendLayout();
			this.splFields.Panel1.SuspendLayout();
			this.splFields.Panel2.SuspendLayout();
			this.splFields.SuspendLayout();
			this.pnlEntity.SuspendLayout();
			this.pnlField.SuspendLayout();
			this.pnlGroups.SuspendLayout();
			this.pnlGroupButtons.SuspendLayout();
			this.splMapping.Panel1.SuspendLayout();
			this.splMapping.Panel2.SuspendLayout();
			this.splMapping.SuspendLayout();
			this.pnlEntityMap.SuspendLayout();
			this.pnlFieldMap.SuspendLayout();
			this.pnlButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabMain
			// 
			this.tabMain.Controls.Add(this.tpgEntities);
			this.tabMain.Controls.Add(this.tpgMapping);
			this.tabMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabMain.Name = "tabMain";
			this.tabMain.SelectedIndex = 0;
			this.tabMain.TabIndex = 0;
			this.tabMain.SelectedIndexChanged += new System.EventHandler(this.tabMain_SelectedIndexChanged);
			// 
			// tpgEntities
			// 
			this.tpgEntities.Controls.Add(this.splEntities);
			this.tpgEntities.Name = "tpgEntities";
			this.tpgEntities.Text = "Entities and fields";
			// 
			// splEntities
			// 
			this.splEntities.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splEntities.Name = "splEntities";
			this.splEntities.Panel1.Controls.Add(this.tvEntities);
			this.splEntities.Panel1.Controls.Add(this.pnlEntity);
			this.splEntities.Panel2.Controls.Add(this.splFields);
			this.splEntities.Size = new System.Drawing.Size(776, 454);
			this.splEntities.SplitterDistance = 240;
			this.splEntities.TabIndex = 0;
			// 
			// tvEntities
			// 
			this.tvEntities.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tvEntities.HideSelection = false;
			this.tvEntities.Name = "tvEntities";
			this.tvEntities.TabIndex = 0;
			this.tvEntities.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvEntities_AfterSelect);
			// 
			// pnlEntity
			// 
			this.pnlEntity.Controls.Add(this.btnAddEntity);
			this.pnlEntity.Controls.Add(this.btnDeleteEntity);
			this.pnlEntity.Controls.Add(this.btnRenameEntity);
			this.pnlEntity.Controls.Add(this.btnRefresh);
			this.pnlEntity.Controls.Add(this.chkDefined);
			this.pnlEntity.Controls.Add(this.chkEntityEnabled);
			this.pnlEntity.Controls.Add(this.lblParent);
			this.pnlEntity.Controls.Add(this.cboParent);
			this.pnlEntity.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlEntity.Name = "pnlEntity";
			this.pnlEntity.Size = new System.Drawing.Size(240, 120);
			this.pnlEntity.TabIndex = 1;
			// 
			// btnAddEntity
			// 
			this.btnAddEntity.Location = new System.Drawing.Point(4, 4);
			this.btnAddEntity.Name = "btnAddEntity";
			this.btnAddEntity.Size = new System.Drawing.Size(76, 24);
			this.btnAddEntity.TabIndex = 0;
			this.btnAddEntity.Text = "&Add...";
			this.btnAddEntity.Click += new System.EventHandler(this.btnAddEntity_Click);
			// 
			// btnDeleteEntity
			// 
			this.btnDeleteEntity.Location = new System.Drawing.Point(84, 4);
			this.btnDeleteEntity.Name = "btnDeleteEntity";
			this.btnDeleteEntity.Size = new System.Drawing.Size(76, 24);
			this.btnDeleteEntity.TabIndex = 1;
			this.btnDeleteEntity.Text = "&Delete";
			this.btnDeleteEntity.Click += new System.EventHandler(this.btnDeleteEntity_Click);
			// 
			// btnRenameEntity
			// 
			this.btnRenameEntity.Location = new System.Drawing.Point(164, 4);
			this.btnRenameEntity.Name = "btnRenameEntity";
			this.btnRenameEntity.Size = new System.Drawing.Size(72, 24);
			this.btnRenameEntity.TabIndex = 2;
			this.btnRenameEntity.Text = "Re&name...";
			this.btnRenameEntity.Click += new System.EventHandler(this.btnRenameEntity_Click);
			// 
			// chkDefined
			// 
			this.chkDefined.Location = new System.Drawing.Point(4, 34);
			this.chkDefined.Name = "chkDefined";
			this.chkDefined.Size = new System.Drawing.Size(76, 20);
			this.chkDefined.TabIndex = 3;
			this.chkDefined.Text = "Defined";
			this.chkDefined.CheckedChanged += new System.EventHandler(this.chkDefined_CheckedChanged);
			// 
			// chkEntityEnabled
			// 
			this.chkEntityEnabled.Location = new System.Drawing.Point(84, 34);
			this.chkEntityEnabled.Name = "chkEntityEnabled";
			this.chkEntityEnabled.Size = new System.Drawing.Size(76, 20);
			this.chkEntityEnabled.TabIndex = 4;
			this.chkEntityEnabled.Text = "Enabled";
			this.chkEntityEnabled.CheckedChanged += new System.EventHandler(this.chkEntityEnabled_CheckedChanged);
			// 
			// lblParent
			// 
			this.lblParent.Location = new System.Drawing.Point(4, 62);
			this.lblParent.Name = "lblParent";
			this.lblParent.Size = new System.Drawing.Size(48, 16);
			this.lblParent.Text = "Parent:";
			// 
			// cboParent
			// 
			this.cboParent.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboParent.Location = new System.Drawing.Point(56, 59);
			this.cboParent.Name = "cboParent";
			this.cboParent.Size = new System.Drawing.Size(180, 21);
			this.cboParent.TabIndex = 5;
			this.cboParent.SelectionChangeCommitted += new System.EventHandler(this.cboParent_SelectionChangeCommitted);
			// 
			// btnRefresh
			// 
			this.btnRefresh.Location = new System.Drawing.Point(4, 90);
			this.btnRefresh.Name = "btnRefresh";
			this.btnRefresh.Size = new System.Drawing.Size(76, 24);
			this.btnRefresh.TabIndex = 6;
			this.btnRefresh.Text = "Re&fresh";
			this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
			// 
			// splFields
			// 
			this.splFields.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splFields.Name = "splFields";
			this.splFields.Panel1.Controls.Add(this.lvFields);
			this.splFields.Panel1.Controls.Add(this.pnlField);
			this.splFields.Panel2.Controls.Add(this.pgProperties);
			this.splFields.Size = new System.Drawing.Size(532, 454);
			this.splFields.SplitterDistance = 280;
			this.splFields.TabIndex = 0;
			// 
			// lvFields
			// 
			this.lvFields.Columns.Add("Field", 100, System.Windows.Forms.HorizontalAlignment.Left);
			this.lvFields.Columns.Add("Key", 36, System.Windows.Forms.HorizontalAlignment.Right);
			this.lvFields.Columns.Add("Dimension", 64, System.Windows.Forms.HorizontalAlignment.Left);
			this.lvFields.Columns.Add("Enabled", 56, System.Windows.Forms.HorizontalAlignment.Left);
			this.lvFields.Columns.Add("Data type", 64, System.Windows.Forms.HorizontalAlignment.Left);
			this.lvFields.Columns.Add("Aggregation", 72, System.Windows.Forms.HorizontalAlignment.Left);
			this.lvFields.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lvFields.FullRowSelect = true;
			this.lvFields.HideSelection = false;
			this.lvFields.MultiSelect = false;
			this.lvFields.Name = "lvFields";
			this.lvFields.TabIndex = 0;
			this.lvFields.View = System.Windows.Forms.View.Details;
			this.lvFields.SelectedIndexChanged += new System.EventHandler(this.lvFields_SelectedIndexChanged);
			// 
			// pnlField
			// 
			this.pnlField.Controls.Add(this.btnAddField);
			this.pnlField.Controls.Add(this.chkNewFieldDimension);
			this.pnlField.Controls.Add(this.btnDeleteField);
			this.pnlField.Controls.Add(this.btnRenameField);
			this.pnlField.Controls.Add(this.chkFieldEnabled);
			this.pnlField.Controls.Add(this.lblKeyOrdinal);
			this.pnlField.Controls.Add(this.nudKeyOrdinal);
			this.pnlField.Controls.Add(this.btnSetKey);
			this.pnlField.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlField.Name = "pnlField";
			this.pnlField.Size = new System.Drawing.Size(280, 92);
			this.pnlField.TabIndex = 1;
			// 
			// btnAddField
			// 
			this.btnAddField.Location = new System.Drawing.Point(4, 4);
			this.btnAddField.Name = "btnAddField";
			this.btnAddField.Size = new System.Drawing.Size(84, 24);
			this.btnAddField.TabIndex = 0;
			this.btnAddField.Text = "Add fi&eld...";
			this.btnAddField.Click += new System.EventHandler(this.btnAddField_Click);
			// 
			// chkNewFieldDimension
			// 
			this.chkNewFieldDimension.Checked = true;
			this.chkNewFieldDimension.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkNewFieldDimension.Location = new System.Drawing.Point(92, 6);
			this.chkNewFieldDimension.Name = "chkNewFieldDimension";
			this.chkNewFieldDimension.Size = new System.Drawing.Size(180, 20);
			this.chkNewFieldDimension.TabIndex = 1;
			this.chkNewFieldDimension.Text = "as a dimension field";
			// 
			// btnDeleteField
			// 
			this.btnDeleteField.Location = new System.Drawing.Point(4, 32);
			this.btnDeleteField.Name = "btnDeleteField";
			this.btnDeleteField.Size = new System.Drawing.Size(84, 24);
			this.btnDeleteField.TabIndex = 2;
			this.btnDeleteField.Text = "Delete field";
			this.btnDeleteField.Click += new System.EventHandler(this.btnDeleteField_Click);
			// 
			// btnRenameField
			// 
			this.btnRenameField.Location = new System.Drawing.Point(92, 32);
			this.btnRenameField.Name = "btnRenameField";
			this.btnRenameField.Size = new System.Drawing.Size(84, 24);
			this.btnRenameField.TabIndex = 3;
			this.btnRenameField.Text = "Rename field...";
			this.btnRenameField.Click += new System.EventHandler(this.btnRenameField_Click);
			// 
			// chkFieldEnabled
			// 
			this.chkFieldEnabled.Location = new System.Drawing.Point(184, 34);
			this.chkFieldEnabled.Name = "chkFieldEnabled";
			this.chkFieldEnabled.Size = new System.Drawing.Size(90, 20);
			this.chkFieldEnabled.TabIndex = 4;
			this.chkFieldEnabled.Text = "Enabled";
			this.chkFieldEnabled.CheckedChanged += new System.EventHandler(this.chkFieldEnabled_CheckedChanged);
			// 
			// lblKeyOrdinal
			// 
			this.lblKeyOrdinal.Location = new System.Drawing.Point(4, 66);
			this.lblKeyOrdinal.Name = "lblKeyOrdinal";
			this.lblKeyOrdinal.Size = new System.Drawing.Size(84, 16);
			this.lblKeyOrdinal.Text = "Key ordinal:";
			// 
			// nudKeyOrdinal
			// 
			this.nudKeyOrdinal.Location = new System.Drawing.Point(92, 62);
			this.nudKeyOrdinal.Minimum = new decimal(new int[] {1, 0, 0, -2147483648});
			this.nudKeyOrdinal.Maximum = new decimal(new int[] {99, 0, 0, 0});
			this.nudKeyOrdinal.Name = "nudKeyOrdinal";
			this.nudKeyOrdinal.Size = new System.Drawing.Size(48, 20);
			this.nudKeyOrdinal.TabIndex = 5;
			// 
			// btnSetKey
			// 
			this.btnSetKey.Location = new System.Drawing.Point(144, 60);
			this.btnSetKey.Name = "btnSetKey";
			this.btnSetKey.Size = new System.Drawing.Size(84, 24);
			this.btnSetKey.TabIndex = 6;
			this.btnSetKey.Text = "Set &key";
			this.btnSetKey.Click += new System.EventHandler(this.btnSetKey_Click);
			// 
			// pgProperties
			// 
			this.pgProperties.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pgProperties.Name = "pgProperties";
			this.pgProperties.TabIndex = 0;
			this.pgProperties.ToolbarVisible = false;
			this.pgProperties.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.pgProperties_PropertyValueChanged);
			// 
			// tpgMapping
			// 
			this.tpgMapping.Controls.Add(this.splMapping);
			this.tpgMapping.Controls.Add(this.pnlGroups);
			this.tpgMapping.Name = "tpgMapping";
			this.tpgMapping.Text = "Module versions and mapping";
			// 
			// pnlGroups
			// 
			this.pnlGroups.Controls.Add(this.lstGroups);
			this.pnlGroups.Controls.Add(this.lblGroups);
			this.pnlGroups.Controls.Add(this.pnlGroupButtons);
			this.pnlGroups.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnlGroups.Name = "pnlGroups";
			this.pnlGroups.Size = new System.Drawing.Size(240, 454);
			this.pnlGroups.TabIndex = 0;
			// 
			// lblGroups
			// 
			this.lblGroups.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblGroups.Name = "lblGroups";
			this.lblGroups.Size = new System.Drawing.Size(240, 18);
			this.lblGroups.Text = "Module version groups:";
			// 
			// lstGroups
			// 
			this.lstGroups.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lstGroups.IntegralHeight = false;
			this.lstGroups.Name = "lstGroups";
			this.lstGroups.Sorted = true;
			this.lstGroups.TabIndex = 0;
			this.lstGroups.SelectedIndexChanged += new System.EventHandler(this.lstGroups_SelectedIndexChanged);
			// 
			// pnlGroupButtons
			// 
			this.pnlGroupButtons.Controls.Add(this.btnNewGroup);
			this.pnlGroupButtons.Controls.Add(this.btnRenameGroup);
			this.pnlGroupButtons.Controls.Add(this.btnRemoveGroup);
			this.pnlGroupButtons.Controls.Add(this.btnRefreshMapping);
			this.pnlGroupButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlGroupButtons.Name = "pnlGroupButtons";
			this.pnlGroupButtons.Size = new System.Drawing.Size(240, 60);
			this.pnlGroupButtons.TabIndex = 1;
			// 
			// btnNewGroup
			// 
			this.btnNewGroup.Location = new System.Drawing.Point(4, 4);
			this.btnNewGroup.Name = "btnNewGroup";
			this.btnNewGroup.Size = new System.Drawing.Size(76, 24);
			this.btnNewGroup.TabIndex = 0;
			this.btnNewGroup.Text = "New...";
			this.btnNewGroup.Click += new System.EventHandler(this.btnNewGroup_Click);
			// 
			// btnRenameGroup
			// 
			this.btnRenameGroup.Location = new System.Drawing.Point(84, 4);
			this.btnRenameGroup.Name = "btnRenameGroup";
			this.btnRenameGroup.Size = new System.Drawing.Size(76, 24);
			this.btnRenameGroup.TabIndex = 1;
			this.btnRenameGroup.Text = "Rename...";
			this.btnRenameGroup.Click += new System.EventHandler(this.btnRenameGroup_Click);
			// 
			// btnRemoveGroup
			// 
			this.btnRemoveGroup.Location = new System.Drawing.Point(164, 4);
			this.btnRemoveGroup.Name = "btnRemoveGroup";
			this.btnRemoveGroup.Size = new System.Drawing.Size(72, 24);
			this.btnRemoveGroup.TabIndex = 2;
			this.btnRemoveGroup.Text = "Remove";
			this.btnRemoveGroup.Click += new System.EventHandler(this.btnRemoveGroup_Click);
			// 
			// btnRefreshMapping
			// 
			this.btnRefreshMapping.Location = new System.Drawing.Point(4, 32);
			this.btnRefreshMapping.Name = "btnRefreshMapping";
			this.btnRefreshMapping.Size = new System.Drawing.Size(76, 24);
			this.btnRefreshMapping.TabIndex = 3;
			this.btnRefreshMapping.Text = "Refresh";
			this.btnRefreshMapping.Click += new System.EventHandler(this.btnRefreshMapping_Click);
			// 
			// splMapping
			// 
			this.splMapping.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splMapping.Name = "splMapping";
			this.splMapping.Orientation = System.Windows.Forms.Orientation.Horizontal;
			this.splMapping.Panel1.Controls.Add(this.lvEntityMap);
			this.splMapping.Panel1.Controls.Add(this.pnlEntityMap);
			this.splMapping.Panel2.Controls.Add(this.lvFieldMap);
			this.splMapping.Panel2.Controls.Add(this.pnlFieldMap);
			this.splMapping.Size = new System.Drawing.Size(536, 454);
			this.splMapping.SplitterDistance = 220;
			this.splMapping.TabIndex = 1;
			// 
			// lvEntityMap
			// 
			this.lvEntityMap.Columns.Add("Enterprise entity", 200, System.Windows.Forms.HorizontalAlignment.Left);
			this.lvEntityMap.Columns.Add("Module entity", 200, System.Windows.Forms.HorizontalAlignment.Left);
			this.lvEntityMap.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lvEntityMap.FullRowSelect = true;
			this.lvEntityMap.HideSelection = false;
			this.lvEntityMap.MultiSelect = false;
			this.lvEntityMap.Name = "lvEntityMap";
			this.lvEntityMap.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.lvEntityMap.TabIndex = 0;
			this.lvEntityMap.View = System.Windows.Forms.View.Details;
			this.lvEntityMap.SelectedIndexChanged += new System.EventHandler(this.lvEntityMap_SelectedIndexChanged);
			// 
			// pnlEntityMap
			// 
			this.pnlEntityMap.Controls.Add(this.btnMapEntity);
			this.pnlEntityMap.Controls.Add(this.btnClearEntityMap);
			this.pnlEntityMap.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlEntityMap.Name = "pnlEntityMap";
			this.pnlEntityMap.Size = new System.Drawing.Size(536, 32);
			this.pnlEntityMap.TabIndex = 1;
			// 
			// btnMapEntity
			// 
			this.btnMapEntity.Location = new System.Drawing.Point(4, 4);
			this.btnMapEntity.Name = "btnMapEntity";
			this.btnMapEntity.Size = new System.Drawing.Size(120, 24);
			this.btnMapEntity.TabIndex = 0;
			this.btnMapEntity.Text = "Map entity...";
			this.btnMapEntity.Click += new System.EventHandler(this.btnMapEntity_Click);
			// 
			// btnClearEntityMap
			// 
			this.btnClearEntityMap.Location = new System.Drawing.Point(128, 4);
			this.btnClearEntityMap.Name = "btnClearEntityMap";
			this.btnClearEntityMap.Size = new System.Drawing.Size(120, 24);
			this.btnClearEntityMap.TabIndex = 1;
			this.btnClearEntityMap.Text = "Clear entity mapping";
			this.btnClearEntityMap.Click += new System.EventHandler(this.btnClearEntityMap_Click);
			// 
			// lvFieldMap
			// 
			this.lvFieldMap.Columns.Add("Enterprise field", 160, System.Windows.Forms.HorizontalAlignment.Left);
			this.lvFieldMap.Columns.Add("Module entity", 160, System.Windows.Forms.HorizontalAlignment.Left);
			this.lvFieldMap.Columns.Add("Module field", 160, System.Windows.Forms.HorizontalAlignment.Left);
			this.lvFieldMap.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lvFieldMap.FullRowSelect = true;
			this.lvFieldMap.HideSelection = false;
			this.lvFieldMap.MultiSelect = false;
			this.lvFieldMap.Name = "lvFieldMap";
			this.lvFieldMap.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.lvFieldMap.TabIndex = 0;
			this.lvFieldMap.View = System.Windows.Forms.View.Details;
			this.lvFieldMap.SelectedIndexChanged += new System.EventHandler(this.lvFieldMap_SelectedIndexChanged);
			// 
			// pnlFieldMap
			// 
			this.pnlFieldMap.Controls.Add(this.btnMapField);
			this.pnlFieldMap.Controls.Add(this.btnClearFieldMap);
			this.pnlFieldMap.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlFieldMap.Name = "pnlFieldMap";
			this.pnlFieldMap.Size = new System.Drawing.Size(536, 32);
			this.pnlFieldMap.TabIndex = 1;
			// 
			// btnMapField
			// 
			this.btnMapField.Location = new System.Drawing.Point(4, 4);
			this.btnMapField.Name = "btnMapField";
			this.btnMapField.Size = new System.Drawing.Size(120, 24);
			this.btnMapField.TabIndex = 0;
			this.btnMapField.Text = "Map field...";
			this.btnMapField.Click += new System.EventHandler(this.btnMapField_Click);
			// 
			// btnClearFieldMap
			// 
			this.btnClearFieldMap.Location = new System.Drawing.Point(128, 4);
			this.btnClearFieldMap.Name = "btnClearFieldMap";
			this.btnClearFieldMap.Size = new System.Drawing.Size(120, 24);
			this.btnClearFieldMap.TabIndex = 1;
			this.btnClearFieldMap.Text = "Clear field mapping";
			this.btnClearFieldMap.Click += new System.EventHandler(this.btnClearFieldMap_Click);
			// 
			// pnlButtons
			// 
			this.pnlButtons.Controls.Add(this.btnClose);
			this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlButtons.Name = "pnlButtons";
			this.pnlButtons.Size = new System.Drawing.Size(784, 40);
			this.pnlButtons.TabIndex = 1;
			// 
			// btnClose
			// 
			this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Location = new System.Drawing.Point(688, 8);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(88, 24);
			this.btnClose.TabIndex = 0;
			this.btnClose.Text = "&Close";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// frmEquivMap
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(784, 520);
			this.Controls.Add(this.tabMain);
			this.Controls.Add(this.pnlButtons);
			this.MinimumSize = new System.Drawing.Size(720, 480);
			this.Name = "frmEquivMap";
			this.Text = "Entities, Fields and Mapping";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmEquivMap_Closing);
			this.Load += new System.EventHandler(this.frmEquivMap_Load);
			((System.ComponentModel.ISupportInitialize)(this.nudKeyOrdinal)).EndInit();
			this.pnlEntity.ResumeLayout(false);
			this.pnlField.ResumeLayout(false);
			this.splFields.Panel1.ResumeLayout(false);
			this.splFields.Panel2.ResumeLayout(false);
			this.splFields.ResumeLayout(false);
			this.splEntities.Panel1.ResumeLayout(false);
			this.splEntities.Panel2.ResumeLayout(false);
			this.splEntities.ResumeLayout(false);
			this.pnlGroupButtons.ResumeLayout(false);
			this.pnlGroups.ResumeLayout(false);
			this.pnlEntityMap.ResumeLayout(false);
			this.pnlFieldMap.ResumeLayout(false);
			this.splMapping.Panel1.ResumeLayout(false);
			this.splMapping.Panel2.ResumeLayout(false);
			this.splMapping.ResumeLayout(false);
			this.tpgEntities.ResumeLayout(false);
			this.tpgMapping.ResumeLayout(false);
			this.tabMain.ResumeLayout(false);
			this.pnlButtons.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		#region Form
		private void frmEquivMap_Load(object sender, System.EventArgs e)
		{
			// Both pages are filled at load; null means no item is preselected, so the tree starts
			// empty and the first group is chosen.
			LoadEntityTree(null);
			LoadGroups(null);
		}

		/// <summary>
		/// The drop-down sizes and column widths go to the preferences when the editor closes.
		/// </summary>
		private void frmEquivMap_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Saves whatever sizes the drop-downs and column widths last had, including those read
			// at start and not changed.
			CModuleVersion.SaveDropDownSizes();
		}

		/// <summary>
		/// The mapping page lists the entities as they are now, as the other page may have
		/// changed them.
		/// </summary>
		private void tabMain_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(this.tabMain.SelectedTab == this.tpgMapping)
			{
				// Passing the current selection keeps the chosen enterprise entity highlighted
				// after the list is rebuilt.
				LoadEntityMapping(SelectedMapEntity);
			}
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			// btnClose also carries DialogResult.Cancel, so a modally shown editor returns Cancel.
			this.Close();
		}

		/// <summary>
		/// Reads the sizes CModuleVersion.SaveDropDownSizes stored back into CModuleVersion, once
		/// a session: the two drop-down sizes and the column widths of the field drop-down, whose
		/// entries also name the columns of the module field lists.
		/// </summary>
		private static void LoadDropDownSizes()
		{
			// A filled width table means the sizes were already read earlier in this session.
			if(CModuleVersion.MappingLVColumnWidths.Count > 0)
			{
				return;
			}
			foreach(string column in FIELD_DD_COLUMNS)
			{
				// For example, the "Heading 1" column is read from the key "FMddWidth.Heading 1".
				CModuleVersion.MappingLVColumnWidths[column] = CPreferences.GetSize(String.Format("{0}.{1}", FMAP_LVWIDTH_NAME, column));
			}
			CModuleVersion.EntityDropDownSize = CPreferences.GetSize(EMAP_DD_NAME).Size;
			CModuleVersion.FieldDropDownSize = CPreferences.GetSize(FMAP_DD_NAME).Size;
		}

		/// <summary>
		/// Shows the last refused server call, if any, and says whether there was one.
		/// </summary>
		private bool ShowServerError()
		{
			// Callers clear LastServerCallError before the call they check, so a non-null value
			// here belongs to that call.
			if(_server.Data.LastServerCallError == null)
			{
				return false;
			}
			ShowServerError(_server.Data.LastServerCallError);
			return true;
		}

		/// <summary>
		/// Asks for a name; null when cancelled or left empty.
		/// </summary>
		private string AskName(string promptKey, string initial)
		{
			// The prompt text comes from the messages of this form's class, and the form's title
			// is reused as the dialog title.
			wizInputBox dlg = new wizInputBox(Messages.GetString(_className, promptKey), this.Text, initial);
			string name = null;
			// The input is trimmed before it is checked, so a name of only spaces counts as
			// cancelled; "  Sales " becomes "Sales".
			if(dlg.ShowDialog(this) == DialogResult.OK && dlg.InputValue.Trim().Length > 0)
			{
				name = dlg.InputValue.Trim();
			}
			// Disposed on both paths, since ShowDialog does not dispose the dialog it shows.
			dlg.Dispose();
			return name;
		}
		#endregion

		#region Entities
		/// <summary>
		/// The entity selected in the tree, or null.
		/// </summary>
		private CWMEnterpriseEntity SelectedEntity
		{
			get
			{
				// Each node's Tag holds its entity; a node whose Tag is something else also yields
				// null through the as cast.
				if(this.tvEntities.SelectedNode == null)
				{
					return null;
				}
				return this.tvEntities.SelectedNode.Tag as CWMEnterpriseEntity;
			}
		}

		/// <summary>
		/// The field selected in the list, or null.
		/// </summary>
		private CWMEnterpriseField SelectedField
		{
			get
			{
				// MultiSelect is off, so at most one item is selected.
				if(this.lvFields.SelectedItems.Count == 0)
				{
					return null;
				}
				return this.lvFields.SelectedItems[0].Tag as CWMEnterpriseField;
			}
		}

		/// <summary>
		/// Copies the nodes of EnterpriseData's entity tree into the tree shown and selects the
		/// named entity again. The parent choices are every entity's name.
		/// </summary>
		private void LoadEntityTree(string selectName)
		{
			// Cleared first so that ShowServerError reports only a failure of GetEntityTree.
			_server.Data.LastServerCallError = null;
			TreeView library = _server.Data.GetEntityTree();
			ShowServerError();
			this.tvEntities.BeginUpdate();
			this.tvEntities.Nodes.Clear();
			// Nodes are cloned because the library tree stays with EnterpriseData; a TreeNode
			// cannot belong to two trees at once.
			foreach(TreeNode tn in library.Nodes)
			{
				this.tvEntities.Nodes.Add((TreeNode)tn.Clone());
			}
			this.tvEntities.ExpandAll();
			this.tvEntities.EndUpdate();

			this.cboParent.BeginUpdate();
			this.cboParent.Items.Clear();
			// The empty first entry stands for no parent; ShowEntity selects it for a top-level
			// entity, and cboParent_SelectionChangeCommitted turns it into a null parent.
			this.cboParent.Items.Add("");
			ArrayList names = new ArrayList();
			CWMEnterpriseEntityCollection entities = _server.Data.GetEntities();
			// Names are copied under the collection's lock and sorted after it is released, which
			// keeps the lock short.
			lock(entities.SyncRoot)
			{
				foreach(CWMEnterpriseEntity entity in entities.Values)
				{
					names.Add(entity.Name);
				}
			}
			names.Sort();
			foreach(string name in names)
			{
				this.cboParent.Items.Add(name);
			}
			this.cboParent.EndUpdate();

			TreeNode selected = null;
			// With no name to find, the selection is null and the entity panel is cleared below.
			if(selectName != null)
			{
				selected = FindNode(this.tvEntities.Nodes, selectName);
			}
			// Choosing a node raises AfterSelect, which calls ShowEntity; with no node found,
			// ShowEntity is called directly so the panel still matches the empty selection.
			this.tvEntities.SelectedNode = selected;
			if(selected == null)
			{
				ShowEntity();
			}
		}

		/// <summary>
		/// Depth-first search by node text: a node is checked before its children, so with
		/// duplicate names the first one in that order wins.
		/// </summary>
		private static TreeNode FindNode(TreeNodeCollection nodes, string name)
		{
			foreach(TreeNode tn in nodes)
			{
				if(tn.Text == name)
				{
					return tn;
				}
				TreeNode found = FindNode(tn.Nodes, name);
				if(found != null)
				{
					return found;
				}
			}
			return null;
		}

		private void tvEntities_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// Every selection change shows the new entity, its fields and its properties again.
			ShowEntity();
		}

		/// <summary>
		/// Shows the selected entity: its state, its parent, its fields and its properties.
		/// </summary>
		private void ShowEntity()
		{
			CWMEnterpriseEntity entity = SelectedEntity;
			// Setting Checked raises CheckedChanged; the flag makes those handlers return without
			// writing to the entity.
			_loading = true;
			if(entity != null)
			{
				this.chkDefined.Checked = entity.IsDefined;
				this.chkEntityEnabled.Checked = entity.IsEnabled;
				// Setting SelectedItem does not raise SelectionChangeCommitted, so showing the
				// parent sends nothing.
				this.cboParent.SelectedItem = entity.Parent == null ? "" : entity.Parent.Name;
			}
			else
			{
				this.chkDefined.Checked = false;
				this.chkEntityEnabled.Checked = false;
				this.cboParent.SelectedIndex = -1;
			}
			_loading = false;
			// Set after the check boxes so the grid shows the entity; LoadFields then replaces it
			// with the selected field, if any.
			this.pgProperties.SelectedObject = entity;
			// The field list always starts unselected for a newly shown entity.
			LoadFields(null);
			UpdateEntityControls();
		}

		private void UpdateEntityControls()
		{
			// Buttons need both the edit privilege and a selected entity; Add entity was set once
			// in the constructor.
			bool edit = _canEdit && SelectedEntity != null;
			this.btnDeleteEntity.Enabled = edit;
			this.btnRenameEntity.Enabled = edit;
			this.chkDefined.Enabled = edit;
			this.chkEntityEnabled.Enabled = edit;
			this.cboParent.Enabled = edit;
			this.btnAddField.Enabled = edit;
			this.chkNewFieldDimension.Enabled = edit;
		}

		/// <summary>
		/// Entities and fields read from the server again, as another client may have changed
		/// them.
		/// </summary>
		private void btnRefresh_Click(object sender, System.EventArgs e)
		{
			// Taken before the refresh, because the refresh replaces the entity objects that the
			// tree nodes hold.
			string selectName = SelectedEntity == null ? null : SelectedEntity.Name;
			Cursor.Current = Cursors.WaitCursor;
			// Entities and the field cache are dropped before LoadEntityTree, which reads both
			// again.
			_server.Data.RefreshEntities();
			_server.Data.ClearFieldsCache();
			// The library tree is built only while it is empty.
			_server.Data.GetEntityTree().Nodes.Clear();
			LoadEntityTree(selectName);
			Cursor.Current = Cursors.Default;
		}

		private void btnAddEntity_Click(object sender, System.EventArgs e)
		{
			string name = AskName("NewEntity", "");
			if(name == null)
			{
				return;
			}
			// A new entity starts reportable and enabled but not defined, shown with the "Entity"
			// image.
			WmEnterpriseEntity wmee = new WmEnterpriseEntity();
			wmee.entityName = name;
			wmee.imageKey = "Entity";
			wmee.reportable = true;
			wmee.enabled = true;
			wmee.defined = false;
			// The first offered frequency becomes the default, in seconds; if none is offered, the
			// field stays unset.
			if(EnterpriseData.DataFrequencyValues != null && EnterpriseData.DataFrequencyValues.Length > 0)
			{
				wmee.dataFrequency = EnterpriseData.DataFrequencyValues[0].TotalSeconds;
			}
			try
			{
				// Entity_Add reports failure by throwing, unlike Entity_Delete, which returns
				// false.
				_server.Data.Entity_Add(new CWMEnterpriseEntity(wmee));
			}
			catch(Exception ex)
			{
				ShowServerError(ex);
				return;
			}
			// Reloading by the new name selects the new entity in the tree.
			LoadEntityTree(name);
		}

		private void btnDeleteEntity_Click(object sender, System.EventArgs e)
		{
			CWMEnterpriseEntity entity = SelectedEntity;
			if(entity == null)
			{
				return;
			}
			// Nothing is removed locally when the server refuses; the tree stays as it was and
			// only the message is shown.
			if(!_server.Data.Entity_Delete(entity.Name))
			{
				ShowServerError();
				return;
			}
			LoadEntityTree(null);
		}

		/// <summary>
		/// Renames through the entity's Name; EnterpriseData renames it on the server or, when
		/// refused, the name stays as it was.
		/// </summary>
		private void btnRenameEntity_Click(object sender, System.EventArgs e)
		{
			CWMEnterpriseEntity entity = SelectedEntity;
			if(entity == null)
			{
				return;
			}
			string name = AskName("Rename", entity.Name);
			if(name == null || name == entity.Name)
			{
				return;
			}
			_server.Data.LastServerCallError = null;
			// The setter calls the server; on refusal entity.Name keeps its old value, so the
			// reload below reselects the right node either way.
			entity.Name = name;
			ShowServerError();
			LoadEntityTree(entity.Name);
		}

		private void chkDefined_CheckedChanged(object sender, System.EventArgs e)
		{
			CWMEnterpriseEntity entity = SelectedEntity;
			// Skips changes made by ShowEntity and no-op changes, such as the box being set back
			// to the value the entity already has.
			if(_loading || entity == null || entity.IsDefined == this.chkDefined.Checked)
			{
				return;
			}
			_server.Data.LastServerCallError = null;
			// After a refusal the reload calls ShowEntity, which sets the box back to the value
			// the entity kept.
			entity.IsDefined = this.chkDefined.Checked;
			ShowServerError();
			// The tree is rebuilt because its nodes may show the defined state.
			LoadEntityTree(entity.Name);
		}

		private void chkEntityEnabled_CheckedChanged(object sender, System.EventArgs e)
		{
			CWMEnterpriseEntity entity = SelectedEntity;
			// Same guard as chkDefined: programmatic and no-op changes send nothing.
			if(_loading || entity == null || entity.IsEnabled == this.chkEntityEnabled.Checked)
			{
				return;
			}
			_server.Data.LastServerCallError = null;
			entity.IsEnabled = this.chkEntityEnabled.Checked;
			ShowServerError();
			LoadEntityTree(entity.Name);
		}

		/// <summary>
		/// Moves the entity under another parent (or to the top); a refused move throws from
		/// EnterpriseData, and the tree is read again.
		/// </summary>
		private void cboParent_SelectionChangeCommitted(object sender, System.EventArgs e)
		{
			CWMEnterpriseEntity entity = SelectedEntity;
			// SelectionChangeCommitted is raised only by the user's choice, never by ShowEntity
			// setting SelectedItem.
			string parentName = this.cboParent.SelectedItem as string;
			if(entity == null || parentName == null)
			{
				return;
			}
			CWMEnterpriseEntity parent = null;
			if(parentName.Length > 0)
			{
				// A non-empty name is looked up among the current entities, so the list of names
				// and the collection must match.
				parent = _server.Data.GetEntities()[parentName];
			}
			// Choosing the current parent, or the entity itself, changes nothing; ShowEntity puts
			// the box back to the real parent.
			if(parent == entity.Parent || parent == entity)
			{
				ShowEntity();
				return;
			}
			try
			{
				entity.Parent = parent;
			}
			catch(Exception ex)
			{
				ShowServerError(ex);
			}
			// Reloaded even on failure, so the tree and the box show the parent the entity
			// actually has.
			LoadEntityTree(entity.Name);
		}

		/// <summary>
		/// An edit in the property grid has gone through the property's setter; when the server
		/// refused it EnterpriseData has put the old value back, and the message is shown.
		/// </summary>
		private void pgProperties_PropertyValueChanged(object s, System.Windows.Forms.PropertyValueChangedEventArgs e)
		{
			// The value is read back through the same descriptor the grid used to write it.
			object current = e.ChangedItem.PropertyDescriptor.GetValue(this.pgProperties.SelectedObject);
			// An unchanged value after the setter means the change did not stick; for example,
			// setting a name "B" that still reads "A" is taken as refused.
			if(Convert.ToString(current) == Convert.ToString(e.OldValue))
			{
				ShowServerError();
			}
			// The lists are read again once the grid has finished its edit.
			this.BeginInvoke(new MethodInvoker(ReloadAfterGridEdit));
		}

		private void ReloadAfterGridEdit()
		{
			// A field is checked first: when both could apply, the grid shows a field, and only
			// its list needs reloading.
			CWMEnterpriseField field = this.pgProperties.SelectedObject as CWMEnterpriseField;
			CWMEnterpriseEntity entity = this.pgProperties.SelectedObject as CWMEnterpriseEntity;
			if(field != null)
			{
				// Reloading the fields keeps the field selected; ShowField then puts it back in
				// the grid.
				LoadFields(field.Name);
			}
			else if(entity != null)
			{
				// An entity edit may change its name or position, so the whole tree is rebuilt and
				// the entity reselected by its current name.
				LoadEntityTree(entity.Name);
			}
		}
		#endregion

		#region Fields
		/// <summary>
		/// Lists the selected entity's fields and selects the named one again.
		/// </summary>
		private void LoadFields(string selectName)
		{
			// The fields belong to whatever the tree has selected; with no entity the list is just
			// emptied.
			CWMEnterpriseEntity entity = SelectedEntity;
			this.lvFields.BeginUpdate();
			this.lvFields.Items.Clear();
			if(entity != null)
			{
				// The error is cleared first so that only a failure of GetFields is reported.
				_server.Data.LastServerCallError = null;
				CWMEnterpriseFieldCollection fields = _server.Data.GetFields(entity.Name);
				ShowServerError();
				// Rows are built while the fields collection is locked, because the loop walks its
				// Values directly.
				lock(fields.SyncRoot)
				{
					foreach(CWMEnterpriseField field in fields.Values)
					{
						// Column order must match the headers set in InitializeComponent: name,
						// key, dimension, enabled, data type, aggregation.
						ListViewItem item = new ListViewItem(new string[]{
							field.Name,
							field.KeyOrdinal.ToString(),
							field.IsDimension.ToString(),
							field.IsEnabled.ToString(),
							field.DataType,
							field.Aggregation});
						item.ImageIndex = field.IconIndex;
						// The Tag is the cached field object that SelectedField returns and the
						// edit handlers write to.
						item.Tag = field;
						this.lvFields.Items.Add(item);
						if(field.Name == selectName)
						{
							item.Selected = true;
						}
					}
				}
			}
			this.lvFields.EndUpdate();
			// Called explicitly so the grid and buttons are updated even when no item ends up
			// selected.
			ShowField();
		}

		private void lvFields_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ShowField();
		}

		/// <summary>
		/// Shows the selected field (or, with none, the entity) in the property grid.
		/// </summary>
		private void ShowField()
		{
			CWMEnterpriseField field = SelectedField;
			_loading = true;
			// Guarded by _loading so chkFieldEnabled_CheckedChanged sends nothing while the box is
			// only being shown.
			this.chkFieldEnabled.Checked = field != null && field.IsEnabled;
			// Clamped because NumericUpDown rejects values outside its range: an ordinal of 120
			// shows as 99, and no field shows -1.
			this.nudKeyOrdinal.Value = field == null ? -1 : Math.Max(-1, Math.Min(99, field.KeyOrdinal));
			_loading = false;
			if(field != null)
			{
				this.pgProperties.SelectedObject = field;
			}
			else
			{
				// With no field selected, the grid falls back to the entity, which is what
				// LoadFields(null) leaves after an entity change.
				this.pgProperties.SelectedObject = SelectedEntity;
			}
			// The same object may be shown again after an edit: its values are read anew.
			this.pgProperties.Refresh();
			UpdateFieldControls();
		}

		private void UpdateFieldControls()
		{
			// Field buttons need the edit privilege and a selected field; Add field is handled
			// with the entity controls.
			bool edit = _canEdit && SelectedField != null;
			this.btnDeleteField.Enabled = edit;
			this.btnRenameField.Enabled = edit;
			this.chkFieldEnabled.Enabled = edit;
			this.nudKeyOrdinal.Enabled = edit;
			this.btnSetKey.Enabled = edit;
		}

		private void btnAddField_Click(object sender, System.EventArgs e)
		{
			CWMEnterpriseEntity entity = SelectedEntity;
			if(entity == null)
			{
				return;
			}
			string name = AskName("NewField", "");
			if(name == null)
			{
				return;
			}
			WmEnterpriseField wmef = new WmEnterpriseField();
			// The new field belongs to the selected entity and starts as a local, enabled non-key
			// field, with heading 1 set to its name.
			wmef.entityName = entity.Name;
			wmef.fieldName = name;
			wmef.heading1 = name;
			wmef.keyOrdinal = -1;
			wmef.enabled = true;
			wmef.local = true;
			// The check box next to Add field chooses whether the new field is a dimension.
			wmef.dimension = this.chkNewFieldDimension.Checked;
			// The first offered data type and aggregation become the defaults; if a list is empty,
			// that value stays unset.
			if(EnterpriseData.DataTypeValues != null && EnterpriseData.DataTypeValues.Length > 0)
			{
				wmef.dataType = EnterpriseData.DataTypeValues[0];
			}
			if(EnterpriseData.AggregationValues != null && EnterpriseData.AggregationValues.Length > 0)
			{
				wmef.aggregationType = EnterpriseData.AggregationValues[0];
			}
			try
			{
				// Field_Add reports failure by throwing; the list is then left unchanged.
				_server.Data.Field_Add(new CWMEnterpriseField(wmef));
			}
			catch(Exception ex)
			{
				ShowServerError(ex);
				return;
			}
			LoadFields(name);
		}

		private void btnDeleteField_Click(object sender, System.EventArgs e)
		{
			CWMEnterpriseField field = SelectedField;
			if(field == null)
			{
				return;
			}
			// The field is removed through its parent entity's name; the list is reloaded whether
			// or not the server accepted it.
			if(!_server.Data.Field_Delete(field.ParentEntity, field.Name))
			{
				ShowServerError();
			}
			LoadFields(null);
		}

		private void btnRenameField_Click(object sender, System.EventArgs e)
		{
			CWMEnterpriseField field = SelectedField;
			if(field == null)
			{
				return;
			}
			string name = AskName("Rename", field.Name);
			if(name == null || name == field.Name)
			{
				return;
			}
			_server.Data.LastServerCallError = null;
			// The setter calls the server; LoadFields uses field.Name afterwards, which is the new
			// name or, after refusal, the old one.
			field.Name = name;
			ShowServerError();
			LoadFields(field.Name);
		}

		/// <summary>
		/// Enables or disables the field. EnterpriseData keeps the new state even when the server
		/// refuses, so after a refusal the fields are read from the server again.
		/// </summary>
		private void chkFieldEnabled_CheckedChanged(object sender, System.EventArgs e)
		{
			CWMEnterpriseField field = SelectedField;
			// Skips changes made by ShowField and changes to the state the field already has.
			if(_loading || field == null || field.IsEnabled == this.chkFieldEnabled.Checked)
			{
				return;
			}
			_server.Data.LastServerCallError = null;
			field.IsEnabled = this.chkFieldEnabled.Checked;
			if(ShowServerError())
			{
				// Dropping the cache makes LoadFields read the fields back from the server, so the
				// row and box show the refused state undone.
				_server.Data.ClearFieldsCache();
			}
			LoadFields(field.Name);
		}

		/// <summary>
		/// Sets the key ordinal of the selected field (-1: not a key) through
		/// ModifyEnterpriseEntityKeys; the server moves the other key fields, so the entity's
		/// fields are read again afterwards.
		/// </summary>
		private void btnSetKey_Click(object sender, System.EventArgs e)
		{
			CWMEnterpriseField field = SelectedField;
			if(field == null)
			{
				return;
			}
			// The ordinal is written into the field's web-service record directly, so it is saved
			// first to put it back if the call throws.
			int oldOrdinal = field.WMEF.keyOrdinal;
			// The value comes from the spin box; for example, 2 makes the field the second key.
			field.WMEF.keyOrdinal = (int)this.nudKeyOrdinal.Value;
			try
			{
				_server.Data.ModifyEnterpriseEntityKeys(new CWMEnterpriseField[]{field});
			}
			catch(Exception ex)
			{
				field.WMEF.keyOrdinal = oldOrdinal;
				ShowServerError(ex);
			}
			// The cache is cleared after success and failure alike, since the server may have
			// renumbered other key fields.
			_server.Data.ClearFieldsCache();
			LoadFields(field.Name);
		}
		#endregion

		#region Module version groups
		/// <summary>
		/// The module-version group selected, or null.
		/// </summary>
		private CModuleVersion SelectedGroup
		{
			get
			{
				// Items are MVGName strings, and each is looked up in the module-version
				// collection by that name.
				string name = this.lstGroups.SelectedItem as string;
				if(name == null)
				{
					return null;
				}
				return _server.Data.GetModuleVersions()[name];
			}
		}

		/// <summary>
		/// Lists the module-version groups by MVGName (module:version:group) and selects the
		/// named one again.
		/// </summary>
		private void LoadGroups(string selectName)
		{
			_server.Data.LastServerCallError = null;
			// The module-version collection is read before the list is cleared; any error shows
			// first, and the list is still rebuilt.
			CModuleVersionCollection mvs = _server.Data.GetModuleVersions();
			ShowServerError();
			this.lstGroups.BeginUpdate();
			this.lstGroups.Items.Clear();
			lock(mvs.SyncRoot)
			{
				// lstGroups is sorted, so the order of the collection does not matter.
				foreach(CModuleVersion mv in mvs.Values)
				{
					this.lstGroups.Items.Add(mv.MVGName);
				}
			}
			this.lstGroups.EndUpdate();
			// Selecting an item raises lstGroups_SelectedIndexChanged, which loads that group's
			// entity mapping.
			if(selectName != null && this.lstGroups.Items.Contains(selectName))
			{
				this.lstGroups.SelectedItem = selectName;
			}
			else if(this.lstGroups.Items.Count > 0)
			{
				// Without a name to restore, the first group is selected so the mapping page is
				// never left empty while groups exist.
				this.lstGroups.SelectedIndex = 0;
			}
			else
			{
				// No group can be selected, so the mapping lists are cleared here.
				LoadEntityMapping(null);
			}
		}

		private void lstGroups_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// A new group starts with no enterprise entity selected.
			LoadEntityMapping(null);
		}

		/// <summary>
		/// A new group of the selected group's module version.
		/// </summary>
		private void btnNewGroup_Click(object sender, System.EventArgs e)
		{
			// A new group needs a selected group to supply its module version, so with none
			// selected nothing happens.
			CModuleVersion mv = SelectedGroup;
			if(mv == null)
			{
				return;
			}
			string name = AskName("NewGroup", "");
			if(name == null)
			{
				return;
			}
			WmModuleVersionGroup wmmvg = new WmModuleVersionGroup();
			wmmvg.groupName = name;
			wmmvg.defaultGroup = false;
			// A null result means the server refused; otherwise the new group is selected by its
			// MVGName.
			CModuleVersion created = _server.Data.CreateModuleVersionGroup(mv.WMMV, wmmvg);
			if(created == null)
			{
				ShowServerError();
				return;
			}
			LoadGroups(created.MVGName);
		}

		private void btnRenameGroup_Click(object sender, System.EventArgs e)
		{
			CModuleVersion mv = SelectedGroup;
			if(mv == null)
			{
				return;
			}
			// Only the group part of the name is asked for, starting from the current group name.
			string name = AskName("RenameGroup", mv.WMMVG.groupName);
			if(name == null)
			{
				return;
			}
			_server.Data.RenameModuleVersionGroup(mv, name);
			ShowServerError();
			// mv.MVGName is read after the rename, so it names the group as the server left it.
			LoadGroups(mv.MVGName);
		}

		private void btnRemoveGroup_Click(object sender, System.EventArgs e)
		{
			CModuleVersion mv = SelectedGroup;
			if(mv == null)
			{
				return;
			}
			_server.Data.RemoveModuleVersionGroup(mv);
			ShowServerError();
			// The removed group cannot be selected again, so the first remaining group is chosen.
			LoadGroups(null);
		}

		/// <summary>
		/// Groups and the selected group's mappings read from the server again.
		/// </summary>
		private void btnRefreshMapping_Click(object sender, System.EventArgs e)
		{
			string selectName = this.lstGroups.SelectedItem as string;
			Cursor.Current = Cursors.WaitCursor;
			// Reads the groups from the server again before the selected one is looked up by name.
			_server.Data.GetModuleVersions(true);
			CModuleVersion mv = selectName == null ? null : _server.Data.GetModuleVersions()[selectName];
			if(mv != null)
			{
				// The selected group's cached mappings are cleared so that loading the mapping
				// lists reads them anew.
				mv.EntityMapping = null;
				mv.FieldMapping = null;
			}
			LoadGroups(selectName);
			Cursor.Current = Cursors.Default;
		}
		#endregion

		#region Mapping
		/// <summary>
		/// The module-version entity an enterprise entity is mapped to in the group; "" when
		/// none.
		/// </summary>
		private string MappedEntityName(CModuleVersion mv, string enterpriseEntity)
		{
			// The mapping collection is indexed by enterprise entity name, and a missing entry
			// gives null.
			CWmEntityMapping cem = _server.Data.GetModuleEntityMapping(mv.MVGName)[enterpriseEntity];
			if(cem == null || cem.WMEM == null || cem.WMEM.moduleVersionEntityName == null)
			{
				// The empty string doubles as "not mapped" in the list column and as the value
				// sent to clear a mapping.
				return "";
			}
			return cem.WMEM.moduleVersionEntityName;
		}

		/// <summary>
		/// Lists every enterprise entity with the module-version entity it is mapped to in the
		/// selected group, and selects the named one again.
		/// </summary>
		private void LoadEntityMapping(string selectName)
		{
			CModuleVersion mv = SelectedGroup;
			this.lvEntityMap.BeginUpdate();
			this.lvEntityMap.Items.Clear();
			if(mv != null)
			{
				_server.Data.LastServerCallError = null;
				// Loaded once here so that a server error appears once, not once per row in
				// MappedEntityName.
				_server.Data.GetModuleEntityMapping(mv.MVGName);
				ShowServerError();
				ArrayList names = new ArrayList();
				CWMEnterpriseEntityCollection entities = _server.Data.GetEntities();
				// Names are copied under the lock and rows built after it, so the mapping lookups
				// run without holding it.
				lock(entities.SyncRoot)
				{
					foreach(CWMEnterpriseEntity entity in entities.Values)
					{
						names.Add(entity.Name);
					}
				}
				// lvEntityMap sorts its rows itself, so the names are not sorted here.
				foreach(string name in names)
				{
					ListViewItem item = new ListViewItem(new string[]{name, MappedEntityName(mv, name)});
					this.lvEntityMap.Items.Add(item);
					if(name == selectName)
					{
						item.Selected = true;
					}
				}
			}
			this.lvEntityMap.EndUpdate();
			// Changing entity rows drops the field mapping selection; the field list starts
			// unselected.
			LoadFieldMapping(null);
			UpdateMappingControls();
		}

		private void lvEntityMap_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			LoadFieldMapping(null);
		}

		/// <summary>
		/// The enterprise entity selected in the entity mapping list, or null.
		/// </summary>
		private string SelectedMapEntity
		{
			get
			{
				if(this.lvEntityMap.SelectedItems.Count == 0)
				{
					return null;
				}
				// The first column's text is the enterprise entity name used as the key to every
				// mapping call.
				return this.lvEntityMap.SelectedItems[0].Text;
			}
		}

		/// <summary>
		/// The enterprise field selected in the field mapping list, or null.
		/// </summary>
		private string SelectedMapField
		{
			get
			{
				if(this.lvFieldMap.SelectedItems.Count == 0)
				{
					return null;
				}
				return this.lvFieldMap.SelectedItems[0].Text;
			}
		}

		/// <summary>
		/// Lists the fields of the selected enterprise entity with the module-version entity and
		/// field each is mapped to in the selected group.
		/// </summary>
		private void LoadFieldMapping(string selectName)
		{
			CModuleVersion mv = SelectedGroup;
			string entityName = SelectedMapEntity;
			this.lvFieldMap.BeginUpdate();
			this.lvFieldMap.Items.Clear();
			if(mv != null && entityName != null)
			{
				_server.Data.LastServerCallError = null;
				// Both reads happen before ShowServerError, which shows whichever of the two
				// failed last.
				CWmFieldMappingCollection mappings = _server.Data.GetModuleFieldMapping(mv.MVGName, entityName);
				CWMEnterpriseFieldCollection fields = _server.Data.GetFields(entityName);
				ShowServerError();
				ArrayList names = new ArrayList();
				lock(fields.SyncRoot)
				{
					foreach(CWMEnterpriseField field in fields.Values)
					{
						names.Add(field.Name);
					}
				}
				foreach(string name in names)
				{
					string mvEntity = "";
					string mvField = "";
					// A null collection or a missing entry leaves both module columns blank for
					// that field.
					CWmFieldMapping cfm = mappings == null ? null : mappings[name];
					if(cfm != null && cfm.WMFM != null)
					{
						mvEntity = cfm.WMFM.moduleVersionEntityName;
						mvField = cfm.WMFM.moduleVersionFieldName;
					}
					ListViewItem item = new ListViewItem(new string[]{name, mvEntity, mvField});
					this.lvFieldMap.Items.Add(item);
					if(name == selectName)
					{
						item.Selected = true;
					}
				}
			}
			this.lvFieldMap.EndUpdate();
			UpdateMappingControls();
		}

		private void lvFieldMap_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			UpdateMappingControls();
		}

		private void UpdateMappingControls()
		{
			// Rename and remove need a selected group; the new group button stays as the
			// constructor set it.
			bool group = _canEdit && SelectedGroup != null;
			this.btnRenameGroup.Enabled = group;
			this.btnRemoveGroup.Enabled = group;
			bool entity = group && SelectedMapEntity != null;
			this.btnMapEntity.Enabled = entity;
			this.btnClearEntityMap.Enabled = entity;
			// A field maps into the module entity its entity is mapped to.
			bool field = entity && SelectedMapField != null
				&& this.lvEntityMap.SelectedItems[0].SubItems[1].Text.Length > 0;
			this.btnMapField.Enabled = field;
			// Clearing needs no module entity, so it stays available for a field whose entity
			// mapping was cleared.
			this.btnClearFieldMap.Enabled = entity && SelectedMapField != null;
		}

		/// <summary>
		/// Chooses the module-version entity for the selected enterprise entity from the group's
		/// module entity tree.
		/// </summary>
		private void btnMapEntity_Click(object sender, System.EventArgs e)
		{
			CModuleVersion mv = SelectedGroup;
			string entityName = SelectedMapEntity;
			if(mv == null || entityName == null)
			{
				return;
			}
			// A fresh tree is built for each drop-down; the drop-down disposes it along with
			// itself.
			TreeView tv = new TreeView();
			tv.HideSelection = false;
			tv.ImageList = CEntityIcons.ImageList;
			foreach(TreeNode tn in _server.Data.GetModuleEntityTree(mv.MVGName).Nodes)
			{
				tv.Nodes.Add((TreeNode)tn.Clone());
			}
			tv.ExpandAll();
			// Preselects the current mapping; with none, "" normally finds no node and nothing is
			// selected.
			tv.SelectedNode = FindNode(tv.Nodes, MappedEntityName(mv, entityName));

			string chosen = null;
			frmDropDown dd = new frmDropDown(this.btnMapEntity.Text, tv, CModuleVersion.EntityDropDownSize);
			if(dd.ShowDialog(this) == DialogResult.OK)
			{
				chosen = dd.Chosen;
			}
			// The size is kept even when the window is cancelled, so the next drop-down opens at
			// the same size.
			CModuleVersion.EntityDropDownSize = dd.Size;
			dd.Dispose();
			if(chosen == null)
			{
				return;
			}
			// The chosen node's text is sent as the module entity name.
			_server.Data.SetMappedEntityName(mv.MVGName, entityName, chosen);
			ShowServerError();
			LoadEntityMapping(entityName);
		}

		private void btnClearEntityMap_Click(object sender, System.EventArgs e)
		{
			CModuleVersion mv = SelectedGroup;
			string entityName = SelectedMapEntity;
			if(mv == null || entityName == null)
			{
				return;
			}
			// Sending "" clears the mapping of this enterprise entity in the selected group.
			_server.Data.SetMappedEntityName(mv.MVGName, entityName, "");
			ShowServerError();
			LoadEntityMapping(entityName);
		}

		/// <summary>
		/// Chooses the module-version field for the selected enterprise field among the fields of
		/// the module entity its entity is mapped to: the dimension fields for a dimension field,
		/// the others otherwise. The list is EnterpriseData's, filled in the background.
		/// </summary>
		private void btnMapField_Click(object sender, System.EventArgs e)
		{
			CModuleVersion mv = SelectedGroup;
			string entityName = SelectedMapEntity;
			string fieldName = SelectedMapField;
			if(mv == null || entityName == null || fieldName == null)
			{
				return;
			}
			string mvEntity = MappedEntityName(mv, entityName);
			CWMEnterpriseField field = _server.Data.GetFieldByName(entityName, fieldName);
			// Without a mapped module entity there is no field list to choose from; the button is
			// normally disabled then.
			if(mvEntity.Length == 0 || field == null)
			{
				return;
			}
			ListViewEx lv = _server.Data.GetModuleFieldListView(mv.MVGName, mvEntity, field.IsDimension);
			lv.View = View.Details;
			lv.FullRowSelect = true;
			lv.MultiSelect = false;
			// Column widths are applied before showing and read back after, so resized columns
			// persist through CModuleVersion.
			CModuleVersion.LoadFMDDColumnWidths(lv);

			string chosen = null;
			frmDropDown dd = new frmDropDown(this.btnMapField.Text, lv, CModuleVersion.FieldDropDownSize);
			if(dd.ShowDialog(this) == DialogResult.OK)
			{
				chosen = dd.Chosen;
			}
			CModuleVersion.FieldDropDownSize = dd.Size;
			CModuleVersion.SaveFMDDColumnWidths(lv);
			// Release must come before Dispose: the list view belongs to EnterpriseData and would
			// otherwise be disposed with the window.
			dd.Release();
			dd.Dispose();
			if(chosen == null)
			{
				return;
			}
			// The field mapping records the module entity as well as the module field chosen.
			_server.Data.SetMappedFieldName(mv.MVGName, entityName, fieldName, mvEntity, chosen);
			ShowServerError();
			LoadFieldMapping(fieldName);
		}

		private void btnClearFieldMap_Click(object sender, System.EventArgs e)
		{
			CModuleVersion mv = SelectedGroup;
			string entityName = SelectedMapEntity;
			string fieldName = SelectedMapField;
			if(mv == null || entityName == null || fieldName == null)
			{
				return;
			}
			// The current module entity is passed with an empty field name, which clears only this
			// field's mapping.
			_server.Data.SetMappedFieldName(mv.MVGName, entityName, fieldName, MappedEntityName(mv, entityName), "");
			ShowServerError();
			LoadFieldMapping(fieldName);
		}
		#endregion

		#region frmDropDown
		/// <summary>
		/// A sizable drop-down window around one list of choices (a TreeView or a ListView): a
		/// double click or Enter takes the selected choice, Escape closes it without one. Its
		/// size is what CModuleVersion keeps as the drop-down size.
		/// </summary>
		private class frmDropDown : Form
		{
			private Control _content;
			private string _chosen = null;

			public frmDropDown(string title, Control content, Size size)
			{
				_content = content;
				// A sizable tool window without minimize or maximize boxes, opened at the mouse
				// pointer.
				this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
				this.ShowInTaskbar = false;
				this.MinimizeBox = false;
				this.MaximizeBox = false;
				// KeyPreview lets the form see Enter and Escape before the list control handles
				// them.
				this.KeyPreview = true;
				this.StartPosition = FormStartPosition.Manual;
				this.Location = Cursor.Position;
				// Menu marks are stripped from the button text: "Map entity..." becomes the title
				// "Map entity".
				this.Text = title.Replace("&", "").Replace("...", "");
				// A stored size with a zero side, as before any size was saved, falls back to 320
				// by 300.
				this.Size = (size.Width > 0 && size.Height > 0) ? size : new Size(320, 300);
				content.Dock = DockStyle.Fill;
				// The handler is attached here and detached in Release, so a list shown again
				// later does not close a disposed window.
				content.DoubleClick += new EventHandler(content_DoubleClick);
				this.Controls.Add(content);
				this.KeyDown += new KeyEventHandler(frmDropDown_KeyDown);
				this.Closing += new System.ComponentModel.CancelEventHandler(frmDropDown_Closing);
			}

			/// <summary>
			/// The text of the choice taken (read while the window closes, before the list loses
			/// its selection); null when none.
			/// </summary>
			public string Chosen
			{
				get { return _chosen; }
			}

			private void frmDropDown_Closing(object sender, System.ComponentModel.CancelEventArgs e)
			{
				// Only OK takes a choice; closing with Escape or the window frame leaves Chosen
				// null.
				if(this.DialogResult != DialogResult.OK)
				{
					return;
				}
				TreeView tv = _content as TreeView;
				ListView lv = _content as ListView;
				// Tree nodes and list rows both give their first text, which is the entity or
				// field name.
				if(tv != null && tv.SelectedNode != null)
				{
					_chosen = tv.SelectedNode.Text;
				}
				else if(lv != null && lv.SelectedItems.Count > 0)
				{
					_chosen = lv.SelectedItems[0].Text;
				}
			}

			/// <summary>
			/// Gives the content back (the module field lists are EnterpriseData's and shown
			/// again later), so disposing the window does not dispose it.
			/// </summary>
			public void Release()
			{
				// A new delegate to the same instance method compares equal to the one added, so
				// this removes the handler.
				_content.DoubleClick -= new EventHandler(content_DoubleClick);
				this.Controls.Remove(_content);
			}

			private void content_DoubleClick(object sender, EventArgs e)
			{
				// Setting DialogResult on a modal form closes it, and Closing then reads the
				// selection.
				this.DialogResult = DialogResult.OK;
			}

			private void frmDropDown_KeyDown(object sender, KeyEventArgs e)
			{
				if(e.KeyCode == Keys.Enter)
				{
					// Enter with nothing selected still closes as OK, but Chosen stays null, so
					// the caller changes nothing.
					this.DialogResult = DialogResult.OK;
				}
				else if(e.KeyCode == Keys.Escape)
				{
					this.DialogResult = DialogResult.Cancel;
				}
			}
		}
		#endregion
	}
}
