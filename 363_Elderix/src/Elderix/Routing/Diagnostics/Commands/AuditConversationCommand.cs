/*
 * Sends an audit request for one conversation id and reports success text, the response's
 * exception, or "Error".
 */
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Server.Messaging.Diagnostics;
using System;
using System.Collections.Generic;
using System.Net.Http;

namespace Elderix.Routing.Diagnostics.Commands
{
    [CommandAttribute("AuditConversation", "Fails the conversation from the ACD Router", "[<conversationId>]", "Conversations")]
    [System.ComponentModel.Composition.Export(typeof(ICommand))]
    public class AuditConversationCommand : ICommand
    {
        public AuditConversationResponse Response { get; set; }

        public object Execute(Dictionary<string, string> arguments)
        {
            string conversationId = string.Empty;
            foreach (var arg in arguments)
            {
                // Only the positional value is accepted. Any named option, even next to a valid
                // id, ends the command with an "Invalid argument" message before anything is sent.
                if (arg.Key.ToLower() == "")
                {
                    conversationId = arg.Value;
                }
                else
                {
                    return string.Format("Invalid argument: '{0}'.", arg.Key);
                }
            }

            // With no positional value the request carries an empty conversation id, and Result
            // blocks until the reply arrives.
            Response = ServiceBusDiagnosticRequestController.SendAuditConversationRequestAsync(conversationId).Result;
            if (Response.Success)
            {
                return string.Format("Successfully audited conversation [{0}]", conversationId);
            }
            else if (Response.Exception != null)
            {
                return Response.Exception;
            }

            return "Error";
        }
    }
}
