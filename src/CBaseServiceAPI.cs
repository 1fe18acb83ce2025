/*
 * Base for the service wrappers: it holds the server connection, the last call error and an
 * optional background refresh loop. Setting AutoRefresh true starts a below-normal-priority
 * background thread that runs the subclass's RefreshCache. That method loops while _autoRefresh is
 * true and calls CheckRefreshState after each pass. CheckRefreshState counts errors, applies the
 * pass limit from SetRefresh and sleeps for RefreshPeriod. Clearing AutoRefresh, Dispose or the
 * error and limit rules in CheckRefreshState end the loop after its current pass.
 */
using System;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Threading;
using System.Net;

using IxveMex.UtilityLibrary.General;

using IxveMex.syvoVex.Common;
using IxveMex.syvoVex.Editors_v4.WebServices.WmAgentActivity;

namespace IxveMex.syvoVex.Editors_v4
{
    #region BaseServiceAPI
	public abstract class CBaseServiceAPI : IDisposable
	{
		#region Attributes
        protected string  _className;
        protected CEServer _server;

        public delegate void DataCacheResetHandler(object sender, EventArgs e);

        public event DataCacheResetHandler DataCacheReset;

		/// <summary>
		/// The exception from the most recent failed service call; derived calls set it to null
		/// before each attempt.
		/// </summary>
		protected Exception _lastEMSS_Error = null;		
		protected bool _blockMode = false;
		protected bool _autoRefresh = false;
		protected Thread _autoRefreshThread = null;
        /// <summary>
        /// Passes completed since the limit was armed, compared against _refreshLimit in
        /// CheckRefreshState.
        /// </summary>
        private int _refreshCount = 0;
        /// <summary>
        /// Pass limit; -1 means refresh until stopped.
        /// </summary>
        private int _refreshLimit = -1;
        /// <summary>
        /// Consecutive passes that ended with an error; a clean pass resets it to zero.
        /// </summary>
        private int _refreshErrorCount = 0;
		private TimeSpan _refreshSleep = Constants.Default_Cache_Refresh_Time;
		#endregion
		
		#region Constructors

        /// <summary>
        /// Private so that no wrapper can be built without a server.
        /// </summary>
        private CBaseServiceAPI()
        {
        }

        protected CBaseServiceAPI(CEServer Server)
		{
            _server = Server;
		}

		#endregion Constructors

		#region Properties

		public bool BlockMode
		{
			get { return _blockMode;  }
			set { _blockMode = value;  }
		}

		public bool AutoRefresh
		{
			get { return _autoRefresh; }
			// Turning refresh on always removes any pass limit. A new thread is created only if
			// none exists or the last one has stopped. If the old thread is still sleeping after a
			// quick off and on, its loop simply continues when it wakes.
			set 
			{
				if (value)
				{
                    _refreshCount = 0;
                    _refreshLimit = -1;

					if (!_autoRefresh)
					{
						_autoRefresh = true;

						if(_autoRefreshThread == null || _autoRefreshThread.ThreadState == ThreadState.Stopped)
						{
							ThreadStart ts = new ThreadStart(RefreshCache);
							_autoRefreshThread = new Thread(ts);
							_autoRefreshThread.Name = GetType().Name;
							_autoRefreshThread.IsBackground = true;	// the process ends when the host closes
							_autoRefreshThread.Priority = ThreadPriority.BelowNormal;	// SLOW IT DOWN!
							_autoRefreshThread.Start();
						}
					}
				}
				else{
					_autoRefresh = false;
				}
			}
		}

        /// <summary>
        /// Arms a bounded refresh only while refresh is off, and the limit is set after AutoRefresh
        /// because its setter resets the limit to -1. CheckRefreshState compares the count before
        /// incrementing it, so SetRefresh(3) runs four passes. A Count of zero or less leaves
        /// refresh off.
        /// </summary>
        public void SetRefresh(int Count)
        {
            _refreshCount = 0;

            if (!AutoRefresh)
            {
                int c = Count > 0 ? Count : -1;

                AutoRefresh = c > 0;

                _refreshLimit = c;
            }
        }

		public TimeSpan RefreshPeriod
		{
			get { return _refreshSleep;}
			set { _refreshSleep = value;}
		}

		#endregion Properties

        #region Methods

        /// <summary>
        /// Refresh the cached data fields
        /// </summary>
        protected abstract void RefreshCache();

        /// <summary>
        /// Runs at the end of each pass on the refresh thread; it decides whether the loop
        /// continues and, if so, waits before the next pass.
        /// </summary>
        protected void CheckRefreshState()
        {
            if (_autoRefreshThread.Priority != ThreadPriority.BelowNormal)     // SLOW IT DOWN!
            {
                _autoRefreshThread.Priority = ThreadPriority.BelowNormal;
            }
            
            if (LastServerCallError != null)
            {
                _refreshErrorCount++;

                if (LastServerCallError is System.Net.WebException)
                {
                    System.Net.WebException wex = (System.Net.WebException)LastServerCallError;

                    // Connection-level failures end the loop at once instead of waiting for ten
                    // consecutive errors.
                    if (wex.Status == System.Net.WebExceptionStatus.ConnectionClosed ||
                        wex.Status == System.Net.WebExceptionStatus.ConnectFailure ||
                        wex.Status == System.Net.WebExceptionStatus.Timeout)
                    {
                        CDiagnostics.WriteLine("CheckRefreshState", "RefreshCache: Ending - " + wex.Message, CDiagnostics.DiagnosticLevel.Event);
                        _autoRefresh = false;
                    }
                }
            }
            else
            {
                _refreshErrorCount = 0;
            }

            // Ten consecutive failing passes of any kind also end the loop.
            if (_refreshErrorCount >= 10)
            {
                _autoRefresh = false;
            }

            if (_refreshLimit >= 0)
            {
                if (_refreshCount++ >= _refreshLimit)
                {
                    _refreshCount = 0;
                    _refreshLimit = -1;

                    _autoRefresh = false;
                }
            }

            // Sleeps only when continuing, so a stop takes effect without waiting a full period.
            if (_autoRefresh)
            {
                Thread.Sleep(_refreshSleep);
            }
        }

        /// <summary>
        /// Clears the entire cache
        /// </summary>
        public abstract void ClearCache();

        protected void OnDataCacheReset()
        {
            if (DataCacheReset != null)
            {
                DataCacheReset(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Disposes the object.
        /// </summary>
        public virtual void Dispose()
        {
            // Only asks the loop to stop; the thread exits after its current pass or sleep, and is
            // not waited on.
            _autoRefresh = false;
        }

        #endregion Methods

        #region Error & Debug Messages

        /// <summary>
        /// Returns an empty string when there is no error, otherwise the message passed through
        /// Constants.StripRMIFromMessage.
        /// </summary>
        public string LastServerCallErrorMsg
        {
            get
            {
                string ErrMsg = "";

                if (_lastEMSS_Error != null)
                    ErrMsg = Constants.StripRMIFromMessage(_lastEMSS_Error.Message);

                return ErrMsg;
            }
        }

        public System.Exception LastServerCallError
        {
            get { return _lastEMSS_Error; }
            set { _lastEMSS_Error = value; }
        }

        #endregion Error & Debug Messages
    }

    #endregion BaseServiceAPI
}
