/*
 * Diagnostic request to close a conversation of a given media type. The constructor takes the
 * media type first, then the conversation id.
 */
using System;

namespace jaltaRen.Server.Messaging.Diagnostics
{
    [Serializable]
    public class CloseConversationRequest : RequestMessage
    {
        public CloseConversationRequest(string mediaType, string conversationId)
        {
            MediaType = mediaType;
            ConversationId = conversationId;
        }

        public string ConversationId { get; set; }
        public string MediaType { get; set; }        
    }
}
