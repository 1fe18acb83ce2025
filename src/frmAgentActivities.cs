/*
 * Shows the agent activities that the server reports, and lets the user run or stop current ones,
 * read the log of one run, and fetch agent statistics for a period. Every server call goes through
 * _server.AgentData, and LastServerCallError is read right after it. The matching list view is
 * then cleared and refilled, with each row's service object kept in its Tag, and any error is
 * shown last. Run and Stop take the activity ids from the Tags of the selected current rows and
 * then reload both lists. The two log buttons read one selected row's Tag to choose the activity
 * and run that fill the shared log list.
 */
using System;
using System.Text;
using System.Windows.Forms;

using IxveMex.syvoVex.Common;
using IxveMex.syvoVex.Editors_v4.WebServices.WmAgentActivity;
using IxveMex.syvoVex.Editors_v4.WebServices.WmDataSource;

namespace IxveMex.syvoVex.Editors_v4
{
	/// <summary>
	/// The current and past agent activities; running and stopping the selected current ones;
	/// the log of one run; the agent statistics for a period.
	/// </summary>
	[PEASecurity(Access = "AgentView", ProspectEnterprise = true, ProspectWeb = true)]
	[PEASecurity(Access = "AgentEdit", ProspectEnterprise = true, ProspectWeb = true)]
	[PEAVersion(Constants.AppEditors.ClientV4)]
	public class frmAgentActivities : IxveMex.syvoVex.Common.frmEditor
	{
		#region Data
		private CEServer _server;
		/// <summary>
		/// The key under which Messages.GetString looks up this form's texts, such as LogTitle.
		/// </summary>
		private string _className = typeof(frmAgentActivities).Name;
		/// <summary>
		/// Comes from the AgentEdit privilege and only enables Run and Stop; refresh, log and
		/// statistics stay available to viewers.
		/// </summary>
		private bool _canEdit = false;
		#endregion

		#region Controls
		private System.Windows.Forms.TabControl tabActivities;
		private System.Windows.Forms.TabPage tpgCurrent;
		private System.Windows.Forms.ListView lvCurrent;
		private System.Windows.Forms.Panel pnlCurrentButtons;
		private System.Windows.Forms.Button btnRefreshCurrent;
		private System.Windows.Forms.Button btnRun;
		private System.Windows.Forms.Button btnStop;
		private System.Windows.Forms.Button btnCurrentLog;
		private System.Windows.Forms.TabPage tpgPast;
		private System.Windows.Forms.ListView lvPast;
		private System.Windows.Forms.Panel pnlPastButtons;
		private System.Windows.Forms.Button btnRefreshPast;
		private System.Windows.Forms.Button btnPastLog;
		private System.Windows.Forms.TabPage tpgStatistics;
		private System.Windows.Forms.ListView lvStatistics;
		private System.Windows.Forms.Panel pnlStatistics;
		private System.Windows.Forms.Label lblPeriod;
		private System.Windows.Forms.NumericUpDown nudPeriod;
		private System.Windows.Forms.Button btnStatistics;
		private System.Windows.Forms.Splitter splLog;
		private System.Windows.Forms.GroupBox grpLog;
		private System.Windows.Forms.ListView lvLog;
		private System.Windows.Forms.Panel pnlButtons;
		private System.Windows.Forms.Button btnClose;
		#endregion

		#region Constructor

		public frmAgentActivities(CEServer server)
		{
			_server = server;
			InitializeComponent();
			// Must follow InitializeComponent, because the buttons it enables are created there.
			_canEdit = _server.SecurityData.UserHasPrivilege("AgentEdit");
			btnRun.Enabled = _canEdit;
			btnStop.Enabled = _canEdit;
			LoadActivities();
		}

		#endregion

		#region Windows Form Designer generated code

