/*
 * Caches agent types and data-source agents fetched from two SOAP session services, and passes
 * activity run, cancel, log and statistics calls through to those services. The constructor points
 * both proxies at the server's URLs and credentials. Each call clears _lastEMSS_Error first and
 * stores any caught exception there instead of throwing, so callers check LastServerCallError
 * after a call. The inherited background loop calls SetAgentTypes and then SetDSAgents on each
 * pass, and each of these merges the server's list into a keyed collection by mark and purge, so
 * entry objects survive between refreshes. The activity and statistics properties start an
 * asynchronous request and return the array the previous callback stored, while the Get methods
 * fetch synchronously.
 */
using System;
using System.Collections;
using System.Drawing.Imaging;
using System.Data;
using System.Runtime.Remoting;
using System.Security;
using System.Security.Cryptography;
using System.Threading;
using System.Windows.Forms;
using System.Web.Services.Protocols;

using IxveMex.UtilityLibrary.General;

using IxveMex.syvoVex.Common;

using IxveMex.syvoVex.Editors_v4.WebServices.WmDataSource;
using IxveMex.syvoVex.Editors_v4.WebServices.WmAgentActivity;

namespace IxveMex.syvoVex.Editors_v4
{
    public class CAgentData : CBaseServiceAPI
	{
		#region Attributes
        /// <summary>
        /// Last arrays received for current activities, past activities and agent statistics,
        /// written by both the synchronous Get methods and the asynchronous callbacks.
        /// </summary>
        WebServices.WmAgentActivity.WmCurrentAgentActivity[] _aWMCAA;
        WebServices.WmAgentActivity.WmPastAgentActivity[] _aWMPAA;
        WebServices.WmDataSource.WmAgentStatsValue[] _aWMASV;

        /// <summary>
        /// Proxy for the data-source service, used for agent types, agent data sources and
        /// statistics.
        /// </summary>
        WmDataSourceSessionService _DSSS;
        /// <summary>
        /// Proxy for the agent-activity service, used for running, cancelling, listing and logging
        /// activities.
        /// </summary>
        WmAgentActivitySessionService _AASS;

		/// <summary>
		/// Agent types keyed by type name, kept up to date by SetAgentTypes.
		/// </summary>
		private CEntityAgentTypes _agentTypes = new CEntityAgentTypes();
		/// <summary>
		/// Two-level map from data-source name to a CDSAgents map keyed by agent name, kept up to
		/// date by SetDSAgents.
		/// </summary>
		private colDSAgents _colDSAgents = new colDSAgents();
		#endregion
		
		#region Constructors
        public CAgentData(CEServer Server) : base (Server)
		{
            _className = this.GetType().Name;

            _DSSS = new WmDataSourceSessionService();
            _DSSS.Url = _server.DatasourceServiceURL;
            // The proxy timeout is in milliseconds, so 900000 gives each call up to fifteen
            // minutes before it fails with a WebException of status Timeout, which
            // CheckRefreshState treats as a reason to end auto refresh.
            _DSSS.Timeout = 900000;
            _DSSS.Credentials = _server.NetworkCredentials;
            // Sends the credentials with the first request instead of waiting for an
            // authentication challenge.
            _DSSS.PreAuthenticate = true;

            _AASS = new WmAgentActivitySessionService();
            _AASS.Url = _server.AgentServiceURL;
            _AASS.Timeout = 900000;
            _AASS.Credentials = _server.NetworkCredentials;
            _AASS.PreAuthenticate = true;
		}

		#endregion Constructors
		
		#region Properties
		#endregion Properties
		
		#region Methods
		
		public override void Dispose()
		{
			base.Dispose ();
		}

		/// <summary>
		/// Runs on the background thread that the AutoRefresh setter starts. The loop exits once
		/// _autoRefresh is false, which CheckRefreshState, Dispose or the setter can cause.
		/// </summary>
		protected override void RefreshCache()
		{
            while (_autoRefresh)
            {
                SetAgentTypes();
                SetDSAgents();

                // LastServerCallError reflects only the outcome of SetDSAgents at this point,
                // because SetDSAgents resets the field before it runs.
                CheckRefreshState();
            }
        }

