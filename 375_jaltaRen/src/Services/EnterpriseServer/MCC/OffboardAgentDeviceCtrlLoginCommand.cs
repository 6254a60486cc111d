/*
 * Handles an offboard device-control login for one agent. Handle first resolves the node named by
 * Message.Node, then finds the agent on that node by Message.ID; if either is missing it logs and
 * stops. Only for SX2000withMiTAI nodes does it act. It first records the login locally by running
 * an OffboardAgentLoginCommand on a success response it builds itself. It then asks the collector
 * for the agent's media server to perform the device login too.
 */
using System;

using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Interfaces;
using jaltaRen.Server.Messaging;
using global::Elderix.PlatformGateway.Messaging;
using jaltaRen.Services.EnterpriseServer.Offboard;

namespace jaltaRen.Services.EnterpriseServer.MCC
{
    public class OffboardAgentDeviceCtrlLoginCommand : OffBoardDeviceCtrlCommand
    {
        // Public constructor
        public OffboardAgentDeviceCtrlLoginCommand(OffboardDeviceControlMsg message, EnterpriseServer enterpriseServer)
            : base(message, enterpriseServer)
        {
            // Event is set to device_names_updated for every login command, whatever the message
            // action is.
            Event = EventType.device_names_updated;
            Logger.Log(Level.Detailed, "New OffboardAgentDeviceCtrlLoginCommand received: AgentID[{0}] MediaID[{1}]",
                       Message.ID, Message.Node);
        }

        public override void Handle()
        {
            Logger.Log(Level.Detailed,
                       "Handling OffboardAgentDeviceCtrlLoginCommand AgentID[{0}] Media[{1}]",
                       Message.ID, Message.Node);

            Node node = mEnterpriseServer.GetNode(Message.Node);
            if (node == null)
            {
                Logger.Log(Level.Normal, "Unable to locate node [{0}]. Login failed for agent [{1}].", Message.Node, Message.ID);
                return;
            }
            // The agent is looked up by the node's Id as a string together with the message ID
            // used as reporting DN.
            Agent agent = mEnterpriseServer.BALStateMachine.DeviceMgrAccessors.GetAgentByReportingDN(node.Id.ToString(), Message.ID);
            if (agent == null)
            {
                Logger.Log(Level.Normal, "Unable to find agent [{0}] on node [{1}]. Login failed for agent.", Message.ID, Message.Node);
                return;
            }
            // For any other node type Handle does nothing beyond the log lines above.
            if (node.Type == jaltaRen.BAL.NodeTypes.SX2000withMiTAI)
            {
                Logger.Log(Level.Detailed, "Handling agent log request. AgentId [{0}] Media [{1}]", agent.ID, node.Id);

                // The success response is built locally from the node and agent primary keys with
                // Guid.Empty, and handled synchronously, so the local login is done before the
                // collector is contacted.
                new OffboardAgentLoginCommand(new AcdLoginResponse(AcdLoginResponseCodes.Success, node.Pkey, agent.PKey, Guid.Empty), mEnterpriseServer).Handle();

                // Also, tell the collector to login for us
                try
                {
                    // If MediaServer.ID is not numeric, int.Parse throws here and the catch below
                    // only logs it. The local login from the previous step has already been
                    // applied, but nothing is sent to the collector.
                    string CtrlMsgLogin = CollectorServerMsg.CreateDeviceControlMsg(0, String.Empty, agent.Employee.LoginUserName, (short)0,
                                                                                    int.Parse(agent.MediaServer.ID), agent.ID, agent.Employee.LineUri,
                                                                                    String.Empty, String.Empty, String.Empty, String.Empty, String.Empty,
                                                                                    String.Empty, String.Empty, String.Empty, 0);
                    // The collector is chosen by the same parsed media server ID that is embedded
                    // in the message.
                    mEnterpriseServer.CollectorServer.SendToCollector(int.Parse(agent.MediaServer.ID), CtrlMsgLogin);
                }
                catch (Exception e)
                {
                    // The exception is logged only, and Handle returns normally.
                    Logger.Log(e);
                }
            }
        }
    }
}
