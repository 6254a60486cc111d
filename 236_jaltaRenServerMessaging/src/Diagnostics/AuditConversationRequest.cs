/*
 * Diagnostic request to audit one conversation. A null or empty id is rejected with
 * ArgumentNullException, so a newly constructed request always has a non-empty id.
 */
using System;

namespace jaltaRen.Server.Messaging.Diagnostics
{
    [Serializable]
    public class AuditConversationRequest : RequestMessage
    {
        public AuditConversationRequest(string conversationId)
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
