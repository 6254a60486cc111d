using System;
namespace jaltaRen.BAL.DataAnalysis.Statistics.MCC.AgentData
{
    using jaltaRen.BAL.DataAnalysis.Devices;
    using jaltaRen.BAL.DataAnalysis.Statistics.Mcc.AgentData;

    /// <summary>
    /// Text-message agent statistics by period; behaves exactly as the chat agent statistics.
    /// </summary>
    public class MCCSMSAgentByPeriodData : MCCChatAgentByPeriodData
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MCCSMSAgentByPeriodData" /> class.
        /// </summary>
        /// <param name="agent">The agent.</param>
        /// <param name="date">The date.</param>
        public MCCSMSAgentByPeriodData(Agent agent, DateTime date)
            : base(agent, date)
        {
        }
    }
}
