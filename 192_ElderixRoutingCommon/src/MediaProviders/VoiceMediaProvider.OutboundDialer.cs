/*
 * Decides how many outbound dialer workflows to start for a media server, starts them, and tears
 * down a pending conference when the caller hangs up. EvaluateOutboundWfToStart first checks its
 * inputs and the licence. Then, under mSyncOutboundWfStart, it calls AdjustOutboundCph, which
 * frees a slot for a just-completed workflow and picks a count by one of two rules. With a
 * positive callback throttle delay, the count is capped by pending callbacks and free
 * simultaneous-call slots. Otherwise every free slot is filled. OutboundDialer holds the counters
 * these methods share.
 */
using System;
using System.Linq;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Configuration.EnterpriseServices;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using Logger = jaltaRen.Framework.Common.Logging.Logger;
using Elderix.PlatformGateway.Messaging;
using Elderix.PlatformGateway.Utils;
using Elderix.Routing.Common.WorkflowExtensions;
using Elderix.Routing.Common.WorkflowExtensions.Tracking;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Server.Messaging;
using jaltaRen.Server.Messaging.Diagnostics;
using Elderix.Routing.Workflow.Common;
using Elderix.Routing.Workflow.Common.Media;
using MassTransit;
using System.Threading.Tasks;
using System.Activities.Tracking;
using System.Activities.Hosting;
using Task = System.Threading.Tasks.Task;

