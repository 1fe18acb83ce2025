/*
 * Wraps one agent data-source record from the data-source service so it can be edited, with
 * properties that read and write the wrapped WmAgentDataSource directly. Each setter raises
 * EditLock while writing and then restores its previous value, so the flag's state after a set is
 * the same as before. Blackout times are kept in the record as whole seconds since midnight and
 * shown as DateTime values on day one of year one.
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

using IxveMex.UtilityLibrary.General;

namespace IxveMex.syvoVex.Editors_v4
{
    public class CDSAgent : CAgentType
    {
        #region Constructors

        public CDSAgent(IxveMex.syvoVex.Editors_v4.WebServices.WmDataSource.WmAgentDataSource wmADS)
        {
            _wmADS = wmADS;
        }

        /// <summary>
        /// Builds the record from XML by filling a new WmAgentDataSource through
        /// Constants.LoadObjectAsXML.
        /// </summary>
        public CDSAgent(XmlNode dsaNode)
        {
            _wmADS = new IxveMex.syvoVex.Editors_v4.WebServices.WmDataSource.WmAgentDataSource();

            Constants.LoadObjectAsXML(dsaNode, _wmADS);
        }

        #endregion Constructors

        #region Agent Properties

        /// <summary>
        /// Name comes from agentName, the key SetDSAgents uses within each data source.
        /// </summary>
        public override string Name
        {
            get { return _wmADS.agentName; }
        }

        public override bool Active
        {
            get { return _wmADS.active; }
            set
            {
                bool a = EditLock;
                EditLock = true;

                _wmADS.active = value;

                EditLock = a;
            }
        }

        public override int MaxPoolSize
        {
            get { return _wmADS.maxAgentCount; }
            set 
            {
                bool a = EditLock;
                EditLock = true;

                _wmADS.maxAgentCount = value;

                EditLock = a;
            }
        }

        /// <summary>
        /// Changing this does not move the entry to a different key in the cached two-level map.
        /// </summary>
        public string DatasourceName
        {
            get { return _wmADS.dataSourceName; }
            set 
            {
                bool a = EditLock;
                EditLock = true;

                _wmADS.dataSourceName = value;

                EditLock = a;
            }
        }

        static DateTime _dtNow = DateTime.Now;

        /// <summary>
        /// Example: a stored blackOut1Start of 3600 reads as 01:00:00, and setting 13:30:00 stores
        /// 48600, with the date part of the value discarded.
        /// </summary>
        public DateTime BlackoutStart1
        {
            get { return DTFromSeconds(_wmADS.blackOut1Start); }
            set 
            {
                bool a = EditLock;
                EditLock = true;

                _wmADS.blackOut1Start = DTToSeconds(value);

                EditLock = a;
            }
        }

        public DateTime BlackoutEnd1
        {
            get { return DTFromSeconds(_wmADS.blackOut1End); }
            set 
            {
                bool a = EditLock;
                EditLock = true;

                _wmADS.blackOut1End = DTToSeconds(value);

                EditLock = a;
            }
        }

        public DateTime BlackoutStart2
        {
            get { return DTFromSeconds(_wmADS.blackOut2Start); }
            set 
            {
                bool a = EditLock;
                EditLock = true;

                _wmADS.blackOut2Start = DTToSeconds(value);

                EditLock = a;
            }
        }

        public DateTime BlackoutEnd2
        {
            get { return DTFromSeconds(_wmADS.blackOut2End); }
            set 
            {
                bool a = EditLock;
                EditLock = true;

                _wmADS.blackOut2End = DTToSeconds(value);

                EditLock = a;
            }
        }

        /// <summary>
        /// A lighter shade of Constants.AgentColor, while CEntityAgentType uses a darker shade of
        /// the same color.
        /// </summary>
        public override Color BackgroundColor
        {
            get
            {
                return ColorUtil.LightColor(Constants.AgentColor, 20);
            }
        }

        private WebServices.WmDataSource.WmAgentDataSource _wmADS;
        /// <summary>
        /// The record sent by ModifyDSAgent; SetDSAgents replaces it on refresh unless EditLock is
        /// set.
        /// </summary>
        public WebServices.WmDataSource.WmAgentDataSource WmADS
        {
            get { return _wmADS; }
            set { _wmADS = value; }
        }

        #endregion Agent Properties
    }
}
