/*
 * Manages transfer, conference-invite and workflow state for voice conversations, and finds the
 * conversation that belongs to a media record or call id. Every method looks up legs through
 * mConversationMgr and follows OtherPartyCallId or session tags to reach the peer, initial or
 * transferring leg, then writes runtime variables on each leg's media record.
 * SetTransferringParties writes the "TransferringParties" tag as "customerLeg,newConnectingId" and
 * sets the leg's transferring state. ClearTransferringState later reads that tag, resets the state
 * on every listed party and removes the supervised-transfer tags. Invite and conference cleanup
 * clears the conference flags on both legs only when at most two conference participants remain.
 */
using System;
using System.Linq;
using MassTransit;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Server.Messaging;
using jaltaRen.Server.Messaging.Diagnostics;
using Elderix.PlatformGateway;
using Elderix.PlatformGateway.Freeswitch;
using Elderix.PlatformGateway.Messaging;
using Elderix.Routing.Common.Providers;
using Elderix.Routing.Common.WorkflowExtensions;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Common.Telephony;
using Task = System.Threading.Tasks.Task;

namespace Elderix.Routing.Common.MediaProviders
{
    /// <summary>
    /// This is a common class for voice media related classes.
    /// </summary>
    public abstract partial class VoiceMediaProvider : BaseMediaProvider, Consumes<AgentHoldWorkItemResponse>.All, Consumes<AgentRemoveHoldResponseWorkItem>.All, Consumes<AgentGreetingConfiguration>.All, Consumes<CloseConversationRequest>.Context
   {
       /// <summary>
       /// Only a session ended with RequestTerminated counts, and only when its silent-monitor
       /// header ends with the releasing device; for example, a header ending in "1001" with
       /// ReleasingDevice "1001" gives true.
       /// </summary>
       private bool IsTerminatedByRequestHelpSession(IAudioVideoCallSession avCallSession)
       {
           // The && short-circuits, so the header indexer is read only after ContainsKey has
           // confirmed that the key is present.
           return avCallSession.Cause == EventCause.RequestTerminated 
                  && avCallSession.CustomHeaders.ContainsKey(SILENT_MONITOR_KEY)
                  && avCallSession.CustomHeaders[SILENT_MONITOR_KEY].EndsWith(avCallSession.ReleasingDevice);
       }
       
        
        /// <summary>
        /// Terminates the media workflow of the provided conversation and of its other party.
        /// </summary>
        /// <param name="session">Conversation whose media workflow is aborted</param>
        protected void TerminateMediaWorkflow(IAcdConversation session)
        {
            // The media workflow id is read from the conversation's media record and passed to the
            // abort; clearing it afterwards leaves the record without that id, so later reads of
            // cMediaWorkflowId no longer point at the aborted workflow.
            mWorkflowProvider.AbortWorkflow(session.VoiceConversationSession.CallId, session.MediaRecord.GetVariableData<Guid>(WorkflowProvider.cMediaWorkflowId), session.MediaRecord);
            session.MediaRecord.ClearVariableData(WorkflowProvider.cMediaWorkflowId);

            // The peer leg is found through OtherPartyCallId; when there is no peer conversation,
            // only this leg's workflow is aborted.
            IAcdConversation otherConversation = mConversationMgr.GetConversation(session.VoiceConversationSession.OtherPartyCallId);
            if (otherConversation != null)
            {
                mWorkflowProvider.AbortWorkflow(otherConversation.VoiceConversationSession.CallId, otherConversation.MediaRecord.GetVariableData<Guid>(WorkflowProvider.cMediaWorkflowId), otherConversation.MediaRecord);
                otherConversation.MediaRecord.ClearVariableData(WorkflowProvider.cMediaWorkflowId);
            }
        }

        /// <summary>
        /// Terminates the agent workflow of the provided conversation.
        /// </summary>
        /// <param name="session">Conversation whose agent workflow is aborted</param>
        private void TerminateAgentWorkflow(IAcdConversation session)
        {
            // The agent workflow id comes only from the call's custom headers; with no session, no
            // voice session or no header, the value stays empty and nothing is terminated.
            var AgentTaskId = "";
            if (session != null && session.VoiceConversationSession != null && session.VoiceConversationSession.CustomHeaders.ContainsKey(WorkflowProvider.cAgentWorkflowId))
            {
                AgentTaskId = session.VoiceConversationSession.CustomHeaders[WorkflowProvider.cAgentWorkflowId];
            }
            // A non-empty id can only have come from a non-null session, so session.MediaRecord is
            // safe to read inside this block.
            if (!string.IsNullOrEmpty(AgentTaskId))
            {
                Guid agentTaskId;
                Guid.TryParse(AgentTaskId, out agentTaskId);
                mWorkflowProvider.TerminateWorkFlow(agentTaskId, "Abort Agent Workflow", WorkflowTerminationType.Abort, session.MediaRecord);
            }
        }