        /// <summary>
        /// After this, the next read of AgentTypes or DatasourceAgentsCollection sees Count 0 and
        /// refetches. _aWMASV is left as it is. DataCacheReset is raised last, so listeners see the
        /// emptied collections.
        /// </summary>
        public override void ClearCache()
        {
            if (_agentTypes != null)
            {
                _agentTypes.Clear();
            }

            if (_colDSAgents != null)
            {
                _colDSAgents.Clear();
            }

            _aWMCAA = null;
            _aWMPAA = null;

            OnDataCacheReset();
        }

		#region Agents
		
		public void StopAgentActivity(Int32 ActivityID)
		{
			_lastEMSS_Error = null;

			try
			{
                // The service takes a list of IDs, so the single ID is wrapped in a one-element
                // array.
                int[] aia = new int[1];
                aia[0] = ActivityID;
                _AASS.cancelAgentActivities(aia);
			}
			catch (Exception ex) 
			{
                CDiagnostics.WriteLine
                    ("StopAgentActivity", ex.Message, CDiagnostics.DiagnosticLevel.Errors);
                _lastEMSS_Error = ex;
            }
		}
        /// <summary>
        /// Cancels several activities in one service call; failures are logged and stored rather
        /// than thrown.
        /// </summary>
        public void StopAgentActivity(Int32[] ActivityIDs)
        {
            _lastEMSS_Error = null;

            try
            {
                _AASS.cancelAgentActivities(ActivityIDs);
            }
            catch (Exception ex)
            {
                CDiagnostics.WriteLine
                    ("StopAgentActivity", ex.Message, CDiagnostics.DiagnosticLevel.Errors);
                _lastEMSS_Error = ex;
            }
        }
        /// <summary>
        /// Starts the given activities in one service call; on failure the exception is only logged
        /// and stored.
        /// </summary>
        public void RunAgentActivity(Int32[] ActivityIDs)
        {
            _lastEMSS_Error = null;

            try
            {
                _AASS.runAgentActivities(ActivityIDs);
            }
            catch (Exception ex)
            {
                CDiagnostics.WriteLine
                    ("RunAgentActivity", ex.Message, CDiagnostics.DiagnosticLevel.Errors);
                _lastEMSS_Error = ex;
            }
        }

        /// <summary>
        /// True while an asynchronous fetch of current activities is outstanding, so repeated reads
        /// of the property do not start overlapping requests; the callback clears it.
        /// </summary>
        private bool _CurrentAgentActivitiesCallback = false;
        /// <summary>
        /// Non-blocking read: it starts a request if none is pending and returns the array from the
        /// last completed fetch. That array is null before any fetch completes and after
        /// ClearCache, so callers read again later to see new data.
        /// </summary>
        public WebServices.WmAgentActivity.WmCurrentAgentActivity[] CurrentAgentActivities
        {
            get
            {
                if (!_CurrentAgentActivitiesCallback)
                {
                    _CurrentAgentActivitiesCallback = true;
                    AsyncCallback cb = new AsyncCallback(Callback_GetCurrentAgentActivities);
                    // The proxy is passed as the async state so the callback can call the matching
                    // End method on it.
                    _AASS.BegingetCurrentAgentActivities(cb, _AASS);
                }

                return _aWMCAA;
            }
        }
        public WebServices.WmAgentActivity.WmCurrentAgentActivity[] GetCurrentAgentActivities()
        {
            _lastEMSS_Error = null;

            try
            {
                // Cleared before the call so that a failed fetch returns null instead of the
                // previous result.
                _aWMCAA = null;
                _aWMCAA = _AASS.getCurrentAgentActivities();
            }
            catch (Exception ex)
            {
                CDiagnostics.WriteLine
                    ("GetCurrentAgentActivities", ex.Message, CDiagnostics.DiagnosticLevel.Errors);
                _lastEMSS_Error = ex;
            }

            return _aWMCAA;
        }
        /// <summary>
        /// Completion handler for the request begun in CurrentAgentActivities. The flag is cleared
        /// first, so the next property read can start a new request even if this one failed. On
        /// failure _aWMCAA keeps its earlier value.
        /// </summary>
        public void Callback_GetCurrentAgentActivities(IAsyncResult ar)
        {
            _CurrentAgentActivitiesCallback = false;
            WmAgentActivitySessionService p = (WmAgentActivitySessionService)ar.AsyncState;

            _lastEMSS_Error = null;

            try
            {
                _aWMCAA = p.EndgetCurrentAgentActivities(ar);
            }
            catch (Exception ex)
            {
                CDiagnostics.WriteLine
                    ("Callback_GetCurrentAgentActivities", ex.Message, CDiagnostics.DiagnosticLevel.Errors);
                _lastEMSS_Error = ex;
            }

        }

