using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using IxveMex.syvoVex.Common;

namespace IxveMex.syvoVex.Editors_v4
{
	/// <summary>
	/// The agent types and the agents of each data source in a tree, the selected one in a
	/// property grid. A change made in the grid is saved at once (ModifyEntityAgent or
	/// ModifyDSAgent).
	/// </summary>
	[PEASecurity(Access = "AgentView", ProspectEnterprise = true, ProspectWeb = true)]
	[PEASecurity(Access = "AgentEdit", ProspectEnterprise = true, ProspectWeb = true)]
	[PEAVersion(Constants.AppEditors.ClientV4)]
	public class frmAgentDatasources : IxveMex.syvoVex.Common.frmEditor
	{
		#region Data
		private CEServer _server;
		private string _className = typeof(frmAgentDatasources).Name;
		private bool _canEdit = false;
		#endregion

		#region Controls
		private System.Windows.Forms.TreeView tvAgents;
		private System.Windows.Forms.Splitter splAgents;
		private System.Windows.Forms.PropertyGrid pgAgent;
		private System.Windows.Forms.Panel pnlButtons;
		private System.Windows.Forms.Button btnRefresh;
		private System.Windows.Forms.Button btnClose;
		#endregion

		#region Constructor

		public frmAgentDatasources(CEServer server)
		{
			_server = server;
			InitializeComponent();
			_canEdit = _server.SecurityData.UserHasPrivilege("AgentEdit");
			pgAgent.Enabled = _canEdit;
			LoadAgents();
		}

		#endregion

		#region Windows Form Designer generated code

