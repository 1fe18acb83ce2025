/*
 * Shows a fixed-size dialog with a read-only, scrolling text and two buttons. Each button click
 * records a Constants.MessageResponse and sets DialogResult, which closes a modal dialog. Yes is
 * the AcceptButton and No the CancelButton, so Enter answers Yes and Escape answers No; closing
 * the window any other way leaves None.
 */
using System;
using System.Windows.Forms;

namespace IxveMex.syvoVex.Common
{
	/// <summary>
	/// A Yes/No question. ShowMessage sets the title and the text, ShowDialog asks, and
	/// MessageResponse holds the answer (None when the window was closed otherwise).
	/// </summary>
	public class frmMessage : Form
	{
		#region Private Members

		private System.Windows.Forms.TextBox txtMessage;
		private System.Windows.Forms.Button btnYes;
		private System.Windows.Forms.Button btnNo;
		private Constants.MessageResponse _response = Constants.MessageResponse.None;

		#endregion

		#region Constructor

		public frmMessage()
		{
			InitializeComponent();
			this.Icon = Constants.APP_ICON;
		}

		#endregion

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.txtMessage = new System.Windows.Forms.TextBox();
			this.btnYes = new System.Windows.Forms.Button();
			this.btnNo = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// txtMessage
			// 
			this.txtMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txtMessage.BackColor = System.Drawing.SystemColors.Control;
			this.txtMessage.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtMessage.Location = new System.Drawing.Point(12, 12);
			this.txtMessage.Multiline = true;
			this.txtMessage.Name = "txtMessage";
			this.txtMessage.ReadOnly = true;
			this.txtMessage.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtMessage.Size = new System.Drawing.Size(396, 150);
			this.txtMessage.TabIndex = 2;
			this.txtMessage.TabStop = false;
			// 
			// btnYes
			// 
			this.btnYes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnYes.Location = new System.Drawing.Point(252, 172);
			this.btnYes.Name = "btnYes";
			this.btnYes.Size = new System.Drawing.Size(75, 23);
			this.btnYes.TabIndex = 0;
			this.btnYes.Text = "&Yes";
			this.btnYes.Click += new System.EventHandler(this.btnYes_Click);
			// 
			// btnNo
			// 
			this.btnNo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnNo.Location = new System.Drawing.Point(333, 172);
			this.btnNo.Name = "btnNo";
			this.btnNo.Size = new System.Drawing.Size(75, 23);
			this.btnNo.TabIndex = 1;
			this.btnNo.Text = "&No";
			this.btnNo.Click += new System.EventHandler(this.btnNo_Click);
			// 
			// frmMessage
			// 
			this.AcceptButton = this.btnYes;
			this.CancelButton = this.btnNo;
			this.ClientSize = new System.Drawing.Size(420, 207);
			this.Controls.Add(this.txtMessage);
			this.Controls.Add(this.btnYes);
			this.Controls.Add(this.btnNo);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmMessage";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		#region Public Members

		/// <summary>
		/// Sets the window title and the question, and clears any earlier answer.
		/// </summary>
		public void ShowMessage( string title, string message )
		{
			this.Text = title;
			// Replacing "\r\n" first keeps its "\r" from being doubled, so mixed endings such as
			// "a\r\nb\nc" come out as a, b and c on separate lines. A null message shows empty.
			this.txtMessage.Text = message == null ? "" : message.Replace( "\r\n", "\n" ).Replace( "\n", Environment.NewLine );
			this.txtMessage.Select( 0, 0 );
			// Without this reset, a reused form closed without an answer would still report the
			// previous Yes or No.
			_response = Constants.MessageResponse.None;
		}

		/// <summary>
		/// The answer: Yes, No, or None when the window was closed without one.
		/// </summary>
		public Constants.MessageResponse MessageResponse
		{
			get { return _response; }
		}

		#endregion

		#region Event Handlers

		private void btnYes_Click( object sender, EventArgs e )
		{
			_response = Constants.MessageResponse.Yes;
			this.DialogResult = DialogResult.Yes;
		}

		private void btnNo_Click( object sender, EventArgs e )
		{
			_response = Constants.MessageResponse.No;
			this.DialogResult = DialogResult.No;
		}

		#endregion
	}
}