        /// <summary>
        /// Returns the log entries for one run of an activity, or null if the call fails.
        /// </summary>
        public WebServices.WmAgentActivity.WmAgentActivityLog[] GetAgentActivityLogs(Int32 ActivityID, int RunNumber)
        {
            _lastEMSS_Error = null;
            WebServices.WmAgentActivity.WmAgentActivityLog[] logs = null;

            try
            {
                logs = _AASS.getAgentActivityLog(ActivityID, RunNumber);
            }
            catch (Exception ex)
            {
                CDiagnostics.WriteLine
                    ("GetAgentActivityLogs", ex.Message, CDiagnostics.DiagnosticLevel.Errors);
                _lastEMSS_Error = ex;
            }

            return logs;
        }

        /// <summary>
        /// True while an asynchronous fetch of past activities is outstanding; the callback clears
        /// it.
        /// </summary>
        private bool _PastAgentActivitiesCallback = false;
        /// <summary>
        /// Same non-blocking pattern as CurrentAgentActivities: it returns the last stored array,
        /// which is null until a fetch completes.
        /// </summary>
        public WebServices.WmAgentActivity.WmPastAgentActivity[] PastAgentActivities
        {
            get
            {
                if (!_PastAgentActivitiesCallback)
                {
                    _PastAgentActivitiesCallback = true;
                    AsyncCallback cb = new AsyncCallback(Callback_GetPastAgentActivities);
                    _AASS.BegingetPastAgentActivities(cb, _AASS);
                }

                return _aWMPAA;
            }
        }
        /// <summary>
        /// Unlike GetCurrentAgentActivities, this does not clear the cached array first, so a
        /// failed call returns the previous result.
        /// </summary>
        public WebServices.WmAgentActivity.WmPastAgentActivity[] GetPastAgentActivities()
        {
            _lastEMSS_Error = null;

            try
            {
                _aWMPAA = _AASS.getPastAgentActivities();
            }
            catch (Exception ex)
            {
                CDiagnostics.WriteLine
                    ("GetPastAgentActivities", ex.Message, CDiagnostics.DiagnosticLevel.Errors);
                _lastEMSS_Error = ex;
            }

            return _aWMPAA;
        }
        /// <summary>
        /// Clears the pending flag before calling End, so a failed request does not block later
        /// ones; _aWMPAA keeps its value on failure.
        /// </summary>
        public void Callback_GetPastAgentActivities(IAsyncResult ar)
        {
            _PastAgentActivitiesCallback = false;
            WmAgentActivitySessionService p = (WmAgentActivitySessionService)ar.AsyncState;

            _lastEMSS_Error = null;

            try
            {
                _aWMPAA = p.EndgetPastAgentActivities(ar);
            }
            catch (Exception ex)
            {
                CDiagnostics.WriteLine
                    ("Callback_GetPastAgentActivities", ex.Message, CDiagnostics.DiagnosticLevel.Errors);
                _lastEMSS_Error = ex;
            }

        }

        #region Datasource Agents

        /// <summary>
        /// Loads the collection on first access. Because the test is Count == 0, an empty server
        /// list makes every read call the service again.
        /// </summary>
        public colDSAgents DatasourceAgentsCollection
        {
            get
            {
                if (_colDSAgents.Count == 0)
                {
                    SetDSAgents();
                }

                return _colDSAgents;
            }
        }

