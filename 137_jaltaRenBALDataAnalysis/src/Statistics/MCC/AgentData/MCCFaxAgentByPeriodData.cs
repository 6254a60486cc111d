/*
 * Fax-agent by-period data that inherits its counters from the MCC email-agent class and changes
 * only how it is saved.
 */
using System;
using jaltaRen.BAL.DataAnalysis.Devices;
using System.Data.SqlTypes;
using jaltaRen.Framework.Common.Utils;
using jaltaRen.Framework.Common;
using jaltaRen.BAL.DataAnalysis.Statistics.GlobalStats;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.BAL.DataAnalysis.Statistics.EventArguments;
using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.BAL.DataAnalysis.Statistics.Mcc;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;



namespace jaltaRen.BAL.DataAnalysis.Statistics.Mcc.AgentData
{
    public class MCCFaxAgentByPeriodData : MCCEmailAgentByPeriodData
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public MCCFaxAgentByPeriodData(Agent agent, System.DateTime date)
            : base(agent, date)
        {
        }

        /// <summary>
        /// Returns true without writing when the data is not dirty or no statistic manager is set.
        /// Otherwise the make-busy-code flush, given the ACD time for this device's media server
        /// ID, must succeed before the agent by-period update runs. A failure of either step
        /// returns false and leaves Dirty set.
        /// </summary>
        public override bool Flush()
        {
            // if not initialized return
            if (Dirty && Device.StatisticManager != null)
            {
                if (!FlushByMakeBusyCode(Device.StatisticManager.GetACDTimeByMedia(Device.MediaServer.ID))) return false;
                // update the database
                if (Device.StatisticManager.VoiceDeviceStatStream.UpdateMCCAgentByPeriodStats((MCCAgentByPeriodData)this))
                {
                    Dirty = false;
                }
                else return false;
            }
            return true;
        }
    }
}
