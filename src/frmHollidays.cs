/*
 * A WinForms dialog lists holiday date strings fetched from the server through a CHolidays wrapper
 * and lets the user add or remove them. Each add or remove goes to the wrapper, and the list is
 * then reloaded from the server even if the call threw, so the list shows server state rather than
 * local edits. The wrapper is created in the constructor and disposed with the form.
 */
using System;
using System.Globalization;

using IxveMex.syvoVex.Common;

namespace IxveMex.syvoVex.Editors_v4
{
	/// <summary>
	/// Editor of the holiday dates kept by the server. Dates go to the holiday service as
	/// yyyy-MM-dd strings, which is how CHolidays passes them on.
	/// </summary>
	[PEASecurity(Access="HolidayEdit", ProspectEnterprise=true, ProspectWeb=true)]
	[PEAVersion(Constants.AppEditors.ClientV4)]
	public class frmHollidays : IxveMex.syvoVex.Common.frmEditor
	{
		#region Fields
		private CEServer _server;
		private CHolidays _holidays;

		private System.Windows.Forms.ListBox lstHolidays;
		private System.Windows.Forms.DateTimePicker dtpHoliday;
		private System.Windows.Forms.Button btnAdd;
		private System.Windows.Forms.Button btnRemove;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.Label lblHolidays;
		private System.Windows.Forms.Label lblDate;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		#endregion

		#region Construction
		public frmHollidays(CEServer server)
		{
			InitializeComponent();
			_server = server;
			_holidays = new CHolidays(_server);

			// Nothing else in this form changes Enabled, so this check sets the Add and Remove
			// buttons for the form's whole life.
			bool canEdit = _server.SecurityData.UserHasPrivilege("HolidayEdit");
			this.btnAdd.Enabled = canEdit;
			this.btnRemove.Enabled = canEdit;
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
				if(_holidays != null)
				{
					_holidays.Dispose();
					// Nulling the reference makes a later Dispose(true) skip the wrapper instead
					// of disposing it twice.
					_holidays = null;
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
			this.lblHolidays = new System.Windows.Forms.Label();
			this.lstHolidays = new System.Windows.Forms.ListBox();
			this.lblDate = new System.Windows.Forms.Label();
			this.dtpHoliday = new System.Windows.Forms.DateTimePicker();
			this.btnAdd = new System.Windows.Forms.Button();
			this.btnRemove = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblHolidays
			// 
			this.lblHolidays.Location = new System.Drawing.Point(8, 8);
			this.lblHolidays.Name = "lblHolidays";
			this.lblHolidays.Size = new System.Drawing.Size(200, 16);
			this.lblHolidays.Text = "Holidays:";
			// 
			// lstHolidays
			// 
			this.lstHolidays.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lstHolidays.IntegralHeight = false;
			this.lstHolidays.Location = new System.Drawing.Point(8, 28);
			this.lstHolidays.Name = "lstHolidays";
			this.lstHolidays.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.lstHolidays.Size = new System.Drawing.Size(200, 232);
			this.lstHolidays.Sorted = true;
			this.lstHolidays.TabIndex = 0;
			// 
			// lblDate
			// 
			this.lblDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblDate.Location = new System.Drawing.Point(216, 8);
			this.lblDate.Name = "lblDate";
			this.lblDate.Size = new System.Drawing.Size(120, 16);
			this.lblDate.Text = "Date:";
			// 
			// dtpHoliday
			// 
			this.dtpHoliday.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.dtpHoliday.CustomFormat = "yyyy-MM-dd";
			this.dtpHoliday.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpHoliday.Location = new System.Drawing.Point(216, 28);
			this.dtpHoliday.Name = "dtpHoliday";
			this.dtpHoliday.Size = new System.Drawing.Size(120, 20);
			this.dtpHoliday.TabIndex = 1;
			// 
			// btnAdd
			// 
			this.btnAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnAdd.Location = new System.Drawing.Point(216, 56);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new System.Drawing.Size(120, 24);
			this.btnAdd.TabIndex = 2;
			this.btnAdd.Text = "&Add";
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// btnRemove
			// 
			this.btnRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnRemove.Location = new System.Drawing.Point(216, 88);
			this.btnRemove.Name = "btnRemove";
			this.btnRemove.Size = new System.Drawing.Size(120, 24);
			this.btnRemove.TabIndex = 3;
			this.btnRemove.Text = "&Remove";
			this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
			// 
			// btnClose
			// 
			this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Location = new System.Drawing.Point(216, 236);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(120, 24);
			this.btnClose.TabIndex = 4;
			this.btnClose.Text = "&Close";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// frmHollidays
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(344, 268);
			this.Controls.Add(this.lblHolidays);
			this.Controls.Add(this.lstHolidays);
			this.Controls.Add(this.lblDate);
			this.Controls.Add(this.dtpHoliday);
			this.Controls.Add(this.btnAdd);
			this.Controls.Add(this.btnRemove);
			this.Controls.Add(this.btnClose);
			this.MinimumSize = new System.Drawing.Size(360, 240);
			this.Name = "frmHollidays";
			this.Text = "Holidays";
			this.Load += new System.EventHandler(this.frmHollidays_Load);
			this.ResumeLayout(false);
		}
		#endregion

		#region Holidays
		/// <summary>
		/// Fills the list with the dates the server holds now.
		/// </summary>
		private void LoadHolidays()
		{
			this.lstHolidays.BeginUpdate();
			// The list is cleared before the fetch, so a failed fetch leaves it empty rather than
			// stale.
			this.lstHolidays.Items.Clear();
			try
			{
				string[] dates = _holidays.GetHolidayDefinitions;
				if(dates != null)
				{
					foreach(string date in dates)
					{
						this.lstHolidays.Items.Add(date);
					}
				}
			}
			catch(Exception ex)
			{
				ShowServerError(ex);
			}
			// This sits after the catch, so it also runs when the fetch fails.
			this.lstHolidays.EndUpdate();
		}

		private void frmHollidays_Load(object sender, System.EventArgs e)
		{
			LoadHolidays();
		}

		/// <summary>
		/// Adds the picked date, sent as yyyy-MM-dd.
		/// </summary>
		private void btnAdd_Click(object sender, System.EventArgs e)
		{
			// The invariant culture pins a four-digit year and two-digit month and day with
			// hyphens, whatever the user's locale.
			string date = this.dtpHoliday.Value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
			try
			{
				_holidays.AddHolidays(new string[]{date});
			}
			catch(Exception ex)
			{
				ShowServerError(ex);
			}
			// Reloading after the catch shows what the server holds, whether or not the add
			// succeeded.
			LoadHolidays();
		}

		/// <summary>
		/// Removes the selected dates, sent as the server listed them.
		/// </summary>
		private void btnRemove_Click(object sender, System.EventArgs e)
		{
			// With nothing selected, no server call or reload happens.
			if(this.lstHolidays.SelectedItems.Count == 0)
			{
				return;
			}
			string[] dates = new string[this.lstHolidays.SelectedItems.Count];
			// The items are the strings LoadHolidays added, so they copy into the string array
			// unchanged.
			this.lstHolidays.SelectedItems.CopyTo(dates, 0);
			try
			{
				_holidays.RemoveHolidays(dates);
			}
			catch(Exception ex)
			{
				ShowServerError(ex);
			}
			LoadHolidays();
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			// btnClose is also the form's CancelButton, so Escape reaches this handler too.
			this.Close();
		}
		#endregion
	}
}
