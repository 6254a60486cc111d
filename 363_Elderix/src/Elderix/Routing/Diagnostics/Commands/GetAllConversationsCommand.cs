/*
 * Requests the full conversation list from the service bus, accepting no arguments, and renders
 * one line per conversation. Each line gives the id, case, state, queue, workflow, timestamps,
 * queue count and preferred agent. A failure reply returns its exception object, or Error when
 * none is set.
 */
using System.ComponentModel.Composition;
using System.Linq;
using System.Text;

namespace Elderix.Routing.Diagnostics.Commands
{
    [Command("GetAllConversationsCommand", "Gets a list of all conversations.", "", "Conversations")]
    [Export(typeof(ICommand))]
    public class GetAllConversationsCommand : ICommand
    {
        public jaltaRen.Server.Messaging.Diagnostics.AllConversationsResponse Response { get; set; }

        #region ICommand Members

        public object Execute(System.Collections.Generic.Dictionary<string, string> arguments)
        {
            // The switch has only a default branch, so the first argument of any kind ends the
            // command with an error before a request goes out.
            foreach (System.Collections.Generic.KeyValuePair<string, string> argument in arguments)
            {
                switch (argument.Key.ToLower())
                {
                    default:
                        return string.Format("Invalid argument: '{0}'.", argument.Key);
                }
            }

            // Blocks on .Result; the reply is kept in Response for callers that read it after
            // Execute.
            Response = ServiceBusDiagnosticRequestController.SendAllConversationsRequestAsync().Result;

            // Checking for failure first lets the formatting below assume a successful reply.
            if (!Response.Success)
            {
                if (Response.Exception != null)
                {
                    return Response.Exception;
                }

                return "Error";
            }

            System.Text.StringBuilder returnMessage = new StringBuilder();
            // Null entries in the reply are skipped; a successful reply with an empty list
            // just gives an empty string.
            foreach (jaltaRen.Server.Messaging.Diagnostics.Conversation conversation in Response.Conversations.Where(conv => conv != null))
            {
                // Queue and PreferredAgent are written through their own ToString, so their text
                // depends on those types, not on this format string.
                returnMessage.AppendFormat(
                     "ID [{0}] CaseID [{1}] State [{2}] Queue [{3}] WorkflowId [{4}] TimeCreated [{5}] TimeOfLastStateChange [{6}] TimeQueued [{7}] NumberOfTimesQueued [{8}] TimePicked [{9}] PreferredAgent [{10}]",
                     conversation.ConversationId,
                     conversation.CaseID,
                     conversation.State,
                     conversation.Queue,
                     conversation.WorkflowId,
                     conversation.TimeCreated,
                     conversation.TimeOfLastStateChange,
                     conversation.TimeQueued,
                     conversation.NumberOfTimesQueued,
                     conversation.TimePicked,
                     conversation.PreferredAgent).AppendLine();
            }
            return returnMessage.ToString();
        }

        #endregion ICommand Members
    }
}
