/*
 * Serializable view of one conversation for diagnostics. The constructor sets only the id, so the
 * timestamps stay at their default and Queue and PreferredAgent stay null until filled.
 */
using System;
using jaltaRen.BAL;

namespace jaltaRen.Server.Messaging.Diagnostics
{
    [Serializable]
    public class Conversation
    {
        public Guid WorkflowId { get; set; }

        public string ConversationId { get; set; }

        public DateTimeOffset TimeCreated { get; set; }

        public DateTimeOffset TimeQueued { get; set; }

        public DateTimeOffset TimePicked { get; set; }

        /// <summary>
        /// This resolves to the Diagnostics Queue class, because types in the enclosing namespace
        /// take precedence over imported ones.
        /// </summary>
        public Queue Queue { get; set; }        
        public string CaseID { get; set; }

        public string State { get; set; }

        public DateTimeOffset TimeOfLastStateChange { get; set; }

        /// <summary>
        ///  Track number of times Workflow was Queued.
        /// </summary>
        public int NumberOfTimesQueued { get; set; }

        public Agent PreferredAgent { get; set; }

        public Conversation(string conversationId)
        {
            ConversationId = conversationId;
        }
    }
}
