/*
 * Reply holding a list of conversations that Result turns into a text report, one line per
 * conversation. Success and Exception come from ResponseMessage, and on failure they decide the
 * output instead of the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace jaltaRen.Server.Messaging.Diagnostics
{
    [Serializable]
    public class AllConversationsResponse : ResponseMessage
    {
        public AllConversationsResponse(Guid correlationId) : base(correlationId) { }

        public List<Conversation> Conversations { get; set; }
        public string Result()
        {
            // On failure only the exception text is returned, and Conversations is not read.
            if (!Success) return Exception.ToString();

            var returnString = new StringBuilder();
            // Null entries are skipped, so a list holding only nulls, or an empty list, gives an
            // empty string.
            var conversations = Conversations.Where(conv => conv != null);

            foreach (var conv in conversations)
            {
                // Each line lists the id, case id, state, queue and workflow id, then the
                // creation, last state change, queued and picked times, the queue count and the
                // preferred agent, in that order.
                returnString.AppendFormat("ID [{0}] CaseID [{1}] State [{2}] Queue [{3}] WorkflowId [{4}] " +
                    "TimeCreated [{5}] TimeOfLastStateChange [{6}] TimeQueued [{7}] NumberOfTimesQueued [{8}] TimePicked [{9}] PreferredAgent [{10}]",
                        conv.ConversationId,
                        conv.CaseID,
                        conv.State,
                        conv.Queue,
                        conv.WorkflowId,
                        conv.TimeCreated,
                        conv.TimeOfLastStateChange,
                        conv.TimeQueued,
                        conv.NumberOfTimesQueued,
                        conv.TimePicked,
                        conv.PreferredAgent).AppendLine();
            }

            return returnString.ToString();
        }
    }
}
