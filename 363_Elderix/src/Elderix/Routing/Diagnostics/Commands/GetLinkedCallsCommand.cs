/*
 * Requests the linked calls from the service bus and reports only how many came back, as
 * Count:<n>, or the reply's exception or Error on failure.
 */
using System.ComponentModel.Composition;

namespace Elderix.Routing.Diagnostics.Commands
{
    [Command("GetLinkedCallsCommand", "Get linked calls from the Enterprise", "", "Conversations")]
    [Export(typeof(ICommand))]
    public class GetLinkedCallsCommand : ICommand
    {
        public jaltaRen.Server.Messaging.Diagnostics.LinkedCallsResponse Response { get; set; }

        #region ICommand Members

        public object Execute(System.Collections.Generic.Dictionary<string, string> arguments)
        {
            // No arguments are read, so whatever is passed is ignored; the reply is kept in
            // Response.
            Response = ServiceBusDiagnosticRequestController.SendLinkedCallsRequestAsync().Result;

            if (Response.Success)
            {
                return string.Format("Count:{0}", Response.LinkedCalls.Count);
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
