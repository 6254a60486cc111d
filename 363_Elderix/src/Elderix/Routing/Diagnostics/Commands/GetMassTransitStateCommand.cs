/*
 * Rejects any argument, requests the MT state from the service bus, stores the reply in Response,
 * and hands the formatting to Result.
 */
using System.ComponentModel.Composition;

namespace Elderix.Routing.Diagnostics.Commands
{
    [Command("GetMassTransitState", "Gets the state of MT", "", "MT")]
    [Export(typeof(ICommand))]
    public class GetMassTransitStateCommand : ICommand
    {
        public jaltaRen.Server.Messaging.Diagnostics.MassTransitStateResponse Response { get; set; }

        #region ICommand Members

        public object Execute(System.Collections.Generic.Dictionary<string, string> arguments)
        {
            foreach (System.Collections.Generic.KeyValuePair<string, string> argument in arguments)
            {
                switch (argument.Key.ToLower())
                {
                    default:
                        return string.Format("Invalid argument: '{0}'.", argument.Key);
                }
            }

            // Blocks until the reply arrives.
            Response = ServiceBusDiagnosticRequestController.SendMassTransitStateRequestAsync().Result;

            return Result();
        }

        /// <summary>
        /// Reads Response, so it must run after Execute has stored a reply. Success returns the
        /// State text, failure returns the exception's ToString, and Error is returned when neither
        /// applies.
        /// </summary>
        public string Result()
        {
            if (Response.Success)
            {
                return Response.State;
            }
            else if (Response.Exception != null)
            {
                return Response.Exception.ToString();
            }

            return "Error";
        }

        #endregion ICommand Members
    }
}
