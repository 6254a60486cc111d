/*
 * Request for a supervisor, reached through a dialable string, to monitor an agent's conversation
 * at a given level. As a ServiceBusMessageRequest it gets a new CorrelationId, and its EventTime
 * is the local time at construction.
 */
using System;

using jaltaRen.Common;
using jaltaRen.Lookup;
using jaltaRen.Server.Messaging.Common;

namespace jaltaRen.Server.Messaging
{
    [Serializable]
    public class PerformSilentMonitor : ServiceBusMessageRequest
    {
        public PerformSilentMonitor( string messageId, Guid agentId, string supervisorDialable, SilentMonitorLevel level, string conversationId ) 
            : base( messageId, DateTimeOffset.Now )
        {
            AgentId = agentId;
            SupervisorDialable = supervisorDialable;
            Level = level;
            ConversationId = conversationId;
        }

        public Guid AgentId { get; set; }

        public string SupervisorDialable { get; set; }

        public SilentMonitorLevel Level { get; set; }

        public string ConversationId { get; set; }
    }
}
