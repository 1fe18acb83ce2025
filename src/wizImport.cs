/*
 * Runs a wizard that imports data from an XML file into the server held in _eServer. The user
 * picks a file, which CTransform converts to the current server version. The data sources read
 * from the converted file fill a checked list, and checkboxes choose which categories of data to
 * import. Checking or clearing a category applies dependency rules: prerequisites are checked
 * automatically, and the user is warned before clearing something other checked items rely on.
 * btnImport_Click calls IsValidData, which copies the chosen data sources and categories into
 * _Struct, and then passes _Struct and the file path to _eTData.StartImport. _fileLoaded records
 * whether the list still matches the path in the text box, and _ImportCompleted decides whether
 * Finish may be enabled.
 */
namespace IxveMex.syvoVex.Editors_v4
{
	using System;
	using System.IO;
	using System.Windows.Forms;
    using Crownwood.DotNetMagic.Controls;
	using Crownwood.DotNetMagic.Forms;
	using Constants = IxveMex.syvoVex.Common.Constants;
	using Messages = IxveMex.syvoVex.Common.Messages;
	using TransmitBase = IxveMex.syvoVex.Common.TransmitBase;
	using CTransform = IxveMex.syvoVex.Common.CTransform;
	using CDiagnostics = IxveMex.syvoVex.Common.CDiagnostics;
	using IxveMex.syvoVex.Common;
	using System.Collections;
	/// <summary>
	/// Summary description for wizImport.
	/// </summary>
	public class wizImport : WizardDialog
	{
		private Crownwood.DotNetMagic.Controls.WizardPage wpgSelectDS;
		private Crownwood.DotNetMagic.Controls.WizardPage wpgSelectData;
		private Crownwood.DotNetMagic.Controls.WizardPage wpgFileLocation;
		private Crownwood.DotNetMagic.Controls.WizardPage wpgFinish;
        private System.Windows.Forms.ListView lvRemoteServers;
        private System.Windows.Forms.ColumnHeader colRSName;
        private System.Windows.Forms.ColumnHeader colRSDescription;
        private System.Windows.Forms.CheckBox chkUserAccts;
        private System.Windows.Forms.CheckBox chkDS;
        private System.Windows.Forms.CheckBox chkEntities;
        private System.Windows.Forms.CheckBox chkFields;
        private System.Windows.Forms.CheckBox chkEquivalencies;
        private System.Windows.Forms.CheckBox chkRptDefs;
        private System.Windows.Forms.CheckBox chkInstances;
        private System.Windows.Forms.CheckBox chkSchedules;
        private System.Windows.Forms.CheckBox chkFolders;
        private System.Windows.Forms.CheckBox chkUDC;
        private System.Windows.Forms.CheckBox chkRAD;
        private System.Windows.Forms.CheckBox chkRptGrps;
        private System.Windows.Forms.CheckBox chkEnterpriseUDCFields;
		private System.Windows.Forms.CheckBox chkEntityRelationships;
		/// <summary>
		/// Server context. Its SecurityData decides which checkboxes are enabled, its Data flags
		/// decide which are shown, and its cache is cleared after every import attempt.
		/// </summary>
		public	CEServer									_eServer	=	null;
		/// <summary>
		/// Reads data sources from the import file, runs the import and writes exception logs.
		/// Dispose sets it to null.
		/// </summary>
		private	CTransmitData						_eTData		=	null;
		/// <summary>
		/// Selections handed to StartImport. IsValidData sets SelectedDS, and
		/// ValidateCheckboxStates overwrites every Include flag each time it runs.
		/// </summary>
		private CTransmitData.TransmitStruct	_Struct;
		private int				wpGetLocation = 0;							// index to first wizard page
		/// <summary>
		/// Matches the order given to WizardPages.AddRange in InitializeComponent: file location 0,
		/// select data 1, select data source 2, finish 3.
		/// </summary>
		private int				wpSelectData =1;						// index to page for Selecting data
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button		btnFolder;
		private	System.Windows.Forms.ProgressBar progBar;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label			lblProcess;
        private System.Windows.Forms.Label lblFinish;
        private System.Windows.Forms.TextBox txtFileName;
        private System.Windows.Forms.Label lblSubTitle;
		private System.Windows.Forms.ColumnHeader colUserName;
		private System.Windows.Forms.ColumnHeader colPWD;
        private System.Windows.Forms.ColumnHeader colHost_URL;
        private System.Windows.Forms.Button btnImport;
		/// <summary>
		/// Runtime type name. It is used as the key prefix for every Messages.GetString lookup and
		/// as the diagnostics source.
		/// </summary>
		private	string					_className;
		/// <summary>
		/// True only while the list view holds the data sources of the path now in txtFileName. Any
		/// text change clears it, so the data page reloads the file on its next entry.
		/// </summary>
		private	bool						_fileLoaded =	false;
		/// <summary>
		/// dtHMS and dtYMD are captured once in the constructor, so every import run from one
		/// dialog instance writes to the same log file name.
		/// </summary>
		private string						dtHMS;
		private string						dtYMD;
        /// <summary>
        /// Result of the last StartImport call. While it is false, entering or leaving the data
        /// source page keeps Finish disabled.
        /// </summary>
        private bool							_ImportCompleted	=	false;
		/// <summary>
		/// Is true only while SetStateAllCheckBoxes runs. During that time DeselectWarning returns
		/// true without asking the user.
		/// </summary>
		private	bool						_okResponseToAll  = false;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// One value per import category. Each CheckedChanged handler passes its own value, which
		/// selects the dependency rule in HandleChkBoxChange.
		/// </summary>
		private enum eDATACATEGORY
		{
			DATA_SOURCE,
			ENTITIES,
			USER_ACCOUNTS,
			PROM_UDC,
			FIELDS,
			FOLDERS,
			ENT_LINK_REL,
			RPT_DEFS,
			REM_AUTODWNL,
			EQUIV,
			E2E_UDC,
			RPT_GRPS,
			SCHEDLS,
			INSTANCE
		};

