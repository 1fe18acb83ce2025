// Stand-in for the third-party wizard library Crownwood.DotNetMagic (no package registry serves
// it). Only the members the import wizard (src/wizImport.cs) uses are written here.
namespace Crownwood.DotNetMagic.Controls
{
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// One page of a WizardControl: a panel holding the page's controls, with the texts the
	/// wizard header shows while the page is selected.
	/// </summary>
	public class WizardPage : Panel
	{
		#region Fields
		private string _title = "";
		private string _subTitle = "";
		private string _captionTitle = "";
		private string _toolTip = "";
		private bool _fullPage = false;
		private Color _inactiveBackColor = Color.Empty;
		private Color _inactiveTextBackColor = Color.Empty;
		private Color _inactiveTextColor = Color.Empty;
		private Color _selectBackColor = Color.Empty;
		private Color _selectTextBackColor = Color.Empty;
		private Color _selectTextColor = Color.Empty;
		/// <summary>
		/// The wizard the page was added to; null until then.
		/// </summary>
		internal WizardControl _owner = null;
		#endregion

		#region Construction
		public WizardPage()
		{
			this.Dock = DockStyle.Fill;
		}
		#endregion

		#region Properties
		/// <summary>
		/// Title shown in bold in the wizard header while the page is selected.
		/// </summary>
		public string Title
		{
			get { return _title; }
			set
			{
				_title = value;
				NotifyOwner();
			}
		}

		/// <summary>
		/// Line shown under the title in the wizard header.
		/// </summary>
		public string SubTitle
		{
			get { return _subTitle; }
			set
			{
				_subTitle = value;
				NotifyOwner();
			}
		}

		/// <summary>
		/// Caption for the dialog while the page is selected; an empty text keeps the dialog's own.
		/// </summary>
		public string CaptionTitle
		{
			get { return _captionTitle; }
			set { _captionTitle = value; }
		}

		/// <summary>
		/// Tool tip text of the page.
		/// </summary>
		public string ToolTip
		{
			get { return _toolTip; }
			set { _toolTip = value; }
		}

		/// <summary>
		/// True when the page takes the whole wizard area, without the header.
		/// </summary>
		public bool FullPage
		{
			get { return _fullPage; }
			set
			{
				_fullPage = value;
				NotifyOwner();
			}
		}

		/// <summary>
		/// True while the page is the wizard's selected page. Setting true selects it.
		/// </summary>
		public bool Selected
		{
			get { return (_owner != null) && (_owner.SelectedPage == this); }
			set
			{
				if (value && (_owner != null))
					_owner.SelectedIndex = _owner.WizardPages.IndexOf(this);
			}
		}

		public Color InactiveBackColor
		{
			get { return _inactiveBackColor; }
			set { _inactiveBackColor = value; }
		}

		public Color InactiveTextBackColor
		{
			get { return _inactiveTextBackColor; }
			set { _inactiveTextBackColor = value; }
		}

		public Color InactiveTextColor
		{
			get { return _inactiveTextColor; }
			set { _inactiveTextColor = value; }
		}

		public Color SelectBackColor
		{
			get { return _selectBackColor; }
			set { _selectBackColor = value; }
		}

		public Color SelectTextBackColor
		{
			get { return _selectTextBackColor; }
			set { _selectTextBackColor = value; }
		}

		public Color SelectTextColor
		{
			get { return _selectTextColor; }
			set { _selectTextColor = value; }
		}
		#endregion

		#region Helpers
		/// <summary>
		/// Lets the wizard redraw its header when a text it shows changes.
		/// </summary>
		private void NotifyOwner()
		{
			if (_owner != null)
				_owner.PageChanged(this);
		}
		#endregion
	}
}