       /// <summary>
       /// Clears the record of who started a conference invite and resets the conference call ids;
       /// when few enough participants remain, it also turns off the IsConference flag.
       /// </summary>
       public void ClearInviteInitiatorState(IAcdConversation confConv, bool inviteToQueueDeclined = false, bool skipIsConferenceFlag = false)
       {
           string conversationId = confConv.MediaRecord.GetVariableData<string>(InviteIntitator);
           // Callers clear both legs, but the initiator is stored on one leg only, so the
           // conference fields below are reset whether or not this leg holds one.
           if (!inviteToQueueDeclined && !string.IsNullOrEmpty(conversationId))
           {
               // The initiator variable is blanked only when the invite was not declined and a
               // value is stored on this leg.
               confConv.MediaRecord.UpdateAndForceSendRuntimeVariable<string>(InviteIntitator, InviteIntitator, string.Empty, false, true);
           }
           // PerformingInviteCallId and ConferencingCallId are reset to the empty-Guid string only
           // for a leg that is marked as in a conference.
           if (confConv.VoiceConversationSession.IsInConference)
           {
               ((FreeswitchAudioVideoCallSession)confConv.VoiceConversationSession).PerformingInviteCallId = Guid.Empty.ToString();
               ((FreeswitchAudioVideoCallSession)confConv.VoiceConversationSession).ConferencingCallId = Guid.Empty.ToString();

               try
               {
                   // The participant list is awaited synchronously through .Result. IsConference
                   // becomes false when at most two participants remain: two means the call is
                   // back to a plain two-party call, while three or more keeps the flag.
                   // skipIsConferenceFlag skips this check and the query entirely.
                   if(!skipIsConferenceFlag && ((FreeswitchAudioVideoCallSession)confConv.VoiceConversationSession).GetConferenceParticipantInfos().Result.Count <= 2)
                       confConv.MediaRecord.UpdateAndForceSendRuntimeVariable<bool>("IsConference", "IsConference",
                           false, false, true);
               }
               catch (Exception ex)
               {
                   // A failure in the participant query or in the update is logged and not
                   // rethrown, so the call ids reset above stay in place.
                   Logger.Log(ex);
               }
           }

       }

        /// <summary>
        /// Handles a cancelled or rejected invite once at most two conference participants remain.
        /// It publishes WorkItemCancelInvite and then resets the conference fields on this leg and
        /// on its peer.
        /// </summary>
        public void ProcessOnInviteCancelledOrRejected(IAcdConversation conv)
        {
            // Any exception, including one from the blocking participant query, is logged and
            // swallowed, so callers never see a failure here.
            try
            {
                if (conv != null && conv.VoiceConversationSession != null 
                                 && ((FreeswitchAudioVideoCallSession)conv.VoiceConversationSession).GetConferenceParticipantInfos().Result.Count <= 2)
                {
                    // The cancel message carries this conversation's id and the current local time
                    // with its offset.
                    mServiceBus.Publish(new WorkItemCancelInvite(conv.ConversationId, DateTimeOffset.Now));
                    conv.MediaRecord.UpdateAndForceSendRuntimeVariable<bool>("IsConference", "IsConference", false, false, true);
                    
                    ((FreeswitchAudioVideoCallSession)conv.VoiceConversationSession).IsInConference = false;
                    ((FreeswitchAudioVideoCallSession)conv.VoiceConversationSession).ConferenceId = string.Empty;
                    ((FreeswitchAudioVideoCallSession)conv.VoiceConversationSession).ConfMemberId = string.Empty;
                    ((FreeswitchAudioVideoCallSession)conv.VoiceConversationSession).AgentDeclinedconversation = false;
                    // The peer is looked up by OtherPartyCallId and reset the same way, but only
                    // when it exists and has a voice session.
                    var convOtheParty = mConversationMgr.GetConversation(conv.VoiceConversationSession.OtherPartyCallId);
                    if (convOtheParty != null && convOtheParty.VoiceConversationSession != null)
                    {
                        convOtheParty.MediaRecord.UpdateAndForceSendRuntimeVariable<bool>("IsConference", "IsConference",
                            false, false, true);
                        ((FreeswitchAudioVideoCallSession)convOtheParty.VoiceConversationSession).IsInConference = false;
                        ((FreeswitchAudioVideoCallSession)convOtheParty.VoiceConversationSession).ConferenceId = string.Empty;
                        ((FreeswitchAudioVideoCallSession)convOtheParty.VoiceConversationSession).ConfMemberId = string.Empty;
                        ((FreeswitchAudioVideoCallSession)convOtheParty.VoiceConversationSession).AgentDeclinedconversation = false;
                    }

                    // The null-conditional operators print "n/a" for a missing peer so the log
                    // line never throws.
                    Logger.Log(Level.Debug, $"ProcessOnInviteCancelledOrRejected - Conversation [{conv.ConversationId}] - OtherConversation [{convOtheParty?.ConversationId ?? "n/a"}] Conversation State: [{conv.State.ToString()}] - OtherPartyConv State: [{convOtheParty?.State.ToString() ?? "n/a"}] - Publishing WorkItemCancelInvite...");
                }
            }
            catch (Exception e)
            {
                Logger.Log(e);
            }
        }

