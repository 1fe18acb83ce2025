namespace IxveMex.syvoVex.Editors_v4
{
	using System;
	using System.Windows.Forms;
	using IxveMex.syvoVex.Common;

	/// <summary>
	/// Modeless "please wait" dialog that runs the server upgrade. CEServer.ServerUpgrade shows
	/// it, then calls ProcessUpgrade, which closes it when the upgrade has finished or failed.
	/// </summary>
	public class frmPopUpDialog : System.Windows.Forms.Form
	{
		#region Fields
		private System.Windows.Forms.Label lblMessage;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private WmDataSourceSessionService _dsService = null;
		private string _className;
		#endregion

		#region Construction
		public frmPopUpDialog()
		{
			InitializeComponent();
			_className = this.GetType().Name;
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
			this.lblMessage = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblMessage
			// 
			this.lblMessage.Location = new System.Drawing.Point(12, 12);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new System.Drawing.Size(336, 48);
			this.lblMessage.TabIndex = 0;
			this.lblMessage.Text = "Upgrading the server configuration to the new version. Please wait...";
			this.lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// frmPopUpDialog
			// 
			this.ClientSize = new System.Drawing.Size(360, 72);
			this.ControlBox = false;
			this.Controls.Add(this.lblMessage);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmPopUpDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Upgrade";
			this.ResumeLayout(false);

		}
		#endregion

		#region Public Members
		/// <summary>
		/// The data source service that performs the upgrade.
		/// </summary>
		public WmDataSourceSessionService DSService
		{
			set { _dsService = value; }
		}

		/// <summary>
		/// Caption of the dialog.
		/// </summary>
		public string SetCaption
		{
			set { this.Text = value; }
		}

		/// <summary>
		/// Upgrades the server configuration through the data source service and closes the
		/// dialog. A failure is shown to the user and returns false.
		/// </summary>
		public bool ProcessUpgrade()
		{
			bool retVal = false;
			Cursor.Current = Cursors.WaitCursor;
			// Let the modeless dialog paint before the call blocks this thread.
			Application.DoEvents();

			try
			{
				_dsService.upgradeServer();
				retVal = true;
				CDiagnostics.WriteLine(_className, "The server configuration was upgraded.", CDiagnostics.DiagnosticLevel.limited);
			}
			catch (Exception e)
			{
				string message = Constants.GetMessageFromLocalizedError(e.Message);
				CDiagnostics.WriteLine(_className, message, CDiagnostics.DiagnosticLevel.minimal);
				Cursor.Current = Cursors.Default;
				MessageBox.Show(this, message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

			Cursor.Current = Cursors.Default;
			this.Close();
			return retVal;
		}
		#endregion
	}
}
