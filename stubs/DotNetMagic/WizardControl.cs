// Stand-in for the third-party wizard library Crownwood.DotNetMagic (no package registry serves
// it). Only the members the import wizard (src/wizImport.cs) uses are written here.
namespace Crownwood.DotNetMagic.Controls
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// Called when a wizard page is entered or left.
	/// </summary>
	public delegate void WizardPageHandler(WizardPage wp, WizardControl wc);

	/// <summary>
	/// A wizard: a header with the wizard title and the selected page's title and subtitle, the
	/// selected page, and a trailer with the Back, Next, Cancel and Finish buttons.
	/// </summary>
	public class WizardControl : UserControl
	{
		#region Fields
		private Panel _panelTop;
		private Panel _panelPages;
		private Panel _panelBottom;
		private Label _lblWizardTitle;
		private Label _lblPageTitle;
		private Label _lblPageSubTitle;
		private Button _btnBack;
		private Button _btnNext;
		private Button _btnCancel;
		private Button _btnFinish;
		private WizardPageCollection _pages;
		private int _selectedIndex = -1;
		private string _title = "";
		private Status _enableBackButton = Status.Default;
		private Status _enableNextButton = Status.Default;
		private Status _enableFinishButton = Status.Default;
		private const int ButtonGap = 8;
		#endregion

		#region Events
		/// <summary>
		/// Raised after a page has become the selected page.
		/// </summary>
		public event WizardPageHandler WizardPageEnter;
		/// <summary>
		/// Raised when the selected page is about to be replaced by another.
		/// </summary>
		public event WizardPageHandler WizardPageLeave;
		/// <summary>
		/// Raised by the Cancel button.
		/// </summary>
		public event EventHandler CancelClick;
		/// <summary>
		/// Raised by the Finish button.
		/// </summary>
		public event EventHandler FinishClick;
		#endregion

		#region Construction
		public WizardControl()
		{
			_pages = new WizardPageCollection(this);

			_lblWizardTitle = new Label();
			_lblWizardTitle.Dock = DockStyle.Right;
			_lblWizardTitle.Width = 160;
			_lblWizardTitle.TextAlign = ContentAlignment.TopRight;
			_lblWizardTitle.ForeColor = SystemColors.GrayText;
			_lblPageTitle = new Label();
			_lblPageTitle.Dock = DockStyle.Top;
			_lblPageTitle.Height = 20;
			_lblPageSubTitle = new Label();
			_lblPageSubTitle.Dock = DockStyle.Fill;
			_lblPageSubTitle.Padding = new Padding(16, 2, 0, 0);

			_panelTop = new Panel();
			_panelTop.Dock = DockStyle.Top;
			_panelTop.Height = 64;
			_panelTop.Padding = new Padding(8, 6, 8, 4);
			_panelTop.BackColor = SystemColors.Window;
			_panelTop.FontChanged += new EventHandler(OnHeaderFontChanged);
			_panelTop.Controls.Add(_lblPageSubTitle);
			_panelTop.Controls.Add(_lblPageTitle);
			_panelTop.Controls.Add(_lblWizardTitle);

			_panelPages = new Panel();
			_panelPages.Dock = DockStyle.Fill;

			_btnBack = CreateButton("< Back", new EventHandler(OnBackClick));
			_btnNext = CreateButton("Next >", new EventHandler(OnNextClick));
			_btnCancel = CreateButton("Cancel", new EventHandler(OnCancelButtonClick));
			_btnFinish = CreateButton("Finish", new EventHandler(OnFinishButtonClick));

			_panelBottom = new Panel();
			_panelBottom.Dock = DockStyle.Bottom;
			_panelBottom.Height = 48;
			_panelBottom.Controls.Add(_btnBack);
			_panelBottom.Controls.Add(_btnNext);
			_panelBottom.Controls.Add(_btnCancel);
			_panelBottom.Controls.Add(_btnFinish);
			_panelBottom.Layout += new LayoutEventHandler(OnTrailerLayout);

			// Docking runs from the last control added to the first: trailer, header, then the
			// page area fills what is left.
			this.Controls.Add(_panelPages);
			this.Controls.Add(_panelTop);
			this.Controls.Add(_panelBottom);

			OnHeaderFontChanged(this, EventArgs.Empty);
			UpdateHeader();
			UpdateButtons();
		}
		#endregion

		#region Properties
		/// <summary>
		/// The header panel above the pages.
		/// </summary>
		public Panel HeaderPanel
		{
			get { return _panelTop; }
		}

		/// <summary>
		/// The panel below the pages that holds the buttons.
		/// </summary>
		public Panel TrailerPanel
		{
			get { return _panelBottom; }
		}

		/// <summary>
		/// The pages in their order.
		/// </summary>
		public WizardPageCollection WizardPages
		{
			get { return _pages; }
		}

		/// <summary>
		/// Title of the wizard, shown in the header.
		/// </summary>
		public string Title
		{
			get { return _title; }
			set
			{
				_title = value;
				UpdateHeader();
			}
		}

		/// <summary>
		/// Index of the page shown. Setting another index leaves the current page and enters the
		/// new one. An index outside the pages is ignored (designer code sets it before adding
		/// the pages), and the first page added is selected.
		/// </summary>
		public int SelectedIndex
		{
			get { return _selectedIndex; }
			set
			{
				if ((value < 0) || (value >= _pages.Count) || (value == _selectedIndex))
					return;

				WizardPage oldPage = SelectedPage;
				if ((oldPage != null) && (WizardPageLeave != null))
					WizardPageLeave(oldPage, this);

				_selectedIndex = value;
				WizardPage newPage = _pages[value];
				for (int i = 0; i < _pages.Count; i++)
					_pages[i].Visible = (i == value);
				UpdateHeader();
				UpdateButtons();

				// A handler may select yet another page; that nested change completes on its own.
				if (WizardPageEnter != null)
					WizardPageEnter(newPage, this);
			}
		}

		/// <summary>
		/// The page shown, or null before any page is added.
		/// </summary>
		public WizardPage SelectedPage
		{
			get
			{
				if ((_selectedIndex < 0) || (_selectedIndex >= _pages.Count))
					return null;
				return _pages[_selectedIndex];
			}
		}

		public Status EnableBackButton
		{
			get { return _enableBackButton; }
			set
			{
				_enableBackButton = value;
				UpdateButtons();
			}
		}

		public Status EnableNextButton
		{
			get { return _enableNextButton; }
			set
			{
				_enableNextButton = value;
				UpdateButtons();
			}
		}

		public Status EnableFinishButton
		{
			get { return _enableFinishButton; }
			set
			{
				_enableFinishButton = value;
				UpdateButtons();
			}
		}
		#endregion

		#region Page Handling
		/// <summary>
		/// Called by the page collection for each page added.
		/// </summary>
		internal void PageAdded(WizardPage page)
		{
			page._owner = this;
			page.Visible = false;
			_panelPages.Controls.Add(page);
			if (_selectedIndex < 0)
				SelectedIndex = 0;
			else
				UpdateButtons();
		}

		/// <summary>
		/// Called by a page when a text or setting the header shows changes.
		/// </summary>
		internal void PageChanged(WizardPage page)
		{
			if (page == SelectedPage)
				UpdateHeader();
		}
		#endregion

		#region Helpers
		private Button CreateButton(string text, EventHandler click)
		{
			Button button = new Button();
			button.Text = text;
			button.Size = new Size(75, 23);
			button.FlatStyle = FlatStyle.System;
			button.Click += click;
			return button;
		}

		private void UpdateHeader()
		{
			WizardPage page = SelectedPage;
			_lblWizardTitle.Text = _title;
			_lblPageTitle.Text = (page != null) ? page.Title : "";
			_lblPageSubTitle.Text = (page != null) ? page.SubTitle : "";
			_panelTop.Visible = (page == null) || !page.FullPage;
		}

		private void UpdateButtons()
		{
			int count = _pages.Count;
			bool onPage = (_selectedIndex >= 0) && (_selectedIndex < count);
			_btnBack.Enabled = IsEnabled(_enableBackButton, onPage && (_selectedIndex > 0));
			_btnNext.Enabled = IsEnabled(_enableNextButton, onPage && (_selectedIndex < count - 1));
			_btnFinish.Enabled = IsEnabled(_enableFinishButton, onPage && (_selectedIndex == count - 1));
		}

		private static bool IsEnabled(Status status, bool natural)
		{
			if (status == Status.Yes)
				return true;
			if (status == Status.No)
				return false;
			return natural;
		}

		private void OnHeaderFontChanged(object sender, EventArgs e)
		{
			_lblPageTitle.Font = new Font(_panelTop.Font, FontStyle.Bold);
		}

		/// <summary>
		/// Places the buttons from the right edge of the trailer: Back, Next, a gap, Cancel,
		/// Finish.
		/// </summary>
		private void OnTrailerLayout(object sender, LayoutEventArgs e)
		{
			int top = (_panelBottom.ClientSize.Height - _btnFinish.Height) / 2;
			int x = _panelBottom.ClientSize.Width - ButtonGap - _btnFinish.Width;
			_btnFinish.Location = new Point(x, top);
			x -= ButtonGap + _btnCancel.Width;
			_btnCancel.Location = new Point(x, top);
			x -= 2 * ButtonGap + _btnNext.Width;
			_btnNext.Location = new Point(x, top);
			x -= _btnBack.Width;
			_btnBack.Location = new Point(x, top);
		}

		private void OnBackClick(object sender, EventArgs e)
		{
			SelectedIndex = _selectedIndex - 1;
		}

		private void OnNextClick(object sender, EventArgs e)
		{
			SelectedIndex = _selectedIndex + 1;
		}

		private void OnCancelButtonClick(object sender, EventArgs e)
		{
			if (CancelClick != null)
				CancelClick(this, e);
		}

		private void OnFinishButtonClick(object sender, EventArgs e)
		{
			if (FinishClick != null)
				FinishClick(this, e);
		}
		#endregion
	}
}
