using System;

namespace jaltaRen.Server.Messaging
{
    /// <summary>
    /// Sent by IM to Offer for a reposnes
    /// </summary>
    [Serializable]
    public class ConversationReponse : ServiceBusMessage
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="messageID"></param>
        /// <param name="agentID"></param>
        /// <param name="isAgentResponse"></param>
        /// <param name="dateTimeOffset"></param>
        public ConversationReponse(string messageID, Guid agentID, bool isAgentResponse, DateTimeOffset dateTimeOffset)
            : base(messageID, dateTimeOffset)
        {
            // The event time is supplied by the caller rather than taken from the clock.
            AgentID = agentID;
            IsAgentResponse = isAgentResponse;
        }

        /// <summary>
        /// The Agent Id
        /// </summary>
        public Guid AgentID
        {
            get;
            set;

        }
        /// <summary>
        /// Whether the response comes from the agent
        /// </summary>
        public bool IsAgentResponse
        {
            get;
            set;
        }
    }
}
