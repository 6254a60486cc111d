/*
 * Fetches the state of one conversation from the service bus and lays it out as one labelled line
 * per field. The field lines are followed by the queue name and reporting number and a summary of
 * the preferred agent. The positional argument supplies the conversation id, and any named
 * argument is rejected. A failed reply returns its exception object, or Error when none is
 * present.
 */
using System.ComponentModel.Composition;
using System.Text;

namespace Elderix.Routing.Diagnostics.Commands
{
    [Command("GetConversationState", "Gets the state of a conversation.", "[<conversationId>]", "Conversations")]
    [Export(typeof(ICommand))]
    public class GetConversationStateCommand : ICommand
    {
        public jaltaRen.Server.Messaging.Diagnostics.ConversationStateResponse Response { get; set; }

        #region ICommand Members

        public object Execute(System.Collections.Generic.Dictionary<string, string> arguments)
        {
            // Starts as an empty string, not null, so a call without arguments still sends a
            // request with an empty id.
            string conversationId = string.Empty;

            foreach (System.Collections.Generic.KeyValuePair<string, string> argument in arguments)
            {
                // Keys are lower-cased before matching; only the empty key, which holds the bare
                // positional value, is accepted.
                switch (argument.Key.ToLower())
                {
                    case "":
                        conversationId = argument.Value;
                        break;

                    default:
                        return string.Format("Invalid argument: '{0}'.", argument.Key);
                }
            }

            // The call blocks on .Result until the reply arrives; a faulted task throws here
            // instead of setting Response.
            Response = ServiceBusDiagnosticRequestController.SendConversationStateRequestAsync(conversationId).Result;

            if (Response.Success)
            {
                StringBuilder returnMessage = new StringBuilder();
                returnMessage.AppendFormat("Conversation [{0}]", Response.Conversation.ConversationId).AppendLine();
                returnMessage.AppendFormat("CaseId: {0}", Response.Conversation.CaseID).AppendLine();
                returnMessage.AppendFormat("State: {0}", Response.Conversation.State).AppendLine();
                returnMessage.AppendFormat("TimeCreated: {0}", Response.Conversation.TimeCreated).AppendLine();
                returnMessage.AppendFormat("TimeQueued: {0}", Response.Conversation.TimeQueued).AppendLine();
                returnMessage.AppendFormat("TimePicked: {0}", Response.Conversation.TimePicked).AppendLine();
                returnMessage.AppendFormat("NumberOfTimesQueued: {0}", Response.Conversation.NumberOfTimesQueued).AppendLine();
                returnMessage.AppendFormat("TimeOfLastStateChange: {0}", Response.Conversation.TimeOfLastStateChange).AppendLine();
                // A missing queue prints empty name and reporting fields rather than failing on a
                // null reference.
                returnMessage.AppendFormat("QueueName: {0}", Response.Conversation.Queue != null ? Response.Conversation.Queue.Name : string.Empty).AppendLine();
                returnMessage.AppendFormat("QueueReportingNumber: {0}", Response.Conversation.Queue != null ? Response.Conversation.Queue.Reporting : string.Empty).AppendLine();

                // Without a preferred agent, a single PreferredAgent: None line takes the place of
                // the agent summary, whose last field is the number of pending conversations.
                if (Response.Conversation.PreferredAgent != null)
                {
                    returnMessage.AppendFormat("PreferredAgent [{0} - {1}] IsLoggedIn [{2}] Available [{3}] ConversationsPending [{4}]", Response.Conversation.PreferredAgent.Name, Response.Conversation.PreferredAgent.Reporting, Response.Conversation.PreferredAgent.IsLoggedIn, Response.Conversation.PreferredAgent.Available, Response.Conversation.PreferredAgent.ConversationsPending.Count).AppendLine();
                }
                else
                {
                    returnMessage.AppendFormat("PreferredAgent: None").AppendLine();
                }

                returnMessage.AppendLine();
                returnMessage.AppendLine();
                return returnMessage.ToString();
            }
            else if (Response.Exception != null)
            {
                return Response.Exception;
            }

            return "Error";
        }

        #endregion ICommand Members
    }
}
