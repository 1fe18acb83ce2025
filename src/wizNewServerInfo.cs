/*
 * Holds a fixed dialog that collects server set-up values. Its properties read and write the
 * controls directly, so each value is whatever text the control holds when it is read. SystemList
 * should be set before the dialog is shown so the host list is filled.
 */
namespace IxveMex.syvoVex.Editors_v4
{
	using System.Collections;

	/// <summary>
	/// First-time set-up of a server that is not configured yet: the name and description of its
	/// first data source, its host (picked from the server's systems or typed) and its ports.
	/// CEServer.IsServerConfigured shows it modally and reads the values after OK.
	/// </summary>
	public class wizNewServerInfo : System.Windows.Forms.Form
	{
		#region Fields
		private System.Windows.Forms.Label lblIntro;
		private System.Windows.Forms.Label lblServerName;
		private System.Windows.Forms.TextBox txtServerName;
		private System.Windows.Forms.Label lblDescription;
		private System.Windows.Forms.TextBox txtDescription;
		private System.Windows.Forms.Label lblHostname;
		private System.Windows.Forms.ComboBox cboHostname;
		private System.Windows.Forms.Label lblFxDSPort;
		private System.Windows.Forms.TextBox txtFxDSPort;
		private System.Windows.Forms.Label lblWmPMAdminPort;
		private System.Windows.Forms.TextBox txtWmPMAdminPort;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		#endregion

		#region Construction
		public wizNewServerInfo()
		{
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// components stays null unless designer code assigns a container, so the check
				// keeps Dispose from failing.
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
			this.lblIntro = new System.Windows.Forms.Label();
			this.lblServerName = new System.Windows.Forms.Label();
			this.txtServerName = new System.Windows.Forms.TextBox();
			this.lblDescription = new System.Windows.Forms.Label();
			this.txtDescription = new System.Windows.Forms.TextBox();
			this.lblHostname = new System.Windows.Forms.Label();
			this.cboHostname = new System.Windows.Forms.ComboBox();
			this.lblFxDSPort = new System.Windows.Forms.Label();
			this.txtFxDSPort = new System.Windows.Forms.TextBox();
			this.lblWmPMAdminPort = new System.Windows.Forms.Label();
			this.txtWmPMAdminPort = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblIntro
			// 
			this.lblIntro.Location = new System.Drawing.Point(12, 12);
			this.lblIntro.Name = "lblIntro";
			this.lblIntro.Size = new System.Drawing.Size(376, 32);
			this.lblIntro.TabIndex = 0;
			this.lblIntro.Text = "The server is not configured yet. Enter its first data source; the server name is required.";
			// 
			// lblServerName
			// 
			this.lblServerName.Location = new System.Drawing.Point(12, 55);
			this.lblServerName.Name = "lblServerName";
			this.lblServerName.Size = new System.Drawing.Size(120, 20);
			this.lblServerName.TabIndex = 1;
			this.lblServerName.Text = "Server name:";
			// 
			// txtServerName
			// 
			this.txtServerName.Location = new System.Drawing.Point(140, 52);
			this.txtServerName.Name = "txtServerName";
			this.txtServerName.Size = new System.Drawing.Size(248, 20);
			this.txtServerName.TabIndex = 2;
			this.txtServerName.Text = "";
			// 
			// lblDescription
			// 
			this.lblDescription.Location = new System.Drawing.Point(12, 85);
			this.lblDescription.Name = "lblDescription";
			this.lblDescription.Size = new System.Drawing.Size(120, 20);
			this.lblDescription.TabIndex = 3;
			this.lblDescription.Text = "Description:";
			// 
			// txtDescription
			// 
			this.txtDescription.Location = new System.Drawing.Point(140, 82);
			this.txtDescription.Name = "txtDescription";
			this.txtDescription.Size = new System.Drawing.Size(248, 20);
			this.txtDescription.TabIndex = 4;
			this.txtDescription.Text = "";
			// 
			// lblHostname
			// 
			this.lblHostname.Location = new System.Drawing.Point(12, 115);
			this.lblHostname.Name = "lblHostname";
			this.lblHostname.Size = new System.Drawing.Size(120, 20);
			this.lblHostname.TabIndex = 5;
			this.lblHostname.Text = "Host name:";
			// 
			// cboHostname
			// 
			this.cboHostname.Location = new System.Drawing.Point(140, 112);
			this.cboHostname.Name = "cboHostname";
			this.cboHostname.Size = new System.Drawing.Size(248, 21);
			this.cboHostname.TabIndex = 6;
			// 
			// lblFxDSPort
			// 
			this.lblFxDSPort.Location = new System.Drawing.Point(12, 145);
			this.lblFxDSPort.Name = "lblFxDSPort";
			this.lblFxDSPort.Size = new System.Drawing.Size(120, 20);
			this.lblFxDSPort.TabIndex = 7;
			this.lblFxDSPort.Text = "Data source port:";
			// 
			// txtFxDSPort
			// 
			this.txtFxDSPort.Location = new System.Drawing.Point(140, 142);
			this.txtFxDSPort.Name = "txtFxDSPort";
			this.txtFxDSPort.Size = new System.Drawing.Size(100, 20);
			this.txtFxDSPort.TabIndex = 8;
			this.txtFxDSPort.Text = "";
			// 
			// lblWmPMAdminPort
			// 
			this.lblWmPMAdminPort.Location = new System.Drawing.Point(12, 175);
			this.lblWmPMAdminPort.Name = "lblWmPMAdminPort";
			this.lblWmPMAdminPort.Size = new System.Drawing.Size(120, 20);
			this.lblWmPMAdminPort.TabIndex = 9;
			this.lblWmPMAdminPort.Text = "Admin port:";
			// 
			// txtWmPMAdminPort
			// 
			this.txtWmPMAdminPort.Location = new System.Drawing.Point(140, 172);
			this.txtWmPMAdminPort.Name = "txtWmPMAdminPort";
			this.txtWmPMAdminPort.Size = new System.Drawing.Size(100, 20);
			this.txtWmPMAdminPort.TabIndex = 10;
			this.txtWmPMAdminPort.Text = "";
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(232, 210);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 11;
			this.btnOK.Text = "OK";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(313, 210);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 12;
			this.btnCancel.Text = "Cancel";
			// 
			// wizNewServerInfo
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(400, 245);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.txtWmPMAdminPort);
			this.Controls.Add(this.lblWmPMAdminPort);
			this.Controls.Add(this.txtFxDSPort);
			this.Controls.Add(this.lblFxDSPort);
			this.Controls.Add(this.cboHostname);
			this.Controls.Add(this.lblHostname);
			this.Controls.Add(this.txtDescription);
			this.Controls.Add(this.lblDescription);
			this.Controls.Add(this.txtServerName);
			this.Controls.Add(this.lblServerName);
			this.Controls.Add(this.lblIntro);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "wizNewServerInfo";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "New Server Set-up";
			this.ResumeLayout(false);

		}
		#endregion

