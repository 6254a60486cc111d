/*
 * Parses a queue id, a node id and a flag that drops conversations, sends a queue state request
 * over the service bus, and formats the reply through the private Result method. Each queue gets a
 * header and a block of settings and counters. Three sub-lists follow: agent groups, available
 * agents and conversations, each followed by a blank line. Conversation times are shown in the
 * local time zone using DiagnosticHelper's short date-time format. A failed reply returns its
 * exception object, or Error when it has none.
 */
using System.ComponentModel.Composition;
using System.Text;
using Routing.Diagnostics.Infrastructure;

namespace Elderix.Routing.Diagnostics.Commands
{
    [Command("GetQueueState", "Gets the state of a queue.", "[<queueId>] [-NodeId <nodeid>] <-noconversations>", "Queues")]
    [Export(typeof(ICommand))]
    public class GetQueueStateCommand : ICommand
    {
        public jaltaRen.Server.Messaging.Diagnostics.QueueStateResponse Response { get; set; }

        #region ICommand Members

        public object Execute(System.Collections.Generic.Dictionary<string, string> arguments)
        {
            // A null queue id and a zero node id are what the request receives when the matching
            // arguments are absent.
            string queueId = null;
            int nodeId = 0;
            // Conversations are requested by default; only the presence of -noconversations turns
            // them off, whatever value it carries.
            bool includeConversations = true;
            foreach (System.Collections.Generic.KeyValuePair<string, string> argument in arguments)
            {
                switch (argument.Key.ToLower())
                {
                    case "":
                        queueId = argument.Value;
                        break;

                    case "nodeid":
                        if (!int.TryParse(argument.Value, out nodeId))
                        {
                            // Stops at the first bad node id; the message names the key as typed,
                            // not its lowered form.
                            return string.Format("The value of argument '{0}' is not in the correct format (integer).", argument.Key);
                        }
                        break;

                    case "noconversations":
                        includeConversations = false;
                        break;

                    default:
                        // Unknown keys end the command before any request is sent.
                        return string.Format("Invalid argument: '{0}'.", argument.Key);
                }
            }

            // Blocks on .Result; a faulted task throws here, and Response keeps its previous
            // value.
            Response = ServiceBusDiagnosticRequestController.SendQueueStateRequestAsync(queueId, nodeId, includeConversations).Result;

            if (Response.Success)
            {
                return Result();
            }
            else if (Response.Exception != null)
            {
                return Response.Exception;
            }

            return "Error";
        }

        /// <summary>
        /// Called only once Response holds a successful reply; it walks Queues and, per queue, the
        /// AgentGroups, AvailableAgents and Conversations lists in that order.
        /// </summary>
        private string Result()
        {
            StringBuilder returnMessage = new StringBuilder();
            foreach (jaltaRen.Server.Messaging.Diagnostics.Queue queue in Response.Queues)
            {
                returnMessage.AppendFormat("Queue [{0} - {1}] NodeType [{2}] Node [{3} - {4}]", queue.Name, queue.Reporting, queue.NodeType, queue.NodeName, queue.NodeId).AppendLine();
                returnMessage.AppendFormat("Priority: {0}", queue.Priority).AppendLine();
                returnMessage.AppendFormat("InterflowTime: {0}", queue.InterflowTime).AppendLine();
                returnMessage.AppendFormat("HoldRecallTime: {0}", queue.HoldRecallTime).AppendLine();
                returnMessage.AppendFormat("EmailAddress: {0}", queue.EmailAddress).AppendLine();
                returnMessage.AppendFormat("PreferredAgentNotAvailableRequeueTime: {0}", queue.PreferredAgentNotAvailableRequeueTime).AppendLine();
                returnMessage.AppendFormat("NumberOfAgentGrps: {0}", queue.NumberOfAgentGrps).AppendLine();
                returnMessage.AppendFormat("NumberOfAgents: {0}", queue.NumberOfAgents).AppendLine();
                returnMessage.AppendFormat("NumberOfIdleAgents: {0}", queue.NumberOfIdleAgents).AppendLine();
                returnMessage.AppendFormat("NumberOfWaitingCalls: {0}", queue.NumberOfWaitingCalls).AppendLine();
                returnMessage.AppendLine();
                returnMessage.Append("AgentGroups:").AppendLine();
                foreach (jaltaRen.Server.Messaging.Diagnostics.AgentGroup agentGroup in queue.AgentGroups)
                {
                    returnMessage.AppendFormat("AgentGroup [{0} - {1}] NodeType [{2}] Node [{3} - {4}] AgentsPresentInGroup [{5}] IdleAgents [{6}]", agentGroup.Name, agentGroup.Reporting, agentGroup.NodeType, agentGroup.NodeName, agentGroup.NodeId, agentGroup.AreAgentsPresentInGroup, agentGroup.NumberOfIdleAgents).AppendLine();
                }
                returnMessage.AppendLine();
                returnMessage.Append("AvailableAgents:").AppendLine();
                foreach (jaltaRen.Server.Messaging.Diagnostics.Agent agent in queue.AvailableAgents)
                {
                    // ConversationsPending is shown only as a count here, not listed.
                    returnMessage.AppendFormat("[{0} - {1}] IsLoggedIn: {2}, Available: {3}, ConversationsPending: {4}", agent.Name, agent.Reporting, agent.IsLoggedIn, agent.Available, agent.ConversationsPending.Count).AppendLine();
                }
                returnMessage.AppendLine();
                returnMessage.Append("Conversations:").AppendLine();
                foreach (jaltaRen.Server.Messaging.Diagnostics.Conversation conversation in queue.Conversations)
                {
                    // LocalDateTime converts each timestamp to this machine's time zone before
                    // formatting, so the same reply reads differently on hosts in different zones.
                    returnMessage.AppendFormat("[{0}] State [{1}] LastStateChange [{2}] Created [{3}] Queued [{4}]", conversation.ConversationId, conversation.State, conversation.TimeOfLastStateChange.LocalDateTime.ToString(DiagnosticHelper.ShortDateTimeFormat), conversation.TimeCreated.LocalDateTime.ToString(DiagnosticHelper.ShortDateTimeFormat), conversation.TimeQueued.LocalDateTime.ToString(DiagnosticHelper.ShortDateTimeFormat)).AppendLine();
                }

                // Two blank lines separate one queue's block from the next.
                returnMessage.AppendLine();
                returnMessage.AppendLine();
            }
            return returnMessage.ToString();
        }

        #endregion ICommand Members
    }
}