		/// <summary>
		/// Creates the controls: the tree on the left, the grid on the right.
		/// </summary>
		private void InitializeComponent()
		{
			this.tvAgents = new System.Windows.Forms.TreeView();
			this.splAgents = new System.Windows.Forms.Splitter();
			this.pgAgent = new System.Windows.Forms.PropertyGrid();
			this.pnlButtons = new System.Windows.Forms.Panel();
			this.btnRefresh = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.pnlButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// tvAgents
			// 
			this.tvAgents.Dock = System.Windows.Forms.DockStyle.Left;
			this.tvAgents.HideSelection = false;
			this.tvAgents.Name = "tvAgents";
			this.tvAgents.Size = new System.Drawing.Size(280, 400);
			this.tvAgents.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvAgents_AfterSelect);
			// 
			// splAgents
			// 
			this.splAgents.Dock = System.Windows.Forms.DockStyle.Left;
			this.splAgents.Name = "splAgents";
			this.splAgents.Size = new System.Drawing.Size(4, 400);
			// 
			// pgAgent
			// 
			this.pgAgent.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pgAgent.Name = "pgAgent";
			this.pgAgent.ToolbarVisible = false;
			// 
			// btnRefresh
			// 
			this.btnRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnRefresh.Location = new System.Drawing.Point(526, 6);
			this.btnRefresh.Name = "btnRefresh";
			this.btnRefresh.Size = new System.Drawing.Size(80, 24);
			this.btnRefresh.Text = "Refresh";
			this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
			// 
			// btnClose
			// 
			this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Location = new System.Drawing.Point(612, 6);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(80, 24);
			this.btnClose.Text = "Close";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// pnlButtons
			// 
			this.pnlButtons.Controls.Add(this.btnRefresh);
			this.pnlButtons.Controls.Add(this.btnClose);
			this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlButtons.Name = "pnlButtons";
			this.pnlButtons.Size = new System.Drawing.Size(700, 36);
			// 
			// frmAgentDatasources
			// 
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(700, 460);
			this.Controls.Add(this.pgAgent);
			this.Controls.Add(this.splAgents);
			this.Controls.Add(this.tvAgents);
			this.Controls.Add(this.pnlButtons);
			this.MinimumSize = new System.Drawing.Size(500, 300);
			this.Name = "frmAgentDatasources";
			this.Text = "Agents";
			this.pnlButtons.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Fills the tree from the agent caches of CAgentData (which read the server while they
		/// are empty).
		/// </summary>
		private void LoadAgents()
		{
			CAgentData agentData = _server.AgentData;

			Cursor.Current = Cursors.WaitCursor;
			WatchAgent(false);
			pgAgent.SelectedObject = null;
			tvAgents.BeginUpdate();
			tvAgents.Nodes.Clear();

			CEntityAgentTypes agentTypes = agentData.AgentTypes;
			Exception error = agentData.LastServerCallError;
			TreeNode typesNode = new TreeNode(Messages.GetString(_className, "AgentTypes"));
			lock (agentTypes.SyncRoot)
			{
				ArrayList names = new ArrayList(agentTypes.Keys);
				names.Sort();
				foreach (string name in names)
				{
					CEntityAgentType agentType = (CEntityAgentType)agentTypes[name];
					TreeNode node = new TreeNode(agentType.Name);
					node.Tag = agentType;
					typesNode.Nodes.Add(node);
				}
			}
			tvAgents.Nodes.Add(typesNode);

			colDSAgents dsAgents = agentData.DatasourceAgentsCollection;
			if (error == null)
				error = agentData.LastServerCallError;
			TreeNode datasourcesNode = new TreeNode(Messages.GetString(_className, "Datasources"));
			lock (dsAgents.SyncRoot)
			{
				ArrayList dsNames = new ArrayList(dsAgents.Keys);
				dsNames.Sort();
				foreach (string dsName in dsNames)
				{
					CDSAgents agents = (CDSAgents)dsAgents[dsName];
					TreeNode dsNode = new TreeNode(dsName);
					ArrayList names = new ArrayList(agents.Keys);
					names.Sort();
					foreach (string name in names)
					{
						CDSAgent agent = (CDSAgent)agents[name];
						TreeNode node = new TreeNode(agent.Name);
						node.Tag = agent;
						dsNode.Nodes.Add(node);
					}
					datasourcesNode.Nodes.Add(dsNode);
				}
			}
			tvAgents.Nodes.Add(datasourcesNode);

			tvAgents.ExpandAll();
			tvAgents.EndUpdate();
			Cursor.Current = Cursors.Default;

			if (error != null)
				ShowServerError(error);
		}

		/// <summary>
		/// Follows (or stops following) the edits of the agent in the grid. Every value the grid
		/// hands to a setter is saved: Mono's grid raises PropertyValueChanged only when the value
		/// reads back as set, which a blackout time typed alone does not.
		/// </summary>
		private void WatchAgent(bool watch)
		{
			CAgentType agent = pgAgent.SelectedObject as CAgentType;
			if (agent == null)
				return;
			foreach (PropertyDescriptor pd in TypeDescriptor.GetProperties(agent, true))
			{
				if (watch)
					pd.AddValueChanged(agent, new EventHandler(agent_ValueChanged));
				else
					pd.RemoveValueChanged(agent, new EventHandler(agent_ValueChanged));
			}
		}

		#endregion

		#region Event Handlers

		private void tvAgents_AfterSelect(object sender, TreeViewEventArgs e)
		{
			WatchAgent(false);
			// Group nodes (the two roots and the data sources) carry no agent and show nothing.
			pgAgent.SelectedObject = e.Node == null ? null : e.Node.Tag as CAgentType;
			WatchAgent(true);
		}

		/// <summary>
		/// Saves the changed agent. When the server refuses, the message is shown and the caches
		/// are read again, so the form shows what the server has.
		/// </summary>
		private void agent_ValueChanged(object s, EventArgs e)
		{
			CAgentData agentData = _server.AgentData;
			CAgentType agent = pgAgent.SelectedObject as CAgentType;
			if (agent == null)
				return;

			Cursor.Current = Cursors.WaitCursor;
			if (agent is CEntityAgentType)
				agentData.ModifyEntityAgent((CEntityAgentType)agent);
			else
				agentData.ModifyDSAgent((CDSAgent)agent);
			Cursor.Current = Cursors.Default;

			Exception error = agentData.LastServerCallError;
			if (error != null)
			{
				ShowServerError(error);
				agentData.ClearCache();
				BeginInvoke(new MethodInvoker(LoadAgents));
			}
		}

		/// <summary>
		/// Drops the cached agents and reads them again from the server.
		/// </summary>
		private void btnRefresh_Click(object sender, EventArgs e)
		{
			_server.AgentData.ClearCache();
			LoadAgents();
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			Close();
		}

		protected override void OnClosed(EventArgs e)
		{
			WatchAgent(false);
			base.OnClosed(e);
		}

		#endregion
	}
}
