/*
 * Parses a queue id, a node id and an interval time, then sends a queue statistics request through
 * the service bus. On success it echoes the parameters it sent rather than any data from the
 * reply. A failed reply returns its exception object, or Error when none is set.
 */
using System;
using System.ComponentModel.Composition;

namespace Elderix.Routing.Diagnostics.Commands
{
    [Command("QueueStat", "Provides Queue performance reporting stats", "[<QueueId>] [-NodeId <nodeid>] [-Interval <intervaltime>]", "Queues")]
    [Export(typeof(ICommand))]
    public class QueueStatCommand : ICommand
    {
        public jaltaRen.Server.Messaging.Diagnostics.QueueStatResponse Response { get; set; }

        #region ICommand Members

        public object Execute(System.Collections.Generic.Dictionary<string, string> arguments)
        {
            // Defaults when arguments are absent: an empty queue id, node id 0 and
            // DateTime.MinValue for the interval.
            string queueId = string.Empty;
            int nodeId = 0;
            DateTime intervalTime = DateTime.MinValue;

            foreach (System.Collections.Generic.KeyValuePair<string, string> argument in arguments)
            {
                // Keys are lower-cased, so named arguments match in any case; the empty key holds
                // the positional queue id.
                switch (argument.Key.ToLower())
                {
                    case "":
                        queueId = argument.Value;
                        break;

                    case "nodeid":
                        if (!int.TryParse(argument.Value, out nodeId))
                        {
                            return string.Format("The value of argument '{0}' is not in the correct format (integer).", argument.Key);
                        }
                        break;

                    case "interval":
                        // DateTime.TryParse uses the current culture, so the accepted interval
                        // text depends on the host's regional settings.
                        if (!DateTime.TryParse(argument.Value, out intervalTime))
                        {
                            return string.Format("The value of argument '{0}' is not in the correct format (DateTime).", argument.Key);
                        }
                        break;

                    default:
                        return string.Format("Invalid argument: '{0}'.", argument.Key);
                }
            }

            Response = ServiceBusDiagnosticRequestController.SendQueueStatRequestAsync(queueId, nodeId, intervalTime).Result;

            if (Response.Success)
            {
                // With no -Interval given, the message shows DateTime.MinValue formatted in the
                // current culture.
                return string.Format("Successfully recieved Queue stats QueueId [{0}] NodeId [{1}] Interval[{2}]", queueId, nodeId, intervalTime);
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
