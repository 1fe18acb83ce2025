// Stand-in for the third-party wizard library Crownwood.DotNetMagic (no package registry serves
// it). Only the members the import wizard (src/wizImport.cs) uses are written here.
namespace Crownwood.DotNetMagic.Forms
{
	using System;
	using System.Windows.Forms;
	using Crownwood.DotNetMagic.Controls;

	/// <summary>
	/// A form filled by a WizardControl. Page changes and the Cancel and Finish buttons reach
	/// derived dialogs through the virtual On... methods.
	/// </summary>
	public class WizardDialog : Form
	{
		#region Fields
		/// <summary>
		/// The wizard that fills the dialog; derived designer code sets its pages and panels.
		/// </summary>
		protected WizardControl wizardControl;
		/// <summary>
		/// The dialog caption in force before a page's CaptionTitle replaced it; null when none
		/// was replaced.
		/// </summary>
		private string _savedCaption = null;
		#endregion

		#region Construction
		public WizardDialog()
		{
			wizardControl = new WizardControl();
			wizardControl.Dock = DockStyle.Fill;
			wizardControl.WizardPageEnter += new WizardPageHandler(OnWizardPageEnter);
			wizardControl.WizardPageLeave += new WizardPageHandler(OnWizardPageLeave);
			wizardControl.CancelClick += new EventHandler(OnCancelClick);
			wizardControl.FinishClick += new EventHandler(OnFinishClick);
			this.Controls.Add(wizardControl);
		}
		#endregion

		#region Virtual Hooks
		/// <summary>
		/// Called after a page has been selected. Shows the page's CaptionTitle, if it has one,
		/// as the dialog caption.
		/// </summary>
		protected virtual void OnWizardPageEnter(WizardPage wp, WizardControl wc)
		{
			if ((wp.CaptionTitle != null) && (wp.CaptionTitle.Length > 0))
			{
				if (_savedCaption == null)
					_savedCaption = this.Text;
				this.Text = wp.CaptionTitle;
			}
		}

		/// <summary>
		/// Called before the selected page is replaced. Puts back the caption a page's
		/// CaptionTitle replaced.
		/// </summary>
		protected virtual void OnWizardPageLeave(WizardPage wp, WizardControl wc)
		{
			if (_savedCaption != null)
			{
				this.Text = _savedCaption;
				_savedCaption = null;
			}
		}

		/// <summary>
		/// Called by the Cancel button: closes the dialog with DialogResult.Cancel.
		/// </summary>
		protected virtual void OnCancelClick(object sender, EventArgs e)
		{
			CloseWith(DialogResult.Cancel);
		}

		/// <summary>
		/// Called by the Finish button: closes the dialog with DialogResult.OK.
		/// </summary>
		protected virtual void OnFinishClick(object sender, EventArgs e)
		{
			CloseWith(DialogResult.OK);
		}
		#endregion

		#region Helpers
		/// <summary>
		/// Setting DialogResult ends a modal dialog; a modeless one is closed.
		/// </summary>
		private void CloseWith(DialogResult result)
		{
			this.DialogResult = result;
			if (!this.Modal)
				this.Close();
		}
		#endregion
	}
}
