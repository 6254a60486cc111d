/*
 * Closes a chat, sms or voice conversation by sending its type and id through the service bus
 * diagnostic controller, and reports only success or failure text.
 */
using Elderix.Routing.Diagnostics.Commands;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Server.Messaging.Diagnostics;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Routing.Diagnostics.Commands
{
    [CommandAttribute("CloseConversation", "Mark a chat/sms/voice conversation as closed. Sending only voice will clear all voice conversations in the router", "[<sms/chat/voice>] [<conversationId>]", "Conversations")]
    [System.ComponentModel.Composition.Export(typeof(ICommand))]
    public class CloseConversationCommand : ICommand
    {
        public CloseConversationResponse Response { get; set; }

        public object Execute(Dictionary<string, string> arguments)
        {
            string conversationId = string.Empty;
            string conversationType = string.Empty; ;
            foreach (var arg in arguments)
            {                
                if (arg.Key.ToLower() == "")
                {
                    // The positional text is split on single spaces. "chat abc" gives type "chat"
                    // and id "abc", "voice" alone gives an empty id, and words after the second
                    // are ignored.
                    var parsedConversation = arg.Value.Split(' ');
                    conversationType = parsedConversation[0];
                    if(parsedConversation.Count() > 1)
                    {
                        conversationId = parsedConversation[1];
                    }
                    
                }
                else
                {
                    // Any named option returns "Invalid argument" before the request is sent.
                    return string.Format("Invalid argument: '{0}'.", arg.Key);
                }
            }

            // Unlike the other commands, a failed reply never returns its exception, and the id is
            // echoed in both outcomes.
            Response = ServiceBusDiagnosticRequestController.SendCloseConversationRequestAsync(conversationType,conversationId).Result;
            if (Response.Success)
            {
                return string.Format("Successfully closed  [{0}]", conversationId);
            }
            return string.Format("Error closing  [{0}]", conversationId);
        }
    }
}
