/*
 * Reply to a close request. Result gives a fixed success line, or the exception text on failure.
 */
using System;

namespace jaltaRen.Server.Messaging.Diagnostics
{
    [Serializable]
    public class CloseConversationResponse : ResponseMessage
    {
        public CloseConversationResponse(Guid correlationId) : base(correlationId) { }

        public string Result()
        {
            return Success ? $"Successfully closed the room" : Exception.ToString();
        }
    
    }
}
