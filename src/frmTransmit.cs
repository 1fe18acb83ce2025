/*
 * Shows either the export panel or the import panel, chosen once from the transmit type given to
 * the constructor; both panels fill the same area above the Close bar. In export mode the Export
 * button stays enabled only while the user holds DataExport and both paths are non-blank. That is
 * rechecked on every change to either box, and both browse buttons share one save-dialog helper.
 * The export itself runs inside CTransmitData; a failure thrown out of it is logged and shown
 * here, and the form stays open.
 */
using System;
using System.IO;
using System.Windows.Forms;

using IxveMex.syvoVex.Common;

namespace IxveMex.syvoVex.Editors_v4
{
	/// <summary>
	/// Export and import of the server's configuration. For an export it asks for the XML file
	/// and the log file and runs CTransmitData.StartExport, which shows its progress window
	/// until the export ends or is cancelled. For an import it opens the import wizard.
	/// </summary>
	[PEASecurity(Access="DataExport", ProspectEnterprise=true, ProspectWeb=true)]
	[PEASecurity(Access="DataImport", ProspectEnterprise=true, ProspectWeb=true)]
	[PEAVersion(Constants.AppEditors.ClientV4)]
	public class frmTransmit : IxveMex.syvoVex.Common.frmEditor
	{
		#region Fields
		private CEServer _server;
		private Constants.TransmitType _transmitType;
		private string _className;

		private System.Windows.Forms.Panel pnlExport;
		private System.Windows.Forms.Label lblXmlFile;
		private System.Windows.Forms.TextBox txtXmlFile;
		private System.Windows.Forms.Button btnBrowseXml;
		private System.Windows.Forms.Label lblLogFile;
		private System.Windows.Forms.TextBox txtLogFile;
		private System.Windows.Forms.Button btnBrowseLog;
		private System.Windows.Forms.Button btnExport;
		private System.Windows.Forms.Panel pnlImport;
		private System.Windows.Forms.Label lblImport;
		private System.Windows.Forms.Button btnImportWizard;
		private System.Windows.Forms.Panel pnlButtons;
		private System.Windows.Forms.Button btnClose;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		#endregion