		#region Public Properties
		/// <summary>
		/// The server's systems (CSystem); their names are offered as host names.
		/// </summary>
		public ArrayList SystemList
		{
			set
			{
				// Clearing first means setting the list again replaces the host names instead of
				// adding to them.
				this.cboHostname.Items.Clear();
				// Each item is cast to CSystem, so any other item type throws
				// InvalidCastException, and a null list throws NullReferenceException.
				foreach (CSystem system in value)
				{
					// A system without a name is offered by its IP number.
					if (system.SystemName.Length > 0)
						this.cboHostname.Items.Add(system.SystemName);
					else
						this.cboHostname.Items.Add(system.IPHostNumber);
				}
			}
		}

		/// <summary>
		/// Name of the server's first data source; required.
		/// </summary>
		public string ServerName
		{
			get { return this.txtServerName.Text; }
			// The setter lets a caller prefill the name before showing the dialog.
			set { this.txtServerName.Text = value; }
		}

		public string DSDescription
		{
			get { return this.txtDescription.Text; }
		}

		/// <summary>
		/// The host chosen from the systems or typed in.
		/// </summary>
		public string DSHostname
		{
			// The combo box is editable by default, so Text returns either the chosen system name
			// or whatever the user typed.
			get { return this.cboHostname.Text; }
		}

		public string FxDSPort
		{
			// The port comes back as the raw typed text; any number conversion is left to the
			// caller.
			get { return this.txtFxDSPort.Text; }
		}

		public string WmPMAdminPort
		{
			get { return this.txtWmPMAdminPort.Text; }
		}
		#endregion
	}
}
