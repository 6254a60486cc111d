/*
 * Announces that a work item is completing. The constructor sets the reason and the inherited
 * NodeType after the base takes message ID and event time.
 */
using System;
using jaltaRen.Storage.Common.Models;

namespace jaltaRen.Server.Messaging
{
    [Serializable]
    public class WorkItemCompleting : ServiceBusMessage
    {
        public WorkItemCompleting(string messageID, WorkItemCompletedReason reason, jaltaRen.Lookup.NodeTypes nodeType, DateTimeOffset eventTime)
            : base(messageID, eventTime)
        {
            Reason = reason;
            NodeType = nodeType;
        }

        /// <summary>  Agent PKEY </summary>
        public Guid AgentID { get; set; }
        /// <summary>  Reason </summary>
        public jaltaRen.Server.Messaging.WorkItemCompletedReason Reason { get; set; }

        /// <summary>
        /// Not set by the constructor, so it stays false, and AgentID stays Guid.Empty, until
        /// assigned.
        /// </summary>
        public bool AgentInitiated { get; set; }
    }
}
