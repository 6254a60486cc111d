using System;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Server.Messaging;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;

using MassTransit;
using jaltaRen.Common;
using global::Elderix.PlatformGateway.Messaging;
using System.Collections.Generic;
using jaltaRen.Interfaces;
using jaltaRen.Services.EnterpriseServer.Properties;

namespace jaltaRen.Services.EnterpriseServer.MCC
{
    /// <summary>
    /// Class for handling employee ACD logout requests
    /// </summary>
    public class OffboardEmployeeLogoutCommand : MCCRouterCommand
    {
        /// <summary>
        /// EmployeeACDLogoutMessage
        /// </summary>
        private EmployeeAcdLogout mMessage;

        public OffboardEmployeeLogoutCommand(EmployeeAcdLogout message, EnterpriseServer enterpriseServer)
            : base(enterpriseServer)
        {
            mMessage = message;
            Logger.Log(Level.Verbose, "New EmployeeAcdLogout received: EmployeeID[{0}]", mMessage.EmployeeId);
        }

        public override void Handle()
        {
            Logger.Log(Level.Verbose, "Handling EmployeeAcdLogout message: EmployeeID[{0}]", mMessage.EmployeeId);
            // Every agent of the employee, across all media types, is logged out in turn. An
            // unknown employee ID only logs an error.
            Employee employee = mEnterpriseServer.BALStateMachine.DeviceMgrAccessors.GetDeviceByPkey(mMessage.EmployeeId) as Employee;

            if (employee == null)
            {
                Logger.Log(Level.Error, "No employee found in configuration for ID[{0}]. Unable to logout agents.", mMessage.EmployeeId);
                return;
            }

            // Non-voice media are logged out through the shared device-control logout path, one
            // agent at a time.
            foreach (Agent chatAgent in employee.ChatAgents.Values)
            {
                GenerateAndHandleMCCLogoutDeviceCtrl(chatAgent);
            }

            foreach (Agent emailAgent in employee.EmailAgents.Values)
            {
                GenerateAndHandleMCCLogoutDeviceCtrl(emailAgent);
            }

            foreach (Agent smsAgent in employee.SMSAgents.Values)
            {
                GenerateAndHandleMCCLogoutDeviceCtrl(smsAgent);
            }

            foreach (Agent opnMediaAgent in employee.OpenMediaAgents.Values)
            {
                GenerateAndHandleMCCLogoutDeviceCtrl(opnMediaAgent);
            }

            // Handle Voice logout should follow all other media devices, as this should not kill the shared UCE session until all
            // other media is logged out
            foreach (Agent sipAgent in employee.SIPAgents.Values)
            {
                LogoutOffboardAgent(sipAgent);
            }
        }

