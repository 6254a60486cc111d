/*
 * Diagnostic request for one conversation's state; the constructor rejects a null or empty id with
 * ArgumentNullException.
 */
using System;

namespace jaltaRen.Server.Messaging.Diagnostics
{
    [Serializable]
    public class ConversationStateRequest : RequestMessage
    {
        public ConversationStateRequest(string conversationId)
        {
            if (string.IsNullOrEmpty(conversationId))
            {
                throw new ArgumentNullException("conversationId");
            }

            ConversationId = conversationId;
        }

        public string ConversationId { get; set; }

    }
}
