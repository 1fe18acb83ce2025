/*
 * Shows a fixed dialog with a prompt, one text box and OK and Cancel buttons. The buttons close
 * the dialog through their DialogResult settings alone, with no click handlers, and Enter and
 * Escape press them as AcceptButton and CancelButton. The constructor sets the texts only after
 * InitializeComponent, because the controls exist only from then on.
 */
using System.Drawing;
using System.Windows.Forms;

namespace IxveMex.syvoVex.Common
{
	/// <summary>
	/// Asks for one line of text. OK closes with DialogResult.OK, Cancel with
	/// DialogResult.Cancel; InputValue is the text entered.
	/// </summary>
	public class wizInputBox : Form
	{
		#region Private Members

		private System.Windows.Forms.Label lblPrompt;
		private System.Windows.Forms.TextBox txtInput;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		#endregion

		#region Constructor

		/// <param name="prompt">The question above the text box</param>
		/// <param name="title">The window title</param>
		/// <param name="defaultText">The text the box starts with</param>
		public wizInputBox( string prompt, string title, string defaultText )
		{
			InitializeComponent();
			this.Icon = Constants.APP_ICON;
			this.lblPrompt.Text = prompt;
			this.Text = title;
			this.txtInput.Text = defaultText;
		}

		#endregion

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.lblPrompt = new System.Windows.Forms.Label();
			this.txtInput = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblPrompt
			// 
			this.lblPrompt.Location = new System.Drawing.Point(12, 9);
			this.lblPrompt.Name = "lblPrompt";
			this.lblPrompt.Size = new System.Drawing.Size(316, 32);
			this.lblPrompt.TabIndex = 3;
			// 
			// txtInput
			// 
			this.txtInput.Location = new System.Drawing.Point(12, 44);
			this.txtInput.Name = "txtInput";
			this.txtInput.Size = new System.Drawing.Size(316, 20);
			this.txtInput.TabIndex = 0;
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(172, 76);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "OK";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(253, 76);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			// 
			// wizInputBox
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(340, 111);
			this.Controls.Add(this.lblPrompt);
			this.Controls.Add(this.txtInput);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "wizInputBox";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		#region Public Members

		/// <summary>
		/// True masks the characters typed.
		/// </summary>
		public bool Password
		{
			set { this.txtInput.UseSystemPasswordChar = value; }
		}

		/// <summary>
		/// The text entered.
		/// </summary>
		public string InputValue
		{
			// This returns the typed text however the dialog closed, so it holds the user's answer
			// only when ShowDialog returned OK.
			get { return this.txtInput.Text; }
		}

		#endregion
	}
}
