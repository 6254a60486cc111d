/*
 * Builds the reply to AgentHoldWorkItem, with the same shape. The short constructor forwards an
 * empty media string, so MediaSpecificInfo is never null through that path.
 */
using System;

namespace jaltaRen.Server.Messaging
{
    /// <summary>
    /// Sent by IM in response to AgentHoldWorkItem
    /// </summary>
    [Serializable]
    public class AgentHoldWorkItemResponse : ServiceBusMessage
    {
        public AgentHoldWorkItemResponse(string messageID, Guid agentID, DateTimeOffset eventTime)
            : this(messageID, agentID, eventTime, "")
        {
        }

        /// <summary>
        /// The base takes message ID and event time; AgentID and MediaSpecificInfo are assigned
        /// afterwards.
        /// </summary>
        public AgentHoldWorkItemResponse(string messageID, Guid agentID, DateTimeOffset eventTime, string mediaSpecificInfo) : base(messageID, eventTime)
        {
            AgentID = agentID;
            MediaSpecificInfo = mediaSpecificInfo;
        }

        /// <summary>  AgentID </summary>
        public Guid AgentID { get; set; }
    }
}
