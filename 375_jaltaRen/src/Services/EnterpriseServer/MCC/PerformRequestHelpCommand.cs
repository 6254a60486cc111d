/*
 * Handles an agent's request for help from a supervisor reached at a dialable SIP endpoint. Handle
 * resolves the agent and its media server, returns early for MCC_DM_ROD media, and fetches the
 * conversation metadata. If the dialable resolves to an employee at the agent's site, the metadata
 * is tagged with supervisor details. A supervisor whose voice agent is DND ends the request with a
 * SupervisorDND PerformSilentMonitorResponse. Otherwise a RequestForHelpNotAvailableInAgentState
 * event is generated. A ConvAgent with an overriding call also triggers a silent-monitor request,
 * whose reply is relayed to the original requester.
 */
using System;
using global::Elderix.PlatformGateway.Messaging;
using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Server.Messaging;
using Elderix.Routing.Workflow.Common.Telephony;
using MassTransit;

namespace jaltaRen.Services.EnterpriseServer.MCC
{
    public class PerformRequestHelpCommand : MCCRouterCommand
    {
        private readonly PerformRequestHelp mMessage;
        /// <summary>
        /// The context is kept so replies reach the original requester through Respond, including
        /// from the asynchronous callback below.
        /// </summary>
        private IConsumeContext<PerformRequestHelp> mMessageContext;

        public PerformRequestHelpCommand(IConsumeContext<PerformRequestHelp> context, jaltaRen.Services.EnterpriseServer.EnterpriseServer enterpriseServer)
            : base(enterpriseServer)
        {
            mMessageContext = context;
            mMessage = context.Message;
            Logger.Log(Level.Info, "New PerformRequestHelp Received. Conversation ID: {0}; Agent ID {1}; Supervisor DN {2};",
                                        mMessage.ConversationId, mMessage.AgentId, mMessage.SupervisorDialable);
        }

        public override void Handle()
        {
            var agent = mEnterpriseServer.BALStateMachine.DeviceMgrAccessors.GetDeviceByPkey(mMessage.AgentId) as Agent;
            
            MediaServer devMedia = agent.MediaServer;

            // Don't generate conv events for audiolink
            if (devMedia.NodeType == NodeTypes.MCC_DM_ROD)
                return;

            ConvMetadata cd = getMessage(mMessage.ConversationId);

            // The supervisor is looked up by the dialable within the agent's site (FKSite). No
            // match, or a match that is not an Employee, skips both the tagging and the DND check.
            Employee employee = mEnterpriseServer.BALStateMachine.DeviceMgrAccessors.GetDeviceBySipEndpoint(devMedia.FKSite, mMessage.SupervisorDialable) as Employee;
            if (employee != null)
            {
                // OutboundCallType is cleared, and the supervisor's key and the requesting agent's
                // employee name are recorded on the conversation.
                cd.UpdateCallInfo("OutboundCallType", string.Empty);
                cd.UpdateCallInfo("SupervisorID", employee.PKey.ToString());
                cd.UpdateCallInfo("RequestHelpFromName", agent.Employee.Name);
                if(employee.ActiveVoiceAgent != null && employee.ActiveVoiceAgent.IsDND)
                {
                    // Ignore silent monitor because loginID is DND
                    cd.UpdateCallInfo("SupervisorID", string.Empty);
                    cd.UpdateCallInfo("RequestHelpFromName", string.Empty);
                    Logger.Log(Level.Info, "Ignore PerformRequestHelp because supervisor is DND; Sending PerformSilentMonitorResponse");
                    mMessageContext.Respond<PerformSilentMonitorResponse>(new PerformSilentMonitorResponse(mMessage.CorrelationId, mMessage.ConversationId, agent.PKey, mMessage.SupervisorDialable, SilentMonitorLevel.AnnounceOnly, mMessage.MessageID, OriginateResponseReason.SupervisorDND));
                    return;
                }
            }

            // The device is the agent's ID as a SIP endpoint, and the supervisor dialable travels
            // in the event's extra field.
            GenerateConversationEvent(new DeviceId(DeviceType.SipEndpoint, agent.ID),
                                      null,
                                      EventType.RequestForHelpNotAvailableInAgentState,
                                      EventCause.NormalCallingDeviceGenerated,
                                      mMessage.EventTime.UtcDateTime,
                                      mMessage.ConversationId,
                                      devMedia.ID,
                                      "",
                                      string.Empty,
                                      null,
                                      CallDirection.Unknown,
                                      mMessage.SupervisorDialable, false);

                // An AnnounceOnly silent monitor is requested only when the agent has an
                // OverridingCall. The request uses the conversation id both as the call id and as
                // the last constructor argument, and reuses the request's CorrelationId.
                var convAgent = agent as ConvAgent;
                if (convAgent != null && convAgent.OverridingCall != null)
                {
                    var message = new PerformSilentMonitor(mMessage.ConversationId, agent.PKey, mMessage.SupervisorDialable, SilentMonitorLevel.AnnounceOnly, mMessage.ConversationId);
                    message.MediaSpecificInfo = mMessage.MediaSpecificInfo;
                    message.CorrelationId = mMessage.CorrelationId;
                    PerformSilentMonitor performSilentMonitorNoEvent = message;
                    // The request is published without awaiting it. A PerformSilentMonitorResponse
                    // received within 61 seconds is forwarded unchanged to the original requester.
                    var startNoEventMonitorResponseTask = mEnterpriseServer.ServiceBus.PublishRequestAsync(
                        performSilentMonitorNoEvent, contextCallback =>
                        {
                            contextCallback.Handle<PerformSilentMonitorResponse>(response =>
                            {
                                mMessageContext.Respond<PerformSilentMonitorResponse>(response);
                            });

                            contextCallback.SetTimeout(TimeSpan.FromSeconds(61));
                        });
                }
        }
    }
}