        /// <summary>
        /// A call counts as queued only when all of these hold: its cause is QueuedOnAgent, it has
        /// never been answered (AnsweredTime is still DateTime.MinValue), its state is Ringing or
        /// Queued, and it has a queue id. A Ringing call with an empty QueueId returns false.
        /// </summary>
        protected bool IsCallQueued(IAcdConversation conversation)
        {
            if (conversation.VoiceConversationSession != null && conversation.VoiceConversationSession.Cause == EventCause.QueuedOnAgent && conversation.VoiceConversationSession.AnsweredTime == DateTime.MinValue)
            {
                if (conversation.State == AcdConversationState.Ringing || conversation.State == AcdConversationState.Queued)
                {
                    return conversation.QueueId != Guid.Empty;
                }
            }
            return false;
        }

        /// <summary>
        /// Resets the transferring state of the record's conversation and of the related legs: the
        /// listed transferring parties, the initial call and the peer. Where a transfer was in
        /// progress, it also clears the Freeswitch transfer properties and stops audio playback.
        /// </summary>
        public void ClearTransferringState(IMediaRecord mediaRecord, IAcdConversation terminatingConversation = null)
        {
            var conversation = mConversationMgr.GetConversation(mediaRecord);

            // When the terminating leg is still queued on an agent with a queue id, the method
            // returns without touching any transfer state or tags.
            if (terminatingConversation != null && terminatingConversation.QueueId != Guid.Empty && terminatingConversation.VoiceConversationSession.Cause == EventCause.QueuedOnAgent)
            {
                return;
            }

            // The previous state is read before the reset on the next line, because the branch
            // further down depends on whether a transfer was in progress.
            var transferringState = mediaRecord.GetVariableData<TransferringState>("TransferringState");
            mediaRecord.UpdateAndForceSendRuntimeVariable<TransferringState>(TransferringStateTag, TransferringStateTag, TransferringState.Unknown);
            // The tag holds "customerLeg,newConnectingId" as written by SetTransferringParties. It
            // is only processed when the terminating conversation is the customer leg recorded on
            // this conversation.
            var transferringParties = GetTagValue(mediaRecord, "TransferringParties");
            if (!string.IsNullOrEmpty(transferringParties) && terminatingConversation != null && conversation != null && conversation.VoiceConversationSession != null && conversation.VoiceConversationSession.Tags.ContainsKey(FSUtils.SupervisedTransferCustomerLeg) && conversation.VoiceConversationSession.Tags[FSUtils.SupervisedTransferCustomerLeg] == terminatingConversation.ConversationId)
            {
                RemoveTag(conversation.MediaRecord, FSUtils.SupervisedTransferCustomerLeg);
                Logger.Log(this, Level.Debug, "Clearing the transferringCustomerLeg tag because the customer leg had been terminated [{0}]", terminatingConversation.ConversationId);
                // For example, with "A,B" and A terminating, only B has its state reset and its
                // customer-leg and agent-leg tags removed. Ids that match no conversation are
                // skipped.
                var transferringPartiesList = transferringParties.Split(',').ToList();
                foreach (string conversationId in transferringPartiesList)
                {
                    if (conversationId != terminatingConversation.ConversationId)
                    {
                        var partyConversation = mConversationMgr.GetConversation(conversationId);
                        if (partyConversation != null)
                        {
                            partyConversation.MediaRecord.UpdateAndForceSendRuntimeVariable<TransferringState>(TransferringStateTag, TransferringStateTag, TransferringState.Unknown);
                            RemoveTag(partyConversation.MediaRecord, FSUtils.SupervisedTransferCustomerLeg);
                            RemoveTag(partyConversation.MediaRecord, FSUtils.SupervisedTransferAgentLeg);
                        }
                    }
                }
            }
            // The parties tag is removed even when the branch above did not run, so a stale list
            // is never reused.
            RemoveTag(mediaRecord, "TransferringParties");

            if (conversation != null && conversation.VoiceConversationSession != null)
            {
                // The initial call id header leads back to the original conversation, whose
                // supervised-transfer tags are dropped and whose transferring state is reset.
                if (conversation.VoiceConversationSession.CustomHeaders.ContainsKey(FSUtils.VariableInitialCallId))
                {
                    var initialConversation = mConversationMgr.GetConversation(conversation.VoiceConversationSession.CustomHeaders[FSUtils.VariableInitialCallId]);
                    if (initialConversation != null)
                    {
                        RemoveTag(initialConversation.MediaRecord, FSUtils.SupervisedTransferAgentLeg);
                        RemoveTag(initialConversation.MediaRecord, FSUtils.SupervisedTransferCustomerLeg);
                        // In scenario of transfering the call to agent, we need to add the ActiveCallLeg tag once the other party releases the transfer destination call.
                        // In this scenario, the other party which is released will be the call path towards the agent or transfer device.
                        AddTag(initialConversation.MediaRecord, ActiveCallLeg, initialConversation.VoiceConversationSession.OtherPartyCallId);
                        initialConversation.MediaRecord.UpdateAndForceSendRuntimeVariable<TransferringState>(TransferringStateTag, TransferringStateTag, TransferringState.Unknown);
                    }
                }
                var otherConversation = mConversationMgr.GetConversation(conversation.VoiceConversationSession.OtherPartyCallId);
                if (otherConversation != null)
                {
                    // The peer is touched only when its transferring state is not already Unknown,
                    // so a peer that is not transferring keeps its playback.
                    if (otherConversation.MediaRecord.GetVariableData<TransferringState>("TransferringState") != TransferringState.Unknown)
                    {
                        otherConversation.MediaRecord.UpdateAndForceSendRuntimeVariable<TransferringState>(TransferringStateTag, TransferringStateTag, TransferringState.Unknown);
                        FreeswitchAudioVideoCallSession otherFSSession = (otherConversation.VoiceConversationSession as FreeswitchAudioVideoCallSession);
                        if (otherFSSession != null)
                        {
                            otherFSSession.ClearTransferringProperties();
                            // Playback is not stopped while the leg is NetworkReached or
                            // PendingAgentRelease; in every other call state it is stopped.
                            if (otherFSSession.CallState != DeviceState.NetworkReached &&
                                otherFSSession.CallState != DeviceState.PendingAgentRelease)
                            {
                                Logger.Log(this, Level.Debug,
                                    "Invoke StopAllAudioPlaybacks() for otherParty, call id [{0}], call state [{1}]",
                                    otherFSSession.CallId, otherFSSession.CallState);
                                otherFSSession.StopAllAudioPlaybacks();
                            }
                        }
                    }
                }
                // This uses the value captured before the reset, because the record's own variable
                // is already Unknown at this point.
                if (transferringState != TransferringState.Unknown)
                {
                    FreeswitchAudioVideoCallSession convFSSession = (conversation.VoiceConversationSession as FreeswitchAudioVideoCallSession);
                    if (convFSSession != null)
                    {
                        convFSSession.ClearTransferringProperties();
                        var convOtherPartyCallId = convFSSession.OtherPartyCallId;
                        if (convOtherPartyCallId != null)
                        {
                            var convOtherParty = mConversationMgr.GetConversation(convOtherPartyCallId);
                            // The peer's transfer properties are cleared only when it has a voice
                            // session; the as-cast assumes a Freeswitch session.
                            if (convOtherParty?.VoiceConversationSession != null)
                            {
                                (convOtherParty.VoiceConversationSession as FreeswitchAudioVideoCallSession).ClearTransferringProperties();
                            }
                        }
                        if (convFSSession.CallState != DeviceState.NetworkReached && convFSSession.CallState != DeviceState.PendingAgentRelease)
                        {
                            Logger.Log(this, Level.Debug, "Invoke StopAllAudioPlaybacks() for conv, call id [{0}], call state [{1}]", convFSSession.CallId, convFSSession.CallState);
                            convFSSession.StopAllAudioPlaybacks();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs only for a leg tagged with a supervised-transfer customer leg. It finds the agent
        /// leg that performs the transfer, records the transferring parties on it, and sets this
        /// leg's transferring state. When no agent leg is found, it copies the caller display from
        /// the transferring conversation instead.
        /// </summary>
        protected void SetTransferringParties(IAcdConversation session, IAudioVideoCallSession call, DeviceState currentState, bool forceUpdateClientDetails = true)
        {
            if (session != null && session.VoiceConversationSession != null && session.VoiceConversationSession.Tags.ContainsKey(FSUtils.SupervisedTransferCustomerLeg))
            {
                // The transferring agent is taken to be this leg's peer.
                IAcdConversation agentPerformingTransfer = mConversationMgr.GetConversation(session.VoiceConversationSession.OtherPartyCallId);

                if (agentPerformingTransfer != null &&
                    session.VoiceConversationSession.Tags.ContainsKey(FSUtils.SupervisedTransferAgentLeg))
                {
                    var agentLeg = session.VoiceConversationSession.Tags[FSUtils.SupervisedTransferAgentLeg];
                    // When the tagged agent call leg no longer exists, the agent is treated as
                    // absent, so control falls through to the else-if branch below.
                    if (!session.VoiceConversationSession.CallLegExists(agentLeg))
                    {
                        Logger.Log(this, Level.Debug, "Setting the agentPerformingTransfer to null as the agent callid [{0}] does not exist", agentLeg);
                        agentPerformingTransfer = null;
                    }
                }
                // Set this transferring according to the new implementation, no need to maintain the call in parked state.
                call.SetHangupAndParkAfterBridge(false);

                // For an external transfer to an endpoint, a peer that is not a configured agent
                // at the record's site (looked up by FromUri and SiteId) is replaced by its linked
                // conversation. The agent then takes ActionPerformerOfSupervisedTransfer from its
                // linked call.
                if (agentPerformingTransfer != null && agentPerformingTransfer.VoiceConversationSession.Tags.ContainsKey(FSUtils.LinkedCallIdUsedForExternalTransferToEndpoint))
                {
                    if (mConfigProvider.GetAgentBySipAddress(agentPerformingTransfer.VoiceConversationSession.FromUri, agentPerformingTransfer.MediaRecord.GetVariableData<Guid>("<<SiteId>>")) == null)
                        agentPerformingTransfer = mConversationMgr.GetConversation(agentPerformingTransfer.VoiceConversationSession.Tags[FSUtils.LinkedCallIdUsedForExternalTransferToEndpoint]);

                    var linkedCall = agentPerformingTransfer != null && agentPerformingTransfer.VoiceConversationSession != null && agentPerformingTransfer.VoiceConversationSession.Tags.ContainsKey(FSUtils.LinkedCallIdUsedForExternalTransferToEndpoint)
                        ? mConversationMgr.GetConversation(agentPerformingTransfer.VoiceConversationSession.Tags[FSUtils.LinkedCallIdUsedForExternalTransferToEndpoint])
                        : null;
                    if (linkedCall != null)
                        agentPerformingTransfer.VoiceConversationSession.ActionPerformerOfSupervisedTransfer =
                            linkedCall.VoiceConversationSession.ActionPerformerOfSupervisedTransfer;
                }

                if (agentPerformingTransfer != null)
                {
                    var makeCall = true;
                    if (agentPerformingTransfer.VoiceConversationSession.Tags.ContainsKey(FSUtils.SupervisedTransferCustomerLeg))
                    {
                        // The new connecting id defaults to this call's id; a
                        // ConsultingAgentCallId tag on the agent leg takes its place.
                        var newConnectingCustomerId = call.CallId;
                        if (agentPerformingTransfer.VoiceConversationSession.Tags.ContainsKey(FSUtils.ConsultingAgentCallId))
                        {
                            newConnectingCustomerId = agentPerformingTransfer.VoiceConversationSession.Tags[FSUtils.ConsultingAgentCallId];
                            Logger.Log(Level.Debug, "SetTransferParties Found ConsultingAgentCallId - TransferringCallId [{0}] CustomerLeg [{1}] NewConnectingCallId [{2}] OldCallId [{3}] ", agentPerformingTransfer.ConversationId, agentPerformingTransfer.VoiceConversationSession.Tags[FSUtils.SupervisedTransferCustomerLeg], newConnectingCustomerId, call.CallId);
                        }
                        Logger.Log(Level.Debug, "SetTransferParties TransferringCallId [{0}] CustomerLeg [{1}] NewConnectingCallId [{2}] OldCallId [{3}] ", agentPerformingTransfer.ConversationId, agentPerformingTransfer.VoiceConversationSession.Tags[FSUtils.SupervisedTransferCustomerLeg], newConnectingCustomerId, call.CallId);
                        // makeCall becomes false only when the agent's recorded customer leg no
                        // longer exists. When that tag is missing, an error is logged and makeCall
                        // stays true.
                        makeCall = agentPerformingTransfer.VoiceConversationSession.CallLegExists(agentPerformingTransfer.VoiceConversationSession.Tags[FSUtils.SupervisedTransferCustomerLeg]);
                        // The stored value is "customerLeg,newConnectingId", for example "C1,C2".
                        // ClearTransferringState splits it on the comma to find the parties to
                        // reset.
                        AddTag(agentPerformingTransfer.MediaRecord, "TransferringParties", agentPerformingTransfer.VoiceConversationSession.Tags[FSUtils.SupervisedTransferCustomerLeg] + "," + newConnectingCustomerId);
                    }
                    else{
                        Logger.Log(this, Level.Error, "Could not find SupervisedTransferCustomerLeg for transferrring partties on callid [{0}]", agentPerformingTransfer.VoiceConversationSession.CallId);
                    }

                    if (makeCall)
                    {
                        // Priate is set when the leg is DestNetReceived or NetworkReached, and
                        // Declined is set for any other state. forceUpdateClientDetails is passed
                        // through to the update.
                        session.MediaRecord.UpdateAndForceSendRuntimeVariable<TransferringState>(TransferringStateTag, TransferringStateTag, currentState == DeviceState.DestNetReceived || currentState == DeviceState.NetworkReached ? TransferringState.Priate : TransferringState.Declined, false, forceUpdateClientDetails);
                        // For a blind transfer by this leg's own peer that has reached
                        // NetworkReached, DTMF is listened for on the customer leg named in the
                        // tag.
                        if (agentPerformingTransfer.VoiceConversationSession.AgentBlindTransferredCall && agentPerformingTransfer.ConversationId == session.VoiceConversationSession.OtherPartyCallId && currentState == DeviceState.NetworkReached && session.VoiceConversationSession.Tags.ContainsKey(FSUtils.SupervisedTransferCustomerLeg))
                        {
                            session.MediaRecord.UpdateAndForceSendRuntimeVariable<string>("<<ListenToDtmfForCallID>>", "<<ListenToDtmfForCallID>>", session.VoiceConversationSession.Tags[FSUtils.SupervisedTransferCustomerLeg]);
                        }
                    }
                    call.SetHangupAndParkAfterBridge(false);
                }
                else if (call.Tags.ContainsKey(FSUtils.SupervisedTransferCustomerLeg))
                {
                    call.SetHangupAndParkAfterBridge(false);
                    // With no agent leg, the call's own customer-leg tag names the transferring
                    // conversation, whose caller number and name are shown on the call's phone
                    // display.
                    var transferringConversation = mConversationMgr.GetConversation(call.Tags[FSUtils.SupervisedTransferCustomerLeg]);
                    if (transferringConversation != null)
                    {
                        string callerNumber = (transferringConversation.VoiceConversationSession as FreeswitchAudioVideoCallSession).GetCallerNumber();
                        string callerName = (transferringConversation.VoiceConversationSession as FreeswitchAudioVideoCallSession).GetCallerName();
                        (call as FreeswitchAudioVideoCallSession).UpdatePhoneDisplay(callerName, callerNumber);
                    }
                }
            }
            
        }

        /// <summary>
        /// The base version does nothing and returns an already completed task.
        /// </summary>
        protected virtual async Task ConsulationBridgeCorrectParty(IAudioVideoCallSession calledParty, bool force = false, bool hangupAfterbridge = false, bool reverseBridgeOrder = false)
        {
            await Task.FromResult(0);
        }

        /// <summary>
        /// The base version does nothing and returns an already completed task.
        /// </summary>
        protected virtual async Task CompleteTransfer(IAcdConversation session)
        {
            await Task.FromResult(0);
        }


        /// <summary>
        /// Restores the conversation state saved in the PreviousConversationState tag. The tag is
        /// removed even when its text is not a valid AcdConversationState, in which case the state
        /// is left unchanged.
        /// </summary>
        private void RemoveConversationStateTag(IAcdConversation session)
        {
            if (session.VoiceConversationSession.Tags.ContainsKey(PreviousConversationState)) {
                AcdConversationState previousState;
                if (Enum.TryParse<AcdConversationState>(session.VoiceConversationSession.Tags[PreviousConversationState], out previousState))
                {
                    session.State = previousState;
                }
                RemoveTag( session.MediaRecord, PreviousConversationState);
            }
        }
        /// <summary>
        /// For an active call that carries an initial call id header, removes every agent
        /// conversation of that call that is still Queued or Interflowed, with the reason
        /// ConversationNewAgentAllocated. This is skipped when the call is the performer of a
        /// supervised transfer, unless the ignore flag is set.
        /// </summary>
        private void ClearLinkedQueuedCalls(IAudioVideoCallSession call, Guid agentId, bool ignoreActionPerformerOfSupervisorTransfer = false)
        {
            if (call.CallState == DeviceState.ACTIVE && call.CustomHeaders != null && call.CustomHeaders.ContainsKey(FSUtils.VariableInitialCallId) && 
                (!call.ActionPerformerOfSupervisedTransfer || ignoreActionPerformerOfSupervisorTransfer))
            {
                foreach (IAcdConversation convAgent in mConversationMgr.GetAllAgentConversations(call.CallId).Where(a => a.State == AcdConversationState.Queued || a.State == AcdConversationState.Interflowed))
                {
                    Log(Level.Debug, convAgent, "Removing Item for AgentId {0} Queued CallID {1}", agentId, convAgent.VoiceConversationSession.CallId);
                    mConversationRouter.RemoveConversation(convAgent.VoiceConversationSession.CallId, agentId, WorkItemCompletedReason.ConversationNewAgentAllocated, mNodeType);
                }
            }
        }
        
        /// <summary>
        /// A null or empty device returns false without a lookup; otherwise the device counts as an
        /// agent when the site's configuration has an agent with that SIP address.
        /// </summary>
        protected bool IsReleasingDeviceAgent(string releasingDeviceDn, Guid siteId)
        {
            if (string.IsNullOrEmpty(releasingDeviceDn))
                return false;
            
            var agent = mConfigProvider.GetAgentBySipAddress(releasingDeviceDn, siteId);
            return agent != null;
        }
        
        /// <summary>
        /// Retrieves the session object from the provided media record
        /// </summary>
        protected IAcdConversation GetCallSession(IMediaRecord mediaRecord)
        {
            // The conversation id is read from the record's "<<CallID>>" variable; a missing or
            // empty id makes the call-id overload return null.
            var conversationId = mediaRecord.GetVariableData<string>("<<CallID>>");
            return GetCallSession(conversationId);
        }

        /// <summary>
        /// The session of the party that the record's call is connected to (null when there is none).
        /// </summary>
        protected IAudioVideoCallSession GetRelatedCallSession(IMediaRecord mediaRecord)
        {
            // Each step returns null when the record's conversation, its voice session or the peer
            // conversation is missing.
            var session = GetCallSession(mediaRecord)?.VoiceConversationSession;
            return session == null ? null : GetCallSession(session.OtherPartyCallId)?.VoiceConversationSession;
        }

        protected IAcdConversation GetCallSession(string callId)
        {
            // Null or empty ids return null without asking the conversation manager.
            if (!string.IsNullOrEmpty(callId))
            {
                return mConversationMgr.GetConversation(callId);
            }
            return null;
        }
        
        /// <summary>
        /// The base version supplies no ringtone path and returns null.
        /// </summary>
        public virtual string GetRingtonePath(IMediaRecord mediaRecord)
        {
            return null;
        }
        
        protected void ReportDataToEnterprise(bool resetSessionCount = false, bool resetEngineCount = false)
        {
        }
    }
}