        /// <summary>
        /// Mark and purge: every cached agent is flagged, each one in the response is unflagged and
        /// updated or added, the ones still flagged are removed, and data sources left empty are
        /// dropped. For example, a cache of DS1{A,B} and a response of DS1/A and DS2/C leaves
        /// DS1{A} and DS2{C}, with A keeping the same object.
        /// </summary>
        private void SetDSAgents()
        {
            try
            {
                _lastEMSS_Error = null;
                // If this call throws, the catch runs before any change, so the cached collection
                // is left exactly as it was.
                WebServices.WmDataSource.WmAgentDataSource[] wmADSS = _DSSS.getAllAgentDataSources();

                // The whole merge runs under the collection's SyncRoot, so other code that locks
                // the same root never sees it half-updated.
                lock (_colDSAgents.SyncRoot)
                {
                    // mark all entries for purging
                    foreach (CDSAgents at in _colDSAgents.Values)
                    {
                        foreach (CAgentType a in at.Values)
                        {
                            a.Purge = true;
                        }
                    }

                    //add any new agents, or update the existing ones
                    for (int i = 0; i < wmADSS.Length;  i++)
                    {
                        string DsName = wmADSS[i].dataSourceName;
                        CDSAgents at = null;

                        if (_colDSAgents.Contains(DsName))
                        {
                            at = _colDSAgents[DsName];
                        }
                        else
                        {
                            at = new CDSAgents();
                            _colDSAgents.Add(DsName, at);
                        }

                        string aName = wmADSS[i].agentName;

                        if (at.ContainsKey(aName))
                        {
                            CDSAgent a = at[aName];

                            // An entry being edited keeps its locally modified WmADS, so a refresh
                            // does not overwrite pending edits.
                            if (!a.EditLock)        // not being edited
                            {
                                a.WmADS = wmADSS[i];
                            }
                            // Cleared even when the entry is locked, so an edited agent that still
                            // exists on the server is not purged.
                            a.Purge = false;
                        }
                        else
                        {
                            CDSAgent a = new CDSAgent(wmADSS[i]);
                            a.Purge = false;
                            at.Add(aName, a);
                        }
                    }

                    // remove any entries still marked for purging
                    ArrayList arPurgeDS = new ArrayList();

                    foreach (string dsName in _colDSAgents.Keys)
                    {
                        CDSAgents at = _colDSAgents[dsName];
                        // Purged entries are gathered first, because removing from the map while
                        // enumerating its Values would invalidate the enumerator.
                        ArrayList ar = new ArrayList();

                        foreach (CAgentType a in at.Values)
                        {
                            if (a.Purge)
                            {
                                ar.Add(a);
                            }
                        }

                        lock (at.SyncRoot)
                        {
                            foreach (CAgentType a in ar)
                            {
                                // Removes by Name, which for CDSAgent is agentName, the same key
                                // used when the entry was added.
                                at.Remove(a.Name);
                            }
                        }

                        // Empty data sources are queued and removed after the key loop ends, again
                        // so the outer map is not changed during enumeration.
                        if (at.Count == 0)
                        {
                            arPurgeDS.Add(dsName);
                        }
                    }

                    foreach (string dsName in arPurgeDS)
                    {
                        _colDSAgents.Remove(dsName);
                    }
                }
            }
            catch (Exception ex)
            {
                CDiagnostics.WriteLine
                    ("GetDSAgents", ex.Message, CDiagnostics.DiagnosticLevel.Errors);
                _lastEMSS_Error = ex;
            }
        }

        #endregion Datasource Agents

        #region Agent Types

        /// <summary>
        /// Loads the types on first access or whenever the map is empty.
        /// </summary>
        public CEntityAgentTypes AgentTypes
        {
            get
            {
                if (_agentTypes.Count == 0)
                {
                    SetAgentTypes();
                }

                return _agentTypes;
            }
        }

        /// <summary>
        /// Same mark-and-purge merge as SetDSAgents, but over a single-level map keyed by agent
        /// type name.
        /// </summary>
        private void SetAgentTypes()
        {
            try
            {
                _lastEMSS_Error = null;
                WebServices.WmDataSource.WmAgentType[] wmATS = _DSSS.getAllAgentTypes();

                lock (_agentTypes.SyncRoot)
                {
                    // mark all entries for purging
                    foreach (CAgentType a in _agentTypes.Values)
                    {
                        a.Purge = true;
                    }

                    //add any new types, or update the existing ones
                    for (int i = 0; i < wmATS.Length; i++)
                    {
                        string aName = wmATS[i].name;

                        if (_agentTypes.ContainsKey(aName))
                        {
                            CEntityAgentType a = _agentTypes[aName];

                            // Types being edited keep their local WmAT but are still marked as
                            // present.
                            if (!a.EditLock)        // not being edited
                            {
                                a.WmAT = wmATS[i];
                            }
                            a.Purge = false;
                        }
                        else
                        {
                            CEntityAgentType a = new CEntityAgentType(wmATS[i]);
                            a.Purge = false;
                            _agentTypes.Add(aName, a);
                        }
                    }

                    // remove any entries still marked for purging
                    ArrayList ar = new ArrayList();

                    // Purged types are collected before removal so the Values enumeration is not
                    // changed while it runs.
                    foreach (CAgentType a in _agentTypes.Values)
                    {
                        if (a.Purge)
                        {
                            ar.Add(a);
                        }
                    }

                    foreach (CAgentType a in ar)
                    {
                        _agentTypes.Remove(a.Name);
                    }
                }
            }
            catch (Exception ex)
            {
                CDiagnostics.WriteLine
                    ("SetAgentTypes", ex.Message, CDiagnostics.DiagnosticLevel.Errors);
                _lastEMSS_Error = ex;
            }
        }

