/*
 * Reacts to a silent-monitor response for an agent's conversation. When the response says the call
 * was originated, it records the supervisor's monitoring level on the conversation, the
 * supervisor's agent and the monitored agent, and refreshes supervisor inboxes. It then raises a
 * SilentMonitorInProgress conversation event for the supervisor's dialable. Responses for unknown
 * agents, for Media_Elderix_Via_PGW media or with any other reason are ignored. The event is still
 * raised when the supervisor or the conversation cannot be found, as long as the reason is
 * Originated.
 */
using System;

using MassTransit;
using global::Elderix.PlatformGateway.Messaging;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.Common;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Server.Messaging;
using jaltaRen.Services.EnterpriseServer.Properties;

using System;
using System.Diagnostics;

namespace jaltaRen.Services.EnterpriseServer.MCC
{
    public class PerformSilentMonitorResponseCommand : MCCRouterCommand
    {
        private readonly PerformSilentMonitorResponse mMessage;

        public PerformSilentMonitorResponseCommand(PerformSilentMonitorResponse message, EnterpriseServer enterpriseServer)
            : base(enterpriseServer)
        {
            mMessage = message;
            Logger.Log(this, Level.Verbose, "New PerformSilentMonitorResponse Received. Conversation ID: {0}; Agent ID {1}; Supervisor DN {2};", message.ConversationId, message.AgentId, message.SupervisorDialable);
        }

