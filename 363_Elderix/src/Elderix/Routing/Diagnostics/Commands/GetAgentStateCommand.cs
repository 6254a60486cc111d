/*
 * Parses an optional agent id and node id from the argument dictionary, asks the service bus for
 * agent state, and keeps the reply in Response before formatting it. Each agent yields a header,
 * then login, availability and skill lines, then its groups and pending conversations as
 * sub-lists, with blank lines between agents. A failed reply returns its exception object, or
 * Error when it carries none.
 */
using System.ComponentModel.Composition;
using System.Text;

namespace Elderix.Routing.Diagnostics.Commands
{
    [Command("GetAgentState", "Gets the state of agents.", "[<agentid>] [-NodeId <nodeid>]", "Agents")]
    [Export(typeof(ICommand))]
    public class GetAgentStateCommand : ICommand
    {
        /// <summary>
        /// Holds the last reply after Execute runs; it is replaced on every call and is not touched
        /// when argument parsing returns early.
        /// </summary>
        public jaltaRen.Server.Messaging.Diagnostics.AgentStateResponse Response { get; set; }

        #region ICommand Members

        public object Execute(System.Collections.Generic.Dictionary<string, string> arguments)
        {
            string queueId = null;
            // Zero is sent when no -NodeId argument is given.
            int nodeId = 0;
            foreach (System.Collections.Generic.KeyValuePair<string, string> argument in arguments)
            {
                // Keys are lower-cased, so NodeId, nodeid and NODEID all match; the empty key
                // holds the bare positional value.
                switch (argument.Key.ToLower())
                {
                    case "":
                        queueId = argument.Value;
                        break;

                    case "nodeid":
                        if (!int.TryParse(argument.Value, out nodeId))
                        {
                            // The key is echoed with its original casing, not the lowered form
                            // used for matching.
                            return string.Format("The value of argument '{0}' is not in the correct format (integer).", argument.Key);
                        }
                        break;

                    default:
                        // Any unrecognised key stops parsing, and no request is sent.
                        return string.Format("Invalid argument: '{0}'.", argument.Key);
                }
            }

            Response = ServiceBusDiagnosticRequestController.SendAgentStateRequestAsync(queueId, nodeId).Result;

            if (Response.Success)
            {
                StringBuilder returnMessage = new StringBuilder();
                foreach (jaltaRen.Server.Messaging.Diagnostics.Agent agent in Response.Agents)
                {
                    returnMessage.AppendFormat("Agent [{0} - {1}] NodeType [{2}] Node [{3} - {4}]", agent.Name, agent.Reporting, agent.NodeType, agent.NodeName, agent.NodeId).AppendLine();
                    returnMessage.AppendFormat("IsLoggedIn: {0}", agent.IsLoggedIn).AppendLine();
                    returnMessage.AppendFormat("Available: {0}", agent.Available).AppendLine();
                    returnMessage.AppendFormat("Skill Level: {0}", agent.SkillLevel).AppendLine();

                    returnMessage.AppendLine();
                    returnMessage.Append("PresentInGroups:").AppendLine();
                    foreach (jaltaRen.Server.Messaging.Diagnostics.AgentGroup agentGroup in agent.PresentInGroups)
                    {
                        // Null entries in the group list are printed as Null rather than skipped,
                        // so the number of lines still matches the list.
                        if (agentGroup == null)
                        {
                            returnMessage.AppendFormat("Null").AppendLine();
                        }
                        else
                        {
                            returnMessage.AppendFormat("[{0} - {1}]", agentGroup.Name, agentGroup.Reporting).AppendLine();
                        }
                    }
                    returnMessage.AppendLine();
                    returnMessage.Append("ConversationsPending:").AppendLine();
                    foreach (System.Collections.Generic.KeyValuePair<string,string> pendingConv in agent.ConversationsPending)
                    {
                        returnMessage.AppendFormat("[{0} - {1}]", pendingConv.Key, pendingConv.Value).AppendLine();
                    }
                    returnMessage.AppendLine();
                    returnMessage.AppendLine();
                }
                return returnMessage.ToString();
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
