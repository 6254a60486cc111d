/*
 * Builds the message saying an agent's interaction was put on hold. The three-argument constructor
 * chains to the four-argument one with an empty media string, so MediaSpecificInfo is "" rather
 * than null when none is given.
 */
using System;

namespace jaltaRen.Server.Messaging
{
    /// <summary>
    /// Agent's interaction has been put on hold.
    /// </summary>
    [Serializable]
    public class AgentHoldWorkItem : ServiceBusMessage
    {
        public AgentHoldWorkItem(string messageID, Guid agentID, DateTimeOffset eventTime)
            : this(messageID, agentID, eventTime, "")
        {
        }

        /// <summary>
        /// Message ID and event time go to the base constructor; only the agent and the media
        /// string are set here.
        /// </summary>
        public AgentHoldWorkItem(string messageID, Guid agentID, DateTimeOffset eventTime, string mediaSpecificInfo) : base(messageID, eventTime)
        {
            AgentID = agentID;
            MediaSpecificInfo = mediaSpecificInfo;
        }

        /// <summary>  AgentID </summary>
        public Guid AgentID { get; set; }
    }
}