        public override void Handle()
        {
            // AgentId is the agent's primary key. Its device gives the media server whose site and
            // ID are used below.
            Device device = mEnterpriseServer.BALStateMachine.DeviceMgrAccessors.GetDeviceByPkey(mMessage.AgentId);

            if (device == null)
            {
                if (Logger.ShouldLog(Level.Debug))
                {
                    Logger.Log(this, Level.Warn, "Skipping PerformSilentMonitorResponse handling: Agent = null; mMessage.AgentId = {0}", mMessage.AgentId);
                }

                return;
            }

            MediaServer media = device.MediaServer;

            // Only Proflie2 is supported at this time, return if it isn't Pro2
            if (media.NodeType == jaltaRen.BAL.NodeTypes.Media_Elderix_Via_PGW)
            {
                return;
            }

            if (mMessage.Reason == global::Elderix.Routing.Workflow.Common.Telephony.OriginateResponseReason.Originated)
            {
                // The supervisor is found by the media's site and the dialable from the message,
                // and must be an Employee for the updates below to run.
                Employee supervisorEmp = mEnterpriseServer.BALStateMachine.DeviceMgrAccessors.GetDeviceBySipEndpoint(media.FKSite, mMessage.SupervisorDialable) as Employee;

                if (supervisorEmp != null)
                {
                    // Get interaction object
                    ConvMetadata convData = EnterpriseServer.GetInstance().BALStateMachine.DeviceMgrAccessors.CallTracking.GetCall(mMessage.MessageID);
                    // The conversation is looked up by MessageID, while the event at the end uses
                    // ConversationId. A missing conversation skips all per-agent updates but not
                    // that event.
                    if (convData != null)
                    {
                        // Update supplemental info
                        if (supervisorEmp.ActiveVoiceAgent != null)
                        {
                            // The supervisor's active voice agent PKey is the key for the level
                            // recorded on the conversation.
                            convData.AddOrUpdateSipSilentMonitor(supervisorEmp.ActiveVoiceAgent.PKey.ToString(), mMessage.Level);

                            // The level's name is also written to the OutboundCallType call info.
                            convData.UpdateCallInfo("OutboundCallType", mMessage.Level.ToString(), true, false);

                            Logger.Log(this, Level.Verbose, "Update [{0}] supplemental details with [{1}] for agent [{2}]",
                                "OutboundCallType",
                                mMessage.Level.ToString(),
                                supervisorEmp.ActiveVoiceAgent.ID);

                            // Only a ConvAgent can carry the monitored agent ID and have its inbox
                            // refreshed for the original global call ID.
                            if (supervisorEmp.ActiveVoiceAgent is ConvAgent convAgentSup)
                            {
                                convAgentSup.MonitoredAgentId = mMessage.AgentId;
                                convAgentSup.Inbox.RefreshCallInfo(convData.OriginalGlobalCallId);
                            }
                            else
                            {
                                Logger.Log(this, Level.Warn, "Unable to refresh inbox for supervisor [{0}] because the agent is null.",
                                    supervisorEmp.ID);
                            }
                        }
                        else
                        {
                            Logger.Log(this, Level.Warn, "Unable to update '{0}' because supervisor [{1}] active voice agent is null.",
                                "OutboundCallType",
                                supervisorEmp.ID);
                        }

                        // Refresh CCD/RTD for supervisor
                        convData.RefreshSilentMonitorSupervisorInboxes();

                        // Updating MonitoredAgent SilentMonitors dictionary so that they can be recorded with call leg.
                        ConvAgent agent = getAgent(mMessage.AgentId) as ConvAgent;

                        // The result of getAgent is cast to ConvAgent, so an agent of another type
                        // is treated the same as a missing one.
                        if (agent == null)
                        {
                            Logger.Log(this, Level.Warn, "Unable to update monitored agent because [{0}] is not found.",
                                mMessage.AgentId);
                        }
                        else
                        {
                            // Only Record, Monitor and Whisper add the supervisor to the monitored
                            // agent's silent-monitoring list. Conference and Stop do not.
                            if (mMessage.Level == SilentMonitorLevel.Record ||
                                mMessage.Level == SilentMonitorLevel.Monitor ||
                                mMessage.Level == SilentMonitorLevel.Whisper)
                            {
                                agent.AddSupervisorSilentMonitoring(mMessage.SupervisorDialable);
                            }

                            // update coacher dn
                            bool cleanCoacherDn = string.Equals(agent.CoacherDN, mMessage.SupervisorDialable);

                            // cleanCoacherDn was taken before the switch. Whisper or Conference
                            // claims CoacherDN only when it is empty, so a second coaching
                            // supervisor does not replace the first. Record, Monitor or Stop
                            // clears it only when it holds this supervisor. For example, if
                            // CoacherDN is 2001 and supervisor 2002 sends Stop, CoacherDN stays
                            // 2001.
                            switch (mMessage.Level)
                            {
                                case SilentMonitorLevel.Whisper:
                                case SilentMonitorLevel.Conference:
                                    if (string.IsNullOrEmpty(agent.CoacherDN)) agent.CoacherDN = mMessage.SupervisorDialable;
                                    break;

                                case SilentMonitorLevel.Record:
                                case SilentMonitorLevel.Monitor:
                                case SilentMonitorLevel.Stop:
                                    if (cleanCoacherDn) agent.CoacherDN = null;
                                    break;

                                // Other levels leave CoacherDN as it is. After this, the
                                // SilentMonitorInProgress event is raised for the supervisor
                                // dialable with the conversation ID. Its extra data is the numeric
                                // level, a semicolon and the dialable.
                                default:
                                    break;
                            }
                        }
                    }
                }

                // Generate MCC conversation event
                // Doing this because the Agents may process CallOnQueueTimeNotification then this command
                GenerateConversationEvent(
                    new DeviceId(DeviceType.TerminalDN, mMessage.SupervisorDialable),
                    null,
                    EventType.SilentMonitorInProgress,
                    EventCause.NONE,
                    mMessage.EventTime.UtcDateTime,
                    mMessage.ConversationId,
                    media.ID,
                    mMessage.ConversationId,
                    string.Empty,
                    null,
                    CallDirection.Undefined,
                    $"{(int)mMessage.Level};{mMessage.SupervisorDialable}",
                    false);
            }
        }
    }
}
