/*
 * Per-interval OpenMedia agent statistics reuse the chat interval counting, including the SMS junk
 * setting and its flush behaviour.
 */
namespace jaltaRen.BAL.DataAnalysis.Statistics.Mcc.AgentData
{
    using System;
    using jaltaRen.BAL.DataAnalysis.Interfaces;
    using jaltaRen.BAL.DataAnalysis.Engine;
    using jaltaRen.BAL.DataAnalysis.Devices;
    using jaltaRen.BAL.DataAnalysis.Statistics.GlobalStats;

    public class MCCOpenMediaAgentByPeriodData : MCCChatAgentByPeriodData { 
        public MCCOpenMediaAgentByPeriodData(Agent agent, DateTime date) : 
                    base(agent, date) { 
        }
    }
}
