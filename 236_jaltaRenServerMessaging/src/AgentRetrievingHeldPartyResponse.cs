using System;

namespace jaltaRen.Server.Messaging
{
    /// <summary>
    /// Response to AgentRetrievingHeldPartyRequest
    /// </summary>
    [Serializable]
    public class AgentRetrievingHeldPartyResponse : ServiceBusMessageResponse
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="correlationId"></param>
        /// <param name="messageID"></param>
        /// <param name="eventTime"></param>
        public AgentRetrievingHeldPartyResponse(Guid correlationId, string messageID, DateTimeOffset eventTime)
            : base(correlationId, messageID, eventTime)
        {
        }
    }
}
