/*
 * Fax-agent shift built on the MCC email-agent shift; it overrides only Flush, which writes agent
 * events through the statistic manager.
 */
using System;
using jaltaRen.BAL.DataAnalysis.Statistics.EventArguments;

namespace jaltaRen.BAL.DataAnalysis.Statistics.Mcc.AgentData
{
    public class MCCFaxAgentShift : MCCEmailAgentShift
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public MCCFaxAgentShift(DateTime time, MCCAgentShifts agentShifts)
            : base(time, agentShifts)
        {
        }

        /// <summary>
        /// Save to db
        /// </summary>
        public override bool Flush()
        {
            // Returns true whether or not the update succeeds; a failed update leaves Dirty set,
            // so the next Flush tries again.
            if (Dirty && Agent.StatisticManager.VoiceDeviceStatStream.UpdateMCCAgentEvents(this))
            {
                Dirty = false;
            }
            return true;
        }
    }
}