        /// <summary>
        /// Requeues alerting items, turns off work timer, DND and make-busy, then takes the agent
        /// out of service. After that it declines the alerting items so workflow re-queues them.
        /// The agent state is cleared only if no call legs live on the platform gateway.
        /// </summary>
        private void LogoutOffboardAgent(Agent agent)
        {          
            // Log out all call / inbox items for SIP device
            List<IAgentInboxItem> items = agent.Inbox.Items;
            // Takes a snapshot of the inbox, because requeueing and logout events may change
            // agent.Inbox.Items while it is being walked.
            List<IAgentInboxItem> restSafeItems = new List<IAgentInboxItem>(items);

            bool hasPlatformLegs = false;

            foreach (IAgentInboxItem item in restSafeItems)
            {
                // Only items whose MessageID parses as a Guid are checked against the platform
                // connection as gateway call legs.
                if (Guid.TryParse(item.MessageID, out Guid unused))
                {
                    hasPlatformLegs |= mEnterpriseServer.NodeMgr.PlatformConnection.CallLegExists(item.MessageID);
                }

                // Only alerting items are requeued. Connected, held and other items stay in the
                // inbox.
                if (item.State == InboxItemState.Alert)
                {
                    RequeueInboxItem(item, agent);
                }
            }

            // Handle Work Timer
            if (agent.IsWorkTimer)
            {
                // The timer, DND and make-busy off events are sent before InServiceOff, so each of
                // those states is closed while the agent is still in service.
                base.GenerateConversationEvent(new DeviceId(DeviceType.TerminalDN, agent.Employee.SipAddress),
                                               null,
                                               EventType.WorkTimerOff,
                                               EventCause.NONE,
                                               DateTime.UtcNow,
                                               String.Empty,
                                               agent.MediaServer.ID,
                                               "");
            }

            // Handle DND
            if (agent.IsDND)
            {
                base.GenerateConversationEvent(new DeviceId(DeviceType.TerminalDN, agent.Employee.SipAddress),
                                               null,
                                               EventType.DNDOff,
                                               EventCause.NONE,
                                               DateTime.UtcNow,
                                               String.Empty,
                                               agent.MediaServer.ID,
                                               "");
            }

            // Handle MKB
            if (agent.IsMKB)
            {
                base.GenerateConversationEvent(new DeviceId(DeviceType.TerminalDN, agent.Employee.SipAddress),
                                               null,
                                               EventType.awsGroupOutServiceOff,
                                               EventCause.NONE,
                                               DateTime.UtcNow,
                                               String.Empty,
                                               agent.MediaServer.ID,
                                               "");
            }

            // Logout agent for both logout commands
            base.GenerateConversationEvent(new DeviceId(DeviceType.TerminalDN, agent.Employee.SipAddress),
                                           null,
                                           EventType.InServiceOff,
                                           EventCause.NONE,
                                           DateTime.UtcNow,
                                           string.Empty,
                                           agent.MediaServer.ID,
                                           "");

            // Handover to workflow, no need to generate decline events
            foreach (IAgentInboxItem item in restSafeItems)
            {
                // Uses the same snapshot as before. Every item that was alerting at the start gets
                // a decline with reason AgentLoggedOff, published on the service bus.
                if (item.State == InboxItemState.Alert)
                {
                    // Decline the ACD call so it can be re-queued
                    AgentDeclineRequest request = new AgentDeclineRequest(
                        item.MessageID,
                        Utility.Now);
                    request.NodeType = (jaltaRen.Lookup.NodeTypes)agent.MediaServer.NodeType;
                    request.AgentID = agent.PKey;
                    request.QueueId = item.QueueID;
                    request.Reason = AgentDeclinedReason.AgentLoggedOff;

                    EnterpriseServer.GetInstance().ServiceBus.Publish(request);
                }
            }

            // Only clear Agent state when Calls have NOT been redirected over platform gateway
            // This is to prevent out-of sync internal agent states caused by DMCC coming back with negative responses as the call
            // was redirected over proxy.
            // Also consider Agents who are already in SignOff state and not required to clear their SIP lines anymore.
            if (Settings.Default.ForceClearSIPAgentStateOnLogout && (!hasPlatformLegs) && agent.PreviousOveridingState != jaltaRen.BAL.DataAnalysis.AgentStates.LoggedOut)
            {
                Logger.Log(this, Level.Info, $"LogoutOffboardAgent:: Agent logged out will be calling Cleared Lines for Voice Agent [{agent.ID}] Inbox Items [{agent.Inbox.Items.Count}]");                
                // Assumes MediaServer.ID is a numeric string. Int32.Parse throws on any other
                // value.
                mEnterpriseServer.ClearAgentState(agent.ID, Int32.Parse(agent.MediaServer.ID), true);
            }
        }

        /// <summary>
        /// Notify inbox contents requires pushing ACD items (if in alerting) back to queue. This is completed by declining
        /// the call, which triggers the server to re-queue the ACD item.
        /// </summary>
        /// <param name="item"></param>
        private void RequeueInboxItem(IAgentInboxItem item, Agent agent)
        {
            ConvMetadata conv = EnterpriseServer.GetInstance().BALStateMachine.DeviceMgrAccessors.CallTracking.GetCall(item.MessageID);
            // The queue is looked up by the item's QueueID. The event below is only raised when
            // the queue is found.
            Queue queue = EnterpriseServer.GetInstance().BALStateMachine.DeviceMgrAccessors.GetDeviceByPkey(item.QueueID) as Queue;

            // Generate call on Queue event
            if (item.State == InboxItemState.Alert && queue != null)
            {
                // CallOnQueueTimeRemove is raised with the queue as the second device and
                // NearQueue as the cause. This takes the alerting call off the queue timing for
                // this agent.
                GenerateConversationEvent(new DeviceId(DeviceType.TerminalDN, agent.Employee.SipAddress),
                                          new DeviceId(DeviceType.SplitDN, queue.Dialable),
                                          EventType.CallOnQueueTimeRemove,
                                          EventCause.NearQueue,
                                          DateTime.UtcNow,
                                          item.MessageID,
                                          agent.MediaServer.ID,
                                          "");
            }
            // At some stage a regenerated Transfer complete Conversation event for outbound calls, then force delivery to agent inbox
            // with change of event for the supplemental details update purpose
            else if (item.State == InboxItemState.Transfer_Complete || item.State.IsOnHold())
            {
                GenerateConversationEvent(new DeviceId(DeviceType.AgentEmployeeDN, agent.Employee.SipAddress),
                                         null,
                                         EventType.CallOnHold,
                                         EventCause.HoldUrgent,
                                         DateTime.UtcNow,
                                         item.MessageID,
                                         agent.MediaServer.ID,
                                         "");
            }
        }
    }
}
