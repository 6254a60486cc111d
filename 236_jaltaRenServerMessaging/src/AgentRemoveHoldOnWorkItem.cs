/*
 * Builds the message saying an agent's interaction is being taken off hold. Both constructors end
 * in the four-argument one; the short one fills MediaSpecificInfo with an empty string.
 */
using System;

namespace jaltaRen.Server.Messaging
{
    /// <summary>
    /// Agent's interaction is being taken off hold.
    /// </summary>
    [Serializable]
    public class AgentRemoveHoldOnWorkItem : ServiceBusMessage
    {
        public AgentRemoveHoldOnWorkItem(string messageID, Guid agentID, DateTimeOffset eventTime)
            : this(messageID, agentID, eventTime, "")
        {
        }

        public AgentRemoveHoldOnWorkItem(string messageID, Guid agentID, DateTimeOffset eventTime, string mediaSpecificInfo) : base(messageID, eventTime)
        {
            // A default Guid here still builds a message; nothing checks the agent ID.
            AgentID = agentID;
            MediaSpecificInfo = mediaSpecificInfo;
        }

        /// <summary>  AgentID </summary>
        public Guid AgentID { get; set; }
    }
}
