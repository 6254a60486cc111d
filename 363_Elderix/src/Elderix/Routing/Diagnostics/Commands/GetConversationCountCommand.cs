/*
 * Asks the service bus for a conversation count, optionally limited to voice, and returns the
 * count itself on success or the reply's exception otherwise.
 */
using System.ComponentModel.Composition;

namespace Elderix.Routing.Diagnostics.Commands
{
    [Command("GetConversationCountCommand", "Gets a count of all conversations.", "", "Conversations")]
    [Export(typeof(ICommand))]
    public class GetConversationCountCommand : ICommand
    {
        public jaltaRen.Server.Messaging.Diagnostics.ConversationCountResponse Response { get; set; }

        #region ICommand Members

        public object Execute(System.Collections.Generic.Dictionary<string, string> arguments)
        {
            bool voiceOnly = false;
            foreach (System.Collections.Generic.KeyValuePair<string, string> argument in arguments)
            {
                // Matching is on the argument's value, not its key: any entry whose value
                // lower-cases to voiceonly sets the flag, and any other value rejects the call,
                // with the key named in the message.
                switch (argument.Value.ToLower())
                {
                    case "voiceonly":
                        voiceOnly = true;
                        break;

                    default:
                        return string.Format("Invalid argument: '{0}'.", argument.Key);
                }
            }

            Response = ServiceBusDiagnosticRequestController.SendConversationCountRequestAsync(voiceOnly).Result;

            if (Response.Success)
            {
                // The count is returned as the raw value from the reply, not as formatted text.
                return Response.ConversationCount;
            }
            else
            {
                return Response.Exception;
            }
        }

        #endregion ICommand Members
    }
}
