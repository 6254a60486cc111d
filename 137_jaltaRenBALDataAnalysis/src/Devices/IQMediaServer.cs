/*
 * Represents a media server of node type IQ that holds string-keyed dictionaries of its IQ ports
 * and layers and takes its SMDR flags from the enterprise configuration. Load finds the node row
 * by PKey. When the row is found, Load marks the server licensed for voice and copies the row's
 * trace-reporting flag into IsSMDRTraceEnabled.
 */
using System;
using System.Collections.Generic;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.BAL.DataAnalysis.Statistics.GlobalStats;
using jaltaRen.BAL.DataAnalysis.Statistics.Extension;
using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.Tools;
using jaltaRen.BAL.DataAnalysis.Statistics.Mcc;
using Logger = jaltaRen.Framework.Common.Logging.Logger;

namespace jaltaRen.BAL.DataAnalysis.Devices
{
    public class IQMediaServer : MediaServer
    {
        #region Construction

        /// <summary>
        /// Both dictionaries start empty, and the Ports and Layers properties hand out these same
        /// instances, so callers fill them in place.
        /// </summary>
        public IQMediaServer(Guid pKey, string iD, string name, StatisticMgr deviceMgr)
            : base(pKey, iD, name, deviceMgr)
        {
            m_Ports = new Dictionary<string, IQPort>();
            m_Layers = new Dictionary<string, IQLayer>();

            m_NodeType = NodeTypes.IQ;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Returns false with the flags untouched when no row matches PKey. If reading the row
        /// throws, the error is logged and false is returned; the flags then keep the false trace
        /// flag and true licence already set in the try block.
        /// </summary>
        public override bool Load()
        {
            bool loaded = false;
            jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblEnterpriseConfig_NodeRow row =
                Global.YoursiteDS.tblEnterpriseConfig_Node.FindByPkey(this.PKey);

            if (row != null)
            {
                try
                {
                    // Set which flags we want IQDTP to parse SMDR records for
                    this.IsSMDRTraceEnabled = false;
                    this.IsLicensedForVoice = true;

                    this.IsSMDRTraceEnabled = row.IsTraceReportingEnabled;

                    loaded = true;
                }
                catch (Exception ex)
                {
                    Logger.Log(jaltaRen.Framework.Common.Logging.Level.ERROR, "Problem setting SMDR Trace Flag: {0} {1}", ex.Message, ex.StackTrace);
                }
            }

            return loaded;
        }

        #endregion

        #region Public

        public Dictionary<string, IQPort> Ports
        {
            get { return m_Ports; }
        }

        public Dictionary<string, IQLayer> Layers
        {
            get { return m_Layers; }
        }

        #endregion

        #region Private Members

        private Dictionary<string, IQPort> m_Ports;
        private Dictionary<string, IQLayer> m_Layers;

        #endregion
    }
}
