using System;
using MassTransit;

namespace jaltaRen.Server.Messaging
{
    /// <summary>
    /// MassTransit Message to inform MessageProcessor/AgentPicker of various pick requests
    /// </summary>
    [Serializable]
    public class AgentPickRequest : ServiceBusMessage, CorrelatedBy<Guid>
    {
        /// <summary>  CorrelationId </summary>
        public Guid CorrelationId { get; private set; }

        /// <summary>  AgentId </summary>
        public Guid AgentId { get; private set; }

        /// <summary>
        /// cotr
        /// </summary>
        /// <param name="correlationId"></param>
        /// <param name="agentId"></param>
        /// <param name="messageID"></param>
        /// <param name="eventTime"></param>
        public AgentPickRequest(Guid correlationId, Guid agentId, string messageID, DateTimeOffset eventTime)
            : this(correlationId, agentId, messageID, eventTime, "")
        {
        }

        /// <summary>
        /// Cotr
        /// </summary>
        /// <param name="correlationId"></param>
        /// <param name="agentId"></param>
        /// <param name="messageID"></param>
        /// <param name="eventTime"></param>
        /// <param name="mediaSpecificInfo"></param>
        public AgentPickRequest(Guid correlationId, Guid agentId, string messageID, DateTimeOffset eventTime, string mediaSpecificInfo) : base(messageID, eventTime)
        {
            // The shorter overload forwards an empty string for MediaSpecificInfo, so that
            // property is never null when that overload is used.
            CorrelationId = correlationId;
            AgentId = agentId;
            MediaSpecificInfo = mediaSpecificInfo;
        }
    }
}