		#region Construction
		/// <summary>
		/// Builds the controls first, because every statement after that touches them. Each
		/// category checkbox is then enabled according to a privilege and shown according to the
		/// server type. chkRptGrps, chkEntityRelationships and chkEnterpriseUDCFields are not gated
		/// here and keep their designer state. Next and Finish start disabled. Next is turned on by
		/// txtFileName_TextChanged once a path is entered, and btnImport by entering the data
		/// source page.
		/// </summary>
		public wizImport(CEServer server)
		{
			InitializeComponent();
			this.Icon = Constants.APP_ICON;
			_className = this.GetType().Name;
			_eServer = server;
            // Two separate DateTime.Now reads form the log file name in btnImport_Click.
            this.dtHMS = System.DateTime.Now.ToString("HHmmss");
            this.dtYMD = System.DateTime.Now.ToString("yyyyMMdd");
			_eTData	=	new CTransmitData(this._eServer);
			_Struct = new CTransmitData.TransmitStruct();
			_fileLoaded = false;

			// disable view entities, view data sources, view user account
			this.chkUserAccts.Enabled = this._eServer.SecurityData.UserHasPrivilege("UserEdit");
			this.chkFolders.Enabled = this._eServer.SecurityData.UserHasPrivilege("UserEdit");
			this.chkDS.Enabled = this._eServer.SecurityData.UserHasPrivilege("DatasourceEdit");
			this.chkEntities.Enabled = this._eServer.SecurityData.UserHasPrivilege("MappingEdit");
			this.chkFields.Enabled = this._eServer.SecurityData.UserHasPrivilege("MappingEdit");
			this.chkEquivalencies.Enabled = this._eServer.SecurityData.UserHasPrivilege("MappingEdit");
			this.chkInstances.Enabled = this._eServer.SecurityData.UserHasPrivilege("EntityDataEdit");
            this.chkRptDefs.Enabled = this._eServer.SecurityData.UserHasPrivilege("EnterpriseReportDefinitionEdit") || this._eServer.SecurityData.UserHasPrivilege("WebReportDefinitionEdit");
			this.chkSchedules.Enabled = this._eServer.SecurityData.UserHasPrivilege("ScheduleDefinitionEdit");
			// chkRAD is enabled and made visible by the same flag, so it is never shown while
			// disabled.
			this.chkRAD.Enabled = this._eServer.Data.IsAutoDownloadGUIEnabled;

			// disable server-specific items for web
			this.chkRAD.Visible = this._eServer.Data.IsAutoDownloadGUIEnabled;
			// These boxes are only hidden on other server types, while Enabled still comes from
			// privileges. SetStateAllCheckBoxes and DependentDataChkBoxes test only Enabled, so
			// they can still check a hidden box.
			this.chkEntities.Visible = this._eServer.Data.IsEnterpriseServer;
			this.chkFields.Visible = this._eServer.Data.IsEnterpriseServer;
			this.chkEquivalencies.Visible = this._eServer.Data.IsEnterpriseServer;
			this.chkInstances.Visible = this._eServer.Data.IsEnterpriseServer;

			// disable UDCs for web
			this.chkUDC.Enabled = this._eServer.Data.IsEnterpriseServer;
			this.chkUDC.Visible = this._eServer.Data.IsEnterpriseServer;

			wizardControl.EnableFinishButton = Crownwood.DotNetMagic.Controls.Status.No;
			wizardControl.EnableNextButton = Crownwood.DotNetMagic.Controls.Status.No;
			btnImport.Enabled = false;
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
				// Drops the transfer helper after the designer components are disposed and before
				// the base class disposes.
				this._eTData = null;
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(wizImport));
			this.wpgSelectDS = new Crownwood.DotNetMagic.Controls.WizardPage();
			this.btnImport = new System.Windows.Forms.Button();
			this.lvRemoteServers = new System.Windows.Forms.ListView();
			this.colRSName = new System.Windows.Forms.ColumnHeader();
			this.colUserName = new System.Windows.Forms.ColumnHeader();
			this.colPWD = new System.Windows.Forms.ColumnHeader();
			this.colRSDescription = new System.Windows.Forms.ColumnHeader();
			this.colHost_URL = new System.Windows.Forms.ColumnHeader();
			this.wpgSelectData = new Crownwood.DotNetMagic.Controls.WizardPage();
			this.panel1 = new System.Windows.Forms.Panel();
			this.button2 = new System.Windows.Forms.Button();
			this.button1 = new System.Windows.Forms.Button();
			this.chkEnterpriseUDCFields = new System.Windows.Forms.CheckBox();
			this.chkEntityRelationships = new System.Windows.Forms.CheckBox();
			this.chkRptGrps = new System.Windows.Forms.CheckBox();
			this.chkRAD = new System.Windows.Forms.CheckBox();
			this.chkUDC = new System.Windows.Forms.CheckBox();
			this.chkFolders = new System.Windows.Forms.CheckBox();
			this.chkSchedules = new System.Windows.Forms.CheckBox();
			this.chkInstances = new System.Windows.Forms.CheckBox();
			this.chkRptDefs = new System.Windows.Forms.CheckBox();
			this.chkEquivalencies = new System.Windows.Forms.CheckBox();
			this.chkFields = new System.Windows.Forms.CheckBox();
			this.chkEntities = new System.Windows.Forms.CheckBox();
			this.chkDS = new System.Windows.Forms.CheckBox();
			this.chkUserAccts = new System.Windows.Forms.CheckBox();
			this.wpgFileLocation = new Crownwood.DotNetMagic.Controls.WizardPage();
			this.txtFileName = new System.Windows.Forms.TextBox();
			this.btnFolder = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.wpgFinish = new Crownwood.DotNetMagic.Controls.WizardPage();
			this.lblSubTitle = new System.Windows.Forms.Label();
			this.progBar = new System.Windows.Forms.ProgressBar();
			this.lblFinish = new System.Windows.Forms.Label();
			this.lblProcess = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.wpgSelectDS.SuspendLayout();
			this.wpgSelectData.SuspendLayout();
			this.panel1.SuspendLayout();
			this.wpgFileLocation.SuspendLayout();
			this.wpgFinish.SuspendLayout();
			this.SuspendLayout();
			// 
			// wizardControl
			// 
			this.wizardControl.HeaderPanel.AccessibleDescription = ((string)(resources.GetObject("wizardControl.HeaderPanel.AccessibleDescription")));
			this.wizardControl.HeaderPanel.AccessibleName = ((string)(resources.GetObject("wizardControl.HeaderPanel.AccessibleName")));
			this.wizardControl.HeaderPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("wizardControl.HeaderPanel.Anchor")));
			this.wizardControl.HeaderPanel.AutoScroll = ((bool)(resources.GetObject("wizardControl.HeaderPanel.AutoScroll")));
			this.wizardControl.HeaderPanel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("wizardControl.HeaderPanel.AutoScrollMargin")));
			this.wizardControl.HeaderPanel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("wizardControl.HeaderPanel.AutoScrollMinSize")));
			this.wizardControl.HeaderPanel.BackColor = System.Drawing.SystemColors.Window;
			this.wizardControl.HeaderPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("wizardControl.HeaderPanel.BackgroundImage")));
			this.wizardControl.HeaderPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("wizardControl.HeaderPanel.Dock")));
			this.wizardControl.HeaderPanel.Enabled = ((bool)(resources.GetObject("wizardControl.HeaderPanel.Enabled")));
			this.wizardControl.HeaderPanel.Font = ((System.Drawing.Font)(resources.GetObject("wizardControl.HeaderPanel.Font")));
			this.wizardControl.HeaderPanel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("wizardControl.HeaderPanel.ImeMode")));
			this.wizardControl.HeaderPanel.Location = ((System.Drawing.Point)(resources.GetObject("wizardControl.HeaderPanel.Location")));
			this.wizardControl.HeaderPanel.Name = "_panelTop";
			this.wizardControl.HeaderPanel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("wizardControl.HeaderPanel.RightToLeft")));
			this.wizardControl.HeaderPanel.Size = ((System.Drawing.Size)(resources.GetObject("wizardControl.HeaderPanel.Size")));
			this.wizardControl.HeaderPanel.TabIndex = ((int)(resources.GetObject("wizardControl.HeaderPanel.TabIndex")));
			this.wizardControl.HeaderPanel.Text = resources.GetString("wizardControl.HeaderPanel.Text");
			this.wizardControl.HeaderPanel.Visible = ((bool)(resources.GetObject("wizardControl.HeaderPanel.Visible")));
			this.wizardControl.Name = "wizardControl";
			this.wizardControl.SelectedIndex = 2;
			this.wizardControl.Size = ((System.Drawing.Size)(resources.GetObject("wizardControl.Size")));
			this.wizardControl.Title = resources.GetString("wizardControl.Title");
			this.wizardControl.TrailerPanel.AccessibleDescription = ((string)(resources.GetObject("wizardControl.TrailerPanel.AccessibleDescription")));
			this.wizardControl.TrailerPanel.AccessibleName = ((string)(resources.GetObject("wizardControl.TrailerPanel.AccessibleName")));
			this.wizardControl.TrailerPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("wizardControl.TrailerPanel.Anchor")));
			this.wizardControl.TrailerPanel.AutoScroll = ((bool)(resources.GetObject("wizardControl.TrailerPanel.AutoScroll")));
			this.wizardControl.TrailerPanel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("wizardControl.TrailerPanel.AutoScrollMargin")));
			this.wizardControl.TrailerPanel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("wizardControl.TrailerPanel.AutoScrollMinSize")));
			this.wizardControl.TrailerPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("wizardControl.TrailerPanel.BackgroundImage")));
			this.wizardControl.TrailerPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("wizardControl.TrailerPanel.Dock")));
			this.wizardControl.TrailerPanel.Enabled = ((bool)(resources.GetObject("wizardControl.TrailerPanel.Enabled")));
			this.wizardControl.TrailerPanel.Font = ((System.Drawing.Font)(resources.GetObject("wizardControl.TrailerPanel.Font")));
			this.wizardControl.TrailerPanel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("wizardControl.TrailerPanel.ImeMode")));
			this.wizardControl.TrailerPanel.Location = ((System.Drawing.Point)(resources.GetObject("wizardControl.TrailerPanel.Location")));
			this.wizardControl.TrailerPanel.Name = "_panelBottom";
			this.wizardControl.TrailerPanel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("wizardControl.TrailerPanel.RightToLeft")));
			this.wizardControl.TrailerPanel.Size = ((System.Drawing.Size)(resources.GetObject("wizardControl.TrailerPanel.Size")));
			this.wizardControl.TrailerPanel.TabIndex = ((int)(resources.GetObject("wizardControl.TrailerPanel.TabIndex")));
			this.wizardControl.TrailerPanel.Text = resources.GetString("wizardControl.TrailerPanel.Text");
			this.wizardControl.TrailerPanel.Visible = ((bool)(resources.GetObject("wizardControl.TrailerPanel.Visible")));
			this.wizardControl.WizardPages.AddRange(new Crownwood.DotNetMagic.Controls.WizardPage[] {
																										this.wpgFileLocation,
																										this.wpgSelectData,
																										this.wpgSelectDS,
																										this.wpgFinish});
			// 
			// wpgSelectDS
			// 
			this.wpgSelectDS.AccessibleDescription = ((string)(resources.GetObject("wpgSelectDS.AccessibleDescription")));
			this.wpgSelectDS.AccessibleName = ((string)(resources.GetObject("wpgSelectDS.AccessibleName")));
			this.wpgSelectDS.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("wpgSelectDS.Anchor")));
			this.wpgSelectDS.AutoScroll = ((bool)(resources.GetObject("wpgSelectDS.AutoScroll")));
			this.wpgSelectDS.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("wpgSelectDS.AutoScrollMargin")));
			this.wpgSelectDS.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("wpgSelectDS.AutoScrollMinSize")));
			this.wpgSelectDS.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("wpgSelectDS.BackgroundImage")));
			this.wpgSelectDS.CaptionTitle = resources.GetString("wpgSelectDS.CaptionTitle");
			this.wpgSelectDS.Controls.Add(this.btnImport);
			this.wpgSelectDS.Controls.Add(this.lvRemoteServers);
			this.wpgSelectDS.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("wpgSelectDS.Dock")));
			this.wpgSelectDS.Enabled = ((bool)(resources.GetObject("wpgSelectDS.Enabled")));
			this.wpgSelectDS.Font = ((System.Drawing.Font)(resources.GetObject("wpgSelectDS.Font")));
			this.wpgSelectDS.FullPage = false;
			this.wpgSelectDS.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("wpgSelectDS.ImeMode")));
			this.wpgSelectDS.InactiveBackColor = System.Drawing.Color.Empty;
			this.wpgSelectDS.InactiveTextBackColor = System.Drawing.Color.Empty;
			this.wpgSelectDS.InactiveTextColor = System.Drawing.Color.Empty;
			this.wpgSelectDS.Location = ((System.Drawing.Point)(resources.GetObject("wpgSelectDS.Location")));
			this.wpgSelectDS.Name = "wpgSelectDS";
			this.wpgSelectDS.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("wpgSelectDS.RightToLeft")));
			this.wpgSelectDS.SelectBackColor = System.Drawing.Color.Empty;
			this.wpgSelectDS.SelectTextBackColor = System.Drawing.Color.Empty;
			this.wpgSelectDS.SelectTextColor = System.Drawing.Color.Empty;
			this.wpgSelectDS.Size = ((System.Drawing.Size)(resources.GetObject("wpgSelectDS.Size")));
			this.wpgSelectDS.SubTitle = resources.GetString("wpgSelectDS.SubTitle");
			this.wpgSelectDS.TabIndex = ((int)(resources.GetObject("wpgSelectDS.TabIndex")));
			this.wpgSelectDS.Text = resources.GetString("wpgSelectDS.Text");
			this.wpgSelectDS.Title = resources.GetString("wpgSelectDS.Title");
			this.wpgSelectDS.ToolTip = resources.GetString("wpgSelectDS.ToolTip");
			// 
			// btnImport
			// 
			this.btnImport.AccessibleDescription = ((string)(resources.GetObject("btnImport.AccessibleDescription")));
			this.btnImport.AccessibleName = ((string)(resources.GetObject("btnImport.AccessibleName")));
			this.btnImport.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnImport.Anchor")));
			this.btnImport.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnImport.BackgroundImage")));
			this.btnImport.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnImport.Dock")));
			this.btnImport.Enabled = ((bool)(resources.GetObject("btnImport.Enabled")));
			this.btnImport.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnImport.FlatStyle")));
			this.btnImport.Font = ((System.Drawing.Font)(resources.GetObject("btnImport.Font")));
			this.btnImport.Image = ((System.Drawing.Image)(resources.GetObject("btnImport.Image")));
			this.btnImport.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnImport.ImageAlign")));
			this.btnImport.ImageIndex = ((int)(resources.GetObject("btnImport.ImageIndex")));
			this.btnImport.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnImport.ImeMode")));
			this.btnImport.Location = ((System.Drawing.Point)(resources.GetObject("btnImport.Location")));
			this.btnImport.Name = "btnImport";
			this.btnImport.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnImport.RightToLeft")));
			this.btnImport.Size = ((System.Drawing.Size)(resources.GetObject("btnImport.Size")));
			this.btnImport.TabIndex = ((int)(resources.GetObject("btnImport.TabIndex")));
			this.btnImport.Text = resources.GetString("btnImport.Text");
			this.btnImport.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnImport.TextAlign")));
			this.btnImport.Visible = ((bool)(resources.GetObject("btnImport.Visible")));
			this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
			// 
			// lvRemoteServers
			// 
			this.lvRemoteServers.AccessibleDescription = ((string)(resources.GetObject("lvRemoteServers.AccessibleDescription")));
			this.lvRemoteServers.AccessibleName = ((string)(resources.GetObject("lvRemoteServers.AccessibleName")));
			this.lvRemoteServers.Alignment = ((System.Windows.Forms.ListViewAlignment)(resources.GetObject("lvRemoteServers.Alignment")));
			this.lvRemoteServers.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lvRemoteServers.Anchor")));
			this.lvRemoteServers.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("lvRemoteServers.BackgroundImage")));
			this.lvRemoteServers.CheckBoxes = true;
			this.lvRemoteServers.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																							  this.colRSName,
																							  this.colUserName,
																							  this.colPWD,
																							  this.colRSDescription,
																							  this.colHost_URL});
			this.lvRemoteServers.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lvRemoteServers.Dock")));
			this.lvRemoteServers.Enabled = ((bool)(resources.GetObject("lvRemoteServers.Enabled")));
			this.lvRemoteServers.Font = ((System.Drawing.Font)(resources.GetObject("lvRemoteServers.Font")));
			this.lvRemoteServers.FullRowSelect = true;
			this.lvRemoteServers.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lvRemoteServers.ImeMode")));
			this.lvRemoteServers.LabelWrap = ((bool)(resources.GetObject("lvRemoteServers.LabelWrap")));
			this.lvRemoteServers.Location = ((System.Drawing.Point)(resources.GetObject("lvRemoteServers.Location")));
			this.lvRemoteServers.Name = "lvRemoteServers";
			this.lvRemoteServers.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lvRemoteServers.RightToLeft")));
			this.lvRemoteServers.Size = ((System.Drawing.Size)(resources.GetObject("lvRemoteServers.Size")));
			this.lvRemoteServers.TabIndex = ((int)(resources.GetObject("lvRemoteServers.TabIndex")));
			this.lvRemoteServers.Text = resources.GetString("lvRemoteServers.Text");
			this.lvRemoteServers.View = System.Windows.Forms.View.Details;
			this.lvRemoteServers.Visible = ((bool)(resources.GetObject("lvRemoteServers.Visible")));
			this.lvRemoteServers.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lvRemoteServers_ItemCheck);
			// 
			// colRSName
			// 
			this.colRSName.Text = resources.GetString("colRSName.Text");
			this.colRSName.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("colRSName.TextAlign")));
			this.colRSName.Width = ((int)(resources.GetObject("colRSName.Width")));
			// 
			// colUserName
			// 
			this.colUserName.Text = resources.GetString("colUserName.Text");
			this.colUserName.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("colUserName.TextAlign")));
			this.colUserName.Width = ((int)(resources.GetObject("colUserName.Width")));
			// 
			// colPWD
			// 
			this.colPWD.Text = resources.GetString("colPWD.Text");
			this.colPWD.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("colPWD.TextAlign")));
			this.colPWD.Width = ((int)(resources.GetObject("colPWD.Width")));
			// 
			// colRSDescription
			// 
			this.colRSDescription.Text = resources.GetString("colRSDescription.Text");
			this.colRSDescription.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("colRSDescription.TextAlign")));
			this.colRSDescription.Width = ((int)(resources.GetObject("colRSDescription.Width")));
			// 
			// colHost_URL
			// 
			this.colHost_URL.Text = resources.GetString("colHost_URL.Text");
			this.colHost_URL.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("colHost_URL.TextAlign")));
			this.colHost_URL.Width = ((int)(resources.GetObject("colHost_URL.Width")));
			// 
			// wpgSelectData
			// 
			this.wpgSelectData.AccessibleDescription = ((string)(resources.GetObject("wpgSelectData.AccessibleDescription")));
			this.wpgSelectData.AccessibleName = ((string)(resources.GetObject("wpgSelectData.AccessibleName")));
			this.wpgSelectData.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("wpgSelectData.Anchor")));
			this.wpgSelectData.AutoScroll = ((bool)(resources.GetObject("wpgSelectData.AutoScroll")));
			this.wpgSelectData.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("wpgSelectData.AutoScrollMargin")));
			this.wpgSelectData.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("wpgSelectData.AutoScrollMinSize")));
			this.wpgSelectData.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("wpgSelectData.BackgroundImage")));
			this.wpgSelectData.CaptionTitle = resources.GetString("wpgSelectData.CaptionTitle");
			this.wpgSelectData.Controls.Add(this.panel1);
			this.wpgSelectData.Controls.Add(this.chkEnterpriseUDCFields);
			this.wpgSelectData.Controls.Add(this.chkEntityRelationships);
			this.wpgSelectData.Controls.Add(this.chkRptGrps);
			this.wpgSelectData.Controls.Add(this.chkRAD);
			this.wpgSelectData.Controls.Add(this.chkUDC);
			this.wpgSelectData.Controls.Add(this.chkFolders);
			this.wpgSelectData.Controls.Add(this.chkSchedules);
			this.wpgSelectData.Controls.Add(this.chkInstances);
			this.wpgSelectData.Controls.Add(this.chkRptDefs);
			this.wpgSelectData.Controls.Add(this.chkEquivalencies);
			this.wpgSelectData.Controls.Add(this.chkFields);
			this.wpgSelectData.Controls.Add(this.chkEntities);
			this.wpgSelectData.Controls.Add(this.chkDS);
			this.wpgSelectData.Controls.Add(this.chkUserAccts);
			this.wpgSelectData.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("wpgSelectData.Dock")));
			this.wpgSelectData.Enabled = ((bool)(resources.GetObject("wpgSelectData.Enabled")));
			this.wpgSelectData.Font = ((System.Drawing.Font)(resources.GetObject("wpgSelectData.Font")));
			this.wpgSelectData.FullPage = false;
			this.wpgSelectData.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("wpgSelectData.ImeMode")));
			this.wpgSelectData.InactiveBackColor = System.Drawing.Color.Empty;
			this.wpgSelectData.InactiveTextBackColor = System.Drawing.Color.Empty;
			this.wpgSelectData.InactiveTextColor = System.Drawing.Color.Empty;
			this.wpgSelectData.Location = ((System.Drawing.Point)(resources.GetObject("wpgSelectData.Location")));
			this.wpgSelectData.Name = "wpgSelectData";
			this.wpgSelectData.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("wpgSelectData.RightToLeft")));
			this.wpgSelectData.SelectBackColor = System.Drawing.Color.Empty;
			this.wpgSelectData.Selected = false;
			this.wpgSelectData.SelectTextBackColor = System.Drawing.Color.Empty;
			this.wpgSelectData.SelectTextColor = System.Drawing.Color.Empty;
			this.wpgSelectData.Size = ((System.Drawing.Size)(resources.GetObject("wpgSelectData.Size")));
			this.wpgSelectData.SubTitle = resources.GetString("wpgSelectData.SubTitle");
			this.wpgSelectData.TabIndex = ((int)(resources.GetObject("wpgSelectData.TabIndex")));
			this.wpgSelectData.Text = resources.GetString("wpgSelectData.Text");
			this.wpgSelectData.Title = resources.GetString("wpgSelectData.Title");
			this.wpgSelectData.ToolTip = resources.GetString("wpgSelectData.ToolTip");
			// 
			// panel1
			// 
			this.panel1.AccessibleDescription = ((string)(resources.GetObject("panel1.AccessibleDescription")));
			this.panel1.AccessibleName = ((string)(resources.GetObject("panel1.AccessibleName")));
			this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panel1.Anchor")));
			this.panel1.AutoScroll = ((bool)(resources.GetObject("panel1.AutoScroll")));
			this.panel1.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panel1.AutoScrollMargin")));
			this.panel1.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panel1.AutoScrollMinSize")));
			this.panel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel1.BackgroundImage")));
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel1.Controls.Add(this.button2);
			this.panel1.Controls.Add(this.button1);
			this.panel1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panel1.Dock")));
			this.panel1.Enabled = ((bool)(resources.GetObject("panel1.Enabled")));
			this.panel1.Font = ((System.Drawing.Font)(resources.GetObject("panel1.Font")));
			this.panel1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panel1.ImeMode")));
			this.panel1.Location = ((System.Drawing.Point)(resources.GetObject("panel1.Location")));
			this.panel1.Name = "panel1";
			this.panel1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panel1.RightToLeft")));
			this.panel1.Size = ((System.Drawing.Size)(resources.GetObject("panel1.Size")));
			this.panel1.TabIndex = ((int)(resources.GetObject("panel1.TabIndex")));
			this.panel1.Text = resources.GetString("panel1.Text");
			this.panel1.Visible = ((bool)(resources.GetObject("panel1.Visible")));
			// 
			// button2
			// 
			this.button2.AccessibleDescription = ((string)(resources.GetObject("button2.AccessibleDescription")));
			this.button2.AccessibleName = ((string)(resources.GetObject("button2.AccessibleName")));
			this.button2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("button2.Anchor")));
			this.button2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button2.BackgroundImage")));
			this.button2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("button2.Dock")));
			this.button2.Enabled = ((bool)(resources.GetObject("button2.Enabled")));
			this.button2.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("button2.FlatStyle")));
			this.button2.Font = ((System.Drawing.Font)(resources.GetObject("button2.Font")));
			this.button2.Image = ((System.Drawing.Image)(resources.GetObject("button2.Image")));
			this.button2.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("button2.ImageAlign")));
			this.button2.ImageIndex = ((int)(resources.GetObject("button2.ImageIndex")));
			this.button2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("button2.ImeMode")));
			this.button2.Location = ((System.Drawing.Point)(resources.GetObject("button2.Location")));
			this.button2.Name = "button2";
			this.button2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("button2.RightToLeft")));
			this.button2.Size = ((System.Drawing.Size)(resources.GetObject("button2.Size")));
			this.button2.TabIndex = ((int)(resources.GetObject("button2.TabIndex")));
			this.button2.Text = resources.GetString("button2.Text");
			this.button2.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("button2.TextAlign")));
			this.button2.Visible = ((bool)(resources.GetObject("button2.Visible")));
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// button1
			// 
			this.button1.AccessibleDescription = ((string)(resources.GetObject("button1.AccessibleDescription")));
			this.button1.AccessibleName = ((string)(resources.GetObject("button1.AccessibleName")));
			this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("button1.Anchor")));
			this.button1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button1.BackgroundImage")));
			this.button1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("button1.Dock")));
			this.button1.Enabled = ((bool)(resources.GetObject("button1.Enabled")));
			this.button1.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("button1.FlatStyle")));
			this.button1.Font = ((System.Drawing.Font)(resources.GetObject("button1.Font")));
			this.button1.Image = ((System.Drawing.Image)(resources.GetObject("button1.Image")));
			this.button1.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("button1.ImageAlign")));
			this.button1.ImageIndex = ((int)(resources.GetObject("button1.ImageIndex")));
			this.button1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("button1.ImeMode")));
			this.button1.Location = ((System.Drawing.Point)(resources.GetObject("button1.Location")));
			this.button1.Name = "button1";
			this.button1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("button1.RightToLeft")));
			this.button1.Size = ((System.Drawing.Size)(resources.GetObject("button1.Size")));
			this.button1.TabIndex = ((int)(resources.GetObject("button1.TabIndex")));
			this.button1.Text = resources.GetString("button1.Text");
			this.button1.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("button1.TextAlign")));
			this.button1.Visible = ((bool)(resources.GetObject("button1.Visible")));
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// chkEnterpriseUDCFields
			// 
			this.chkEnterpriseUDCFields.AccessibleDescription = ((string)(resources.GetObject("chkEnterpriseUDCFields.AccessibleDescription")));
			this.chkEnterpriseUDCFields.AccessibleName = ((string)(resources.GetObject("chkEnterpriseUDCFields.AccessibleName")));
			this.chkEnterpriseUDCFields.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkEnterpriseUDCFields.Anchor")));
			this.chkEnterpriseUDCFields.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkEnterpriseUDCFields.Appearance")));
			this.chkEnterpriseUDCFields.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkEnterpriseUDCFields.BackgroundImage")));
			this.chkEnterpriseUDCFields.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkEnterpriseUDCFields.CheckAlign")));
			this.chkEnterpriseUDCFields.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkEnterpriseUDCFields.Dock")));
			this.chkEnterpriseUDCFields.Enabled = ((bool)(resources.GetObject("chkEnterpriseUDCFields.Enabled")));
			this.chkEnterpriseUDCFields.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkEnterpriseUDCFields.FlatStyle")));
			this.chkEnterpriseUDCFields.Font = ((System.Drawing.Font)(resources.GetObject("chkEnterpriseUDCFields.Font")));
			this.chkEnterpriseUDCFields.Image = ((System.Drawing.Image)(resources.GetObject("chkEnterpriseUDCFields.Image")));
			this.chkEnterpriseUDCFields.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkEnterpriseUDCFields.ImageAlign")));
			this.chkEnterpriseUDCFields.ImageIndex = ((int)(resources.GetObject("chkEnterpriseUDCFields.ImageIndex")));
			this.chkEnterpriseUDCFields.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkEnterpriseUDCFields.ImeMode")));
			this.chkEnterpriseUDCFields.Location = ((System.Drawing.Point)(resources.GetObject("chkEnterpriseUDCFields.Location")));
			this.chkEnterpriseUDCFields.Name = "chkEnterpriseUDCFields";
			this.chkEnterpriseUDCFields.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkEnterpriseUDCFields.RightToLeft")));
			this.chkEnterpriseUDCFields.Size = ((System.Drawing.Size)(resources.GetObject("chkEnterpriseUDCFields.Size")));
			this.chkEnterpriseUDCFields.TabIndex = ((int)(resources.GetObject("chkEnterpriseUDCFields.TabIndex")));
			this.chkEnterpriseUDCFields.Text = resources.GetString("chkEnterpriseUDCFields.Text");
			this.chkEnterpriseUDCFields.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkEnterpriseUDCFields.TextAlign")));
			this.chkEnterpriseUDCFields.Visible = ((bool)(resources.GetObject("chkEnterpriseUDCFields.Visible")));
			this.chkEnterpriseUDCFields.CheckedChanged += new System.EventHandler(this.chkEnterpriseUDCFields_CheckedChanged);
			// 
			// chkEntityRelationships
			// 
			this.chkEntityRelationships.AccessibleDescription = ((string)(resources.GetObject("chkEntityRelationships.AccessibleDescription")));
			this.chkEntityRelationships.AccessibleName = ((string)(resources.GetObject("chkEntityRelationships.AccessibleName")));
			this.chkEntityRelationships.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkEntityRelationships.Anchor")));
			this.chkEntityRelationships.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkEntityRelationships.Appearance")));
			this.chkEntityRelationships.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkEntityRelationships.BackgroundImage")));
			this.chkEntityRelationships.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkEntityRelationships.CheckAlign")));
			this.chkEntityRelationships.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkEntityRelationships.Dock")));
			this.chkEntityRelationships.Enabled = ((bool)(resources.GetObject("chkEntityRelationships.Enabled")));
			this.chkEntityRelationships.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkEntityRelationships.FlatStyle")));
			this.chkEntityRelationships.Font = ((System.Drawing.Font)(resources.GetObject("chkEntityRelationships.Font")));
			this.chkEntityRelationships.Image = ((System.Drawing.Image)(resources.GetObject("chkEntityRelationships.Image")));
			this.chkEntityRelationships.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkEntityRelationships.ImageAlign")));
			this.chkEntityRelationships.ImageIndex = ((int)(resources.GetObject("chkEntityRelationships.ImageIndex")));
			this.chkEntityRelationships.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkEntityRelationships.ImeMode")));
			this.chkEntityRelationships.Location = ((System.Drawing.Point)(resources.GetObject("chkEntityRelationships.Location")));
			this.chkEntityRelationships.Name = "chkEntityRelationships";
			this.chkEntityRelationships.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkEntityRelationships.RightToLeft")));
			this.chkEntityRelationships.Size = ((System.Drawing.Size)(resources.GetObject("chkEntityRelationships.Size")));
			this.chkEntityRelationships.TabIndex = ((int)(resources.GetObject("chkEntityRelationships.TabIndex")));
			this.chkEntityRelationships.Text = resources.GetString("chkEntityRelationships.Text");
			this.chkEntityRelationships.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkEntityRelationships.TextAlign")));
			this.chkEntityRelationships.Visible = ((bool)(resources.GetObject("chkEntityRelationships.Visible")));
			this.chkEntityRelationships.CheckedChanged += new System.EventHandler(this.chkEntityRelationships_CheckedChanged);
			// 
			// chkRptGrps
			// 
			this.chkRptGrps.AccessibleDescription = ((string)(resources.GetObject("chkRptGrps.AccessibleDescription")));
			this.chkRptGrps.AccessibleName = ((string)(resources.GetObject("chkRptGrps.AccessibleName")));
			this.chkRptGrps.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkRptGrps.Anchor")));
			this.chkRptGrps.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkRptGrps.Appearance")));
			this.chkRptGrps.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkRptGrps.BackgroundImage")));
			this.chkRptGrps.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkRptGrps.CheckAlign")));
			this.chkRptGrps.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkRptGrps.Dock")));
			this.chkRptGrps.Enabled = ((bool)(resources.GetObject("chkRptGrps.Enabled")));
			this.chkRptGrps.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkRptGrps.FlatStyle")));
			this.chkRptGrps.Font = ((System.Drawing.Font)(resources.GetObject("chkRptGrps.Font")));
			this.chkRptGrps.Image = ((System.Drawing.Image)(resources.GetObject("chkRptGrps.Image")));
			this.chkRptGrps.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkRptGrps.ImageAlign")));
			this.chkRptGrps.ImageIndex = ((int)(resources.GetObject("chkRptGrps.ImageIndex")));
			this.chkRptGrps.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkRptGrps.ImeMode")));
			this.chkRptGrps.Location = ((System.Drawing.Point)(resources.GetObject("chkRptGrps.Location")));
			this.chkRptGrps.Name = "chkRptGrps";
			this.chkRptGrps.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkRptGrps.RightToLeft")));
			this.chkRptGrps.Size = ((System.Drawing.Size)(resources.GetObject("chkRptGrps.Size")));
			this.chkRptGrps.TabIndex = ((int)(resources.GetObject("chkRptGrps.TabIndex")));
			this.chkRptGrps.Text = resources.GetString("chkRptGrps.Text");
			this.chkRptGrps.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkRptGrps.TextAlign")));
			this.chkRptGrps.Visible = ((bool)(resources.GetObject("chkRptGrps.Visible")));
			this.chkRptGrps.CheckedChanged += new System.EventHandler(this.chkRptGrps_CheckedChanged);
			// 
			// chkRAD
			// 
			this.chkRAD.AccessibleDescription = ((string)(resources.GetObject("chkRAD.AccessibleDescription")));
			this.chkRAD.AccessibleName = ((string)(resources.GetObject("chkRAD.AccessibleName")));
			this.chkRAD.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkRAD.Anchor")));
			this.chkRAD.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkRAD.Appearance")));
			this.chkRAD.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkRAD.BackgroundImage")));
			this.chkRAD.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkRAD.CheckAlign")));
			this.chkRAD.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkRAD.Dock")));
			this.chkRAD.Enabled = ((bool)(resources.GetObject("chkRAD.Enabled")));
			this.chkRAD.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkRAD.FlatStyle")));
			this.chkRAD.Font = ((System.Drawing.Font)(resources.GetObject("chkRAD.Font")));
			this.chkRAD.Image = ((System.Drawing.Image)(resources.GetObject("chkRAD.Image")));
			this.chkRAD.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkRAD.ImageAlign")));
			this.chkRAD.ImageIndex = ((int)(resources.GetObject("chkRAD.ImageIndex")));
			this.chkRAD.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkRAD.ImeMode")));
			this.chkRAD.Location = ((System.Drawing.Point)(resources.GetObject("chkRAD.Location")));
			this.chkRAD.Name = "chkRAD";
			this.chkRAD.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkRAD.RightToLeft")));
			this.chkRAD.Size = ((System.Drawing.Size)(resources.GetObject("chkRAD.Size")));
			this.chkRAD.TabIndex = ((int)(resources.GetObject("chkRAD.TabIndex")));
			this.chkRAD.Text = resources.GetString("chkRAD.Text");
			this.chkRAD.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkRAD.TextAlign")));
			this.chkRAD.Visible = ((bool)(resources.GetObject("chkRAD.Visible")));
			this.chkRAD.CheckedChanged += new System.EventHandler(this.chkRAD_CheckedChanged);
			// 
			// chkUDC
			// 
			this.chkUDC.AccessibleDescription = ((string)(resources.GetObject("chkUDC.AccessibleDescription")));
			this.chkUDC.AccessibleName = ((string)(resources.GetObject("chkUDC.AccessibleName")));
			this.chkUDC.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkUDC.Anchor")));
			this.chkUDC.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkUDC.Appearance")));
			this.chkUDC.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkUDC.BackgroundImage")));
			this.chkUDC.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkUDC.CheckAlign")));
			this.chkUDC.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkUDC.Dock")));
			this.chkUDC.Enabled = ((bool)(resources.GetObject("chkUDC.Enabled")));
			this.chkUDC.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkUDC.FlatStyle")));
			this.chkUDC.Font = ((System.Drawing.Font)(resources.GetObject("chkUDC.Font")));
			this.chkUDC.Image = ((System.Drawing.Image)(resources.GetObject("chkUDC.Image")));
			this.chkUDC.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkUDC.ImageAlign")));
			this.chkUDC.ImageIndex = ((int)(resources.GetObject("chkUDC.ImageIndex")));
			this.chkUDC.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkUDC.ImeMode")));
			this.chkUDC.Location = ((System.Drawing.Point)(resources.GetObject("chkUDC.Location")));
			this.chkUDC.Name = "chkUDC";
			this.chkUDC.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkUDC.RightToLeft")));
			this.chkUDC.Size = ((System.Drawing.Size)(resources.GetObject("chkUDC.Size")));
			this.chkUDC.TabIndex = ((int)(resources.GetObject("chkUDC.TabIndex")));
			this.chkUDC.Text = resources.GetString("chkUDC.Text");
			this.chkUDC.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkUDC.TextAlign")));
			this.chkUDC.Visible = ((bool)(resources.GetObject("chkUDC.Visible")));
			this.chkUDC.CheckedChanged += new System.EventHandler(this.chkUDC_CheckedChanged);
			// 
			// chkFolders
			// 
			this.chkFolders.AccessibleDescription = ((string)(resources.GetObject("chkFolders.AccessibleDescription")));
			this.chkFolders.AccessibleName = ((string)(resources.GetObject("chkFolders.AccessibleName")));
			this.chkFolders.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkFolders.Anchor")));
			this.chkFolders.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkFolders.Appearance")));
			this.chkFolders.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkFolders.BackgroundImage")));
			this.chkFolders.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkFolders.CheckAlign")));
			this.chkFolders.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkFolders.Dock")));
			this.chkFolders.Enabled = ((bool)(resources.GetObject("chkFolders.Enabled")));
			this.chkFolders.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkFolders.FlatStyle")));
			this.chkFolders.Font = ((System.Drawing.Font)(resources.GetObject("chkFolders.Font")));
			this.chkFolders.Image = ((System.Drawing.Image)(resources.GetObject("chkFolders.Image")));
			this.chkFolders.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkFolders.ImageAlign")));
			this.chkFolders.ImageIndex = ((int)(resources.GetObject("chkFolders.ImageIndex")));
			this.chkFolders.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkFolders.ImeMode")));
			this.chkFolders.Location = ((System.Drawing.Point)(resources.GetObject("chkFolders.Location")));
			this.chkFolders.Name = "chkFolders";
			this.chkFolders.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkFolders.RightToLeft")));
			this.chkFolders.Size = ((System.Drawing.Size)(resources.GetObject("chkFolders.Size")));
			this.chkFolders.TabIndex = ((int)(resources.GetObject("chkFolders.TabIndex")));
			this.chkFolders.Text = resources.GetString("chkFolders.Text");
			this.chkFolders.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkFolders.TextAlign")));
			this.chkFolders.Visible = ((bool)(resources.GetObject("chkFolders.Visible")));
			this.chkFolders.CheckedChanged += new System.EventHandler(this.chkFolders_CheckedChanged);
			// 
			// chkSchedules
			// 
			this.chkSchedules.AccessibleDescription = ((string)(resources.GetObject("chkSchedules.AccessibleDescription")));
			this.chkSchedules.AccessibleName = ((string)(resources.GetObject("chkSchedules.AccessibleName")));
			this.chkSchedules.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkSchedules.Anchor")));
			this.chkSchedules.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkSchedules.Appearance")));
			this.chkSchedules.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkSchedules.BackgroundImage")));
			this.chkSchedules.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkSchedules.CheckAlign")));
			this.chkSchedules.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkSchedules.Dock")));
			this.chkSchedules.Enabled = ((bool)(resources.GetObject("chkSchedules.Enabled")));
			this.chkSchedules.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkSchedules.FlatStyle")));
			this.chkSchedules.Font = ((System.Drawing.Font)(resources.GetObject("chkSchedules.Font")));
			this.chkSchedules.Image = ((System.Drawing.Image)(resources.GetObject("chkSchedules.Image")));
			this.chkSchedules.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkSchedules.ImageAlign")));
			this.chkSchedules.ImageIndex = ((int)(resources.GetObject("chkSchedules.ImageIndex")));
			this.chkSchedules.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkSchedules.ImeMode")));
			this.chkSchedules.Location = ((System.Drawing.Point)(resources.GetObject("chkSchedules.Location")));
			this.chkSchedules.Name = "chkSchedules";
			this.chkSchedules.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkSchedules.RightToLeft")));
			this.chkSchedules.Size = ((System.Drawing.Size)(resources.GetObject("chkSchedules.Size")));
			this.chkSchedules.TabIndex = ((int)(resources.GetObject("chkSchedules.TabIndex")));
			this.chkSchedules.Text = resources.GetString("chkSchedules.Text");
			this.chkSchedules.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkSchedules.TextAlign")));
			this.chkSchedules.Visible = ((bool)(resources.GetObject("chkSchedules.Visible")));
			this.chkSchedules.CheckedChanged += new System.EventHandler(this.chkSchedules_CheckedChanged);
			// 
			// chkInstances
			// 
			this.chkInstances.AccessibleDescription = ((string)(resources.GetObject("chkInstances.AccessibleDescription")));
			this.chkInstances.AccessibleName = ((string)(resources.GetObject("chkInstances.AccessibleName")));
			this.chkInstances.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkInstances.Anchor")));
			this.chkInstances.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkInstances.Appearance")));
			this.chkInstances.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkInstances.BackgroundImage")));
			this.chkInstances.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkInstances.CheckAlign")));
			this.chkInstances.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkInstances.Dock")));
			this.chkInstances.Enabled = ((bool)(resources.GetObject("chkInstances.Enabled")));
			this.chkInstances.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkInstances.FlatStyle")));
			this.chkInstances.Font = ((System.Drawing.Font)(resources.GetObject("chkInstances.Font")));
			this.chkInstances.Image = ((System.Drawing.Image)(resources.GetObject("chkInstances.Image")));
			this.chkInstances.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkInstances.ImageAlign")));
			this.chkInstances.ImageIndex = ((int)(resources.GetObject("chkInstances.ImageIndex")));
			this.chkInstances.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkInstances.ImeMode")));
			this.chkInstances.Location = ((System.Drawing.Point)(resources.GetObject("chkInstances.Location")));
			this.chkInstances.Name = "chkInstances";
			this.chkInstances.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkInstances.RightToLeft")));
			this.chkInstances.Size = ((System.Drawing.Size)(resources.GetObject("chkInstances.Size")));
			this.chkInstances.TabIndex = ((int)(resources.GetObject("chkInstances.TabIndex")));
			this.chkInstances.Text = resources.GetString("chkInstances.Text");
			this.chkInstances.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkInstances.TextAlign")));
			this.chkInstances.Visible = ((bool)(resources.GetObject("chkInstances.Visible")));
			this.chkInstances.CheckedChanged += new System.EventHandler(this.chkInstances_CheckedChanged);
			// 
			// chkRptDefs
			// 
			this.chkRptDefs.AccessibleDescription = ((string)(resources.GetObject("chkRptDefs.AccessibleDescription")));
			this.chkRptDefs.AccessibleName = ((string)(resources.GetObject("chkRptDefs.AccessibleName")));
			this.chkRptDefs.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkRptDefs.Anchor")));
			this.chkRptDefs.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkRptDefs.Appearance")));
			this.chkRptDefs.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkRptDefs.BackgroundImage")));
			this.chkRptDefs.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkRptDefs.CheckAlign")));
			this.chkRptDefs.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkRptDefs.Dock")));
			this.chkRptDefs.Enabled = ((bool)(resources.GetObject("chkRptDefs.Enabled")));
			this.chkRptDefs.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkRptDefs.FlatStyle")));
			this.chkRptDefs.Font = ((System.Drawing.Font)(resources.GetObject("chkRptDefs.Font")));
			this.chkRptDefs.Image = ((System.Drawing.Image)(resources.GetObject("chkRptDefs.Image")));
			this.chkRptDefs.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkRptDefs.ImageAlign")));
			this.chkRptDefs.ImageIndex = ((int)(resources.GetObject("chkRptDefs.ImageIndex")));
			this.chkRptDefs.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkRptDefs.ImeMode")));
			this.chkRptDefs.Location = ((System.Drawing.Point)(resources.GetObject("chkRptDefs.Location")));
			this.chkRptDefs.Name = "chkRptDefs";
			this.chkRptDefs.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkRptDefs.RightToLeft")));
			this.chkRptDefs.Size = ((System.Drawing.Size)(resources.GetObject("chkRptDefs.Size")));
			this.chkRptDefs.TabIndex = ((int)(resources.GetObject("chkRptDefs.TabIndex")));
			this.chkRptDefs.Text = resources.GetString("chkRptDefs.Text");
			this.chkRptDefs.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkRptDefs.TextAlign")));
			this.chkRptDefs.Visible = ((bool)(resources.GetObject("chkRptDefs.Visible")));
			this.chkRptDefs.CheckedChanged += new System.EventHandler(this.chkRptDefs_CheckedChanged);
			// 
			// chkEquivalencies
			// 
			this.chkEquivalencies.AccessibleDescription = ((string)(resources.GetObject("chkEquivalencies.AccessibleDescription")));
			this.chkEquivalencies.AccessibleName = ((string)(resources.GetObject("chkEquivalencies.AccessibleName")));
			this.chkEquivalencies.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkEquivalencies.Anchor")));
			this.chkEquivalencies.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkEquivalencies.Appearance")));
			this.chkEquivalencies.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkEquivalencies.BackgroundImage")));
			this.chkEquivalencies.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkEquivalencies.CheckAlign")));
			this.chkEquivalencies.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkEquivalencies.Dock")));
			this.chkEquivalencies.Enabled = ((bool)(resources.GetObject("chkEquivalencies.Enabled")));
			this.chkEquivalencies.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkEquivalencies.FlatStyle")));
			this.chkEquivalencies.Font = ((System.Drawing.Font)(resources.GetObject("chkEquivalencies.Font")));
			this.chkEquivalencies.Image = ((System.Drawing.Image)(resources.GetObject("chkEquivalencies.Image")));
			this.chkEquivalencies.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkEquivalencies.ImageAlign")));
			this.chkEquivalencies.ImageIndex = ((int)(resources.GetObject("chkEquivalencies.ImageIndex")));
			this.chkEquivalencies.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkEquivalencies.ImeMode")));
			this.chkEquivalencies.Location = ((System.Drawing.Point)(resources.GetObject("chkEquivalencies.Location")));
			this.chkEquivalencies.Name = "chkEquivalencies";
			this.chkEquivalencies.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkEquivalencies.RightToLeft")));
			this.chkEquivalencies.Size = ((System.Drawing.Size)(resources.GetObject("chkEquivalencies.Size")));
			this.chkEquivalencies.TabIndex = ((int)(resources.GetObject("chkEquivalencies.TabIndex")));
			this.chkEquivalencies.Text = resources.GetString("chkEquivalencies.Text");
			this.chkEquivalencies.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkEquivalencies.TextAlign")));
			this.chkEquivalencies.Visible = ((bool)(resources.GetObject("chkEquivalencies.Visible")));
			this.chkEquivalencies.CheckedChanged += new System.EventHandler(this.chkEquivalencies_CheckedChanged);
			// 
			// chkFields
			// 
			this.chkFields.AccessibleDescription = ((string)(resources.GetObject("chkFields.AccessibleDescription")));
			this.chkFields.AccessibleName = ((string)(resources.GetObject("chkFields.AccessibleName")));
			this.chkFields.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkFields.Anchor")));
			this.chkFields.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkFields.Appearance")));
			this.chkFields.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkFields.BackgroundImage")));
			this.chkFields.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkFields.CheckAlign")));
			this.chkFields.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkFields.Dock")));
			this.chkFields.Enabled = ((bool)(resources.GetObject("chkFields.Enabled")));
			this.chkFields.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkFields.FlatStyle")));
			this.chkFields.Font = ((System.Drawing.Font)(resources.GetObject("chkFields.Font")));
			this.chkFields.Image = ((System.Drawing.Image)(resources.GetObject("chkFields.Image")));
			this.chkFields.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkFields.ImageAlign")));
			this.chkFields.ImageIndex = ((int)(resources.GetObject("chkFields.ImageIndex")));
			this.chkFields.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkFields.ImeMode")));
			this.chkFields.Location = ((System.Drawing.Point)(resources.GetObject("chkFields.Location")));
			this.chkFields.Name = "chkFields";
			this.chkFields.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkFields.RightToLeft")));
			this.chkFields.Size = ((System.Drawing.Size)(resources.GetObject("chkFields.Size")));
			this.chkFields.TabIndex = ((int)(resources.GetObject("chkFields.TabIndex")));
			this.chkFields.Text = resources.GetString("chkFields.Text");
			this.chkFields.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkFields.TextAlign")));
			this.chkFields.Visible = ((bool)(resources.GetObject("chkFields.Visible")));
			this.chkFields.CheckedChanged += new System.EventHandler(this.chkFields_CheckedChanged);
			// 
			// chkEntities
			// 
			this.chkEntities.AccessibleDescription = ((string)(resources.GetObject("chkEntities.AccessibleDescription")));
			this.chkEntities.AccessibleName = ((string)(resources.GetObject("chkEntities.AccessibleName")));
			this.chkEntities.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkEntities.Anchor")));
			this.chkEntities.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkEntities.Appearance")));
			this.chkEntities.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkEntities.BackgroundImage")));
			this.chkEntities.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkEntities.CheckAlign")));
			this.chkEntities.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkEntities.Dock")));
			this.chkEntities.Enabled = ((bool)(resources.GetObject("chkEntities.Enabled")));
			this.chkEntities.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkEntities.FlatStyle")));
			this.chkEntities.Font = ((System.Drawing.Font)(resources.GetObject("chkEntities.Font")));
			this.chkEntities.Image = ((System.Drawing.Image)(resources.GetObject("chkEntities.Image")));
			this.chkEntities.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkEntities.ImageAlign")));
			this.chkEntities.ImageIndex = ((int)(resources.GetObject("chkEntities.ImageIndex")));
			this.chkEntities.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkEntities.ImeMode")));
			this.chkEntities.Location = ((System.Drawing.Point)(resources.GetObject("chkEntities.Location")));
			this.chkEntities.Name = "chkEntities";
			this.chkEntities.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkEntities.RightToLeft")));
			this.chkEntities.Size = ((System.Drawing.Size)(resources.GetObject("chkEntities.Size")));
			this.chkEntities.TabIndex = ((int)(resources.GetObject("chkEntities.TabIndex")));
			this.chkEntities.Text = resources.GetString("chkEntities.Text");
			this.chkEntities.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkEntities.TextAlign")));
			this.chkEntities.Visible = ((bool)(resources.GetObject("chkEntities.Visible")));
			this.chkEntities.CheckedChanged += new System.EventHandler(this.chkEntities_CheckedChanged);
			// 
			// chkDS
			// 
			this.chkDS.AccessibleDescription = ((string)(resources.GetObject("chkDS.AccessibleDescription")));
			this.chkDS.AccessibleName = ((string)(resources.GetObject("chkDS.AccessibleName")));
			this.chkDS.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkDS.Anchor")));
			this.chkDS.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkDS.Appearance")));
			this.chkDS.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkDS.BackgroundImage")));
			this.chkDS.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkDS.CheckAlign")));
			this.chkDS.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkDS.Dock")));
			this.chkDS.Enabled = ((bool)(resources.GetObject("chkDS.Enabled")));
			this.chkDS.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkDS.FlatStyle")));
			this.chkDS.Font = ((System.Drawing.Font)(resources.GetObject("chkDS.Font")));
			this.chkDS.Image = ((System.Drawing.Image)(resources.GetObject("chkDS.Image")));
			this.chkDS.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkDS.ImageAlign")));
			this.chkDS.ImageIndex = ((int)(resources.GetObject("chkDS.ImageIndex")));
			this.chkDS.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkDS.ImeMode")));
			this.chkDS.Location = ((System.Drawing.Point)(resources.GetObject("chkDS.Location")));
			this.chkDS.Name = "chkDS";
			this.chkDS.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkDS.RightToLeft")));
			this.chkDS.Size = ((System.Drawing.Size)(resources.GetObject("chkDS.Size")));
			this.chkDS.TabIndex = ((int)(resources.GetObject("chkDS.TabIndex")));
			this.chkDS.Text = resources.GetString("chkDS.Text");
			this.chkDS.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkDS.TextAlign")));
			this.chkDS.Visible = ((bool)(resources.GetObject("chkDS.Visible")));
			this.chkDS.CheckedChanged += new System.EventHandler(this.chkDS_CheckedChanged);
			// 
			// chkUserAccts
			// 
			this.chkUserAccts.AccessibleDescription = ((string)(resources.GetObject("chkUserAccts.AccessibleDescription")));
			this.chkUserAccts.AccessibleName = ((string)(resources.GetObject("chkUserAccts.AccessibleName")));
			this.chkUserAccts.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkUserAccts.Anchor")));
			this.chkUserAccts.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkUserAccts.Appearance")));
			this.chkUserAccts.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkUserAccts.BackgroundImage")));
			this.chkUserAccts.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkUserAccts.CheckAlign")));
			this.chkUserAccts.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkUserAccts.Dock")));
			this.chkUserAccts.Enabled = ((bool)(resources.GetObject("chkUserAccts.Enabled")));
			this.chkUserAccts.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkUserAccts.FlatStyle")));
			this.chkUserAccts.Font = ((System.Drawing.Font)(resources.GetObject("chkUserAccts.Font")));
			this.chkUserAccts.Image = ((System.Drawing.Image)(resources.GetObject("chkUserAccts.Image")));
			this.chkUserAccts.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkUserAccts.ImageAlign")));
			this.chkUserAccts.ImageIndex = ((int)(resources.GetObject("chkUserAccts.ImageIndex")));
			this.chkUserAccts.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkUserAccts.ImeMode")));
			this.chkUserAccts.Location = ((System.Drawing.Point)(resources.GetObject("chkUserAccts.Location")));
			this.chkUserAccts.Name = "chkUserAccts";
			this.chkUserAccts.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkUserAccts.RightToLeft")));
			this.chkUserAccts.Size = ((System.Drawing.Size)(resources.GetObject("chkUserAccts.Size")));
			this.chkUserAccts.TabIndex = ((int)(resources.GetObject("chkUserAccts.TabIndex")));
			this.chkUserAccts.Text = resources.GetString("chkUserAccts.Text");
			this.chkUserAccts.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkUserAccts.TextAlign")));
			this.chkUserAccts.Visible = ((bool)(resources.GetObject("chkUserAccts.Visible")));
			this.chkUserAccts.CheckedChanged += new System.EventHandler(this.chkUserAccts_CheckedChanged);
			// 
			// wpgFileLocation
			// 
			this.wpgFileLocation.AccessibleDescription = ((string)(resources.GetObject("wpgFileLocation.AccessibleDescription")));
			this.wpgFileLocation.AccessibleName = ((string)(resources.GetObject("wpgFileLocation.AccessibleName")));
			this.wpgFileLocation.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("wpgFileLocation.Anchor")));
			this.wpgFileLocation.AutoScroll = ((bool)(resources.GetObject("wpgFileLocation.AutoScroll")));
			this.wpgFileLocation.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("wpgFileLocation.AutoScrollMargin")));
			this.wpgFileLocation.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("wpgFileLocation.AutoScrollMinSize")));
			this.wpgFileLocation.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("wpgFileLocation.BackgroundImage")));
			this.wpgFileLocation.CaptionTitle = resources.GetString("wpgFileLocation.CaptionTitle");
			this.wpgFileLocation.Controls.Add(this.txtFileName);
			this.wpgFileLocation.Controls.Add(this.btnFolder);
			this.wpgFileLocation.Controls.Add(this.label1);
			this.wpgFileLocation.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("wpgFileLocation.Dock")));
			this.wpgFileLocation.Enabled = ((bool)(resources.GetObject("wpgFileLocation.Enabled")));
			this.wpgFileLocation.Font = ((System.Drawing.Font)(resources.GetObject("wpgFileLocation.Font")));
			this.wpgFileLocation.FullPage = false;
			this.wpgFileLocation.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("wpgFileLocation.ImeMode")));
			this.wpgFileLocation.InactiveBackColor = System.Drawing.Color.Empty;
			this.wpgFileLocation.InactiveTextBackColor = System.Drawing.Color.Empty;
			this.wpgFileLocation.InactiveTextColor = System.Drawing.Color.Empty;
			this.wpgFileLocation.Location = ((System.Drawing.Point)(resources.GetObject("wpgFileLocation.Location")));
			this.wpgFileLocation.Name = "wpgFileLocation";
			this.wpgFileLocation.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("wpgFileLocation.RightToLeft")));
			this.wpgFileLocation.SelectBackColor = System.Drawing.Color.Empty;
			this.wpgFileLocation.Selected = false;
			this.wpgFileLocation.SelectTextBackColor = System.Drawing.Color.Empty;
			this.wpgFileLocation.SelectTextColor = System.Drawing.Color.Empty;
			this.wpgFileLocation.Size = ((System.Drawing.Size)(resources.GetObject("wpgFileLocation.Size")));
			this.wpgFileLocation.SubTitle = resources.GetString("wpgFileLocation.SubTitle");
			this.wpgFileLocation.TabIndex = ((int)(resources.GetObject("wpgFileLocation.TabIndex")));
			this.wpgFileLocation.Text = resources.GetString("wpgFileLocation.Text");
			this.wpgFileLocation.Title = resources.GetString("wpgFileLocation.Title");
			this.wpgFileLocation.ToolTip = resources.GetString("wpgFileLocation.ToolTip");
			// 
			// txtFileName
			// 
			this.txtFileName.AccessibleDescription = ((string)(resources.GetObject("txtFileName.AccessibleDescription")));
			this.txtFileName.AccessibleName = ((string)(resources.GetObject("txtFileName.AccessibleName")));
			this.txtFileName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtFileName.Anchor")));
			this.txtFileName.AutoSize = ((bool)(resources.GetObject("txtFileName.AutoSize")));
			this.txtFileName.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtFileName.BackgroundImage")));
			this.txtFileName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtFileName.Dock")));
			this.txtFileName.Enabled = ((bool)(resources.GetObject("txtFileName.Enabled")));
			this.txtFileName.Font = ((System.Drawing.Font)(resources.GetObject("txtFileName.Font")));
			this.txtFileName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtFileName.ImeMode")));
			this.txtFileName.Location = ((System.Drawing.Point)(resources.GetObject("txtFileName.Location")));
			this.txtFileName.MaxLength = ((int)(resources.GetObject("txtFileName.MaxLength")));
			this.txtFileName.Multiline = ((bool)(resources.GetObject("txtFileName.Multiline")));
			this.txtFileName.Name = "txtFileName";
			this.txtFileName.PasswordChar = ((char)(resources.GetObject("txtFileName.PasswordChar")));
			this.txtFileName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtFileName.RightToLeft")));
			this.txtFileName.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtFileName.ScrollBars")));
			this.txtFileName.Size = ((System.Drawing.Size)(resources.GetObject("txtFileName.Size")));
			this.txtFileName.TabIndex = ((int)(resources.GetObject("txtFileName.TabIndex")));
			this.txtFileName.Text = resources.GetString("txtFileName.Text");
			this.txtFileName.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtFileName.TextAlign")));
			this.txtFileName.Visible = ((bool)(resources.GetObject("txtFileName.Visible")));
			this.txtFileName.WordWrap = ((bool)(resources.GetObject("txtFileName.WordWrap")));
			this.txtFileName.TextChanged += new System.EventHandler(this.txtFileName_TextChanged);
			// 
			// btnFolder
			// 
			this.btnFolder.AccessibleDescription = ((string)(resources.GetObject("btnFolder.AccessibleDescription")));
			this.btnFolder.AccessibleName = ((string)(resources.GetObject("btnFolder.AccessibleName")));
			this.btnFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnFolder.Anchor")));
			this.btnFolder.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnFolder.BackgroundImage")));
			this.btnFolder.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnFolder.Dock")));
			this.btnFolder.Enabled = ((bool)(resources.GetObject("btnFolder.Enabled")));
			this.btnFolder.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnFolder.FlatStyle")));
			this.btnFolder.Font = ((System.Drawing.Font)(resources.GetObject("btnFolder.Font")));
			this.btnFolder.Image = ((System.Drawing.Image)(resources.GetObject("btnFolder.Image")));
			this.btnFolder.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnFolder.ImageAlign")));
			this.btnFolder.ImageIndex = ((int)(resources.GetObject("btnFolder.ImageIndex")));
			this.btnFolder.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnFolder.ImeMode")));
			this.btnFolder.Location = ((System.Drawing.Point)(resources.GetObject("btnFolder.Location")));
			this.btnFolder.Name = "btnFolder";
			this.btnFolder.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnFolder.RightToLeft")));
			this.btnFolder.Size = ((System.Drawing.Size)(resources.GetObject("btnFolder.Size")));
			this.btnFolder.TabIndex = ((int)(resources.GetObject("btnFolder.TabIndex")));
			this.btnFolder.Text = resources.GetString("btnFolder.Text");
			this.btnFolder.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnFolder.TextAlign")));
			this.btnFolder.Visible = ((bool)(resources.GetObject("btnFolder.Visible")));
			this.btnFolder.Click += new System.EventHandler(this.btnFolder_Click);
			// 
			// label1
			// 
			this.label1.AccessibleDescription = ((string)(resources.GetObject("label1.AccessibleDescription")));
			this.label1.AccessibleName = ((string)(resources.GetObject("label1.AccessibleName")));
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label1.Anchor")));
			this.label1.AutoSize = ((bool)(resources.GetObject("label1.AutoSize")));
			this.label1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label1.Dock")));
			this.label1.Enabled = ((bool)(resources.GetObject("label1.Enabled")));
			this.label1.Font = ((System.Drawing.Font)(resources.GetObject("label1.Font")));
			this.label1.Image = ((System.Drawing.Image)(resources.GetObject("label1.Image")));
			this.label1.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label1.ImageAlign")));
			this.label1.ImageIndex = ((int)(resources.GetObject("label1.ImageIndex")));
			this.label1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label1.ImeMode")));
			this.label1.Location = ((System.Drawing.Point)(resources.GetObject("label1.Location")));
			this.label1.Name = "label1";
			this.label1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label1.RightToLeft")));
			this.label1.Size = ((System.Drawing.Size)(resources.GetObject("label1.Size")));
			this.label1.TabIndex = ((int)(resources.GetObject("label1.TabIndex")));
			this.label1.Text = resources.GetString("label1.Text");
			this.label1.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label1.TextAlign")));
			this.label1.Visible = ((bool)(resources.GetObject("label1.Visible")));
			// 
			// wpgFinish
			// 
			this.wpgFinish.AccessibleDescription = ((string)(resources.GetObject("wpgFinish.AccessibleDescription")));
			this.wpgFinish.AccessibleName = ((string)(resources.GetObject("wpgFinish.AccessibleName")));
			this.wpgFinish.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("wpgFinish.Anchor")));
			this.wpgFinish.AutoScroll = ((bool)(resources.GetObject("wpgFinish.AutoScroll")));
			this.wpgFinish.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("wpgFinish.AutoScrollMargin")));
			this.wpgFinish.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("wpgFinish.AutoScrollMinSize")));
			this.wpgFinish.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("wpgFinish.BackgroundImage")));
			this.wpgFinish.CaptionTitle = resources.GetString("wpgFinish.CaptionTitle");
			this.wpgFinish.Controls.Add(this.lblSubTitle);
			this.wpgFinish.Controls.Add(this.progBar);
			this.wpgFinish.Controls.Add(this.lblFinish);
			this.wpgFinish.Controls.Add(this.lblProcess);
			this.wpgFinish.Controls.Add(this.label3);
			this.wpgFinish.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("wpgFinish.Dock")));
			this.wpgFinish.Enabled = ((bool)(resources.GetObject("wpgFinish.Enabled")));
			this.wpgFinish.Font = ((System.Drawing.Font)(resources.GetObject("wpgFinish.Font")));
			this.wpgFinish.FullPage = false;
			this.wpgFinish.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("wpgFinish.ImeMode")));
			this.wpgFinish.InactiveBackColor = System.Drawing.Color.Empty;
			this.wpgFinish.InactiveTextBackColor = System.Drawing.Color.Empty;
			this.wpgFinish.InactiveTextColor = System.Drawing.Color.Empty;
			this.wpgFinish.Location = ((System.Drawing.Point)(resources.GetObject("wpgFinish.Location")));
			this.wpgFinish.Name = "wpgFinish";
			this.wpgFinish.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("wpgFinish.RightToLeft")));
			this.wpgFinish.SelectBackColor = System.Drawing.Color.Empty;
			this.wpgFinish.Selected = false;
			this.wpgFinish.SelectTextBackColor = System.Drawing.Color.Empty;
			this.wpgFinish.SelectTextColor = System.Drawing.Color.Empty;
			this.wpgFinish.Size = ((System.Drawing.Size)(resources.GetObject("wpgFinish.Size")));
			this.wpgFinish.SubTitle = resources.GetString("wpgFinish.SubTitle");
			this.wpgFinish.TabIndex = ((int)(resources.GetObject("wpgFinish.TabIndex")));
			this.wpgFinish.Text = resources.GetString("wpgFinish.Text");
			this.wpgFinish.Title = resources.GetString("wpgFinish.Title");
			this.wpgFinish.ToolTip = resources.GetString("wpgFinish.ToolTip");
			// 
			// lblSubTitle
			// 
			this.lblSubTitle.AccessibleDescription = ((string)(resources.GetObject("lblSubTitle.AccessibleDescription")));
			this.lblSubTitle.AccessibleName = ((string)(resources.GetObject("lblSubTitle.AccessibleName")));
			this.lblSubTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblSubTitle.Anchor")));
			this.lblSubTitle.AutoSize = ((bool)(resources.GetObject("lblSubTitle.AutoSize")));
			this.lblSubTitle.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblSubTitle.Dock")));
			this.lblSubTitle.Enabled = ((bool)(resources.GetObject("lblSubTitle.Enabled")));
			this.lblSubTitle.Font = ((System.Drawing.Font)(resources.GetObject("lblSubTitle.Font")));
			this.lblSubTitle.Image = ((System.Drawing.Image)(resources.GetObject("lblSubTitle.Image")));
			this.lblSubTitle.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblSubTitle.ImageAlign")));
			this.lblSubTitle.ImageIndex = ((int)(resources.GetObject("lblSubTitle.ImageIndex")));
			this.lblSubTitle.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblSubTitle.ImeMode")));
			this.lblSubTitle.Location = ((System.Drawing.Point)(resources.GetObject("lblSubTitle.Location")));
			this.lblSubTitle.Name = "lblSubTitle";
			this.lblSubTitle.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblSubTitle.RightToLeft")));
			this.lblSubTitle.Size = ((System.Drawing.Size)(resources.GetObject("lblSubTitle.Size")));
			this.lblSubTitle.TabIndex = ((int)(resources.GetObject("lblSubTitle.TabIndex")));
			this.lblSubTitle.Text = resources.GetString("lblSubTitle.Text");
			this.lblSubTitle.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblSubTitle.TextAlign")));
			this.lblSubTitle.Visible = ((bool)(resources.GetObject("lblSubTitle.Visible")));
			// 
			// progBar
			// 
			this.progBar.AccessibleDescription = ((string)(resources.GetObject("progBar.AccessibleDescription")));
			this.progBar.AccessibleName = ((string)(resources.GetObject("progBar.AccessibleName")));
			this.progBar.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("progBar.Anchor")));
			this.progBar.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("progBar.BackgroundImage")));
			this.progBar.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("progBar.Dock")));
			this.progBar.Enabled = ((bool)(resources.GetObject("progBar.Enabled")));
			this.progBar.Font = ((System.Drawing.Font)(resources.GetObject("progBar.Font")));
			this.progBar.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("progBar.ImeMode")));
			this.progBar.Location = ((System.Drawing.Point)(resources.GetObject("progBar.Location")));
			this.progBar.Name = "progBar";
			this.progBar.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("progBar.RightToLeft")));
			this.progBar.Size = ((System.Drawing.Size)(resources.GetObject("progBar.Size")));
			this.progBar.TabIndex = ((int)(resources.GetObject("progBar.TabIndex")));
			this.progBar.Text = resources.GetString("progBar.Text");
			this.progBar.Visible = ((bool)(resources.GetObject("progBar.Visible")));
			// 
			// lblFinish
			// 
			this.lblFinish.AccessibleDescription = ((string)(resources.GetObject("lblFinish.AccessibleDescription")));
			this.lblFinish.AccessibleName = ((string)(resources.GetObject("lblFinish.AccessibleName")));
			this.lblFinish.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblFinish.Anchor")));
			this.lblFinish.AutoSize = ((bool)(resources.GetObject("lblFinish.AutoSize")));
			this.lblFinish.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblFinish.Dock")));
			this.lblFinish.Enabled = ((bool)(resources.GetObject("lblFinish.Enabled")));
			this.lblFinish.Font = ((System.Drawing.Font)(resources.GetObject("lblFinish.Font")));
			this.lblFinish.Image = ((System.Drawing.Image)(resources.GetObject("lblFinish.Image")));
			this.lblFinish.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblFinish.ImageAlign")));
			this.lblFinish.ImageIndex = ((int)(resources.GetObject("lblFinish.ImageIndex")));
			this.lblFinish.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblFinish.ImeMode")));
			this.lblFinish.Location = ((System.Drawing.Point)(resources.GetObject("lblFinish.Location")));
			this.lblFinish.Name = "lblFinish";
			this.lblFinish.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblFinish.RightToLeft")));
			this.lblFinish.Size = ((System.Drawing.Size)(resources.GetObject("lblFinish.Size")));
			this.lblFinish.TabIndex = ((int)(resources.GetObject("lblFinish.TabIndex")));
			this.lblFinish.Text = resources.GetString("lblFinish.Text");
			this.lblFinish.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblFinish.TextAlign")));
			this.lblFinish.Visible = ((bool)(resources.GetObject("lblFinish.Visible")));
			// 
			// lblProcess
			// 
			this.lblProcess.AccessibleDescription = ((string)(resources.GetObject("lblProcess.AccessibleDescription")));
			this.lblProcess.AccessibleName = ((string)(resources.GetObject("lblProcess.AccessibleName")));
			this.lblProcess.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblProcess.Anchor")));
			this.lblProcess.AutoSize = ((bool)(resources.GetObject("lblProcess.AutoSize")));
			this.lblProcess.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblProcess.Dock")));
			this.lblProcess.Enabled = ((bool)(resources.GetObject("lblProcess.Enabled")));
			this.lblProcess.Font = ((System.Drawing.Font)(resources.GetObject("lblProcess.Font")));
			this.lblProcess.Image = ((System.Drawing.Image)(resources.GetObject("lblProcess.Image")));
			this.lblProcess.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblProcess.ImageAlign")));
			this.lblProcess.ImageIndex = ((int)(resources.GetObject("lblProcess.ImageIndex")));
			this.lblProcess.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblProcess.ImeMode")));
			this.lblProcess.Location = ((System.Drawing.Point)(resources.GetObject("lblProcess.Location")));
			this.lblProcess.Name = "lblProcess";
			this.lblProcess.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblProcess.RightToLeft")));
			this.lblProcess.Size = ((System.Drawing.Size)(resources.GetObject("lblProcess.Size")));
			this.lblProcess.TabIndex = ((int)(resources.GetObject("lblProcess.TabIndex")));
			this.lblProcess.Text = resources.GetString("lblProcess.Text");
			this.lblProcess.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblProcess.TextAlign")));
			this.lblProcess.Visible = ((bool)(resources.GetObject("lblProcess.Visible")));
			// 
			// label3
			// 
			this.label3.AccessibleDescription = ((string)(resources.GetObject("label3.AccessibleDescription")));
			this.label3.AccessibleName = ((string)(resources.GetObject("label3.AccessibleName")));
			this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label3.Anchor")));
			this.label3.AutoSize = ((bool)(resources.GetObject("label3.AutoSize")));
			this.label3.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label3.Dock")));
			this.label3.Enabled = ((bool)(resources.GetObject("label3.Enabled")));
			this.label3.Font = ((System.Drawing.Font)(resources.GetObject("label3.Font")));
			this.label3.Image = ((System.Drawing.Image)(resources.GetObject("label3.Image")));
			this.label3.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label3.ImageAlign")));
			this.label3.ImageIndex = ((int)(resources.GetObject("label3.ImageIndex")));
			this.label3.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label3.ImeMode")));
			this.label3.Location = ((System.Drawing.Point)(resources.GetObject("label3.Location")));
			this.label3.Name = "label3";
			this.label3.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label3.RightToLeft")));
			this.label3.Size = ((System.Drawing.Size)(resources.GetObject("label3.Size")));
			this.label3.TabIndex = ((int)(resources.GetObject("label3.TabIndex")));
			this.label3.Text = resources.GetString("label3.Text");
			this.label3.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label3.TextAlign")));
			this.label3.Visible = ((bool)(resources.GetObject("label3.Visible")));
			// 
			// wizImport
			// 
			this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
			this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "wizImport";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.wpgSelectDS.ResumeLayout(false);
			this.wpgSelectData.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.wpgFileLocation.ResumeLayout(false);
			this.wpgFinish.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Overrides
		/// <summary>
		/// Replaces the list with the data sources found in the file, one row per Hashtable value.
		/// Rows come out in the Hashtable's enumeration order, and any earlier checks are lost.
		/// Exceptions from GetImportDataSources reach the caller; both callers catch them and
		/// report the error.
		/// </summary>
		private void GetDataSourceNodes(string fileName)
		{
			this.lvRemoteServers.Items.Clear();
			Hashtable dskeys = _eTData.GetImportDataSources(fileName);
			foreach(CDatasource ds in dskeys.Values)
				AddDS(ds);
		}

		/// <summary>
		/// Ignores a null entry or one without WmDSV. Subitems are added in the designer's column
		/// order: name, user, password, description, then host and port joined with a colon, for
		/// example "db01" and 1433 give "db01:1433". Tag keeps the CDatasource so that IsValidData
		/// and lvRemoteServers_ItemCheck can read it back.
		/// </summary>
		private void AddDS(CDatasource ds)
		{
			if (ds == null || ds.WmDSV == null)
				return;
			ListViewItem item = this.lvRemoteServers.Items.Add(ds.WmDSV.name);
			item.SubItems.Add(ds.WmDSV.dbUser);
			item.SubItems.Add(ds.WmDSV.dbPassword);
			item.SubItems.Add(ds.WmDSV.description);
			item.SubItems.Add(ds.WmDSV.hostName + ":" + ds.WmDSV.fxDsPort);
			item.Tag = ds;
			if (ds.WmDSV.local)
			{
				// Local data sources start checked and grey. lvRemoteServers_ItemCheck refuses to
				// uncheck them, so they are always part of SelectedDS.
				item.Checked = true;
				item.BackColor = System.Drawing.Color.LightGray;
			}
		}
		/// <summary>
		/// Lets the user browse for an existing .xml file and converts it with CTransform to the
		/// current server version. An empty result counts as failure: _fileLoaded stays false and
		/// the text box is left unchanged. When loading throws, the error is written to diagnostics
		/// and to the import log, then shown to the user.
		/// </summary>
		private void btnFolder_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog dlg;
			dlg = new OpenFileDialog();
			dlg.Multiselect = false;
			dlg.CheckPathExists = true;
			dlg.CheckFileExists = true;
			dlg.DefaultExt = ".xml";
			dlg.Filter = "xml files (*.xml)|*.xml";
			dlg.RestoreDirectory = true;

			if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				string tempFile = CTransform.GetTransformedFile(dlg.FileName, CTransform.CurrentServerVersion);
				if(tempFile == "")
				{
					_fileLoaded = false;
					return;
				}
				// Setting Text raises txtFileName_TextChanged, which clears _fileLoaded. The flag
				// must therefore be set only after this line and after the load succeeds.
				this.txtFileName.Text = tempFile;
				try{
					GetDataSourceNodes(txtFileName.Text);
					_fileLoaded = true;
				}
				catch(Exception ex)
				{
					//Set error message
					string errMsg = Constants.GetMessageFromLocalizedError(ex.Message)+"\n\n Please see log file for error message(s)";
					CDiagnostics.WriteLine(Messages.GetString(this._className, "GetLocation"), errMsg, CDiagnostics.DiagnosticLevel.HIGH);
					_eTData.WriteLog(ex);
					System.Windows.Forms.MessageBox.Show(errMsg, Messages.GetString(this._className, "GetLocation"), 
						System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
					
					_fileLoaded = false;
					txtFileName.Focus();
				}
			}
			else
				_fileLoaded = false;
			
		}
		/// <summary>
		/// The wait cursor works as a busy flag, so a second click during the base Finish handling
		/// is ignored.
		/// </summary>
		protected override void OnFinishClick(object sender, EventArgs e)
		{
			if (this.Cursor == Cursors.WaitCursor)
				return;

			this.Cursor = Cursors.WaitCursor;
			base.OnFinishClick (sender, e);
			this.Cursor = Cursors.Default;
		}

		/// <summary>
		/// Checks, in order, the file path, at least one checked data source, then at least one
		/// category. On the first failure it shows a message, moves focus and returns false. It
		/// also fills _Struct (SelectedDS and all Include flags), so it must run before
		/// StartImport. isValid is never changed, so reaching the end returns true.
		/// </summary>
		private bool IsValidData()
		{
			bool isValid = true;

			if (this.txtFileName.Text.Length == 0 )
			{
				MessageBox.Show(Messages.GetString(_className, "SelectFile.Msg"), 
								Messages.GetString(_className, "SelectFile.Title"));
				this.txtFileName.Focus();
				return false;
			}

			if (this.lvRemoteServers.CheckedItems.Count > 0)
			{
				CDatasource[] structDS = new CDatasource[this.lvRemoteServers.CheckedItems.Count];
				for (int i = 0; i < this.lvRemoteServers.CheckedItems.Count; i++)
				{
					// SelectedDS follows CheckedItems order. Tags are never null here, because
					// rows are only added by AddDS.
					structDS[i] = lvRemoteServers.CheckedItems[i].Tag as CDatasource;
				}
				this._Struct.SelectedDS = structDS;
			}
			else
			{
				System.Windows.Forms.MessageBox.Show(Messages.GetString(_className, "SelectDS.Msg"), 
					Messages.GetString(_className, "SelectDS.Title"));
				this.lvRemoteServers.Focus();
				return false;
			}

			int selectedTotal = this.ValidateCheckboxStates();
			if(selectedTotal == 0)
			{
				System.Windows.Forms.MessageBox.Show(Messages.GetString(_className, "SelectData.Msg"), 
					Messages.GetString(_className, "SelectData.Title"));
				// wpSelectData is 1 by field default and is used as an index into the page order
				// set up in InitializeComponent.
				wizardControl.SelectedIndex = wpSelectData;
				this.chkUserAccts.Focus();
				return false;
			}

			return isValid;
		}

		/// <summary>
		/// Copies each of the 14 checkboxes into its Include flag and returns how many are checked,
		/// from 0 to 14. Example: only user accounts and data sources checked sets those two flags
		/// true, clears the other twelve and returns 2. Hidden or disabled boxes count if they are
		/// checked. Callers only test for zero.
		/// </summary>
		private int ValidateCheckboxStates()
		{
			int CheckedTotal = 0;

			if(this.chkUserAccts.Checked == true)
			{
				_Struct.IncludeUserAccounts = this.chkUserAccts.Checked;
				CheckedTotal++;
			}
			else
				_Struct.IncludeUserAccounts = false;

			if(this.chkDS.Checked == true)
			{
				_Struct.IncludeDataSources = this.chkDS.Checked;
				CheckedTotal++;
			}
			else
				_Struct.IncludeDataSources = false;

			if(this.chkEntities.Checked == true)
			{
				_Struct.IncludeEntities = this.chkEntities.Checked;
				CheckedTotal++;
			}
			else
				_Struct.IncludeEntities = false;

			if(this.chkFields.Checked == true)
			{
				_Struct.IncludeFields = this.chkFields.Checked;
				CheckedTotal++;
			}
			else
				_Struct.IncludeFields = false;

			if(this.chkEquivalencies.Checked == true)
			{
				_Struct.IncludeEquivalencies =this.chkEquivalencies.Checked;
				CheckedTotal++;
			}
			else
				_Struct.IncludeEquivalencies = false;

			if(this.chkRptDefs.Checked == true)
			{
				_Struct.IncludeRptDefinitions =this.chkRptDefs.Checked;
				CheckedTotal++;
			}
			else
				_Struct.IncludeRptDefinitions = false;

			if(this.chkSchedules.Checked == true)
			{
				_Struct.IncludeSchedules =this.chkSchedules.Checked;
				CheckedTotal++;
			}
			else
				_Struct.IncludeSchedules = false;

			if(this.chkUDC.Checked == true)
			{
				_Struct.IncludeUDCs =this.chkUDC.Checked;
				CheckedTotal++;
			}
			else
				_Struct.IncludeUDCs = false;

			if(this.chkInstances.Checked == true)
			{
				_Struct.IncludeEntityData =this.chkInstances.Checked;
				CheckedTotal++;
			}
			else
				_Struct.IncludeEntityData = false;

			if(this.chkFolders.Checked == true)
			{
				_Struct.IncludeFolders = this.chkFolders.Checked;
				CheckedTotal++;
			}
			else
				_Struct.IncludeFolders = false;

			if(this.chkRAD.Checked == true)
			{
				_Struct.IncludeRemoteAutoDownload = this.chkRAD.Checked;
				CheckedTotal++;
			}
			else
				_Struct.IncludeRemoteAutoDownload = false;

			if (this.chkRptGrps.Checked)
			{
				_Struct.IncludeReportGroups = this.chkRptGrps.Checked;
				CheckedTotal++;
			}
			else
				_Struct.IncludeReportGroups = false;

			if (this.chkEntityRelationships.Checked)
			{
				_Struct.IncludeEntityRelationships = this.chkEntityRelationships.Checked;
				CheckedTotal++;
			}
			else
				_Struct.IncludeEntityRelationships = false;

			if (this.chkEnterpriseUDCFields.Checked)
			{
				_Struct.IncludeEnterpriseUdcFields = this.chkEnterpriseUDCFields.Checked;
				CheckedTotal++;
			}
			else
				_Struct.IncludeEnterpriseUdcFields = false;
			return CheckedTotal;
		}

		#endregion
		/// <summary>
		/// Adjusts buttons and validates state by the name of the page being entered. On the data
		/// source page, Next is turned off because the import is started with btnImport. Finish
		/// stays off unless an import has completed. btnImport is enabled if the user holds any one
		/// of the listed privileges; the non-short-circuit | queries all of them.
		/// </summary>
		protected override void OnWizardPageEnter(WizardPage wp, WizardControl wc)
		{
			if (wp.Name == "wpgFileLocation")
				wc.EnableNextButton = Crownwood.DotNetMagic.Controls.Status.Default;
			if (wp.Name == "wpgSelectDS")
			{
				wc.EnableNextButton = Crownwood.DotNetMagic.Controls.Status.No;
				if (!_ImportCompleted)
					wc.EnableFinishButton = Crownwood.DotNetMagic.Controls.Status.No;
				if (this._eServer.SecurityData.UserHasPrivilege("UserEdit") |
					this._eServer.SecurityData.UserHasPrivilege("DatasourceEdit") |
					this._eServer.SecurityData.UserHasPrivilege("MappingEdit") |
					this._eServer.SecurityData.UserHasPrivilege("MappingEdit") |
					this._eServer.SecurityData.UserHasPrivilege("MappingEdit") |
					this._eServer.SecurityData.UserHasPrivilege("EntityDataEdit") |
					this._eServer.SecurityData.UserHasPrivilege("EnterpriseReportDefinitionEdit") |
					this._eServer.SecurityData.UserHasPrivilege("WebReportDefinitionEdit") |
					this._eServer.SecurityData.UserHasPrivilege("ScheduleDefinitionEdit"))
					btnImport.Enabled = true;
				else	
					btnImport.Enabled = false;
			}
			// An empty path sends the user back to the file page. If the list is stale, the file
			// is checked, converted and reloaded. Next is then enabled only when at least one
			// category is checked; this test also runs after a redirect to the file page.
			if (wp.Name == "wpgSelectData")
			{
				if (this.txtFileName.Text.Length == 0 )
				{
					System.Windows.Forms.MessageBox.Show(Messages.GetString(_className, "SelectFile.Msg"), 
						Messages.GetString(_className, "SelectFile.Title"));
					wc.SelectedIndex = wpGetLocation;
					this.txtFileName.Focus();
				}
				else if (!_fileLoaded)
				{
					FileInfo fi = null;
					// The FileInfo constructor throws on a malformed path. The empty catch leaves
					// fi null, so such a path is reported the same way as a missing file.
					try{fi = new FileInfo(txtFileName.Text);}catch{}
					if(fi == null || !fi.Exists)
					{
						System.Windows.Forms.MessageBox.Show(string.Format(Messages.GetString(_className, "FileName"), this.txtFileName.Text), 
							Messages.GetString(_className, "SelectFile.Title"));
						wc.SelectedIndex = wpGetLocation;
						this.txtFileName.Focus();
					}
					else
					{
						try
						{
							string tempFile = CTransform.GetTransformedFile(txtFileName.Text, CTransform.CurrentServerVersion);
							if(tempFile == "")
							{
								wc.SelectedIndex = wpGetLocation;
								this.txtFileName.Focus();
							}
							else
							{
								// As after browsing: the text box shows the converted file, which
								// the import reads, and the data sources stay loaded (with their
								// checks) until the path is changed.
								this.txtFileName.Text = tempFile;
								GetDataSourceNodes(tempFile);
								_fileLoaded = true;
							}
						}
						catch (Exception et)
						{
							string errMsg = Constants.GetMessageFromLocalizedError(et.Message);
							System.Windows.Forms.MessageBox.Show(errMsg, 
								Messages.GetString(_className,"SelectFile.Title"), 
								System.Windows.Forms.MessageBoxButtons.OK, 
								System.Windows.Forms.MessageBoxIcon.Error);
							_eTData.WriteLog(et);
							CDiagnostics.WriteLine(Messages.GetString(this._className, "GetLocation"), et.Message, CDiagnostics.DiagnosticLevel.HIGH);
							wc.SelectedIndex = wpGetLocation;
							this.txtFileName.Focus();
						}
					}
					// Repaints the data page after a reload or after a message box shown over it.
					wp.Refresh();
				}
				if(ValidateCheckboxStates() == 0)
					wizardControl.EnableNextButton = Crownwood.DotNetMagic.Controls.Status.No;
				else
					wizardControl.EnableNextButton = Crownwood.DotNetMagic.Controls.Status.Yes;
			}

			// Entering the finish page with no data source checked sends the user back to the data
			// source page. Otherwise Back is disabled and the finish page (index 3) stays
			// selected.
			if (wp.Name == "wpgFinish")
			{
				//Make sure that data sources are selected for import
				if(this.lvRemoteServers.CheckedItems.Count < 1)
				{
					System.Windows.Forms.MessageBox.Show(Messages.GetString(_className, "SelectDS.Msg"), 
						Messages.GetString(_className, "SelectDS.Title"));
					// Index 2, the data source page, in the page order set up in InitializeComponent.
					wc.SelectedIndex = 2;
					this.lvRemoteServers.Focus();
					return;
				}
				wc.EnableBackButton = Crownwood.DotNetMagic.Controls.Status.No;
				wc.SelectedIndex = 3;
			}
		}
		/// <summary>
		/// Undoes the Next lock set on entering the data source page. Finish stays off until an
		/// import succeeds.
		/// </summary>
		protected override void OnWizardPageLeave(WizardPage wp, WizardControl wc)
		{
			if (wp.Name == "wpgFileLocation")
				wc.EnableNextButton = Crownwood.DotNetMagic.Controls.Status.Default;
			if (wp.Name == "wpgSelectDS")
			{
				wc.EnableNextButton = Crownwood.DotNetMagic.Controls.Status.Default;
				if (!_ImportCompleted)
					wc.EnableFinishButton = Crownwood.DotNetMagic.Controls.Status.No;
			}
		}

		/// <summary>
		/// Cancels only when the user confirms. Answering No leaves the wizard open on its current
		/// page.
		/// </summary>
		protected override void OnCancelClick(object sender, EventArgs e)
		{
			string message = Messages.GetString(_className, "ConfirmExit.Msg");
			string title = Messages.GetString(_className, "ConfirmExit.Title");

			DialogResult result = System.Windows.Forms.MessageBox.Show(this, message, title, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

			if (result == DialogResult.Yes)
				base.OnCancelClick(sender, e);
		}
		
		private void OnProgressTick(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Sets every enabled category box to the same state. Each assignment that changes a box
		/// raises its CheckedChanged handler. Because of the flag, clearing boxes causes no
		/// prompts, but checking a box still auto-checks its prerequisites through
		/// DependentDataChkBoxes. Disabled boxes keep their state.
		/// </summary>
		private void SetStateAllCheckBoxes(bool blnCheckState)
		{
			//Indicate any dependancy checks will be bypassed
			this._okResponseToAll = true;
			//Set each checkbox state
			if(this.chkDS.Enabled)
				this.chkDS.Checked = blnCheckState;
			if(this.chkEntities.Enabled)
				this.chkEntities.Checked = blnCheckState;
			if(this.chkUserAccts.Enabled)
				this.chkUserAccts.Checked = blnCheckState;
			if(this.chkUDC.Enabled)
				this.chkUDC.Checked = blnCheckState;
			if(this.chkFields.Enabled)
				this.chkFields.Checked = blnCheckState;
			if(this.chkFolders.Enabled)
				this.chkFolders.Checked = blnCheckState;
			if(this.chkEntityRelationships.Enabled)
				this.chkEntityRelationships.Checked = blnCheckState;
			if(this.chkRptDefs.Enabled)
				this.chkRptDefs.Checked = blnCheckState;
			if(this.chkRAD.Enabled)
				this.chkRAD.Checked = blnCheckState;
			if(this.chkEquivalencies.Enabled)
				this.chkEquivalencies.Checked = blnCheckState;
			if(this.chkEnterpriseUDCFields.Enabled)
				this.chkEnterpriseUDCFields.Checked = blnCheckState;
			if(this.chkRptGrps.Enabled)
				this.chkRptGrps.Checked = blnCheckState;
			if(this.chkSchedules.Enabled)
				this.chkSchedules.Checked = blnCheckState;
			if(this.chkInstances.Enabled)
				this.chkInstances.Checked = blnCheckState;
			//Reset the automatic dependancy checks workaround flag
			this._okResponseToAll = false;
		}

		/// <summary>
		/// Checks all enabled categories. It asks for confirmation only when something is already
		/// checked. The call to ValidateCheckboxStates also refreshes _Struct.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			if(ValidateCheckboxStates() != 0)
			{
				if(System.Windows.Forms.MessageBox.Show("Confirm the selection of all import data?",
					"Import", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
					this.SetStateAllCheckBoxes(true);
			}
			else
				this.SetStateAllCheckBoxes(true);
		}

		/// <summary>
		/// Clears all enabled categories, with the same confirmation rule as button1_Click.
		/// </summary>
		private void button2_Click(object sender, System.EventArgs e)
		{
			if(ValidateCheckboxStates() != 0)
			{
				if(System.Windows.Forms.MessageBox.Show("Confirm the removal of the selection of all import data?",
					"Import", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
					this.SetStateAllCheckBoxes(false);
			}
			else
				this.SetStateAllCheckBoxes(false);
		}

		#region Auto Dependencies
		/// <summary>
		/// Runs after every checkbox handler. It recounts the checked categories, which also
		/// refreshes _Struct, and sets Next from the result.
		/// </summary>
		private void CheckNextStatus()
		{
			if(ValidateCheckboxStates() != 0)
				this.wizardControl.EnableNextButton = Crownwood.DotNetMagic.Controls.Status.Yes;
			else
				this.wizardControl.EnableNextButton = Crownwood.DotNetMagic.Controls.Status.No;
		}
		
		/// <summary>
		/// Appends a line naming the box being cleared to the list of checked dependents and shows
		/// the text in a modal frmMessage. The method returns true only when the response is Yes.
		/// </summary>
		private bool QueryUserDeselectMessage(string strMsg, string strChkBoxName)
		{
			string strMsg2 = string.Format(strMsg + 
				"\n\n[{0}] is required for the above selected item(s).\n\n" + 
				"The removal of dependencies may result in the item(s) having an incomplete data set or the failure of the import process.", strChkBoxName);

			frmMessage frmMsg = new frmMessage();
			frmMsg.ShowMessage("Import Wizard", strMsg2);
			frmMsg.ShowDialog();
			return (frmMsg.MessageResponse == Constants.MessageResponse.Yes | frmMsg.MessageResponse == Constants.MessageResponse.Yes);

		}
		
		/// <summary>
		/// Queries user about unchecking checkboxs which have other checkboxs
		/// checked dependant upon the item being unchecked.
		/// </summary>
		/// <param name="strChkBoxName">
		/// Item about to be unchecked.
		/// </param>
		/// <param name="arChkBoxes">
		/// Item depenant upon about item.
		/// </param>
		/// <returns>
		/// True if user wishes to proceed with unchecking the item and the 
		/// dependant items.
		/// False if user wishes to cancel the action.
		/// </returns>
		private bool DeselectWarning(string strChkBoxName, CheckBox[] arChkBoxes)
		{
			// A null or all-unchecked dependents array returns true without a prompt. Example:
			// clearing chkFields while only chkInstances is checked builds one line, "\n*- " plus
			// that box's text, and asks. Dependents are only listed; none is unchecked here, so
			// they stay checked whatever the answer.
			string strMsgAll = null;
			bool blnMsgSet = false;
		
			//We have been told OK to proceed with no queries.
			if(this._okResponseToAll)
				//Ok to proceed.
				return this._okResponseToAll;
			//Was an array of dependancy checkboxs supplied
			if(arChkBoxes != null)
			{
				//For each checkboxs in the provided array
				foreach(System.Windows.Forms.CheckBox oChkBox in arChkBoxes)
				{
					if(oChkBox.Checked  == true)
					{
						strMsgAll = strMsgAll + "\n*- " + oChkBox.Text;
						blnMsgSet = true;
					}
				}
				if(blnMsgSet)
					return QueryUserDeselectMessage(strMsgAll, strChkBoxName);
			}

			return true;
		}
		
		/// <summary>
		/// Checks each enabled box in turn. A box that actually changes raises its own handler,
		/// which auto-checks its own prerequisites, so selection cascades. Boxes already checked
		/// raise no event. The method always returns true.
		/// </summary>
		private bool DependentDataChkBoxes(CheckBox[] arChkBoxes, bool blnCheck)
		{
			if(arChkBoxes != null)
				foreach(CheckBox oChkBox in arChkBoxes)
					if(oChkBox.Enabled)
						oChkBox.Checked = blnCheck;
			
			return true;
		}

		/// <summary>
		/// When the user declines to clear a box, the box is checked again. That raises
		/// CheckedChanged once more, this time on the checking path. The bool result is ignored by
		/// every caller.
		/// </summary>
		private bool ProcessCheckboxChange(object oSender, eDATACATEGORY eDataType)
		{
			// CAST the SENDER object
			CheckBox oChkBox = oSender as CheckBox;

			if(oChkBox == null)
				return false;

			if( ! HandleChkBoxChange(oChkBox, eDataType))
				oChkBox.Checked = true;
			return true;
		}

		/// <summary>
		/// Maps each category to prerequisites, which are checked when the box is checked, and to
		/// dependents, which are listed in a warning when it is cleared. Example: checking
		/// chkSchedules auto-checks user accounts, folders, data sources, report definitions and
		/// report groups, and each of those then applies its own rule. DATA_SOURCE and ENTITIES
		/// have no prerequisites. REM_AUTODWNL, E2E_UDC, SCHEDLS and INSTANCE have no dependents,
		/// so clearing them never prompts.
		/// </summary>
		private bool HandleChkBoxChange(CheckBox oChkBox, eDATACATEGORY eData)
		{
			//Does the user wish to deselect CheckBox's
			bool blnUnChecked = oChkBox.Checked == false;
			//Checkboxs which have dependacy on the deselected item.
			CheckBox[] oArrDependants = null;
          //Items that are to be automatically selected
          CheckBox[] arAutoSelect = null;

			//Setup dependant checkboxs depending upon the datatype
			switch(eData)
			{
				case eDATACATEGORY.DATA_SOURCE:
					// chkEntities and chkFields are not among the data source dependents, so
					// clearing data sources never lists them.
					if(blnUnChecked)
						oArrDependants = new CheckBox[]{chkUserAccts, chkUDC, chkFolders, 
														   chkRptDefs, chkRAD, chkEquivalencies, 
														   chkRptGrps, chkSchedules,	chkInstances};
					break;

				case eDATACATEGORY.ENTITIES:
					if(blnUnChecked)
						oArrDependants = new CheckBox[]{ chkFields, chkEntityRelationships, chkEquivalencies, chkEnterpriseUDCFields, chkInstances};
					break;

				case eDATACATEGORY.USER_ACCOUNTS:
					if(!blnUnChecked)
						arAutoSelect = new CheckBox[]{chkDS};
					if(blnUnChecked)
						oArrDependants = new CheckBox[]{ chkFolders, chkRptDefs, chkRAD, 
														   chkRptGrps, chkSchedules};
					break;
				
				case eDATACATEGORY.PROM_UDC:
					if(!blnUnChecked)
						arAutoSelect = new CheckBox[]{chkDS};
					if(blnUnChecked)
						oArrDependants = new CheckBox[]{chkEquivalencies, chkInstances};
					break;

				case eDATACATEGORY.FIELDS:
					if(!blnUnChecked)
						arAutoSelect = new CheckBox[]{chkEntities};
					if(blnUnChecked)
						oArrDependants = new CheckBox[]{chkEntityRelationships, chkEquivalencies,
														   chkEnterpriseUDCFields, chkInstances};
					break;

				case eDATACATEGORY.FOLDERS:
					if(!blnUnChecked)
						arAutoSelect = new CheckBox[]{chkUserAccts, chkDS};
					if(blnUnChecked)
						oArrDependants = new CheckBox[]{chkRptDefs, chkRAD, chkRptGrps, chkSchedules};
					break;

				case eDATACATEGORY.ENT_LINK_REL:
					if(!blnUnChecked)
						arAutoSelect = new CheckBox[]{chkEntities, chkFields};
					if(blnUnChecked)
						oArrDependants = new CheckBox[]{chkEnterpriseUDCFields};
					break;

				case eDATACATEGORY.RPT_DEFS:
					if(!blnUnChecked)
						arAutoSelect = new CheckBox[]{chkDS, chkUserAccts, chkFolders};
					if(blnUnChecked)
						oArrDependants = new CheckBox[]{chkRptGrps, chkSchedules};
					break;

				case eDATACATEGORY.REM_AUTODWNL:
					if(!blnUnChecked)
						arAutoSelect = new CheckBox[]{chkFolders, chkUserAccts, chkDS};
					break;

				case eDATACATEGORY.EQUIV:
					if(!blnUnChecked)
						arAutoSelect = new CheckBox[]
							{chkEntities, chkFields, chkDS, chkUDC};
					if(blnUnChecked)
						oArrDependants = new CheckBox[]{chkInstances};
					break;

				case eDATACATEGORY.E2E_UDC:
					if(!blnUnChecked)
						arAutoSelect = new CheckBox[]
							{chkEntityRelationships, chkEntities, chkFields};
					break;
				
				case eDATACATEGORY.RPT_GRPS:
					if(!blnUnChecked)
						arAutoSelect = new CheckBox[]{chkUserAccts, chkFolders, chkDS, chkRptDefs};
					if(blnUnChecked)
						oArrDependants = new CheckBox[]{chkSchedules};
					break;

				case eDATACATEGORY.SCHEDLS:
					if(!blnUnChecked)
						arAutoSelect = new CheckBox[]
							{chkUserAccts, chkFolders, chkDS, chkRptDefs, chkRptGrps};
					break;
				
				case eDATACATEGORY.INSTANCE:
					if(!blnUnChecked)
						arAutoSelect = new CheckBox[]
							{chkEntities, chkFields, chkDS, chkUDC, chkEquivalencies};
					break;
			}//end switch

			//Is the user unselecting CheckBox's
			if (blnUnChecked)
				//Warn user they are unselecting Check's which others are dependant upon.
				return DeselectWarning(oChkBox.Text, oArrDependants);
			//Must be selecting CheckBox's auto select the dependant CheckBox's
			else if(arAutoSelect != null)
				return DependentDataChkBoxes(arAutoSelect, true);

			return true;
		}
		#endregion Auto Dependencies

		#region Auto Dependencies Events

		/// <summary>
		/// Every category handler follows the same two steps: apply the dependency rule for its own
		/// category, then recompute whether Next is allowed.
		/// </summary>
		private void chkDS_CheckedChanged(object sender, System.EventArgs e)
		{
			//DataSource
			ProcessCheckboxChange(sender, eDATACATEGORY.DATA_SOURCE);
			this.CheckNextStatus();
		}

		private void chkEntities_CheckedChanged(object sender, System.EventArgs e)
		{
			//CompanyFields
			ProcessCheckboxChange(sender, eDATACATEGORY.ENTITIES);
			this.CheckNextStatus();
		}

		private void chkUserAccts_CheckedChanged(object sender, System.EventArgs e)
		{
			//User Accounts,
			ProcessCheckboxChange(sender, eDATACATEGORY.USER_ACCOUNTS);
			this.CheckNextStatus();
		}

		private void chkUDC_CheckedChanged(object sender, System.EventArgs e)
		{
			//Prompts,
			ProcessCheckboxChange(sender, eDATACATEGORY.PROM_UDC);
			this.CheckNextStatus();
		}

		private void chkFields_CheckedChanged(object sender, System.EventArgs e)
		{
			//Fields
			ProcessCheckboxChange(sender, eDATACATEGORY.FIELDS);
			this.CheckNextStatus();
		}

		private void chkFolders_CheckedChanged(object sender, System.EventArgs e)
		{
			//Folders
			ProcessCheckboxChange(sender, eDATACATEGORY.FOLDERS);
			this.CheckNextStatus();
		}

		private void chkSchedules_CheckedChanged(object sender, System.EventArgs e)
		{
			//Schedule Definitions
			ProcessCheckboxChange(sender, eDATACATEGORY.SCHEDLS);
			this.CheckNextStatus();
		}

		private void chkRptDefs_CheckedChanged(object sender, System.EventArgs e)
		{
			//Report Definitions
			ProcessCheckboxChange(sender, eDATACATEGORY.RPT_DEFS);
			this.CheckNextStatus();
		}

		private void chkEquivalencies_CheckedChanged(object sender, System.EventArgs e)
		{
			//Equivalencies
			ProcessCheckboxChange(sender, eDATACATEGORY.EQUIV);
			this.CheckNextStatus();
		}

		private void chkInstances_CheckedChanged(object sender, System.EventArgs e)
		{
			//Company Data,
			ProcessCheckboxChange(sender, eDATACATEGORY.INSTANCE);
			this.CheckNextStatus();
		}

		private void chkRptGrps_CheckedChanged(object sender, System.EventArgs e)
		{
			//Report Groups
			ProcessCheckboxChange(sender, eDATACATEGORY.RPT_GRPS);
			this.CheckNextStatus();
		}

		private void chkEntityRelationships_CheckedChanged(object sender, System.EventArgs e)
		{
			//Entity Link Rel
			ProcessCheckboxChange(sender, eDATACATEGORY.ENT_LINK_REL);
			this.CheckNextStatus();
		}

		private void chkEnterpriseUDCFields_CheckedChanged(object sender, System.EventArgs e)
		{
			//Enterprise UDC Fields
			ProcessCheckboxChange(sender, eDATACATEGORY.E2E_UDC);
			this.CheckNextStatus();
		}

		private void chkRAD_CheckedChanged(object sender, System.EventArgs e)
		{
			//Remote Auto-Download
			ProcessCheckboxChange(sender, eDATACATEGORY.REM_AUTODWNL);
			this.CheckNextStatus();
		}

		#endregion Auto Dependencies Events

		/// <summary>
		/// Any change to the path, including the program setting it to the converted file, marks
		/// the list as stale and turns off Finish. Next is enabled exactly when the text is
		/// non-empty; the two tests in the condition are equivalent.
		/// </summary>
		private void txtFileName_TextChanged(object sender, System.EventArgs e)
		{

			this._fileLoaded = false;
			if( this.txtFileName.Text == "" | this.txtFileName.Text.Length == 0 )
			{
				this.wizardControl.EnableNextButton = Crownwood.DotNetMagic.Controls.Status.No;
				this.wizardControl.EnableFinishButton = Crownwood.DotNetMagic.Controls.Status.No;
			}
			else
			{
				this.wizardControl.EnableNextButton = Crownwood.DotNetMagic.Controls.Status.Yes;
				this.wizardControl.EnableFinishButton = Crownwood.DotNetMagic.Controls.Status.No;
			}

		}

		/// <summary>
		/// ItemCheck fires before a row's state changes. Unchecking a local data source is refused:
		/// NewValue is forced back, and a deferred call checks the row again. That later check
		/// raises this handler with Checked, so it does not loop. Any check change turns Finish off
		/// until the next successful import.
		/// </summary>
		private void lvRemoteServers_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
		{
			if (e.NewValue == CheckState.Unchecked)
			{
				// Tag is always a CDatasource, because rows are only created by AddDS.
				CDatasource ds	=lvRemoteServers.Items[e.Index].Tag as CDatasource;
				if (ds.WmDSV.local)
				{
					System.Windows.Forms.MessageBox.Show(Messages.GetString(_className, "SelectDataSource.Msg"), 
						"Select Datasource(s)", MessageBoxButtons.OK, MessageBoxIcon.Information);
					e.NewValue = CheckState.Checked;
					// Mono's ListView does not honour NewValue: the item is checked again afterwards.
					ListViewItem item = lvRemoteServers.Items[e.Index];
					this.BeginInvoke(new MethodInvoker(delegate { item.Checked = true; }));
				}
			}
			this.wizardControl.EnableFinishButton = Crownwood.DotNetMagic.Controls.Status.No;
		}

		/// <summary>
		/// The wait cursor guards against a second import starting while one runs. IsValidData
		/// fills _Struct, then the converted file is checked again in case it was removed after
		/// loading. StartImport runs in this call and its result sets _ImportCompleted; Finish is
		/// enabled only on success. Every exit path restores the cursor.
		/// </summary>
		private void btnImport_Click(object sender, System.EventArgs e)
		{
			//Do not process the import request if the import is already being processed
			if(this.Cursor == Cursors.WaitCursor)
				return;

			//Change the cursor to indicate the import request is being processed
			this.Cursor = Cursors.WaitCursor;

			if(!this.IsValidData())
			{
				//Restore the cursor
				this.Cursor = Cursors.Default;
				return;
			}

			//Validate the transform file still exists
			FileInfo oFilInfo = new FileInfo(this.txtFileName.Text);
			if(!oFilInfo.Exists)
			{
				//Let the user know the file no longer exists
				MessageBox.Show(string.Format(Messages.GetString(_className, "FileName"), oFilInfo.FullName));
				//Focus on the file name
				this.txtFileName.Focus();
				//Restore the cursor
				this.Cursor = Cursors.Default;
				return;
			}
			// The log file name is "ImportLog_" followed by the eight-digit date, the six-digit
			// time and ".log", placed under TransmitBase.ImportLogPath. It is the same for
			// repeated imports from this dialog.
			string logFilePath = System.IO.Path.Combine(TransmitBase.ImportLogPath,
				string.Format("ImportLog_{0}{1}{2}", this.dtYMD, this.dtHMS, ".log"));		
			this._ImportCompleted = _eTData.StartImport(logFilePath, this.txtFileName.Text,_Struct);
			// The server data cache is cleared whether the import succeeded or failed.
			_eServer.Data.ClearCache();

			if (this._ImportCompleted)
				this.wizardControl.EnableFinishButton = Crownwood.DotNetMagic.Controls.Status.Yes;
			else
			{
				string sMessageText = "Import might have encountered a fatal error or the process has been cancelled.\n\n" +
									 "Please check the log file for further information.";

				MessageBox.Show(sMessageText,"Import", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			//Restore the cursor
			this.Cursor = Cursors.Default;
		}
	}
}
