namespace IxveMex.syvoVex.Editors_v4
{
	using System;
	using System.Threading;
	using System.Windows.Forms;

	/// <summary>
	/// Progress dialog for the import and export. The caller shows it with ShowDialog on the UI
	/// thread while a worker thread reports through IProgressCallback; End closes it, which
	/// releases ShowDialog. Cancel only asks the worker to stop (IsAborting); the worker still
	/// calls End.
	/// </summary>
	public class ProgressWindow : System.Windows.Forms.Form, IProgressCallback
	{
		#region Fields
		private System.Windows.Forms.Label lblText;
		private System.Windows.Forms.ProgressBar progressBar;
		private System.Windows.Forms.Button btnCancel;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private delegate void RangeInvoker(int minimum, int maximum);
		private delegate void TextInvoker(string text);
		private delegate void ValueInvoker(int val);

		/// <summary>
		/// Set once the dialog is loaded; the worker waits for it, since it may start reporting
		/// before ShowDialog has created the window.
		/// </summary>
		private ManualResetEvent _loaded = new ManualResetEvent(false);
		/// <summary>
		/// The thread that created the dialog and runs its ShowDialog.
		/// </summary>
		private Thread _uiThread;
		private volatile bool _aborting = false;
		private volatile bool _ended = false;
		#endregion

		#region Construction
		public ProgressWindow()
		{
			InitializeComponent();
			_uiThread = Thread.CurrentThread;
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
			this.lblText = new System.Windows.Forms.Label();
			this.progressBar = new System.Windows.Forms.ProgressBar();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblText
			// 
			this.lblText.Location = new System.Drawing.Point(12, 12);
			this.lblText.Name = "lblText";
			this.lblText.Size = new System.Drawing.Size(396, 44);
			this.lblText.TabIndex = 0;
			// 
			// progressBar
			// 
			this.progressBar.Location = new System.Drawing.Point(12, 62);
			this.progressBar.Name = "progressBar";
			this.progressBar.Size = new System.Drawing.Size(396, 20);
			this.progressBar.TabIndex = 1;
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(333, 92);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// ProgressWindow
			// 
			this.ClientSize = new System.Drawing.Size(420, 126);
			this.ControlBox = false;
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.progressBar);
			this.Controls.Add(this.lblText);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ProgressWindow";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Progress";
			this.Load += new System.EventHandler(this.ProgressWindow_Load);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.ProgressWindow_Closing);
			this.ResumeLayout(false);

		}
		#endregion

		#region IProgressCallback
		/// <summary>
		/// Sets a new range with the bar at its start and no text.
		/// </summary>
		public void Begin(int minimum, int maximum)
		{
			Post(new RangeInvoker(DoBegin), minimum, maximum);
		}

		/// <summary>
		/// Puts the bar at the start of its range with no text.
		/// </summary>
		public void Begin()
		{
			Post(new MethodInvoker(DoReset));
		}

		public void SetRange(int minimum, int maximum)
		{
			Post(new RangeInvoker(DoSetRange), minimum, maximum);
		}

		public void SetText(string text)
		{
			Post(new TextInvoker(DoSetText), text);
		}

		public void StepTo(int val)
		{
			Post(new ValueInvoker(DoStepTo), val);
		}

		public void Increment(int val)
		{
			Post(new ValueInvoker(DoIncrement), val);
		}

		/// <summary>
		/// True once the user has pressed Cancel.
		/// </summary>
		public bool IsAborting
		{
			get { return _aborting; }
		}

		/// <summary>
		/// Closes the dialog. Later reports are ignored.
		/// </summary>
		public void End()
		{
			if (_ended)
				return;
			WaitUntilLoaded();
			_ended = true;
			if (this.InvokeRequired)
				this.BeginInvoke(new MethodInvoker(this.Close));
			else
				this.Close();
		}
		#endregion

		#region UI Thread Members
		private void DoBegin(int minimum, int maximum)
		{
			DoSetRange(minimum, maximum);
			DoReset();
		}

		private void DoReset()
		{
			this.progressBar.Value = this.progressBar.Minimum;
			this.lblText.Text = "";
		}

		private void DoSetRange(int minimum, int maximum)
		{
			this.progressBar.Minimum = minimum;
			this.progressBar.Maximum = maximum;
		}

		private void DoSetText(string text)
		{
			this.lblText.Text = (text == null) ? "" : text;
		}

		private void DoStepTo(int val)
		{
			this.progressBar.Value = Math.Max(this.progressBar.Minimum, Math.Min(this.progressBar.Maximum, val));
		}

		private void DoIncrement(int val)
		{
			DoStepTo(this.progressBar.Value + val);
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			_aborting = true;
			this.btnCancel.Enabled = false;
			this.lblText.Text = "Cancelling...";
		}

		private void ProgressWindow_Load(object sender, System.EventArgs e)
		{
			_loaded.Set();
		}

		/// <summary>
		/// The dialog closes only through End; a close asked for otherwise counts as Cancel.
		/// </summary>
		private void ProgressWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (!_ended)
			{
				e.Cancel = true;
				btnCancel_Click(this, EventArgs.Empty);
			}
		}
		#endregion

		#region Helpers
		/// <summary>
		/// On another thread than the dialog's, waits until ShowDialog has loaded the window.
		/// </summary>
		private void WaitUntilLoaded()
		{
			if (Thread.CurrentThread != _uiThread)
				_loaded.WaitOne();
		}

		/// <summary>
		/// Runs the method on the UI thread without waiting for it; nothing runs after End.
		/// </summary>
		private void Post(Delegate method, params object[] args)
		{
			if (_ended)
				return;
			WaitUntilLoaded();
			if (this.InvokeRequired)
				this.BeginInvoke(method, args);
			else
				method.DynamicInvoke(args);
		}
		#endregion
	}
}
