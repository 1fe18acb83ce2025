/*
 * Defines the base data objects. CBaseDataAPI carries the EditLock and Purge flags that
 * CAgentData's refresh merge reads and writes, along with a DataChangeError event. CAgentType adds
 * conversions from stored integers to TimeSpan and DateTime, and declares the abstract properties
 * that CDSAgent and CEntityAgentType implement over their service records.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.Remoting;
using System.Security;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Web.Services.Protocols;

using IxveMex.UtilityLibrary.General;

using IxveMex.syvoVex.Common;

namespace IxveMex.syvoVex.Editors_v4
{
	public abstract class CBaseDataAPI : GlobalizedObject
	{
		protected string _className;

		#region Constructors

        public CBaseDataAPI()
		{
		}

		#endregion Constructors

		#region Data Properties

		/// <summary>
		/// While true, a refresh pass keeps the object's local record instead of replacing it with
		/// the server's copy.
		/// </summary>
		private bool _editLock = false;
		[System.ComponentModel.Browsable(false)]
		public bool EditLock
		{
			get { return _editLock; }
			set { _editLock = value; }
		}

        /// <summary>
        /// Set on every cached entry at the start of a merge and cleared for those still returned
        /// by the server; entries left true are removed.
        /// </summary>
        private bool _purge = false;
        [System.ComponentModel.Browsable(false)]
		public bool Purge
		{
			get { return _purge; }
			set { _purge = value; }
		}

		#endregion Data Properties

		#region EventHandler Delegate/Methods
        public delegate void DataChangeErrorHandler(object sender, CDataChangeErrorEventArgs e);
		public event DataChangeErrorHandler DataChangeError;

		/// <summary>
		/// Does nothing when there are no subscribers.
		/// </summary>
		protected void OnDataChangeError(object sender, CDataChangeErrorEventArgs e)
		{
			if (DataChangeError != null)
			{
				DataChangeError(sender, e);
			}
		}
		#endregion EventHandler Delegate/Methods

    }

    public abstract class CAgentType : CBaseDataAPI
    {
        public CAgentType()
        {
        }

        /// <summary>
        /// Example: 90 becomes 1 hour 30 minutes, since TimeSpan carries minutes over into hours.
        /// </summary>
        protected TimeSpan TSFromMinutes(int minutes)
        {
            return new TimeSpan(0, minutes, 0);
        }

        /// <summary>
        /// Counts seconds from midnight of day one; 45000 gives 12:30:00, and a value of 86400 or
        /// more rolls into the next day.
        /// </summary>
        protected DateTime DTFromSeconds(int seconds)
        {
            DateTime dt = new DateTime(1, 1, 1, 0, 0, 0);
            dt = dt.AddSeconds(seconds);

            return dt;
        }

        /// <summary>
        /// The inverse of DTFromSeconds, keeping only the time of day; 12:30:00 gives 45000, and
        /// the result is at most 86399.
        /// </summary>
        protected int DTToSeconds(DateTime dt)
        {
            return dt.Hour * 60 * 60 + dt.Minute * 60 + dt.Second;
        }



        #region Agent Properties

        public abstract string Name
        {
            get;
        }

        public abstract bool Active
        {
            get;
            set;
        }

        public abstract int MaxPoolSize
        {
            get;
            set;
        }

        public abstract Color BackgroundColor
        {
            get;
        }

        #endregion Agent Properties

    }
}
