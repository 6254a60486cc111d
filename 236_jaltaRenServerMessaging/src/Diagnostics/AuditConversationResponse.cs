/*
 * Reply to an audit request. Result gives a success line naming ConversationId, or the exception
 * text when Success is false.
 */
using System;

namespace jaltaRen.Server.Messaging.Diagnostics
{
    [Serializable]
    public class AuditConversationResponse : ResponseMessage
    {
        public string ConversationId { get; set; }

        public AuditConversationResponse(Guid correlationId) : base(correlationId) { }

        public string Result()
        {
            return Success ? $"Successfully audited conversation [{ConversationId}]" : Exception.ToString();
        }
    }
}
