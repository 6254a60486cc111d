/*
 * OpenMedia agent shifts reuse chat shift counting and flushing unchanged, with no members of
 * their own.
 */
namespace jaltaRen.BAL.DataAnalysis.Statistics.Mcc.AgentData
{
    using System;
    using jaltaRen.BAL.DataAnalysis.Interfaces;
    using jaltaRen.BAL.DataAnalysis.Engine;
    using jaltaRen.BAL.DataAnalysis.Statistics.GlobalStats;

    public class MCCOpenMediaAgentshift : MCCChatAgentShift { 
        public MCCOpenMediaAgentshift(DateTime time, MCCAgentShifts agentShifts) : 
                    base(time, agentShifts) { 
        }
    }
}
