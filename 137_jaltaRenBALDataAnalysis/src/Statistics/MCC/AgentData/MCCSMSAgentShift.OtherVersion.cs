/*
 * SMS agent shifts are created by Login and reuse the chat shift crediting and flushing unchanged.
 */
using System;

using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.BAL.DataAnalysis.Statistics.GlobalStats;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Statistics.Mcc.AgentData;

namespace jaltaRen.BAL.DataAnalysis.Statistics.MCC.AgentData
{
    public class MCCSMSAgentShift : MCCChatAgentShift
    {
        public MCCSMSAgentShift(DateTime time, MCCAgentShifts agentShifts)
            : base(time, agentShifts)
        {
        }
    }
}