        #endregion Agent Types

        #region Statistics

        /// <summary>
        /// True while an asynchronous statistics request is outstanding;
        /// Callback_GetAgentStatistics clears it.
        /// </summary>
        private bool _AgentStatisticsCallback = false;
        /// <summary>
        /// timePeriod is only used when a new request starts. If a request is still pending, a call
        /// with a different period starts nothing and returns the older array. For example,
        /// AgentStatistics(1) followed by AgentStatistics(7) before the callback returns the prior
        /// result and sends no request for 7.
        /// </summary>
        public WebServices.WmDataSource.WmAgentStatsValue[] AgentStatistics(int timePeriod)
        {
            if (!_AgentStatisticsCallback)
            {
                _AgentStatisticsCallback = true;
                AsyncCallback cb = new AsyncCallback(Callback_GetAgentStatistics);
                _DSSS.BegingetAgentStats(timePeriod, cb, _DSSS);
            }

            return _aWMASV;
        }
        /// <summary>
        /// Blocking fetch that also refreshes the array AgentStatistics returns; on failure it
        /// returns the previous array.
        /// </summary>
        public WebServices.WmDataSource.WmAgentStatsValue[] GetAgentStatistics(int timePeriod)
        {
            _lastEMSS_Error = null;

            try
            {
                _aWMASV = _DSSS.getAgentStats(timePeriod);
            }
            catch (Exception ex)
            {
                CDiagnostics.WriteLine
                    ("GetAgentStatistics", ex.Message, CDiagnostics.DiagnosticLevel.Errors);
                _lastEMSS_Error = ex;
            }

            return _aWMASV;
        }
        /// <summary>
        /// Clears the pending flag before calling End, so a failure does not block the next
        /// request; _aWMASV is unchanged on error.
        /// </summary>
        public void Callback_GetAgentStatistics(IAsyncResult ar)
        {
            _AgentStatisticsCallback = false;
            WmDataSourceSessionService p = (WmDataSourceSessionService)ar.AsyncState;

            _lastEMSS_Error = null;

            try
            {
                _aWMASV = p.EndgetAgentStats(ar);
            }
            catch (Exception ex)
            {
                CDiagnostics.WriteLine
                    ("Callback_GetAgentStatistics", ex.Message, CDiagnostics.DiagnosticLevel.Errors);
                _lastEMSS_Error = ex;
            }
        }

        #endregion Statistics

        /// <summary>
        /// Sends the agent's current WmAT to the server and logs a localized success event. The
        /// cache is not touched here, and the next SetAgentTypes pass replaces WmAT with the
        /// server's copy unless EditLock is set.
        /// </summary>
        public void ModifyEntityAgent (CEntityAgentType agent)
		{
			_lastEMSS_Error = null;

			try
			{
                _DSSS.updateAgentType(agent.WmAT);

                CDiagnostics.WriteLine
                    ("ModifyEntityAgent", Messages.GetString(_className, "ValueModified"), CDiagnostics.DiagnosticLevel.Event);
			}
			catch (Exception ex) 
			{
                CDiagnostics.WriteLine
                    ("ModifyEntityAgent", ex.Message, CDiagnostics.DiagnosticLevel.Errors);
                _lastEMSS_Error = ex;
            }
		}

        /// <summary>
        /// Sends the agent's current WmADS to the server. As with ModifyEntityAgent, the cache
        /// changes only on the next refresh pass.
        /// </summary>
        public void ModifyDSAgent(CDSAgent agent)
        {
            _lastEMSS_Error = null;

            try
            {
                _DSSS.updateAgentDataSource(agent.WmADS);

                CDiagnostics.WriteLine
                        ("ModifyDSAgent", Messages.GetString(_className, "ValueModified"), CDiagnostics.DiagnosticLevel.Event);
            }
			catch (Exception ex) 
			{
                CDiagnostics.WriteLine
                    ("ModifyDSAgent", ex.Message, CDiagnostics.DiagnosticLevel.Errors);
				_lastEMSS_Error = ex;
			}
		}
		#endregion Agents

		#endregion Methods
	}
}
