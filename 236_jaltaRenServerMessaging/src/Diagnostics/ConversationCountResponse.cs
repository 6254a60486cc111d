/*
 * Reply with a conversation count. Result formats it, so a count of 3 reads Conversation Count is
 * [3], or returns the exception text on failure.
 */
using System;

namespace jaltaRen.Server.Messaging.Diagnostics
{
    [Serializable]
    public class ConversationCountResponse : ResponseMessage
    {
        public ConversationCountResponse(Guid correlationId) : base(correlationId) { }

        public int ConversationCount { get; set; }
        public string Result()
        {
            return Success ? $"Conversation Count is [{ConversationCount}]" : Exception.ToString();
        }
    
    }
}
