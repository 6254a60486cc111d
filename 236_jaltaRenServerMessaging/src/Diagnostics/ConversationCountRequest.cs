/*
 * Diagnostic request for a conversation count, optionally limited to voice conversations through
 * VoiceOnly.
 */
using System;

namespace jaltaRen.Server.Messaging.Diagnostics
{
    [Serializable]
    public class ConversationCountRequest : RequestMessage
    {
        public ConversationCountRequest(bool voiceOnly)
        {
            VoiceOnly = voiceOnly;
        }

        public bool VoiceOnly { get; set; }
    }
}
