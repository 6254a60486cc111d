using System;

namespace jaltaRen.Server.Messaging
{
    /// <summary>
    /// Sent by IM in response to AgentRemoveHoldOnWorkItem if the remove hold is successful 
    /// </summary>
    [Serializable]
    public class AgentRemoveHoldResponseWorkItem : ServiceBusMessage
    {
        /// <summary>
        /// Forwards an empty MediaSpecificInfo so callers without media details still get a
        /// non-null value.
        /// </summary>
        public AgentRemoveHoldResponseWorkItem(string messageID, Guid agentID, DateTimeOffset eventTime)
            : this(messageID, agentID, eventTime, "")
        {
        }

        public AgentRemoveHoldResponseWorkItem(string messageID, Guid agentID, DateTimeOffset eventTime, string mediaSpecificInfo) : base(messageID, eventTime)
        {
            AgentID = agentID;
            MediaSpecificInfo = mediaSpecificInfo;
        }

        /// <summary>  AgentID </summary>
        public Guid AgentID { get; set; }
    }
}
