/*
 * Reply holding agent interval statistics. IntervalData starts as a zeroed AgentPerformanceStats,
 * so it is non-null unless a caller replaces it.
 */
using System;

namespace jaltaRen.Server.Messaging.Diagnostics
{
    [Serializable]
    public class AgentStatResponse : ResponseMessage
    {
        public AgentStatResponse(Guid correlationId) : base(correlationId)
        {
            IntervalData = new AgentPerformanceStats();
        }

        public AgentPerformanceStats IntervalData { get; set; }
    }
}
