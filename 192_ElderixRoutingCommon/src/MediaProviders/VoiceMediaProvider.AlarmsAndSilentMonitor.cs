/*
 * Checks the number of inbound SIP sessions against the configured concurrent-call limit and
 * raises or clears a per-platform license alarm. It also cleans up when a supervisor's
 * silent-monitor session ends, and it provides an overridable hook for playing ringing to a party
 * on hold. The code shares the provider's workflow, configuration, alarm, conversation-manager and
 * router fields.
 */
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Monitoring.Client.Alarms;
using jaltaRen.Routing.Workflow.Common;
using jaltaRen.Server.Messaging;
using jaltaRen.Server.Messaging.Diagnostics;
using System;
using System.Collections.Generic;
using System.Linq;
using MassTransit;
using Elderix.Routing.Common.Configuration;
using Elderix.Routing.Common.Interfaces;
using Elderix.Routing.Common.Providers;
using Timer = System.Timers.Timer;
using Elderix.PlatformGateway;
using Elderix.Routing.Common.WorkflowExtensions;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;

namespace Elderix.Routing.Common.MediaProviders
{
    /// <summary>
    /// Represents an object that provides a connection to the voice media.
    /// </summary>
    public abstract partial class VoiceMediaProvider : BaseMediaProvider,
        Consumes<AgentHoldWorkItemResponse>.All,
        Consumes<AgentRemoveHoldResponseWorkItem>.All,
        Consumes<AgentGreetingConfiguration>.All,
        Consumes<CloseConversationRequest>.Context
    {
        /// <summary>
        /// Returns true only when the alarm is raised. With includeCurrent, the call being set up
        /// is counted too: 10 sessions become 11, and against a limit of 10 this raises the alarm.
        /// </summary>
        protected bool CheckAndSetConcurrentCallsAlarm(PlatformType platform, bool includeCurrent = false)
        {
            try
            {
                // The same platform-specific name is used for both raise and clear, so the two
                // calls target the same alarm instance.
                var capacityExceededAlarmName = $"{platform} Concurrent Calls License Violation";
                var inboundSessionCount = includeCurrent ? mWorkflowProvider.TotalInboundSIPSessionCount + 1 : mWorkflowProvider.TotalInboundSIPSessionCount;
                var allowedSessions = mConfigProvider.TotalIvrConcurrentCalls;
                // The comparison is strict, so a count equal to the limit clears the alarm rather
                // than raising it.
                if (inboundSessionCount > allowedSessions)
                {
                    Logger.Log(this, Level.Warning, "{0} - Platform [{1}] Concurrent Calls - License Violation. Session Count: Current [{2}] - Max Allowed [{3}] --> Raising Alarm ConcurrentCallsExceeded", this, platform, inboundSessionCount, allowedSessions);
                    mAlarmProvider.RaiseAlarm(AlarmIdentifiers.ConcurrentCallsExceeed, capacityExceededAlarmName);
                    return true;
                }
                Logger.Log(this, Level.Debug, "{0} - Platform [{1}] Concurrent Calls. Session Count: Current [{2}] - Max Allowed [{3}]", this, platform, inboundSessionCount, allowedSessions);
                mAlarmProvider.ClearAlarm(AlarmIdentifiers.ConcurrentCallsExceeed, capacityExceededAlarmName);
            }
            catch (Exception ex)
            {
                // A failure is only logged, and the method then returns false, the same result as
                // no violation.
                Logger.Log(this, ex);
            }
            return false;
        }

        /// <summary>
        /// Returns SilentMonitorEnded when the session carries the MONITORED_CALL_ID header,
        /// otherwise TransferOrConference.
        /// </summary>
        private WorkItemCompletedReason RemoveSilentMonitorHeaders(IAcdConversation session, IAudioVideoCallSession call)
        {
            var reason = WorkItemCompletedReason.TransferOrConference;
            if (session.VoiceConversationSession.CustomHeaders.ContainsKey(MONITORED_CALL_ID))
            {
                reason = WorkItemCompletedReason.SilentMonitorEnded;
                // Resets the RequestHelpState runtime variable to an empty value and forces it to
                // be sent.
                session.MediaRecord.UpdateAndForceSendRuntimeVariable(RequestHelpState, RequestHelpState, "", false, true);
                mConversationRouter.RemoveConversation(call.CallId, session.AgentId, reason, mNodeType);
                // Both headers are read by indexer, so a session carrying MONITORED_CALL_ID must
                // also carry SILENT_MONITOR_KEY or this throws.
                var monitoredCallId = session.VoiceConversationSession.CustomHeaders[MONITORED_CALL_ID];
                var silentMonitorKey = session.VoiceConversationSession.CustomHeaders[SILENT_MONITOR_KEY];
                var agentConversation = mConversationMgr.GetConversation(monitoredCallId);
                // If the monitored call is already gone, nothing is removed, but the reason stays
                // SilentMonitorEnded.
                if (agentConversation != null)
                {
                    if (agentConversation.VoiceConversationSession.CustomHeaders.ContainsKey(silentMonitorKey))
                    {
                        agentConversation.VoiceConversationSession.CustomHeaders.Remove(silentMonitorKey);
                        Log(Level.Audit, session, $"Silent Monitor - Ended - Call:{monitoredCallId}, Supervisor:{silentMonitorKey}");
                    }
                }
            }
            return reason;
        }

        /// <summary>
        /// The base implementation does nothing; derived providers override it.
        /// </summary>
        protected virtual void PlayRingingPartyOnHold(IAcdConversation partyOnHold)
        {

        }
    }
}
