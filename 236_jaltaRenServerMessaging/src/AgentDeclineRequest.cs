/*
 * Message carrying an agent's decline of a conversation. The constructor takes only the identifier
 * and event time; agent, queue, reason and reseize timer are set after construction.
 */
using System;

namespace jaltaRen.Server.Messaging
{
    [Serializable]
    public class AgentDeclineRequest : ServiceBusMessage
    {
        public AgentDeclineRequest( string conversationId, DateTimeOffset eventTime )
            : base( conversationId, eventTime )
        {
        }
     
        public Guid AgentID { get; set; }

        public Guid QueueId { get; set; }
        
        public AgentDeclinedReason Reason { get; set; }

        // Agent based re-seize
        public TimeSpan ReseizeTimer { get; set; }
    }
}
