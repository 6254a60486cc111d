using System;
namespace jaltaRen.BAL.DataAnalysis.Statistics.MCC.AgentData
{
    using jaltaRen.BAL.DataAnalysis.Interfaces;
    using jaltaRen.BAL.DataAnalysis.Statistics.Mcc.AgentData;

    /// <summary>
    /// Text-message agent shift; behaves exactly as the chat agent shift.
    /// </summary>
    public class MCCSMSAgentShift : MCCChatAgentShift
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MCCSMSAgentShift" /> class.
        /// </summary>
        /// <param name="time">The time.</param>
        /// <param name="agentShifts">The agent shifts.</param>
        public MCCSMSAgentShift(DateTime time, MCCAgentShifts agentShifts)
            : base(time, agentShifts)
        {
        }
    }
}