		#region Construction
		public frmTransmit(CEServer server, Constants.TransmitType transmitType)
		{
			InitializeComponent();
			_className = GetType().Name;
			// Assigned before txtLogFile.Text is set below, because setting that text raises
			// TextChanged, whose handler reads _server through UpdateExportButton.
			_server = server;
			_transmitType = transmitType;

			// The caption is the enum member's name, so it follows the TransmitType names.
			this.Text = _transmitType.ToString();
			bool export = _transmitType == Constants.TransmitType.Export;
			this.pnlExport.Visible = export;
			this.pnlImport.Visible = !export;
			// The time stamp is taken when the form opens, not when Export is pressed; a form
			// opened at 14:05:09 proposes a name ending in 140509.log.
			if(export)
			{
				// The log name CTransmitData would give it: ExportLog_<date><time>.log in the
				// export log directory.
				this.txtLogFile.Text = Path.Combine(TransmitBase.ExportLogPath,
					String.Format("ExportLog_{0}{1}{2}", DateTime.Now.ToString("yyyyMMdd"), DateTime.Now.ToString("HHmmss"), ".log"));
			}
			// The import button's privilege is checked once here; the export button's privilege is
			// checked in UpdateExportButton.
			this.btnImportWizard.Enabled = _server.SecurityData.UserHasPrivilege("DataImport");
			// Sets the first state of Export; in import mode no text is assigned, so this is the
			// only evaluation.
			UpdateExportButton();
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
			this.pnlExport = new System.Windows.Forms.Panel();
			this.lblXmlFile = new System.Windows.Forms.Label();
			this.txtXmlFile = new System.Windows.Forms.TextBox();
			this.btnBrowseXml = new System.Windows.Forms.Button();
			this.lblLogFile = new System.Windows.Forms.Label();
			this.txtLogFile = new System.Windows.Forms.TextBox();
			this.btnBrowseLog = new System.Windows.Forms.Button();
			this.btnExport = new System.Windows.Forms.Button();
			this.pnlImport = new System.Windows.Forms.Panel();
			this.lblImport = new System.Windows.Forms.Label();
			this.btnImportWizard = new System.Windows.Forms.Button();
			this.pnlButtons = new System.Windows.Forms.Panel();
			this.btnClose = new System.Windows.Forms.Button();
			this.pnlExport.SuspendLayout();
			this.pnlImport.SuspendLayout();
			this.pnlButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlExport
			// 
			this.pnlExport.Controls.Add(this.lblXmlFile);
			this.pnlExport.Controls.Add(this.txtXmlFile);
			this.pnlExport.Controls.Add(this.btnBrowseXml);
			this.pnlExport.Controls.Add(this.lblLogFile);
			this.pnlExport.Controls.Add(this.txtLogFile);
			this.pnlExport.Controls.Add(this.btnBrowseLog);
			this.pnlExport.Controls.Add(this.btnExport);
			this.pnlExport.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlExport.Name = "pnlExport";
			this.pnlExport.Size = new System.Drawing.Size(456, 108);
			this.pnlExport.TabIndex = 0;
			// 
			// lblXmlFile
			// 
			this.lblXmlFile.Location = new System.Drawing.Point(8, 12);
			this.lblXmlFile.Name = "lblXmlFile";
			this.lblXmlFile.Size = new System.Drawing.Size(72, 16);
			this.lblXmlFile.Text = "Export file:";
			// 
			// txtXmlFile
			// 
			this.txtXmlFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txtXmlFile.Location = new System.Drawing.Point(84, 9);
			this.txtXmlFile.Name = "txtXmlFile";
			this.txtXmlFile.Size = new System.Drawing.Size(324, 20);
			this.txtXmlFile.TabIndex = 0;
			this.txtXmlFile.TextChanged += new System.EventHandler(this.txtXmlFile_TextChanged);
			// 
			// btnBrowseXml
			// 
			this.btnBrowseXml.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnBrowseXml.Location = new System.Drawing.Point(416, 8);
			this.btnBrowseXml.Name = "btnBrowseXml";
			this.btnBrowseXml.Size = new System.Drawing.Size(32, 22);
			this.btnBrowseXml.TabIndex = 1;
			this.btnBrowseXml.Text = "...";
			this.btnBrowseXml.Click += new System.EventHandler(this.btnBrowseXml_Click);
			// 
			// lblLogFile
			// 
			this.lblLogFile.Location = new System.Drawing.Point(8, 44);
			this.lblLogFile.Name = "lblLogFile";
			this.lblLogFile.Size = new System.Drawing.Size(72, 16);
			this.lblLogFile.Text = "Log file:";
			// 
			// txtLogFile
			// 
			this.txtLogFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txtLogFile.Location = new System.Drawing.Point(84, 41);
			this.txtLogFile.Name = "txtLogFile";
			this.txtLogFile.Size = new System.Drawing.Size(324, 20);
			this.txtLogFile.TabIndex = 2;
			this.txtLogFile.TextChanged += new System.EventHandler(this.txtLogFile_TextChanged);
			// 
			// btnBrowseLog
			// 
			this.btnBrowseLog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnBrowseLog.Location = new System.Drawing.Point(416, 40);
			this.btnBrowseLog.Name = "btnBrowseLog";
			this.btnBrowseLog.Size = new System.Drawing.Size(32, 22);
			this.btnBrowseLog.TabIndex = 3;
			this.btnBrowseLog.Text = "...";
			this.btnBrowseLog.Click += new System.EventHandler(this.btnBrowseLog_Click);
			// 
			// btnExport
			// 
			this.btnExport.Location = new System.Drawing.Point(84, 76);
			this.btnExport.Name = "btnExport";
			this.btnExport.Size = new System.Drawing.Size(88, 24);
			this.btnExport.TabIndex = 4;
			this.btnExport.Text = "&Export";
			this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
			// 
			// pnlImport
			// 
			this.pnlImport.Controls.Add(this.lblImport);
			this.pnlImport.Controls.Add(this.btnImportWizard);
			this.pnlImport.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlImport.Name = "pnlImport";
			this.pnlImport.Size = new System.Drawing.Size(456, 108);
			this.pnlImport.TabIndex = 1;
			// 
			// lblImport
			// 
			this.lblImport.Location = new System.Drawing.Point(8, 12);
			this.lblImport.Name = "lblImport";
			this.lblImport.Size = new System.Drawing.Size(400, 32);
			this.lblImport.Text = "The import wizard reads an export file and loads the chosen data into this server.";
			// 
			// btnImportWizard
			// 
			this.btnImportWizard.Location = new System.Drawing.Point(8, 52);
			this.btnImportWizard.Name = "btnImportWizard";
			this.btnImportWizard.Size = new System.Drawing.Size(140, 24);
			this.btnImportWizard.TabIndex = 0;
			this.btnImportWizard.Text = "&Import wizard...";
			this.btnImportWizard.Click += new System.EventHandler(this.btnImportWizard_Click);
			// 
			// pnlButtons
			// 
			this.pnlButtons.Controls.Add(this.btnClose);
			this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlButtons.Name = "pnlButtons";
			this.pnlButtons.Size = new System.Drawing.Size(456, 40);
			this.pnlButtons.TabIndex = 2;
			// 
			// btnClose
			// 
			this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Location = new System.Drawing.Point(360, 8);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(88, 24);
			this.btnClose.TabIndex = 0;
			this.btnClose.Text = "&Close";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// frmTransmit
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(456, 148);
			this.Controls.Add(this.pnlExport);
			this.Controls.Add(this.pnlImport);
			this.Controls.Add(this.pnlButtons);
			this.MinimumSize = new System.Drawing.Size(400, 180);
			this.Name = "frmTransmit";
			this.pnlExport.ResumeLayout(false);
			this.pnlImport.ResumeLayout(false);
			this.pnlButtons.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		#region Export
		private void UpdateExportButton()
		{
			// Paths are trimmed, so a box holding only spaces counts as empty. The privilege is
			// queried again on every keystroke in either box.
			this.btnExport.Enabled = _server.SecurityData.UserHasPrivilege("DataExport")
				&& this.txtXmlFile.Text.Trim().Length > 0
				&& this.txtLogFile.Text.Trim().Length > 0;
		}

		private void txtXmlFile_TextChanged(object sender, System.EventArgs e)
		{
			UpdateExportButton();
		}

		private void txtLogFile_TextChanged(object sender, System.EventArgs e)
		{
			UpdateExportButton();
		}

		private void btnBrowseXml_Click(object sender, System.EventArgs e)
		{
			string fileName = AskSaveFile(this.txtXmlFile.Text, ".xml", "xml files (*.xml)|*.xml");
			// Null means the dialog was cancelled, and the box keeps its text; a new path raises
			// TextChanged, which re-evaluates Export.
			if(fileName != null)
			{
				this.txtXmlFile.Text = fileName;
			}
		}

		private void btnBrowseLog_Click(object sender, System.EventArgs e)
		{
			string fileName = AskSaveFile(this.txtLogFile.Text, ".log", "log files (*.log)|*.log");
			if(fileName != null)
			{
				this.txtLogFile.Text = fileName;
			}
		}

		/// <summary>
		/// The file chosen in a save dialog, or null.
		/// </summary>
		private string AskSaveFile(string current, string defaultExt, string filter)
		{
			SaveFileDialog dlg = new SaveFileDialog();
			dlg.DefaultExt = defaultExt;
			dlg.Filter = filter;
			dlg.RestoreDirectory = true;
			// A non-empty path is offered as the dialog's starting file name; an empty one leaves
			// the dialog's default.
			if(current.Length > 0)
			{
				dlg.FileName = current;
			}
			string fileName = null;
			if(dlg.ShowDialog(this) == DialogResult.OK)
			{
				fileName = dlg.FileName;
			}
			dlg.Dispose();
			return fileName;
		}

		/// <summary>
		/// Runs the export; CTransmitData shows the progress, removes the file when the export is
		/// cancelled and reports how it ended.
		/// </summary>
		private void btnExport_Click(object sender, System.EventArgs e)
		{
			CTransmitData transmit = new CTransmitData(_server);
			this.Cursor = Cursors.WaitCursor;
			try
			{
				// StartExport takes the log path first and the XML path second, both trimmed the
				// same way as in UpdateExportButton.
				transmit.StartExport(this.txtLogFile.Text.Trim(), this.txtXmlFile.Text.Trim());
			}
			catch(Exception ex)
			{
				// The same converted text goes to the diagnostics log, under this form's class
				// name, and to the message box.
				string msg = Constants.GetMessageFromLocalizedError(ex.Message);
				CDiagnostics.WriteLine(_className, msg, CDiagnostics.DiagnosticLevel.Error);
				MessageBox.Show(this, msg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			// Placed after the try/catch so the cursor returns to normal whether the export
			// returned or threw.
			this.Cursor = Cursors.Default;
		}
		#endregion

		#region Import
		private void btnImportWizard_Click(object sender, System.EventArgs e)
		{
			wizImport wizard = new wizImport(_server);
			// Modal: this form waits until the wizard closes, then releases it.
			wizard.ShowDialog(this);
			wizard.Dispose();
		}
		#endregion

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
