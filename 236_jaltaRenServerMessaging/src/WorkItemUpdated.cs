using System;

namespace jaltaRen.Server.Messaging
{
    /// <summary>
    /// Message Sent from IM to signal a state change for an available workitem
    /// </summary>
    [Serializable]
    public class WorkItemUpdated : ServiceBusMessage
    {
        /// <summary>
        /// Cotr
        /// </summary>
        /// <param name="messageID"></param>
        /// <param name="sourceAgent"></param>
        /// <param name="sourceReporting"></param>
        /// <param name="reason"></param>
        public WorkItemUpdated(string messageID, Guid sourceAgent, string sourceReporting, WorkItemUpdatedReason reason)
            : base(messageID, DateTimeOffset.UtcNow)
        {
            // The Guid goes to AgentKey and the string to AgentID, so AgentID here holds the
            // reporting ID, not the agent's key.
            AgentKey = sourceAgent;
            AgentID = sourceReporting;
            Reason = reason;
        }
        /// <summary>
        /// Reason
        /// </summary>
        public WorkItemUpdatedReason Reason { get; set; }
        /// <summary>
        /// AgentKey
        /// </summary>
        public Guid AgentKey { get; set; }
        /// <summary>
        /// AgentID
        /// </summary>
        public string AgentID { get; set; }
    }
}
