using System;

using jaltaRen.Common;
using jaltaRen.Lookup;
using jaltaRen.Server.Messaging.Common;

namespace jaltaRen.Server.Messaging
{
    /// <summary>
    /// Request to silently monitor an agent, by the agent's key: the enterprise server finds the
    /// agent's device and hands it on as a PerformSilentMonitor with the same correlation id, and
    /// the MiTAI proxy answers it with a PerformSilentMonitorResponse.
    /// </summary>
    [Serializable]
    public class TagSilentMonitor : ServiceBusMessageRequest
    {
        public TagSilentMonitor( string messageId, Guid agentId, string supervisorDialable, SilentMonitorLevel level )
            : base( messageId, DateTimeOffset.Now )
        {
            AgentId = agentId;
            SupervisorDialable = supervisorDialable;
            Level = level;
        }

        /// <summary>
        /// With the node of the supervisor's device (-1: none known), as a help request carries it.
        /// </summary>
        public TagSilentMonitor( string messageId, Guid agentId, string supervisorDialable, int supervisorNodeId, SilentMonitorLevel level )
            : this( messageId, agentId, supervisorDialable, level )
        {
            SupervisorNodeId = supervisorNodeId;
        }

        public Guid AgentId { get; set; }

        public int SupervisorNodeId { get; set; } = -1;

        public string SupervisorDialable { get; set; }

        public SilentMonitorLevel Level { get; set; }
    }
}
