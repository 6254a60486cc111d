/*
 * Sends a request to clear an agent's interval data. The agent id comes from the positional value,
 * and node id and interval are optional; on success the values used are echoed back.
 */
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Server.Messaging.Diagnostics;
using System.Collections.Generic;

namespace Elderix.Routing.Diagnostics.Commands
{
    [CommandAttribute("ClearAgentInterval", "Clears the Agent's inbox items from the Enterprise", "[<AgentId>] [-NodeId <nodeid>] [-Interval <intervaltime", "Agents")]
    [System.ComponentModel.Composition.Export(typeof(ICommand))]
    public class ClearAgentIntervalCommand : ICommand
    {
        public ClearAgentIntervalResponse Response { get; set; }

        public object Execute(Dictionary<string, string> arguments)
        {
          
            string agentId = string.Empty;
            int nodeId = 0;
            // Unlike AgentStat, a missing -Interval leaves DateTime.MinValue here, so the request
            // carries that value rather than the current time.
            System.DateTime interval = System.DateTime.MinValue;
            foreach (var arg in arguments)
            {                
                // A value that fails to parse ends the loop and returns a message string, so no
                // request is sent for partly invalid input; an unknown option does the same.
                switch (arg.Key.ToLower())
                {
                    case "":
                        agentId = arg.Value;
                        break;
                    case "nodeid":
                        if (!int.TryParse(arg.Value, out nodeId))
                            return string.Format("The value of argument '{0}' is not in the correct format (integer).", arg.Key);
                        break;
                    case "interval":
                        if (!System.DateTime.TryParse(arg.Value, out interval))
                            return string.Format("The value of argument '{0}' is not in the correct format (DateTime).", arg.Key);
                        break;
                    default:
                        return string.Format("Invalid argument: '{0}'.", arg.Key);
                }
            }
           

            Response = ServiceBusDiagnosticRequestController.SendClearAgentIntervalRequestAsync(agentId, nodeId, interval).Result;
            if (Response.Success)
            {
                // The message shows 0 and DateTime.MinValue for a node id and interval that were
                // not supplied.
                return string.Format("Successfully cleared agent stats AgentId [{0}] NodeId [{1}] IntervalTime[{2}]", agentId, nodeId, interval);
            }
            else if (Response.Exception != null)
            {
                return Response.Exception;
            }

            return "Error";
        }
    }
}