namespace Elderix.Routing.Common.MediaProviders
{
    public abstract partial class VoiceMediaProvider : BaseMediaProvider, Consumes<AgentHoldWorkItemResponse>.All, Consumes<AgentRemoveHoldResponseWorkItem>.All, Consumes<AgentGreetingConfiguration>.All, Consumes<CloseConversationRequest>.Context
    {
        /// <summary>
        /// Pass wfCompleted as true when this call follows a finished workflow. Any exception is
        /// logged and swallowed.
        /// </summary>
        protected void EvaluateOutboundWfToStart(MediaServerBase mediaServer, OutboundDialer dialer, bool wfCompleted)
        {
            try
            {
                if (mediaServer == null || dialer == null || dialer.Workflow == null)
                {
                    Logger.Log(Level.Error, string.Format("OutboundDialer - Cannot Start Outbound Workflow - IsMediaServerNull: {0} - ", mediaServer == null)
                        + string.Format("IsOutboundDialerNull: {0}", dialer == null));
                    return;
                }

                if (mConfigProvider.IsLicensedExpired)
                {
                    Logger.Log(Level.Error, "OutboundDialer - Cannot Start Outbound Workflow - License has expired - MediaServer: [{0}]", mediaServer.Name);
                    return;
                }

                // The Callflow's flag is read here, not the snapshot held on the dialer.
                if (dialer.Workflow.ContinuouslyExecute)
                {
                    // The decrement, the count and the increments happen in one locked step, so
                    // concurrent completions cannot claim the same free slot.
                    lock (mSyncOutboundWfStart)
                    {
                        int wfToRun = AdjustOutboundCph(dialer, wfCompleted);
                        for (int indx = 0; indx < wfToRun; indx++)
                        {
                            // The tally is raised before each start, so it already includes
                            // workflows that are still starting.
                            dialer.TotalWfRunning += 1;
                            StartOutboundWorkflow(mediaServer, mEntityCache.GetDevice<Callflow>(dialer.Workflow.ID));
                        }
                    }
                    Logger.Log(Level.Debug, "OutboundDialer - EvaluateOutboundWfToStart - Running a total of [{0}] OutBound Workflow(s) - mThrottleCallBackDelayInSeconds: [{1}]", dialer.TotalWfRunning, mThrottleCallBackDelayInSeconds);
                }
                else
                {
                    lock (mSyncOutboundWfStart)
                    {
                        // Later completions cannot drive the reset tally below zero, because
                        // AdjustOutboundCph decrements only a positive count.
                        dialer.TotalWfRunning = 0;
                    }
                    Logger.Log(Level.Warning, "OutboundDialer - Not starting outbound dialer - MediaServer: [{0}] - ContinuouslyExecute: [{1}] - WorkflowId: [{2}]", mediaServer.Name, dialer.Workflow.ContinuouslyExecute, dialer.Workflow.ID);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }

        private int AdjustOutboundCph(OutboundDialer dialer, bool wfCompleted)
        {
            // The guard keeps TotalWfRunning from going negative.
            if (wfCompleted && dialer.TotalWfRunning > 0)
                dialer.TotalWfRunning -= 1;

            // A delay of zero or less selects the campaign rule.
            if (mThrottleCallBackDelayInSeconds > 0)
                return GetTotalWfToRunForCallbacks(dialer, wfCompleted);
            else
                return GetTotalWfToRunForOutboundCampaign(dialer, wfCompleted);
        }

        private int GetTotalWfToRunForCallbacks(OutboundDialer dialer, bool wfCompleted)
        {
            int calculatedCph = 0;
            try
            {
                // After a completion with no callbacks pending, nothing new starts.
                if (wfCompleted && dialer.TotalCallBackCount == 0)
                    return 0;

                // This loop counts up to the smaller of the pending callbacks and the free slots.
                // With 3 callbacks, 4 running and 6 simultaneous calls, it stops at 2.
                while (calculatedCph < dialer.TotalCallBackCount && (dialer.TotalWfRunning + calculatedCph) < dialer.Workflow.SimultaneousCalls) { calculatedCph++; }
            }
            catch (Exception ex) { Logger.Log(this, ex); }
            return calculatedCph;
        }

        private int GetTotalWfToRunForOutboundCampaign(OutboundDialer dialer, bool wfCompleted)
        {
            int calculatedCph = 0;
            try
            {
                // This branch returns the same 1 that the loop below would give when exactly one
                // slot is free.
                if (wfCompleted && (dialer.TotalWfRunning + 1) == dialer.Workflow.SimultaneousCalls)
                    return 1;

                // This loop fills every free slot. With 2 running and 5 simultaneous calls it
                // returns 3, and it returns 0 when the running count is at or above the limit.
                while ((dialer.TotalWfRunning + calculatedCph) < dialer.Workflow.SimultaneousCalls) { calculatedCph++; }
            }
            catch (Exception ex) { Logger.Log(this, ex); }
            return calculatedCph;
        }

        private void AbortConferenceCreation(global::Elderix.PlatformGateway.Freeswitch.FreeswitchAudioVideoCallSession voiceConversationSession)
        {
            try
            {
                string conferenceCallId = voiceConversationSession.ConferencingCallId;
                // A null id or the empty Guid's string form is treated as no conference to abort.
                if (conferenceCallId != null && conferenceCallId != Guid.Empty.ToString())
                {
                    var agentConversation = mConversationMgr.GetConversation(conferenceCallId, false);
                    if (agentConversation != null)
                    {
                        string agentCallId = string.Empty;
                        // The chosen call id is used only in the warning below.
                        if (voiceConversationSession.CallState == DeviceState.Offering)
                        {
                            agentCallId = voiceConversationSession.CallId;
                        }
                        else
                        {
                            agentCallId = voiceConversationSession.OtherPartyCallId;
                        }

                        // The extension is read from the conference channel's name and, like
                        // agentCallId, only feeds the log.
                        string agentExtension = global::Elderix.PlatformGateway.Utils.FSHelper.GetDeviceNumber(voiceConversationSession.Connection.GetVariable("channel_name", conferenceCallId));
                        Logger.Log(Level.Warning, "AbortConferenceCreation - Aborting Conference due to Caller: [{0}] - CallID: [{1}] hanging up while Conferencing Device: [{2}] - CallID: [{3}]", voiceConversationSession.FromUri, agentCallId, agentExtension, conferenceCallId);

                        // Hangs up the session of the conversation found by the conferencing id.
                        agentConversation.VoiceConversationSession.Hangup(true, true, HangupCause.None, true);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }
    }

    /// <summary>
    /// Per-dialer counters, read and changed by the methods above under mSyncOutboundWfStart. The
    /// fields are public, so nothing else enforces that lock.
    /// </summary>
    public class OutboundDialer
    {
        public Callflow Workflow;
        public int TotalWfRunning;
        public int TotalCallBackCount;
        public DateTime Now;
        /// <summary>The workflow's AlwaysRun and simultaneous-call count, the one before the last change and the current.</summary>
        public bool ContinuouslyExecute;
        public int PrevSimVal;
        public int CurrSimVal;

        /// <summary>
        /// A null Callflow gives ContinuouslyExecute false and CurrSimVal 0. Both values are
        /// snapshots taken at construction, and PrevSimVal stays 0.
        /// </summary>
        public OutboundDialer(Callflow wf)
        {
            Workflow = wf;
            TotalWfRunning = 0;
            ContinuouslyExecute = wf != null && wf.ContinuouslyExecute;
            CurrSimVal = wf != null ? wf.SimultaneousCalls : 0;
        }
    }
}