		/// <summary>
		/// Creates the controls: three pages (current, past, statistics) above the log list.
		/// </summary>
		private void InitializeComponent()
		{
			this.tabActivities = new System.Windows.Forms.TabControl();
			this.tpgCurrent = new System.Windows.Forms.TabPage();
			this.lvCurrent = new System.Windows.Forms.ListView();
			this.pnlCurrentButtons = new System.Windows.Forms.Panel();
			this.btnRefreshCurrent = new System.Windows.Forms.Button();
			this.btnRun = new System.Windows.Forms.Button();
			this.btnStop = new System.Windows.Forms.Button();
			this.btnCurrentLog = new System.Windows.Forms.Button();
			this.tpgPast = new System.Windows.Forms.TabPage();
			this.lvPast = new System.Windows.Forms.ListView();
			this.pnlPastButtons = new System.Windows.Forms.Panel();
			this.btnRefreshPast = new System.Windows.Forms.Button();
			this.btnPastLog = new System.Windows.Forms.Button();
			this.tpgStatistics = new System.Windows.Forms.TabPage();
			this.lvStatistics = new System.Windows.Forms.ListView();
			this.pnlStatistics = new System.Windows.Forms.Panel();
			this.lblPeriod = new System.Windows.Forms.Label();
			this.nudPeriod = new System.Windows.Forms.NumericUpDown();
			this.btnStatistics = new System.Windows.Forms.Button();
			this.splLog = new System.Windows.Forms.Splitter();
			this.grpLog = new System.Windows.Forms.GroupBox();
			this.lvLog = new System.Windows.Forms.ListView();
			this.pnlButtons = new System.Windows.Forms.Panel();
			this.btnClose = new System.Windows.Forms.Button();
			this.tabActivities.SuspendLayout();
			this.tpgCurrent.SuspendLayout();
			this.pnlCurrentButtons.SuspendLayout();
			this.tpgPast.SuspendLayout();
			this.pnlPastButtons.SuspendLayout();
			this.tpgStatistics.SuspendLayout();
			this.pnlStatistics.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudPeriod)).BeginInit();
			this.grpLog.SuspendLayout();
			this.pnlButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// lvCurrent
			// 
			this.lvCurrent.Columns.Add("ID", 50, System.Windows.Forms.HorizontalAlignment.Right);
			this.lvCurrent.Columns.Add("Agent type", 110, System.Windows.Forms.HorizontalAlignment.Left);
			this.lvCurrent.Columns.Add("Data source", 100, System.Windows.Forms.HorizontalAlignment.Left);
			this.lvCurrent.Columns.Add("Entity", 90, System.Windows.Forms.HorizontalAlignment.Left);
			this.lvCurrent.Columns.Add("Monitor", 90, System.Windows.Forms.HorizontalAlignment.Left);
			this.lvCurrent.Columns.Add("State", 80, System.Windows.Forms.HorizontalAlignment.Left);
			this.lvCurrent.Columns.Add("Run", 45, System.Windows.Forms.HorizontalAlignment.Right);
			this.lvCurrent.Columns.Add("Attempt", 55, System.Windows.Forms.HorizontalAlignment.Right);
			this.lvCurrent.Columns.Add("Start", 120, System.Windows.Forms.HorizontalAlignment.Left);
			this.lvCurrent.Columns.Add("End", 120, System.Windows.Forms.HorizontalAlignment.Left);
			this.lvCurrent.Columns.Add("Data start", 120, System.Windows.Forms.HorizontalAlignment.Left);
			this.lvCurrent.Columns.Add("Data end", 120, System.Windows.Forms.HorizontalAlignment.Left);
			this.lvCurrent.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lvCurrent.FullRowSelect = true;
			this.lvCurrent.HideSelection = false;
			this.lvCurrent.MultiSelect = true;
			this.lvCurrent.Name = "lvCurrent";
			this.lvCurrent.View = System.Windows.Forms.View.Details;
			// 
			// btnRefreshCurrent
			// 
			this.btnRefreshCurrent.Location = new System.Drawing.Point(4, 5);
			this.btnRefreshCurrent.Name = "btnRefreshCurrent";
			this.btnRefreshCurrent.Size = new System.Drawing.Size(80, 24);
			this.btnRefreshCurrent.Text = "Refresh";
			this.btnRefreshCurrent.Click += new System.EventHandler(this.btnRefreshCurrent_Click);
			// 
			// btnRun
			// 
			this.btnRun.Location = new System.Drawing.Point(90, 5);
			this.btnRun.Name = "btnRun";
			this.btnRun.Size = new System.Drawing.Size(80, 24);
			this.btnRun.Text = "Run";
			this.btnRun.Click += new System.EventHandler(this.btnRun_Click);
			// 
			// btnStop
			// 
			this.btnStop.Location = new System.Drawing.Point(176, 5);
			this.btnStop.Name = "btnStop";
			this.btnStop.Size = new System.Drawing.Size(80, 24);
			this.btnStop.Text = "Stop";
			this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
			// 
			// btnCurrentLog
			// 
			this.btnCurrentLog.Location = new System.Drawing.Point(262, 5);
			this.btnCurrentLog.Name = "btnCurrentLog";
			this.btnCurrentLog.Size = new System.Drawing.Size(80, 24);
			this.btnCurrentLog.Text = "Show log";
			this.btnCurrentLog.Click += new System.EventHandler(this.btnCurrentLog_Click);
			// 
			// pnlCurrentButtons
			// 
			this.pnlCurrentButtons.Controls.Add(this.btnRefreshCurrent);
			this.pnlCurrentButtons.Controls.Add(this.btnRun);
			this.pnlCurrentButtons.Controls.Add(this.btnStop);
			this.pnlCurrentButtons.Controls.Add(this.btnCurrentLog);
			this.pnlCurrentButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlCurrentButtons.Name = "pnlCurrentButtons";
			this.pnlCurrentButtons.Size = new System.Drawing.Size(800, 34);
			// 
			// tpgCurrent
			// 
			this.tpgCurrent.Controls.Add(this.lvCurrent);
			this.tpgCurrent.Controls.Add(this.pnlCurrentButtons);
			this.tpgCurrent.Name = "tpgCurrent";
			this.tpgCurrent.Text = "Current activities";
			// 
			// lvPast
			// 
			this.lvPast.Columns.Add("ID", 50, System.Windows.Forms.HorizontalAlignment.Right);
			this.lvPast.Columns.Add("Agent type", 110, System.Windows.Forms.HorizontalAlignment.Left);
			this.lvPast.Columns.Add("Data source", 100, System.Windows.Forms.HorizontalAlignment.Left);
			this.lvPast.Columns.Add("Entity", 90, System.Windows.Forms.HorizontalAlignment.Left);
			this.lvPast.Columns.Add("Monitor", 90, System.Windows.Forms.HorizontalAlignment.Left);
			this.lvPast.Columns.Add("State", 80, System.Windows.Forms.HorizontalAlignment.Left);
			this.lvPast.Columns.Add("Run", 45, System.Windows.Forms.HorizontalAlignment.Right);
			this.lvPast.Columns.Add("Attempt", 55, System.Windows.Forms.HorizontalAlignment.Right);
			this.lvPast.Columns.Add("Start", 120, System.Windows.Forms.HorizontalAlignment.Left);
			this.lvPast.Columns.Add("End", 120, System.Windows.Forms.HorizontalAlignment.Left);
			this.lvPast.Columns.Add("Local query ms", 90, System.Windows.Forms.HorizontalAlignment.Right);
			this.lvPast.Columns.Add("Remote query ms", 100, System.Windows.Forms.HorizontalAlignment.Right);
			this.lvPast.Columns.Add("Final message", 200, System.Windows.Forms.HorizontalAlignment.Left);
			this.lvPast.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lvPast.FullRowSelect = true;
			this.lvPast.HideSelection = false;
			this.lvPast.MultiSelect = false;
			this.lvPast.Name = "lvPast";
			this.lvPast.View = System.Windows.Forms.View.Details;
			// 
			// btnRefreshPast
			// 
			this.btnRefreshPast.Location = new System.Drawing.Point(4, 5);
			this.btnRefreshPast.Name = "btnRefreshPast";
			this.btnRefreshPast.Size = new System.Drawing.Size(80, 24);
			this.btnRefreshPast.Text = "Refresh";
			this.btnRefreshPast.Click += new System.EventHandler(this.btnRefreshPast_Click);
			// 
			// btnPastLog
			// 
			this.btnPastLog.Location = new System.Drawing.Point(90, 5);
			this.btnPastLog.Name = "btnPastLog";
			this.btnPastLog.Size = new System.Drawing.Size(80, 24);
			this.btnPastLog.Text = "Show log";
			this.btnPastLog.Click += new System.EventHandler(this.btnPastLog_Click);
			// 
			// pnlPastButtons
			// 
			this.pnlPastButtons.Controls.Add(this.btnRefreshPast);
			this.pnlPastButtons.Controls.Add(this.btnPastLog);
			this.pnlPastButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlPastButtons.Name = "pnlPastButtons";
			this.pnlPastButtons.Size = new System.Drawing.Size(800, 34);
			// 
			// tpgPast
			// 
			this.tpgPast.Controls.Add(this.lvPast);
			this.tpgPast.Controls.Add(this.pnlPastButtons);
			this.tpgPast.Name = "tpgPast";
			this.tpgPast.Text = "Past activities";
			// 
			// lblPeriod
			// 
			this.lblPeriod.Location = new System.Drawing.Point(4, 9);
			this.lblPeriod.Name = "lblPeriod";
			this.lblPeriod.Size = new System.Drawing.Size(90, 18);
			this.lblPeriod.Text = "Period (hours):";
			// 
			// nudPeriod
			// 
			this.nudPeriod.Location = new System.Drawing.Point(96, 7);
			this.nudPeriod.Maximum = new decimal(new int[] {8760, 0, 0, 0});
			this.nudPeriod.Minimum = new decimal(new int[] {1, 0, 0, 0});
			this.nudPeriod.Name = "nudPeriod";
			this.nudPeriod.Size = new System.Drawing.Size(70, 20);
			this.nudPeriod.Value = new decimal(new int[] {24, 0, 0, 0});
			// 
			// btnStatistics
			// 
			this.btnStatistics.Location = new System.Drawing.Point(174, 5);
			this.btnStatistics.Name = "btnStatistics";
			this.btnStatistics.Size = new System.Drawing.Size(100, 24);
			this.btnStatistics.Text = "Get statistics";
			this.btnStatistics.Click += new System.EventHandler(this.btnStatistics_Click);
			// 
			// pnlStatistics
			// 
			this.pnlStatistics.Controls.Add(this.lblPeriod);
			this.pnlStatistics.Controls.Add(this.nudPeriod);
			this.pnlStatistics.Controls.Add(this.btnStatistics);
			this.pnlStatistics.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlStatistics.Name = "pnlStatistics";
			this.pnlStatistics.Size = new System.Drawing.Size(800, 34);
			// 
			// lvStatistics
			// 
			this.lvStatistics.Columns.Add("Statistics", 110, System.Windows.Forms.HorizontalAlignment.Left);
			this.lvStatistics.Columns.Add("Data source", 110, System.Windows.Forms.HorizontalAlignment.Left);
			this.lvStatistics.Columns.Add("Agent", 110, System.Windows.Forms.HorizontalAlignment.Left);
			this.lvStatistics.Columns.Add("Values", 440, System.Windows.Forms.HorizontalAlignment.Left);
			this.lvStatistics.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lvStatistics.FullRowSelect = true;
			this.lvStatistics.Name = "lvStatistics";
			this.lvStatistics.View = System.Windows.Forms.View.Details;
			// 
			// tpgStatistics
			// 
			this.tpgStatistics.Controls.Add(this.lvStatistics);
			this.tpgStatistics.Controls.Add(this.pnlStatistics);
			this.tpgStatistics.Name = "tpgStatistics";
			this.tpgStatistics.Text = "Statistics";
			// 
			// tabActivities
			// 
			this.tabActivities.Controls.Add(this.tpgCurrent);
			this.tabActivities.Controls.Add(this.tpgPast);
			this.tabActivities.Controls.Add(this.tpgStatistics);
			this.tabActivities.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabActivities.Name = "tabActivities";
			this.tabActivities.SelectedIndex = 0;
			// 
			// splLog
			// 
			this.splLog.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.splLog.Name = "splLog";
			this.splLog.Size = new System.Drawing.Size(820, 4);
			// 
			// lvLog
			// 
			this.lvLog.Columns.Add("Time", 130, System.Windows.Forms.HorizontalAlignment.Left);
			this.lvLog.Columns.Add("Type", 70, System.Windows.Forms.HorizontalAlignment.Left);
			this.lvLog.Columns.Add("Run", 45, System.Windows.Forms.HorizontalAlignment.Right);
			this.lvLog.Columns.Add("Attempt", 55, System.Windows.Forms.HorizontalAlignment.Right);
			this.lvLog.Columns.Add("Entry", 45, System.Windows.Forms.HorizontalAlignment.Right);
			this.lvLog.Columns.Add("Message", 440, System.Windows.Forms.HorizontalAlignment.Left);
			this.lvLog.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lvLog.FullRowSelect = true;
			this.lvLog.Name = "lvLog";
			this.lvLog.View = System.Windows.Forms.View.Details;
			// 
			// grpLog
			// 
			this.grpLog.Controls.Add(this.lvLog);
			this.grpLog.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.grpLog.Name = "grpLog";
			this.grpLog.Height = 160;
			this.grpLog.Text = "Log";
			// 
			// btnClose
			// 
			this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Location = new System.Drawing.Point(732, 6);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(80, 24);
			this.btnClose.Text = "Close";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// pnlButtons
			// 
			this.pnlButtons.Controls.Add(this.btnClose);
			this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlButtons.Name = "pnlButtons";
			this.pnlButtons.Size = new System.Drawing.Size(820, 36);
			// 
			// frmAgentActivities
			// 
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(820, 560);
			this.Controls.Add(this.tabActivities);
			this.Controls.Add(this.splLog);
			this.Controls.Add(this.grpLog);
			this.Controls.Add(this.pnlButtons);
			this.MinimumSize = new System.Drawing.Size(600, 400);
			this.Name = "frmAgentActivities";
			this.Text = "Agent Activities";
			this.tabActivities.ResumeLayout(false);
			this.tpgCurrent.ResumeLayout(false);
			this.pnlCurrentButtons.ResumeLayout(false);
			this.tpgPast.ResumeLayout(false);
			this.pnlPastButtons.ResumeLayout(false);
			this.tpgStatistics.ResumeLayout(false);
			this.pnlStatistics.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.nudPeriod)).EndInit();
			this.grpLog.ResumeLayout(false);
			this.pnlButtons.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Reads both activity lists from the server.
		/// </summary>
		private void LoadActivities()
		{
			// Both lists load even when the first call fails. Only one error is shown, and the
			// current list's error wins: if both calls fail, the past list's error is dropped.
			Exception error = LoadCurrent();
			Exception pastError = LoadPast();
			if (error == null)
				error = pastError;
			if (error != null)
				ShowServerError(error);
		}

		/// <summary>
		/// Fills the current activities; returns the error of the call, if any.
		/// </summary>
		private Exception LoadCurrent()
		{
			CAgentData agentData = _server.AgentData;

			Cursor.Current = Cursors.WaitCursor;
			WmCurrentAgentActivity[] activities = agentData.GetCurrentAgentActivities();
			// Read right after the call it belongs to, before LoadPast or any other AgentData call
			// runs.
			Exception error = agentData.LastServerCallError;

			lvCurrent.BeginUpdate();
			// Cleared even when the call failed and returned null, so a failed refresh leaves an
			// empty list rather than stale rows.
			lvCurrent.Items.Clear();
			if (activities != null)
			{
				foreach (WmCurrentAgentActivity a in activities)
				{
					ListViewItem item = new ListViewItem(a.activityId.ToString());
					item.SubItems.Add(a.agentType);
					item.SubItems.Add(a.dataSource);
					item.SubItems.Add(a.entity);
					item.SubItems.Add(a.monitorLabel);
					item.SubItems.Add(a.state);
					// Run and attempt arrive as text here and are added unchanged; the past list
					// formats numbers instead.
					item.SubItems.Add(a.currentRun);
					item.SubItems.Add(a.currentAttempt);
					item.SubItems.Add(a.startTime);
					item.SubItems.Add(a.endTime);
					item.SubItems.Add(a.dataStart);
					item.SubItems.Add(a.dataEnd);
					// btnCurrentLog_Click and SelectedCurrentIDs cast this Tag back to read the id
					// and run.
					item.Tag = a;
					lvCurrent.Items.Add(item);
				}
			}
			lvCurrent.EndUpdate();
			Cursor.Current = Cursors.Default;
			return error;
		}

		/// <summary>
		/// Fills the past activities; returns the error of the call, if any.
		/// </summary>
		private Exception LoadPast()
		{
			CAgentData agentData = _server.AgentData;

			Cursor.Current = Cursors.WaitCursor;
			WmPastAgentActivity[] activities = agentData.GetPastAgentActivities();
			Exception error = agentData.LastServerCallError;

			lvPast.BeginUpdate();
			lvPast.Items.Clear();
			if (activities != null)
			{
				foreach (WmPastAgentActivity a in activities)
				{
					ListViewItem item = new ListViewItem(a.activityId.ToString());
					item.SubItems.Add(a.agentType);
					item.SubItems.Add(a.dataSource);
					item.SubItems.Add(a.entity);
					item.SubItems.Add(a.monitorLabel);
					item.SubItems.Add(a.state);
					item.SubItems.Add(a.runNumber.ToString());
					item.SubItems.Add(a.attempt.ToString());
					item.SubItems.Add(a.startTime);
					item.SubItems.Add(a.endTime);
					item.SubItems.Add(a.localQueryTimeMillis.ToString());
					item.SubItems.Add(a.remoteQueryTimeMillis.ToString());
					item.SubItems.Add(a.finalMessage);
					// btnPastLog_Click reads the id and run number back from this Tag.
					item.Tag = a;
					lvPast.Items.Add(item);
				}
			}
			lvPast.EndUpdate();
			Cursor.Current = Cursors.Default;
			return error;
		}

		/// <summary>
		/// The ids of the selected current activities.
		/// </summary>
		private int[] SelectedCurrentIDs()
		{
			// The array has one slot per selected row, in SelectedItems order. No selection gives
			// an empty array, which Run and Stop turn into a hint.
			int[] ids = new int[lvCurrent.SelectedItems.Count];
			for (int i = 0; i < ids.Length; i++)
				ids[i] = ((WmCurrentAgentActivity)lvCurrent.SelectedItems[i].Tag).activityId;
			return ids;
		}

		/// <summary>
		/// Shows the log of one run of an activity.
		/// </summary>
		private void ShowLog(int activityID, int runNumber)
		{
			CAgentData agentData = _server.AgentData;

			Cursor.Current = Cursors.WaitCursor;
			WmAgentActivityLog[] logs = agentData.GetAgentActivityLogs(activityID, runNumber);
			Exception error = agentData.LastServerCallError;

			// The LogTitle text gets the activity id as format argument 0 and the run number as
			// argument 1.
			grpLog.Text = string.Format(Messages.GetString(_className, "LogTitle"), activityID, runNumber);
			lvLog.BeginUpdate();
			// Cleared first, so entries from two runs never mix in the shared log list.
			lvLog.Items.Clear();
			if (logs != null)
			{
				foreach (WmAgentActivityLog log in logs)
				{
					ListViewItem item = new ListViewItem(log.timeStamp);
					item.SubItems.Add(log.messageType);
					item.SubItems.Add(log.runNumber.ToString());
					item.SubItems.Add(log.attempt.ToString());
					item.SubItems.Add(log.entryNumber.ToString());
					item.SubItems.Add(log.messageText);
					item.Tag = log;
					lvLog.Items.Add(item);
				}
			}
			lvLog.EndUpdate();
			Cursor.Current = Cursors.Default;

			// The error is shown after the list is redrawn, so the user sees what was received
			// alongside the message.
			if (error != null)
				ShowServerError(error);
		}

		#endregion

		#region Event Handlers

		private void btnRefreshCurrent_Click(object sender, EventArgs e)
		{
			Exception error = LoadCurrent();
			if (error != null)
				ShowServerError(error);
		}

		private void btnRefreshPast_Click(object sender, EventArgs e)
		{
			Exception error = LoadPast();
			if (error != null)
				ShowServerError(error);
		}

		/// <summary>
		/// Runs the selected current activities, then reads both lists again.
		/// </summary>
		private void btnRun_Click(object sender, EventArgs e)
		{
			int[] ids = SelectedCurrentIDs();
			if (ids.Length == 0)
			{
				// No server call is made when nothing is selected.
				ShowHint("ChooseActivity");
				return;
			}

			CAgentData agentData = _server.AgentData;
			// All selected ids go to the server in one call.
			agentData.RunAgentActivity(ids);
			Exception error = agentData.LastServerCallError;
			if (error != null)
				ShowServerError(error);
			// Runs even after an error, so both lists show the server's state whether or not the
			// run took effect.
			LoadActivities();
		}

		/// <summary>
		/// Stops the selected current activities, then reads both lists again.
		/// </summary>
		private void btnStop_Click(object sender, EventArgs e)
		{
			int[] ids = SelectedCurrentIDs();
			if (ids.Length == 0)
			{
				ShowHint("ChooseActivity");
				return;
			}

			CAgentData agentData = _server.AgentData;
			agentData.StopAgentActivity(ids);
			Exception error = agentData.LastServerCallError;
			if (error != null)
				ShowServerError(error);
			LoadActivities();
		}

		/// <summary>
		/// The log of the current run of the selected current activity.
		/// </summary>
		private void btnCurrentLog_Click(object sender, EventArgs e)
		{
			// Exactly one row must be selected; zero or several rows get the same hint.
			if (lvCurrent.SelectedItems.Count != 1)
			{
				ShowHint("ChooseOneActivity");
				return;
			}

			WmCurrentAgentActivity a = (WmCurrentAgentActivity)lvCurrent.SelectedItems[0].Tag;
			// The service sends the run number as text; an activity that has not run yet has
			// none and asks for run 0.
			int run = 0;
			if (a.currentRun != null)
				int.TryParse(a.currentRun.Trim(), out run);
			ShowLog(a.activityId, run);
		}

		/// <summary>
		/// The log of the run of the selected past activity.
		/// </summary>
		private void btnPastLog_Click(object sender, EventArgs e)
		{
			if (lvPast.SelectedItems.Count != 1)
			{
				ShowHint("ChooseOneActivity");
				return;
			}

			WmPastAgentActivity a = (WmPastAgentActivity)lvPast.SelectedItems[0].Tag;
			// Unlike the current list, the past run number is already an int and needs no parsing.
			ShowLog(a.activityId, a.runNumber);
		}

		/// <summary>
		/// The agent statistics for the chosen number of hours, one row per agent, with the
		/// values named by the column keys of their statistics.
		/// </summary>
		private void btnStatistics_Click(object sender, EventArgs e)
		{
			CAgentData agentData = _server.AgentData;

			Cursor.Current = Cursors.WaitCursor;
			// The period is in hours and nudPeriod limits it to 1..8760, with 24 as the default.
			WmAgentStatsValue[] stats = agentData.GetAgentStatistics((int)nudPeriod.Value);
			Exception error = agentData.LastServerCallError;

			lvStatistics.BeginUpdate();
			lvStatistics.Items.Clear();
			// On an error, any returned stats are ignored and the list stays empty.
			if (error == null && stats != null)
			{
				foreach (WmAgentStatsValue value in stats)
				{
					// Null groups, or groups without agent rows, add nothing.
					if (value == null || value.agentStats == null)
						continue;

					foreach (WmAgentStats row in value.agentStats)
					{
						StringBuilder sb = new StringBuilder();
						if (row.data != null)
						{
							for (int i = 0; i < row.data.Length; i++)
							{
								// Builds "key = value" pairs joined by "; ". With colKeys
								// {"runs","errors"} and data {5,1,7}, the text is "runs = 5;
								// errors = 1; 7", because a value past the last key is appended
								// bare.
								if (sb.Length > 0)
									sb.Append("; ");
								if (value.colKeys != null && i < value.colKeys.Length)
									sb.Append(value.colKeys[i]).Append(" = ");
								sb.Append(row.data[i]);
							}
						}

						// One row per agent, with the group's statistics type in the first column.
						ListViewItem item = new ListViewItem(value.statsType);
						item.SubItems.Add(row.dataSourceName);
						item.SubItems.Add(row.agentName);
						item.SubItems.Add(sb.ToString());
						item.Tag = row;
						lvStatistics.Items.Add(item);
					}
				}
			}
			lvStatistics.EndUpdate();
			Cursor.Current = Cursors.Default;

			if (error != null)
				ShowServerError(error);
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			// btnClose is also the CancelButton, so Escape reaches the same Close.
			Close();
		}

		#endregion
	}
}
