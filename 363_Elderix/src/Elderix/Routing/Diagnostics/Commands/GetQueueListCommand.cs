/*
 * Requests the list of queues from the service bus, rejecting any argument, and formats each queue
 * as one line with name, reporting number, node type, node name and node id.
 */
using System.ComponentModel.Composition;
using System.Linq;
using System.Text;

namespace Elderix.Routing.Diagnostics.Commands
{
    [Command("GetQueueList", "Gets a list of queues.", "", "Queues")]
    [Export(typeof(ICommand))]
    public class GetQueueListCommand : ICommand
    {
        public jaltaRen.Server.Messaging.Diagnostics.QueueListResponse Response { get; set; }

        #region ICommand Members

        public object Execute(System.Collections.Generic.Dictionary<string, string> arguments)
        {
            // Only the default branch exists, so any argument at all is an error.
            foreach (System.Collections.Generic.KeyValuePair<string, string> argument in arguments)
            {
                switch (argument.Key.ToLower())
                {
                    default:
                        return string.Format("Invalid argument: '{0}'.", argument.Key);
                }
            }

            Response = ServiceBusDiagnosticRequestController.SendQueueListRequestAsync().Result;

            return Result();
        }

        /// <summary>
        /// Relies on the Response set by Execute and formats the Queues list directly, skipping
        /// null entries; an empty list yields an empty string.
        /// </summary>
        public string Result()
        {
            StringBuilder returnMessage = new StringBuilder();
            foreach (jaltaRen.Server.Messaging.Diagnostics.Queue queue in Response.Queues.Where(queue => queue != null))
            {
                returnMessage.AppendFormat("Queue [{0} - {1}] NodeType [{2}] Node [{3} - {4}]", queue.Name, queue.Reporting, queue.NodeType, queue.NodeName, queue.NodeId).AppendLine();
            }
            return returnMessage.ToString();
        }

        #endregion ICommand Members
    }
}
