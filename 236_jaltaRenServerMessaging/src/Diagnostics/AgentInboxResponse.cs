/*
 * Reply carrying an agent's inbox; Inbox stays null until the responder sets it.
 */
using System;

namespace jaltaRen.Server.Messaging.Diagnostics
{
    [Serializable]
    public class AgentInboxResponse : ResponseMessage
    {
        public AgentInboxResponse(Guid correlationId) : base(correlationId)
        {
            
        }

        public AgentInbox Inbox { get; set; }
    }
}
