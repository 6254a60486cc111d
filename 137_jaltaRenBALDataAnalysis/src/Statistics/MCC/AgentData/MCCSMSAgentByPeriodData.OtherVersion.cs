/*
 * SMS agent interval statistics reuse the chat interval class unchanged. That class's junk
 * handling already reads the SMS setting.
 */
namespace jaltaRen.BAL.DataAnalysis.Statistics.MCC.AgentData
{
    using System;
    using jaltaRen.BAL.DataAnalysis.Interfaces;
    using jaltaRen.BAL.DataAnalysis.Engine;
    using jaltaRen.BAL.DataAnalysis.Devices;
    using jaltaRen.BAL.DataAnalysis.Statistics.GlobalStats;
    using jaltaRen.BAL.DataAnalysis.Statistics.Mcc.AgentData;

    public class MCCSMSAgentByPeriodData : MCCChatAgentByPeriodData { 
        public MCCSMSAgentByPeriodData(Agent agent, DateTime date) : 
                    base(agent, date) { 
        }
    }
}
