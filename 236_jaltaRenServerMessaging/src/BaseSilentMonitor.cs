using System;
using jaltaRen.Common;

namespace jaltaRen.Server.Messaging
{
    /// <summary>
    /// Base class for performing a silent monitor
    /// </summary>
    [Serializable]
    public class BaseSilentMonitor : ServiceBusMessageRequest
    {
        /// <summary>
        /// The agent PKEY
        /// </summary>

        public Guid AgentId { get; set; }


        /// <summary>
        /// The supervisor's dialable - the supervisor extension, or PC endpoint
        /// </summary>

        public string SupervisorDialable { get; set; }


        /// <summary>
        /// The supervisor's node id would initiate the SM request
        /// </summary>

        public int SupervisorNodeId { get; set; }


        /// <summary>
        /// The conversation ID that identifies the SilentMonitor/RH workflow
        /// on the agent's side
        /// </summary>

        public string ConversationId { get; set; }


        /// <summary>
        /// The level of silent monitoring to perform
        /// </summary>

        public SilentMonitorLevel Level { get; set; }


        /// <summary>
        /// Base for silent-monitor style requests; the level is supplied by the caller or by a
        /// subclass that fixes it, and the event time is always the local clock at construction.
        /// </summary>
        public BaseSilentMonitor(string messageId, Guid agentId,
            string supervisorDialable, int supervisorNodeId, string conversationId,
            SilentMonitorLevel level)
            : base(messageId, DateTimeOffset.Now)
        {
            AgentId = agentId;
            SupervisorDialable = supervisorDialable;
            SupervisorNodeId = supervisorNodeId;
            ConversationId = conversationId;
            Level = level;
        }
    }
}
