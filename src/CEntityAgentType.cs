/*
 * Wraps one agent type record from the data-source service so it can be edited, with properties
 * that read and write the wrapped WmAgentType directly. Most setters raise EditLock only while
 * writing and then restore its prior value, while the two schedule-period setters write without
 * touching it. SchedulePeriodTS and SchedulePeriod are two views of the same stored minute count.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.Remoting;
using System.Security;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Xml;

using IxveMex.syvoVex.Common;
using IxveMex.syvoVex.Editors_v4.WebServices.WmDataSource;

using IxveMex.UtilityLibrary.General;

namespace IxveMex.syvoVex.Editors_v4
{
    public class CEntityAgentType : CAgentType
    {
        #region Constructors

        public CEntityAgentType(IxveMex.syvoVex.Editors_v4.WebServices.WmDataSource.WmAgentType wmAT)
        {
            _wmAT = wmAT;
        }

        /// <summary>
        /// Fills a new WmAgentType from XML through Constants.LoadObjectAsXML.
        /// </summary>
        public CEntityAgentType(XmlNode atNode)
        {
            _wmAT = new IxveMex.syvoVex.Editors_v4.WebServices.WmDataSource.WmAgentType();

            Constants.LoadObjectAsXML(atNode, _wmAT);
        }

        #endregion Constructors

        #region Agent Properties

        /// <summary>
        /// The type name, which is the key SetAgentTypes uses.
        /// </summary>
        public override string Name
        {
            get { return _wmAT.name; }
        }

        public override bool Active
        {
            get { return _wmAT.active; }
            set
            {
                bool a = EditLock;
                EditLock = true;

                _wmAT.active = value;

                EditLock = a;
            }
        }

        public override int MaxPoolSize
        {
            get { return _wmAT.maxPoolSize; }
            set
            {
                bool a = EditLock;
                EditLock = true;

                _wmAT.maxPoolSize = value;

                EditLock = a;
            }
        }

        public string Description
        {
            get { return _wmAT.description; }
            set
            {
                bool a = EditLock;
                EditLock = true;

                _wmAT.description = value;

                EditLock = a;
            }
        }

        public int MaxRetry
        {
            get { return _wmAT.maxRetryCount; }
            set
            {
                bool a = EditLock;
                EditLock = true;

                _wmAT.maxRetryCount = value;

                EditLock = a;
            }
        }

        public string AgentType
        {
            get { return _wmAT.agentType; }
            set
            {
                bool a = EditLock;
                EditLock = true;

                _wmAT.agentType = value;

                EditLock = a;
            }
        }

        public int RetryDelay
        {
            get { return _wmAT.retryDelay; }
            set
            {
                bool a = EditLock;
                EditLock = true;

                _wmAT.retryDelay = value;

                EditLock = a;
            }
        }

        /// <summary>
        /// Stored as a double, unlike the integer retry fields.
        /// </summary>
        public double DelayFactor
        {
            get { return _wmAT.retryDelayFactor; }
            set
            {
                bool a = EditLock;
                EditLock = true;

                _wmAT.retryDelayFactor = value;

                EditLock = a;
            }
        }
        /// <summary>
        /// Converts the stored minutes to a TimeSpan; setting truncates fractional minutes, so 90.5
        /// minutes stores 90.
        /// </summary>
        public TimeSpan SchedulePeriodTS
        {
            get { return TSFromMinutes(_wmAT.schedulePeriodMinutes); }
            set { _wmAT.schedulePeriodMinutes = (int)value.TotalMinutes; }
        }
        /// <summary>
        /// Raw minute count, the same value SchedulePeriodTS reads.
        /// </summary>
        public int SchedulePeriod
        {
            get { return _wmAT.schedulePeriodMinutes; }
            set { _wmAT.schedulePeriodMinutes = value; }
        }

        /// <summary>
        /// Read-only; set only from the server's record.
        /// </summary>
        public bool CanChangePoolSize
        {
            get { return _wmAT.poolSizeModifiable; }
        }


        /// <summary>
        /// A darker shade of Constants.AgentColor, against the lighter shade that CDSAgent uses.
        /// </summary>
        public override Color BackgroundColor
        {
            get
            {
                return ColorUtil.DarkColor(Constants.AgentColor, 20);
            }
        }

        private WebServices.WmDataSource.WmAgentType _wmAT;
        /// <summary>
        /// The record sent by ModifyEntityAgent; SetAgentTypes replaces it on refresh unless
        /// EditLock is set.
        /// </summary>
        public WebServices.WmDataSource.WmAgentType WmAT
        {
            get { return _wmAT; }
            set { _wmAT = value; }
        }

        #endregion Agent Properties


    }
}
