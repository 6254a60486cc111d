/*
 * Handles cancel, swap-hold and originate-response bus messages for the conversation router, and
 * runs the in-queue workflow for a conversation. The cancel handler looks up the conversation with
 * its lock held and then takes one of three paths: cancelling an invite made from a conference (to
 * a queue, a CSQ or another party), cancelling a supervised transfer, or hanging up an invite to
 * an agent. Much of the slower cleanup runs later on background tasks. The in-queue workflow runs
 * directly once the device manager is ready. Until then, the work is parked in
 * mTasksWaitingForDeviceMgrInit and drained once the wait for readiness ends; the flags
 * mRouterReady, mPendingDeviceMgrInit and mFailedToWaitForDeviceMgrInit are shared between
 * callers.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading;
using Elderix.PlatformGateway;
using Elderix.PlatformGateway.Freeswitch;
using Elderix.PlatformGateway.Messaging;
using Elderix.Routing.Acd.DeviceMgr;
using Elderix.Routing.Common.Configuration;
using Elderix.Routing.Common.Logging;
using Elderix.Routing.Common.MediaProviders;
using Elderix.Routing.Common.Providers;
using Elderix.Routing.Common.WorkflowExtensions;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Common.Realtime;
using Elderix.Routing.Workflow.Common.Telephony;
using MassTransit;
using jaltaRen.CallControl.Events;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;
using jaltaRen.Server.Messaging;
using jaltaRen.Server.Messaging.Diagnostics;
using jaltaRen.Storage.Common.Models;
using Elderix.Routing.Workflow.Common.Variable;

namespace Elderix.Routing.Acd
{
    using Common.Configuration;
    using jaltaRen.Application.Data.RealTime;
    using jaltaRen.Configuration.BusinessObjects;

    using System.Threading.Tasks;

    public partial class ConversationRouter : IMediaProvider, IConversationRouter, IConversationRouterDiagnostics,
        IObserver<ConnectedEventArgs>, IObserver<DisconnectedEventArgs>,
        Consumes<OfferToAgentAck>.All,
        Consumes<OfferToAgentNack>.All,
        Consumes<AgentAcceptedWorkItem>.All, Consumes<AgentPickRequest>.All, Consumes<WorkItemTransferredExternally>.All,
        Consumes<AgentStateRequest>.Context,
        Consumes<AgentGroupStateRequest>.Context,
        Consumes<QueueStateRequest>.Context,
        Consumes<ConversationStateRequest>.Context,
        Consumes<AllConversationsRequest>.Context,
        Consumes<ConversationCountRequest>.Context,
        Consumes<QueueListRequest>.Context,
        Consumes<MassTransitStateRequest>.Context,
        Consumes<AuditConversationRequest>.Context,
        Consumes<PerformConferenceAction>.All,
        Consumes<PerformSilentMonitor>.Context,
        Consumes<CancelMessage>.All,
        Consumes<OriginateConversationResponse>.Context,
        Consumes<SwapHoldMessage>.All
    {
        #region IConversationRouter implementations

		/// <summary>
		/// Cancels an operation an employee started on a conversation. The lookup locks the
		/// conversation, and the finally block releases that lock on every exit, including the
		/// early returns. The conversation variable may later be swapped for the customer's or the
		/// other party's conversation. Only the originally locked reference is ever released.
		/// </summary>
		public void Consume(CancelMessage message)
        {
            // Used only as text in the log messages of this handler.
            var actionDescription = $"[Employee ID: {message.EmployeeId}, Conversation ID: {message.MessageID}";
            Logger.Log(Level.Debug, "Cancelling Action {0}", actionDescription);
            
            // Stays Guid.Empty unless the queue-invite branch or the supervised-transfer branch
            // assigns it. An empty value then flows into the agent conversation lookup and the
            // WorkItemCompleted publish in the transfer cleanup.
            var agentId = Guid.Empty;

		    var emp = mEntityCache.GetDevice<Employee>(message.EmployeeId);
		    // Passing true asks the conversation manager to lock the conversation it returns.
		    AcdConversation conversation = GetAcdConversation(message, message.EmployeeId, true);
            // Keeps the reference whose lock was taken, because conversation is reassigned further
            // down.
            AcdConversation conversationLocked = conversation;
            try
            {


                // Even with no conversation, a Cancelled WorkItemCompleted is published for the
                // employee's agent so the work item is still closed out. The finally block then
                // has nothing to release.
                if (conversation == null)
                {
                    Logger.Log(this, Level.Warn, "Couldn't find conversation to cancel operation on {0}", actionDescription);

                    // If the employee has several agents of this server type, only the first one
                    // is used.
                    var agentObj = mEntityCache
                        .GetAgentsForEmployee(message.EmployeeId)
                        .FirstOrDefault(a => a.MediaServerType == NodeTypes.InTelligentContactManagementServer);
                    if (agentObj != null)
                    {
                        PublishWorkItemCompleted(message.MessageID, WorkItemCompletedReason.Cancelled,
                            mDeviceMgr.GetAgentByPKey(agentObj.ID));
                    }
                    else
                    {
                        Logger.Log(this, Level.Warn, "Couldn't not find agent for employee [{0}]", message.EmployeeId);
                    }
                    return;
                }

                // Three outcomes follow: cancelling an invite made from a conference, cancelling a
                // transfer or agent invite, or only a warning when there is no voice session.
                if (conversation.VoiceConversationSession != null)
                {
                    // The session is cast to FreeswitchAudioVideoCallSession here, so any other
                    // session type would throw InvalidCastException.
                    if (conversation.VoiceConversationSession.IsInConference)
                    {
                        ((FreeswitchAudioVideoCallSession)conversation.VoiceConversationSession).ForceCancelInvite = true;

                        // The device type of the invite target chooses the path. Queue and CSQ
                        // targets are dequeued and have their workflow terminated. Other targets
                        // have their originate cancelled, provided a ConferencingCallId exists.
                        DeviceTypes deviceType =
                            ((FreeswitchAudioVideoCallSession)conversation.VoiceConversationSession)
                            .ConferencingDeviceType;
                        if (deviceType == DeviceTypes.Queue || deviceType == DeviceTypes.CSQ)
                        {
                            Logger.Log(this, Level.Debug, "Cancelling Action deviceType [{0}]", deviceType);
                            // The leg that performed the invite is looked up by its call id and
                            // treated as the customer conversation.
                            string customerCallId =
                                ((FreeswitchAudioVideoCallSession)conversation.VoiceConversationSession)
                                .PerformingInviteCallId;
                            AcdConversation customerConversation = GetAcdConversation(customerCallId);


                            // For an agent leg with no queue, the customer's conversation becomes
                            // the one dequeued, if it has a queue. In every other case, the
                            // customer leg's pending originate is cancelled when it has a
                            // ConferencingCallId.
                            if (deviceType == DeviceTypes.Queue && conversation.QueueId == Guid.Empty)
                            {
                                //Agent Queue  - we should use queue from customer leg
                                if (customerConversation != null && customerConversation.QueueId != Guid.Empty)
                                {
                                    conversation = customerConversation;
                                }
                            }
                            else
                            {
                                if (customerConversation != null &&
                                    !string.IsNullOrEmpty(
                                        ((FreeswitchAudioVideoCallSession)customerConversation
                                         .VoiceConversationSession)
                                        .ConferencingCallId))
                                {
                                    customerConversation.VoiceConversationSession.OriginateCancel();
                                }
                            }


                            // The workflow id is read before any switch to the other party. The
                            // other party's id is used only as a fallback when this one is
                            // Guid.Empty.
                            Guid workflowId = conversation.MediaRecord.GetVariableData<Guid>(SystemVariableConstants.WorkflowId);
                            // AnsweredTime other than DateTime.MinValue means the leg was
                            // answered. In that case, the other party's conversation is the one
                            // that gets dequeued.
                            if (conversation.VoiceConversationSession.AnsweredTime != DateTime.MinValue)
                            {
                                var otherConv =
                                    this.mConversationMgr.GetConversation(
                                        conversation.VoiceConversationSession.OtherPartyCallId) as AcdConversation;
                                if (otherConv != null)
                                {
                                    conversation = otherConv;
                                    if (workflowId == Guid.Empty)
                                    {
                                        workflowId =
                                            conversation.MediaRecord.GetVariableData<Guid>(SystemVariableConstants.WorkflowId);
                                    }
                                }
                            }

                            // Taken from whichever conversation was chosen after the switches
                            // above.
                            agentId = conversation.AgentId;
                            Logger.Log(Level.Debug,
                                "Removing queued conversation for AgentId [{0}] CallID [{1}] to Queue [{2}]",
                                agentId, conversation.VoiceConversationSession.CallId,
                                conversation.VoiceConversationSession.ToUri);


                            // Conferencing and Offering are not restored as-is. The state is
                            // copied from the other party instead, and is left unchanged if no
                            // other party is found. Any other previous state is restored directly.
                            if (conversation.PreviousState == AcdConversationState.Conferencing ||
                                conversation.PreviousState == AcdConversationState.Offering)
                            {
                                var otherConv =
                                    mConversationMgr.GetConversation(conversation.VoiceConversationSession
                                                                                 .OtherPartyCallId);

                                if (otherConv != null)
                                    conversation.State = otherConv.State;
                            }
                            else
                            {
                                conversation.State = conversation.PreviousState;
                            }

                            // The current conversation is copied into its own variable so the
                            // lambda sees the value chosen here. The dequeue, the workflow
                            // termination and the audio stop run in that order on the thread pool.
                            // The task is not awaited, so the handler returns and the lock is
                            // released before they finish.
                            var convTemp = conversation;
                            Task.Run(async () =>
                            {
                                await DequeueConversation(convTemp, OutQueueEventCause.NotRequired);
                                mWorkflowProvider.TerminateWorkFlow(workflowId, "Cancel Invite to Queue or IVR",
                                                                    WorkflowTerminationType.Cancelled,
                                                                    convTemp.MediaRecord);
                                convTemp.VoiceConversationSession.StopAudioPlayback();
                            });
                        }
                        else if (!string.IsNullOrEmpty(
                            ((FreeswitchAudioVideoCallSession)conversation.VoiceConversationSession)
                            .ConferencingCallId))
                        {
                            conversation.VoiceConversationSession.OriginateCancel();
                        }
                        else
                        {
                            Logger.Log(this, Level.Warn,
                                "Could not cancel invite on callId [{0}] as ConferencingCallId was empty",
                                conversation.ConversationId);
                        }

                        // Clears the invite-initiator bookkeeping only when the voice actions are
                        // a VoiceMediaProvider.
                        if (conversation.VoiceActions is VoiceMediaProvider)
                        {
                            ((VoiceMediaProvider)conversation.VoiceActions).ClearInviteInitiatorState(conversation);
                        }


                        // A requeue timer exists per conversation on the agent device. It is
                        // stopped only when an agent is assigned and the device manager knows that
                        // agent.
                        if (conversation.AgentId != Guid.Empty)
                        {
                            ELRARIOAgentDevice theAgent = mDeviceMgr.GetAgentByPKey(conversation.AgentId);
                            if (theAgent != null)
                            {
                                theAgent.StopRequeueTimer(conversation.ConversationId);
                            }
                        }

                        ((VoiceMediaProvider)conversation.VoiceActions).ProcessOnInviteCancelledOrRejected(conversation);
                    }
                    else
                    {
                        // Not in a conference. A leg tagged as a supervised-transfer customer leg
                        // means a transfer is being cancelled. Otherwise the leg is an invite to
                        // an agent and is hung up directly.
                        var otherConv =
                            mConversationMgr.GetConversation(conversation.VoiceConversationSession.OtherPartyCallId) as AcdConversation;
                        if (conversation.VoiceConversationSession.Tags.ContainsKey(FSUtils.SupervisedTransferCustomerLeg))
                        {
                            var agentName = "";
                            // This lookup compares the media server type through GetMediaServer(),
                            // unlike the agent lookup used when no conversation was found.
                            var agentObj =
                                mEntityCache.GetAgentsForEmployee(message.EmployeeId)
                                            .FirstOrDefault(a => a.GetMediaServer().MediaServerType == NodeTypes.InTelligentContactManagementServer);
                            if (agentObj != null)
                            {
                                agentId = agentObj.ID;
                                agentName = agentObj.Name;
                            }

                            Logger.Log(this, Level.Debug,
                                       "Cancelling:outgoing call leg[{0}] from agent [{1}]",
                                       conversation.VoiceConversationSession.CallId, agentName);

                            //For transfer we would need to terminate call from other parties i.e. customer, external endpoint
                            Task.Run(async () =>
                            {
                                // Handle Agent2Agent case - cancel clicked before agent answered transferred call (Agent I - customer in progress)
                                if (message.TransferringState == TransferringState.Offering)
                                {
                                    // While the transfer is still offering and the other party is
                                    // also a tagged customer leg, a parked conversation for the
                                    // message is hung up in preference to the other party.
                                    if (otherConv.VoiceConversationSession.Tags.ContainsKey(FSUtils.SupervisedTransferCustomerLeg))
                                    {
                                        // The first agent conversation for the message that is
                                        // flagged parked and whose call state is Parked.
                                        var parkedConv =
                                           mConversationMgr.GetAllAgentConversations(message.MessageID)
                                           .Where(c => c.VoiceConversationSession.IsParked)
                                           .FirstOrDefault(c => c.VoiceConversationSession.CallState == DeviceState.Parked);

                                        if (parkedConv != null)
                                        {
                                            parkedConv.VoiceConversationSession.Hangup(
                                                force: true,
                                                cause: HangupCause.AcdPartyReleased);
                                        }
                                        else
                                        {
                                            otherConv.VoiceConversationSession.Hangup(
                                                force: true,
                                                cause: HangupCause.AcdPartyReleased);
                                        }
                                    }
                                    else
                                    {
                                        otherConv.VoiceConversationSession.Hangup(
                                            force: true,
                                            cause: HangupCause.AcdPartyReleased);
                                    }

                                }
                                else if (conversation.VoiceConversationSession.CallLegExists(conversation.VoiceConversationSession.CallId))
                                {
                                    // The initial value is replaced by whatever TryGetValue writes
                                    // to the out parameter. The customer conversation lookup
                                    // further down tests the result for null.
                                    string sCustomerCallId = Guid.Empty.ToString();
                                    conversation.VoiceConversationSession.Tags.TryGetValue(FSUtils.SupervisedTransferCustomerLeg, out sCustomerCallId);

                                    //check transfer consult hold leg
                                    string sAgentCallIdOnHold = Guid.Empty.ToString();

                                    // The held consult leg, if any, is recorded on the other
                                    // party's tags.
                                    otherConv.VoiceConversationSession.Tags.TryGetValue(FSUtils.PotentialConsultingAgentCallId, out sAgentCallIdOnHold);

                                    // Null when the tag was absent or names no AcdConversation.
                                    AcdConversation thisConvOnHold = this.mConversationMgr.GetConversation(sAgentCallIdOnHold) as AcdConversation;

                                    // Glitch will not behave as expected with second call cancel and will hang on ringing call while this call is on hold, logic to hang up that call if it is still ringing

                                    bool bIsBlindOrSupervisedTransfer = thisConvOnHold == null ? false : thisConvOnHold.VoiceConversationSession.CallLegExists(thisConvOnHold.ConversationId);

                                    // A consult leg that is still ringing is hung up itself.
                                    // Otherwise the other party is stamped with this message's id
                                    // and this leg is hung up. A later cancel for that other leg
                                    // carrying the same message id is then ignored by the
                                    // agent-invite branch.
                                    if (thisConvOnHold != null && bIsBlindOrSupervisedTransfer && thisConvOnHold.VoiceConversationSession.CallState == DeviceState.RINGING)
                                    {
                                        Logger.Log(Level.Debug, "Agent [{0}] cancelled transfer while ringing route point. Hangup ringing conversation [{1}]", agentName, thisConvOnHold.ConversationId);
                                        thisConvOnHold.VoiceConversationSession.Hangup(
                                            force: true,
                                            cause: HangupCause.NormalClearing);
                                    }
                                    else
                                    {
                                        otherConv.VoiceConversationSession.ConsultCallLegCancelled = message.MessageID;
                                        Logger.Log(Level.Debug, "Agent [{0}] cancelled transfer. Hangup conversation [{1}] - setting ConsultCallLegCancelled: [{2}]", agentName, conversation.ConversationId, message.MessageID);
                                        conversation.VoiceConversationSession.Hangup(
                                            force: true,
                                            cause: HangupCause.NormalClearing);
                                    }

                                    // clean up transfer to special DN (like route point) specific tags
                                    if (!string.IsNullOrEmpty(otherConv.VoiceConversationSession.ActionPerformerDN) &&
                                        otherConv.VoiceConversationSession.Tags.ContainsKey(FSUtils.SpecialDeviceDnConvLinkedToCustomerCallId))
                                    {
                                        // Runs only when the other party recorded an action
                                        // performer DN and a special-device link, such as a route
                                        // point consult.
                                        otherConv.VoiceConversationSession.ClearSpecialDestinationDnProperties();

                                        // The special-device leg's call id is read from the tag
                                        // before the tag loop below removes it.
                                        if (bIsBlindOrSupervisedTransfer)
                                        {
                                            //hangup other leg since we are are not sure if it will hangup within customer call in this case
                                            string sSpecialDeviceLegCallId = otherConv.VoiceConversationSession.Tags[FSUtils.SpecialDeviceDnConvLinkedToCustomerCallId];
                                            Logger.Log(Level.Debug, "Cancel Transfer -  believe is an orphaned call due to consulting a special device like a Route Point - CallId [{0}]", sSpecialDeviceLegCallId);
                                            conversation.VoiceConversationSession.Hangup(sSpecialDeviceLegCallId, HangupCause.NormalClearing);
                                        }

                                        // These four keys are removed from both the agent's
                                        // other-party leg and, when found, the customer
                                        // conversation.
                                        string[] saTagKeysToRemove = { FSUtils.LinkedCallIdUsedForExternalTransferToEndpoint, FSUtils.SpecialDeviceDnConvLinkedToCustomerCallId, FSUtils.PotentialConsultingAgentCallId, FSUtils.ConsultingAgentCallId };

                                        // The customer conversation is found through the tag value
                                        // read earlier.
                                        AcdConversation customerCalConversation = sCustomerCallId == null ? null : this.mConversationMgr.GetConversation(sCustomerCallId) as AcdConversation;

                                        Logger.Log(Level.Debug, "Cancel Transfer to special DN, remove special DN tag for customer call id [{0}] and agent call id [{1}]", sCustomerCallId, otherConv.VoiceConversationSession.CallId);

                                        foreach (string sTagKeyToRemove in saTagKeysToRemove)
                                        {
                                            string sTemp = null;

                                            // A missing key just makes TryRemove return false; the
                                            // removed value is discarded.
                                            otherConv.VoiceConversationSession.Tags.TryRemove(sTagKeyToRemove, out sTemp);

                                            if (customerCalConversation != null)
                                            {
                                                customerCalConversation.VoiceConversationSession.Tags.TryRemove(sTagKeyToRemove, out sTemp);
                                            }
                                        }
                                    }

                                }
                                else
                                {
                                    //If the call is on hold and hangup before agent answered the transferred call - Agent II hangup while Agent I - customer is on hold
                                    var parkedConv =
                                            mConversationMgr.GetAgentConversations(agentId)
                                                        .Where(c => c.VoiceConversationSession.IsParked)
                                                        .FirstOrDefault(c => c.VoiceConversationSession.CallState == DeviceState.Parked);

                                    // When the agent has no parked conversation, the held
                                    // conversation id sent with the message is used instead.
                                    if (parkedConv == null
                                        && !string.IsNullOrEmpty(message.SecondaryConversationIdOnHold))
                                    {
                                        parkedConv = mConversationMgr.GetConversation(message.SecondaryConversationIdOnHold) as AcdConversation;
                                    }

                                    // Both the parked leg and its other party have their
                                    // transferring state cleared. The other party's state is also
                                    // rolled back to its previous state.
                                    if (parkedConv != null)
                                    {
                                        ((VoiceMediaProvider)conversation.VoiceActions).ClearTransferringState(parkedConv.MediaRecord);
                                        AcdConversation parkedOtherConv = mConversationMgr.GetConversation(parkedConv.VoiceConversationSession.OtherPartyCallId) as AcdConversation;

                                        if (parkedOtherConv != null)
                                        {
                                            ((VoiceMediaProvider)parkedOtherConv.VoiceActions).ClearTransferringState(parkedOtherConv.MediaRecord);

                                            // The queue id and the DNIS below are used only in the
                                            // log message. If the queue is unknown, the log shows
                                            // the raw GUID.
                                            Guid queueId = conversation.MediaRecord.GetVariableData<Guid>(SystemVariableConstants.Queue);
                                            
                                            string queueDnDebug = queueId.ToString();
                                            var queue = mDeviceMgr.GetQueueByPKey(queueId);
                                            if (queue != null)
                                            {
                                                queueDnDebug = queue.Diablable;
                                            }
                                            
                                            string cDnisDebug = parkedOtherConv.MediaRecord.GetVariableData<string>(SystemVariableConstants.Dnis);
                                            // The state is captured before the rollback so the log
                                            // can show both values.
                                            var cStateDebug = parkedOtherConv.State;
                                            parkedOtherConv.State = ((AcdConversation)parkedOtherConv).PreviousState;

                                            Logger.Log(Level.Debug,"Call to Queue was cancelled by CallLeg ID: [{0}] - QueueDN [{1}] - DNIS [{2}] State [{3}] PreviousState [{4}]",
                                            parkedOtherConv.ConversationId,
                                            queueDnDebug,
                                            cDnisDebug,
                                            cStateDebug,
                                            parkedOtherConv.State);
                                        }
                                    }

                                    // The conversation is removed first, and then the Cancelled
                                    // WorkItemCompleted is published with the agent device looked
                                    // up by agentId.
                                    await RemoveConversation(conversation, agentId, WorkItemCompletedReason.Cancelled, NodeTypes.InTelligentContactManagementServer);
                                    PublishWorkItemCompleted(conversation.ConversationId, WorkItemCompletedReason.Cancelled, mDeviceMgr.GetAgentByPKey(agentId));
                                }
                            });
                        }
                        else
                        {
                            // The transfer-cancel path sets this marker on the other party when it
                            // hangs up the consult leg. A cancel with the same message id then
                            // stops here. The finally block still releases the lock.
                            if (conversation.VoiceConversationSession.ConsultCallLegCancelled == message.MessageID)
                            {
                                Logger.Log(Level.Info, "Consume(CancelMessage message) - Ignoring Hanging up Call ID: [{0}] - Consultated Leg has already been terminated - ConsultCallLegCancelled: [{1}]", conversation.VoiceConversationSession.CallId, conversation.VoiceConversationSession.ConsultCallLegCancelled);
                                return;
                            }
                            //Must be an invite to agent
                            conversation.VoiceConversationSession.Hangup(force: true,
                                                                            cause: HangupCause.NormalClearing);
                        }
                    }
                }
                else
                {
                    // No voice session: only a warning is logged, and the lock is still released
                    // in finally.
                    Logger.Log(this, Level.Warn, "Couldn't find VoiceConversationSession {0}", actionDescription);
                }
            }
            finally
            {
                // Null only when the initial lookup found nothing, so no lock was taken.
                if (conversationLocked != null)
                {
                    conversationLocked.ConversationLock.Release();
                }
            }
        }


        /// <summary>
        /// Looks up the conversation without locking and logs a warning when none matches. A
        /// conversation that is found gets no further handling in this method.
        /// </summary>
        public void Consume(SwapHoldMessage message)
        {
            var actionDescription = $"[Employee ID: {message.EmployeeId}, Conversation ID: {message.MessageID}";
            Logger.Log(this, Level.Debug, "Swap Hold Action {0}", actionDescription);

            var conversation = GetAcdConversation(message, message.EmployeeId, false);

            if (conversation == null)
            {
                Logger.Log(this, Level.Warn, "Couldn't find conversation to swap hold operation on {0}", actionDescription);
                return;
            }

        }


        /// <summary>
        /// Removes the conversation named in an originate response unless its reason is
        /// UnknownValue.
        /// </summary>
        public void Consume(IConsumeContext<OriginateConversationResponse> context)
        {
            OriginateConversationResponse message = context.Message;
            var info = $"[MessageID={message.MessageID}, CorrelationId={message.CorrelationId}, Reason={message.Reason}]";

            Logger.Log(this, Level.Debug, "ConversationRouter. Handling OriginateConversationResponse {0}", info);

            AcdConversation conversation = GetAcdConversation(message.NewConversationId);

            //Nailing diffs lead to originate conversation response with Failed Reason but has the previous value in NewConversationId 
            //This causes the the counters to go out of sync - we have the defect #PFWRR-4367 already logged related to this.
            //To have a fix for the scenario  descibed above

            if (conversation != null && message.Reason != OriginateResponseReason.UnknownValue)
            {
                // RemoveItem's task is not awaited. LogExceptions is attached so that any failure
                // is logged.
                RemoveItem(null, conversation, OutQueueEventCause.AcdPartyReleased).LogExceptions();
            }
        }
        #endregion

        #region Task Tracking

        /// <summary>
        /// Run INQUEUE Workflow with queue Id 
        /// </summary>
        public async Task RunInqueueWorkflow(string conversationId, InQueueEventCause inQueueEventCause)
        {
            // The conversation must still be ringing at the real-time provider. If the queue is
            // unknown to the device manager, the resync media record is built from the
            // conversation id alone. Either way, the ringing conversation's QueueId is passed on.
            var ringingConversation = mRealTimeProvider.GetRingingAcdConversation(conversationId);

            if (ringingConversation != null)
            {
                var queue = mDeviceMgr.GetQueueByPKey(ringingConversation.QueueId);
                var mediaRecord = queue != null
                    ? CreateResyncMediaRecord(queue, ringingConversation)
                    : CreateResyncMediaRecord(conversationId);
                await RunInqueueWorkflow(conversationId, inQueueEventCause, mediaRecord, ringingConversation.QueueId);
            }
            else // No active conversation, so trigger failure
            {
                this.ConversationLog(Level.Info, conversationId, "Cannot find the item from the agent's inbox to handle the DECLINE message. Failing conversation!");
                // Failing the conversation is not awaited; any failure is only logged.
                this.FailConversation(conversationId, FailedRouteReason.InternalRouteFail).LogExceptions();
            }
        }

        /// <summary>
        /// Runs the workflow at once when the router is ready, or when the wait for readiness has
        /// already given up; in that case the queue lookup may return null. Otherwise, the call is
        /// wrapped in an unstarted Task. The queue lookup sits inside that wrapper, so it happens
        /// only after the wait ends.
        /// </summary>
        public async Task RunInqueueWorkflow(string conversationId, InQueueEventCause inQueueEventCause, IMediaRecord mediaRecord, Guid queueId)
        {
            if (mRouterReady || mFailedToWaitForDeviceMgrInit)
            {
                await RunInqueueWorkflow(conversationId, inQueueEventCause, mediaRecord, mDeviceMgr.GetQueueByPKey(queueId));
            }
            else
            {
                //For PFWRR-4301: Route call task may fail to request resync if device manager was not initialized yet. Delay this task to avoid related error logging.
                mTasksWaitingForDeviceMgrInit.Enqueue(new Task(() => { RunInqueueWorkflow(conversationId, inQueueEventCause, mediaRecord, mDeviceMgr.GetQueueByPKey(queueId)).LogExceptions(); }));
                // Only the first caller starts the waiting loop. Later callers enqueue their work
                // and drain the queue themselves if the wait is already over. The flag is never
                // reset in this code.
                if (!mPendingDeviceMgrInit)
                {
                    // The flag is set before the wait starts so that callers arriving during the
                    // wait only enqueue their work.
                    mPendingDeviceMgrInit = true;
                    // Sleeps up to DeviceMgrInitRetries times for DeviceMgrInitTimeout each, and
                    // stops early once mRouterReady is true. For example, 5 retries of 10 seconds
                    // wait at most 50 seconds. The first caller's task completes only after the
                    // queue has been drained.
                    await Task.Factory.StartNew(() =>
                    {
                        //wait until device manager is ready, timeout after configured number of retries.
                        for (var tries = 0; tries < AcdRouterSettings.Default.DeviceMgrInitRetries && !mRouterReady; tries++)
                        {
                            Logger.Log(this, Level.Debug, "RunInqueueWorkflow() called, but device mgr is not initialized yet. Waiting {0} seconds - attempt {1} of {2} ...", AcdRouterSettings.Default.DeviceMgrInitTimeout.Seconds, tries + 1, AcdRouterSettings.Default.DeviceMgrInitRetries);
                            Thread.Sleep(AcdRouterSettings.Default.DeviceMgrInitTimeout);
                        }
                        // Setting this flag makes every later call take the direct path, even
                        // though the device manager is not ready.
                        if (!mRouterReady)
                        {
                            Logger.Log(this, Level.Info, "Max device mgr init retries reached, device mgr still uninitialized!");
                            mFailedToWaitForDeviceMgrInit = true;
                        }
                        //resume tasks.
                        Task task;
                        // Each queued task runs on this worker thread. By now, either mRouterReady
                        // or mFailedToWaitForDeviceMgrInit is set, so the inner call takes the
                        // direct path. Its returned task is not awaited; any failure is only
                        // logged.
                        while (mTasksWaitingForDeviceMgrInit.TryDequeue(out task))
                        {
                            task.RunSynchronously();
                        }
                    });
                }
                else if (mRouterReady || mFailedToWaitForDeviceMgrInit)
                {
                    // The waiting loop has already finished, so nothing else would dequeue the
                    // task just enqueued; this caller drains the queue itself.
                    Task task;
                    while (mTasksWaitingForDeviceMgrInit.TryDequeue(out task))
                    {
                        task.RunSynchronously();
                    }
                }
            }
        }

        #endregion
        
        /// <summary>
        /// Looks up without locking. The as cast returns null for anything that is not an
        /// AcdConversation.
        /// </summary>
        public IAcdConversation GetConversation(string conversationId)
        {
            return this.mConversationMgr.GetConversation(conversationId) as AcdConversation;
        }

        /// <summary>
        /// When lockConversation is true, the caller must release ConversationLock, as the cancel
        /// handler does in its finally block.
        /// </summary>
        private AcdConversation GetAcdConversation(string conversationId, bool lockConversation = false)
        {
            return this.mConversationMgr.GetConversation(conversationId, lockConversation) as AcdConversation;
        }

        /// <summary>
        /// Finds the conversation that a bus message refers to for the given agent. The same lock
        /// rule applies when lockConversation is true.
        /// </summary>
        private AcdConversation GetAcdConversation(ServiceBusMessage message, Guid agent, bool lockConversation = false)
        {
            return this.mConversationMgr.GetConversation(message, agent, lockConversation) as AcdConversation;
        }

        /// <summary>
        /// Finds the conversation by its media record. The same lock rule applies when
        /// lockConversation is true.
        /// </summary>
        private AcdConversation GetAcdConversation(IMediaRecord mediaRecord, bool lockConversation = false)
        {
            return this.mConversationMgr.GetConversation(mediaRecord, lockConversation) as AcdConversation;
        }
    }
}
