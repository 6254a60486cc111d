/*
 * Asks the service bus diagnostic controller to re-ring items in a system inbox state. It takes no
 * arguments and ignores any it is given.
 */
using Elderix.Routing.Diagnostics.Commands;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Server.Messaging.Diagnostics;


namespace Routing.Diagnostics.Commands
{
    [CommandAttribute("ReringSystemInboxConversations", "Rering items in a systeminbox state.", "", "Conversations")]
    [System.ComponentModel.Composition.Export(typeof(ICommand))]
    public class ReringSystemInboxCommand : ICommand
    {
        public ReringSystemInboxConversationsResponse Response { get; set; }
        public object Execute(System.Collections.Generic.Dictionary<string, string> arguments)
        {
                                                     
            // Result blocks until the reply arrives. Success yields fixed text; failure yields the
            // response's exception or "Error".
            Response = ServiceBusDiagnosticRequestController.SendReringSysemInboxConversationsRequestAsync().Result;
            if (Response.Success)
            {
                return string.Format("Successfully sent rering command to storage.");
            }
            else if (Response.Exception != null)
            {
                return Response.Exception;
            }

            return "Error";
        }
    }
}
