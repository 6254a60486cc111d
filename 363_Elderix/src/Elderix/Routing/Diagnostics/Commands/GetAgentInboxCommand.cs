/*
 * Fetches an agent's inbox in a given inbox state through the service bus diagnostic controller,
 * and returns the inbox, the response's exception, or "Error".
 */
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Server.Messaging.Diagnostics;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Elderix.Routing.Diagnostics.Commands
{
    [CommandAttribute("GetAgentInbox", "Get the Agent's inbox item from the Enterprise", "<AgentId> [-NodeId <nodeid>] -InboxState <inboxstate>", "Agents")]
    [System.ComponentModel.Composition.Export(typeof(ICommand))]
    public class GetAgentInboxCommand: ICommand
    {
        public AgentInboxResponse Response { get; set; }

        public object Execute(Dictionary<string, string> arguments)
        {
            
            string agentId = string.Empty;
            int nodeId = 0;
            // Without -InboxState the request asks for RequestWork items.
            AgentInboxState inboxState=AgentInboxState.RequestWork;
            foreach (var arg in arguments)
            {
                switch (arg.Key.ToLower())
                {
                    case "":
                        agentId = arg.Value;
                        break;
                    case "nodeid":
                        if (!int.TryParse(arg.Value, out nodeId))
                            return String.Format("The value of argument '{0}' is not in the correct format (integer).", arg.Key);
                        break;
                    case "inboxstate":
                        // The words "onhold" and "hold" map to OnHold before general parsing; the
                        // break inside the if leaves the switch and skips Enum.TryParse.
                        if (String.Equals(arg.Value, "onhold", StringComparison.InvariantCultureIgnoreCase) || String.Equals(arg.Value, "hold", StringComparison.InvariantCultureIgnoreCase))
                        {
                            inboxState = AgentInboxState.OnHold;
                            break;
                        }
                        // Enum.TryParse ignores case here, so "requestwork" works. It also accepts
                        // numeric text, so "7" passes even if no member has that value. A failed
                        // parse reports the rejected value, not the key.
                        if (!System.Enum.TryParse<AgentInboxState>(arg.Value, true, out inboxState))
                            return String.Format("Invalid State: '{0}'.", arg.Value);
                        break;
                    default:
                        return String.Format("Invalid argument: '{0}'.", arg.Key);
                }
            }

            // With no positional value the agent id is sent empty.
            Response = ServiceBusDiagnosticRequestController.SendGetAgentInboxRequestAsync(agentId, nodeId, inboxState).Result;
            if (Response.Success)
            {
                return Response.Inbox;
            }
            else if (Response.Exception != null)
            {
                return Response.Exception;
            }

            return "Error";
        }
    }    
}
