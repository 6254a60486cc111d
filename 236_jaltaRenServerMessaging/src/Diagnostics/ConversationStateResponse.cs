/*
 * Reply carrying one Conversation, which Result renders as a multi-line diagnostic report. The
 * report has one labelled line per field, a summary line for the preferred agent, and trailing
 * blank lines.
 */
using System;
using System.Text;
using System.Collections.Generic;

namespace jaltaRen.Server.Messaging.Diagnostics
{
    [Serializable]
    public class ConversationStateResponse : ResponseMessage
    {
        public ConversationStateResponse(Guid correlationId) : base(correlationId) { }

        public Conversation Conversation { get; set; }
        public string Result()
        {
            // On failure only the exception text is returned, and Conversation is not read.
            if (!Success) return Exception.ToString();

            var returnString = new StringBuilder();
            returnString.AppendFormat("Conversation [{0}]", Conversation.ConversationId).AppendLine();
            returnString.AppendFormat("CaseId: {0}", Conversation.CaseID).AppendLine();
            returnString.AppendFormat("State: {0}", Conversation.State).AppendLine();
            returnString.AppendFormat("TimeCreated: {0}", Conversation.TimeCreated).AppendLine();
            returnString.AppendFormat("TimeQueued: {0}", Conversation.TimeQueued).AppendLine();
            returnString.AppendFormat("TimePicked: {0}", Conversation.TimePicked).AppendLine();
            returnString.AppendFormat("NumberOfTimesQueued: {0}", Conversation.NumberOfTimesQueued).AppendLine();
            returnString.AppendFormat("TimeOfLastStateChange: {0}", Conversation.TimeOfLastStateChange).AppendLine();
            // When Queue is null, the queue name and reporting number print as empty strings
            // instead of throwing.
            returnString.AppendFormat("QueueName: {0}", Conversation.Queue != null ? Conversation.Queue.Name : string.Empty).AppendLine();
            returnString.AppendFormat("QueueReportingNumber: {0}", Conversation.Queue != null ? Conversation.Queue.Reporting : string.Empty).AppendLine();

            // With a preferred agent, one line shows its name, reporting value, login and
            // availability flags, and its count of pending conversations. Without one, a fixed
            // None line appears.
            if (Conversation.PreferredAgent != null)
            {
                returnString.AppendFormat("PreferredAgent [{0} - {1}] IsLoggedIn [{2}] Available [{3}] ConversationsPending [{4}]",
                Conversation.PreferredAgent.Name,
                Conversation.PreferredAgent.Reporting,
                Conversation.PreferredAgent.IsLoggedIn,
                Conversation.PreferredAgent.Available,
                Conversation.PreferredAgent.ConversationsPending.Count).AppendLine();
            }
            else
            {
                returnString.AppendFormat("PreferredAgent: None").AppendLine();
            }

            // Two more line breaks follow the line break that ends the last field line, so the
            // report ends with three in a row.
            returnString.AppendLine();
            returnString.AppendLine();

            return returnString.ToString();
        }
    }
}
