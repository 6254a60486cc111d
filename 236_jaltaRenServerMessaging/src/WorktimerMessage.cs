using System;

namespace jaltaRen.Server.Messaging
{

    /// <summary>
    /// When the IM/IM-CDR Starts the worktimer
    /// </summary>
    [Serializable]
    public class WorktimerStartMessage : ServiceBusMessage
    {
        /// <summary>
        /// Agent whose work timer starts.
        /// </summary>
        public System.Guid AgentId { get; set; }

        /// <summary>
        /// Cotr
        /// </summary>
        /// <param name="messageId"></param>
        /// <param name="eventTime"></param>
        /// <param name="agentId"></param>
        public WorktimerStartMessage(string messageId, DateTimeOffset eventTime, Guid agentId)
            : base(messageId, eventTime)
        {
            // The event time is supplied by the caller.
            AgentId = agentId;
        }
    }


    /// <summary>
    /// When the IM/IM CDR needs to stop the worktimer 
    /// </summary>
    [Serializable]
    public class WorktimerEndMessage : ServiceBusMessage
    {
        /// <summary>
        /// Agent whose work timer stops.
        /// </summary>
        public System.Guid AgentId { get; set; }

        /// <summary>
        /// Cotr
        /// </summary>
        /// <param name="messageId"></param>
        /// <param name="eventTime"></param>
        /// <param name="agentId"></param>
        public WorktimerEndMessage(string messageId, DateTimeOffset eventTime, Guid agentId)
            : base(messageId, eventTime)
        {
            // The event time is supplied by the caller.
            AgentId = agentId;
        }
    }
}
