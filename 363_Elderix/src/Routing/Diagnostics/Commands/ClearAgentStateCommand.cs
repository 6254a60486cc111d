/*
 * Sends a request to clear an agent's state, or every agent's with -All, on a node and optionally
 * forced. It returns success text, the response's exception, or "Error".
 */
using Elderix.Routing.Diagnostics.Commands;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Server.Messaging.Diagnostics;
using System.Collections.Generic;

namespace Routing.Diagnostics.Commands
{
    [CommandAttribute("ClearAgentState", "Clears the Agent's inbox items from the Enterprise", "[<AgentId>] [-NodeId <nodeid>] [-Force]", "Agents")]
    [System.ComponentModel.Composition.Export(typeof(ICommand))]
    public class ClearAgentStateCommand : ICommand
    {
        public ClearAgentStateResponse Response { get; set; }

        public object Execute(Dictionary<string, string> arguments)
        {

            string agentId = string.Empty;
            int nodeId = 0;
            var force = false;
            foreach (var arg in arguments)
            {
                switch (arg.Key.ToLower())
                {
                    case "":
                        agentId = arg.Value;
                        break;
                    case "nodeid":
                    // Each option has a one-letter alias, so -n 3 and -NodeId 3 are the same.
                    case "n":
                        if (!int.TryParse(arg.Value, out nodeId))
                            return string.Format("The value of argument '{0}' is not in the correct format (integer).", arg.Key);
                        break;
                    case "all":
                    case "a":
                        // The check only sees an id read earlier in the loop. If one is set the
                        // command stops; otherwise agentId becomes the literal "all".
                        if (!(string.IsNullOrEmpty(agentId)))
                            return string.Format("Cannot specify an employee ID and the option '{0}' in the same command.", arg.Key);
                        agentId = "all";
                        break;
                    case "force":
                    case "f":
                        // Force is a flag: its value is ignored, and the parser gives a bare
                        // -Force an empty string value.
                        force = true;
                        break;
                    default:
                        return string.Format("Invalid argument: '{0}'.", arg.Key);
                }
            }

            // Result blocks until the reply arrives; nodeId stays 0 when no node option is given.
            Response = ServiceBusDiagnosticRequestController.SendClearAgentStateRequestAsync(agentId, nodeId, force).Result;
            if (Response.Success)
            {
                return string.Format("Successfully cleared agent state AgentId [{0}] NodeId [{1}]", agentId, nodeId, force);
            }
            else if (Response.Exception != null)
            {
                return Response.Exception;
            }

            return "Error";
        }
    }
}
