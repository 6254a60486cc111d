/*
 * Sends an agent-group state request over the service bus for one group id, blocks until the reply
 * arrives, and turns it into a readable multi-line report. On success, every group in the reply
 * gets a header line, its presence and idle counts, and then its idle agents one per line. On
 * failure it returns the reply's exception object itself, or the word Error.
 */
using System.ComponentModel.Composition;
using System.Linq;
using System.Text;

namespace Elderix.Routing.Diagnostics.Commands
{
    [Command("GetAgentGroupState", "Gets the state of an agent group.", "[<agentGroupId>]", "Agents")]
    [Export(typeof(ICommand))]
    public class GetAgentGroupStateCommand : ICommand
    {
        #region ICommand Members

        public object Execute(System.Collections.Generic.Dictionary<string, string> arguments)
        {
            // Exactly one argument is required: none or two both stop here before any request is
            // sent.
            if (arguments.Count != 1)
            {
                return string.Format("Invalid number of arguments");
            }

            // The single entry's value is sent as the group id, whatever its key; .Result blocks
            // the caller until the task completes.
            var agentGroupState = ServiceBusDiagnosticRequestController.SendAgentGroupStateRequestAsync(arguments.ElementAt(0).Value).Result;

            if (agentGroupState.Success)
            {
                StringBuilder returnMessage = new StringBuilder();
                foreach (jaltaRen.Server.Messaging.Diagnostics.AgentGroup agentGroup in agentGroupState.AgentGroups)
                {
                    returnMessage.AppendFormat("AgentGroup [{0} - {1}] NodeType [{2}] Node [{3} - {4}]", agentGroup.Name, agentGroup.Reporting, agentGroup.NodeType, agentGroup.NodeName, agentGroup.NodeId).AppendLine();
                    returnMessage.AppendFormat("AreAgentsPresentInGroup: {0}", agentGroup.AreAgentsPresentInGroup).AppendLine();
                    returnMessage.AppendFormat("IdleAgents: {0}", agentGroup.NumberOfIdleAgents).AppendLine();
                    returnMessage.AppendLine();
                    returnMessage.Append("SortedIdleAgents:").AppendLine();
                    foreach (jaltaRen.Server.Messaging.Diagnostics.Agent idleAgent in agentGroup.IdleAgents)
                    {
                        returnMessage.AppendFormat("[{0} - {1}] SkillLevel [{2}]", idleAgent.Name, idleAgent.Reporting, idleAgent.SkillLevel).AppendLine();
                    }
                    returnMessage.AppendLine();
                    returnMessage.AppendLine();
                }

                return returnMessage.ToString();
            }
            else if (agentGroupState.Exception != null)
            {
                return agentGroupState.Exception;
            }

            return "Error";
        }

        #endregion ICommand Members
    }
}
