/*
 * Builds an agent-stat diagnostic request from the parsed arguments, sends it through
 * ServiceBusDiagnosticRequestController, and returns the interval data, the response's exception,
 * or the text "Error". The MEF export as ICommand is how CommandManager discovers the class.
 */
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Server.Messaging.Diagnostics;
using System;
using System.Collections.Generic;

namespace Elderix.Routing.Diagnostics.Commands
{
    [CommandAttribute("AgentStat", "Provides Agent performance reporting stats", "[<AgentId>] [-NodeId <nodeid>] [-Interval <intervaltime>]", "Agents")]
    [System.ComponentModel.Composition.Export(typeof(ICommand))]
    public class AgentStatCommand : ICommand
    {
        public AgentStatResponse Response { get; set; }
        
        public object Execute(Dictionary<string, string> arguments)
        {
            string agentId = string.Empty;
            int nodeId = 0;
            
            // With no -Interval option the request uses the current local time.
            DateTime interval = DateTime.Now;
            foreach (var arg in arguments)
            {
                // Keys arrive in the case they were typed, so lowering makes -NodeId and -nodeid
                // the same. The empty key holds the text after the command name, so "AgentStat 42
                // -NodeId 3" sets agentId to "42" and nodeId to 3.
                switch (arg.Key.ToLower())
                {
                    case "":
                        agentId = arg.Value;
                        break;
                    case "nodeid":
                        if (!int.TryParse(arg.Value, out nodeId))
                            return String.Format("The value of argument '{0}' is not in the correct format (integer).", arg.Key);
                        break;
                    case "interval":
                        if (!DateTime.TryParse(arg.Value, out interval))
                            return String.Format("The value of argument '{0}' is not in the correct format (DateTime).", arg.Key);
                        break;
                    default:
                        return String.Format("Invalid argument: '{0}'.", arg.Key);
                }
            }
            // Result blocks until the reply arrives. A failure inside the task is thrown here, and
            // CommandManager turns it into its message text.
            Response = ServiceBusDiagnosticRequestController.SendAgentStatRequestAsync(agentId, nodeId, interval).Result;
            if (Response.Success)
            {
                return Response.IntervalData;
            }
            else if (Response.Exception != null)
            {
                return Response.Exception;
            }

            return "Error";
        }
    }
}
