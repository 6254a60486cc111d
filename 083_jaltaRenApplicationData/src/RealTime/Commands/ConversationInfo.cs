/*
 * Holds identifiers for one conversation, read-only from outside. The first constructor fills the
 * call fields (start time, call id, global call id, extension) and the second fills the
 * conversation id and media server id, leaving the other group at default values.
 */
using System;

namespace jaltaRen.Application.Data.RealTime.Commands
{
    public class ConversationInfo
    {
        public ConversationInfo(DateTime startedTime, string callId, string globalCallId, Guid extensionId)
        {
            StartedTime = startedTime;
            CallId = callId;
            GlobalCallId = globalCallId;
            ExtensionId = extensionId;
        }
        
        public ConversationInfo(string conversationId, Guid mediaServerId)
        {
            ConversationId = conversationId;
            MediaServerId = mediaServerId;
        }

        public DateTime StartedTime { get; private set; }

        public string CallId { get; private set; }

        public string GlobalCallId { get; private set; }

        public Guid ExtensionId { get; private set; }

        public string ConversationId { get; private set; }

        public Guid MediaServerId { get; private set; }
    }
}
