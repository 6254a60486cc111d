/*
 * Reacts to call state events from the voice platform: it keeps conversation bookkeeping current,
 * completes work items and terminates workflows. Each event's sender leg is resolved to an ACD
 * conversation through the conversation manager by call id. Most decisions read and write shared
 * session state: tags, custom headers, transfer flags and media record variables. A ringing leg
 * gets on-hold audio and may be auto-answered. A hung-up leg runs a chain of transfer, conference
 * and queue cleanups, any of which may return early, before the workflow is optionally terminated.
 * An established connection bridges pending transfers and clears transfer markers on both legs.
 * Results leave as service bus messages and calls back into the sessions, and each asynchronous
 * step is blocked on with Wait before the handler continues.
 */
using System;
using System.Linq;
using Elderix.PlatformGateway;
using Elderix.PlatformGateway.Messaging;
using Elderix.PlatformGateway.Freeswitch;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Lookup;
using jaltaRen.Server.Messaging;
using Elderix.Routing.Common.Providers;
using Elderix.Routing.Workflow.Common.Telephony;
using Elderix.Routing.Common.WorkflowExtensions;
using jaltaRen.Framework.ContactCenterManagement;

namespace Elderix.Routing.Common.MediaProviders
{
    /// <summary>
    /// Voice Media Provider Class
    /// </summary>
    public abstract partial class VoiceMediaProvider
    {
        #region Event Handlers

        /// <summary>
        /// Entry point for one call state event. Only the RINGING, HANGUP and Connected states are
        /// acted on, and any other state passes through the switch without effect. The sender call
        /// session is the leg the event concerns. Its CallId is the key used to find the matching
        /// conversation in mConversationMgr. Because each branch can return part-way, a failure or
        /// early exit leaves any messages already published and any state already changed in place.
        /// </summary>
        protected virtual void CallStateChanged(ICallStateChangedEventArgs args)
        {
            // Every exception from the branches below is caught and logged here, including those
            // surfaced by the .Wait() calls on asynchronous helpers. Nothing is rethrown to the
            // event source, so one bad event cannot stop later events from being delivered.
            try
            {
                // Dispatches on the new device state of the sender leg. The HANGUP branch is by
                // far the largest and has several early returns that skip workflow termination.
                switch (args.CurrentState)
                {
                    case DeviceState.RINGING:
                         // if this is a self call
                        var ringingCallSession = args.Sender;
                        // With no sender there is no call id to look up, so the ringing event is
                        // ignored.
                        if(ringingCallSession!=null)
                        {
                            // The conversation is looked up by the ringing leg's call id and
                            // handed to both helpers below. The self-calling path also reads the
                            // agent id from it.
                            var convo = mConversationMgr.GetConversation(ringingCallSession.CallId, false);
                            // On-hold audio for the ringing party is set up before the
                            // transferring parties are recorded. SetTransferringParties receives
                            // the RINGING state so it can tell this event apart from the Connected
                            // event, which calls it again later.
                            PlayRingingPartyOnHold(convo);
                            SetTransferringParties(convo, ringingCallSession, args.CurrentState);
                            // A self-calling leg is answered on the agent's behalf. An
                            // AgentAcceptRequest is built for the same call id, stamped with the
                            // current time and flagged IsAutoAnswer. It carries the conversation's
                            // agent id, this provider's node type and empty media-specific info.
                            if (ringingCallSession.IsSelfCalling)
                            {
                                AgentAcceptRequest agentResponse = new AgentAcceptRequest(ringingCallSession.CallId, DateTimeOffset.Now)
                                {
                                    AgentID = convo.AgentId,
                                    MediaSpecificInfo = string.Empty,
                                    NodeType = mNodeType,
                                    IsAutoAnswer = true
                                };
                                // Publishing the accept request is the only action taken for a
                                // self call; the handler does not wait for any reply.
                                mServiceBus.Publish(agentResponse);

                            }
                        }
                       
                        break;
                    // The platform has indicated the call has been terminated so mark the conversation state
                    case DeviceState.HANGUP:
                        {
                            // The HANGUP branch works on the conversation found for the sender
                            // leg. If none is found, or it has no voice session, only the failure
                            // message at the end of this block is logged.
                            var call = args.Sender;
                            if (call != null) {

                                // The session found here drives the rest of the hangup handling.
                                // Its VoiceConversationSession holds the cause, releasing device,
                                // transfer flags, tags and custom headers read below.
                                var session = mConversationMgr.GetConversation(call.CallId, false);
                                if (session != null && session.VoiceConversationSession != null)
                                {
                                    Logger.Log(Level.DEBUG, "[DeviceState.HANGUP] - CallID: [{0}] with HangUp CAUSE: [{1}] - Session State: [{2}]",
                                        call.CallId, call.Cause.ToString(), session.State);

                                    // First early exit: a leg that was still ringing or queued
                                    // when it hung up with cause numberUnallocated. If its
                                    // ToOriginatingUri matches a configured SIP queue's Dialable
                                    // value, the handler returns without publishing a work item
                                    // completion or doing any other cleanup. If no queue matches,
                                    // handling continues as usual.
                                    if (session.State == AcdConversationState.Ringing || session.State == AcdConversationState.Queued)
                                    {
                                        // CCMS-1635 Suppressing the Unable To Deliver Track here.
                                        if (session.VoiceConversationSession.Cause == EventCause.numberUnallocated)
                                        {
                                            // The entity cache is filtered down to SIPQueue
                                            // devices whose Dialable value equals the session's
                                            // ToOriginatingUri. Count() then enumerates the
                                            // result, and a null result is treated the same as an
                                            // empty one.
                                            var queues = this.mEntityCache.GetDevices<QueueBase>(q => q is SIPQueue && ((SIPQueue)q).Dialable == session.VoiceConversationSession.ToOriginatingUri);
                                            if (queues != null && queues.Count() > 0)
                                            {
                                                Logger.Log(Level.INFO, "[DeviceState.HANGUP] - NOT Publishing WorkItemCompleted - SessionID: [{0}] - Hangup Cause: [{1}] - Destination: [{2}] - AgentID: [{3}] Most likely Out Of Service.",
                                                                           session.VoiceConversationSession.CallId, call.Cause.ToString(),
                                                                           session.VoiceConversationSession.ToOriginatingUri,
                                                                           session.VoiceConversationSession.ReleasingDevice);
                                                // Returning here also skips TerminateAgentWorkflow
                                                // and every other cleanup step below.
                                                return;
                                            }
                                        }
                                    }

                                    // Second early exit: a hangup with cause
                                    // InitialCalleeAnsweredOtherCall is ignored entirely, and the
                                    // conversation keeps its current state.
                                    if (session.VoiceConversationSession.Cause == EventCause.InitialCalleeAnsweredOtherCall)
                                    {
                                        return;
                                    }

                                    // The completion reason starts as Serviced and is changed to
                                    // Abandoned only by the test below. Several later steps read
                                    // it: the agent completion in the parked/transfer path, the
                                    // choice of action performer, and the ACD-state branch, which
                                    // keeps Abandoned rather than replacing it.
                                    var workflowCompletedReason = WorkItemCompletedReason.Serviced;
                                    if (!string.IsNullOrEmpty(session.VoiceConversationSession.ReleasingDevice))
                                    {
                                        // The reason becomes Abandoned only when all four
                                        // conditions hold. There must be a releasing device, the
                                        // cause must be normalClearing, the releasing device must
                                        // equal the session's FromUri, and a blind transfer must
                                        // be in progress. For example, a leg with FromUri equal to
                                        // ReleasingDevice, cause normalClearing and
                                        // BlindTransferInProgress AGENT yields Abandoned. The same
                                        // leg with BlindTransferInProgress NONE stays Serviced.
                                        if (session.VoiceConversationSession.Cause == EventCause.normalClearing &&
                                            session.VoiceConversationSession.ReleasingDevice ==
                                            session.VoiceConversationSession.FromUri &&
                                            session.VoiceConversationSession.BlindTransferInProgress !=
                                            BlindTransferState.NONE)
                                        {
                                            // #CCMS-24308
                                            workflowCompletedReason = WorkItemCompletedReason.Abandoned;
                                            Logger.Log(this, Level.DEBUG,
                                                "[DeviceState.HANGUP] - Customer hung up while the call was being transferred setting reason to Abandoned: ReleasingDevice [{0}]",
                                                session.VoiceConversationSession.ReleasingDevice);
                                        }
                                    }


                                    // #CCMS-25158. If hangupEvent has cause 141 and the releasing device is not on the call anymore dont terminate the media workflow for the conversation
                                    if ((int)session.VoiceConversationSession.Cause == 141)
                                    {
                                        Logger.Log(this, Level.DEBUG, "[DeviceState.HANGUP] - Hangup due to attended transfer for callId [{0}] ReleasingDevice [{1}] OtherParatyCallId [{2}]", session.VoiceConversationSession.CallId, session.VoiceConversationSession.ReleasingDevice, session.VoiceConversationSession.OtherPartyCallId);
                                        // If the releasing device is not an agent at the session's
                                        // site, the conversation is kept rather than completed.
                                        // The record is tagged BlindTransferToIVR, the session is
                                        // relinked to the customer leg when one is found, and the
                                        // handler returns before any completion or workflow
                                        // termination.
                                        if (!IsReleasingDeviceAgent(session.VoiceConversationSession.ReleasingDevice, GetSite(session.MediaRecord)))
                                        {                                            
                                            Logger.Log(this, Level.DEBUG, "[DeviceState.HANGUP] - Hangup due to attended transfer ReleasingDevice [{0}] is not an agent do not remove conversation", session.VoiceConversationSession.CallId, session.VoiceConversationSession.ReleasingDevice);                                           
                                            // #CCMS-24801 The caller will be sent to phone and not RNA even though the agent RNA, so tag the session with BlindTransferToIVR.
                                            AddTag(session.MediaRecord, BlindTransferToIVR, "true", true);
                                            // The customer leg is found from the releasing
                                            // device's URI within this conversation. It may be
                                            // null, in which case OtherPartyCallId is left
                                            // unchanged.
                                            var customerLeg = mConversationMgr.GetCustomerLegBasedOnFromUri(session.VoiceConversationSession.ReleasingDevice, session.ConversationId);
                                            if (customerLeg!=null)
                                            {
                                                Logger.Log(this, Level.DEBUG, "[DeviceState.HANGUP] - Hangup customerLeg [{0}]", customerLeg.ConversationId);
                                                // OtherPartyCallId is repointed at the customer
                                                // leg's conversation id. Later events for this
                                                // session then treat that leg as the other party.
                                                session.VoiceConversationSession.OtherPartyCallId = customerLeg.ConversationId;
                                            }
                                            return;
                                        }

                                        // When the releasing device is an agent, the work item is
                                        // completed for that device with the reason computed
                                        // above. Execution then continues into the general hangup
                                        // handling below instead of returning.
                                        PublishWorkItemCompleted(session, session.VoiceConversationSession.ReleasingDevice, workflowCompletedReason);
                                    }                                    

                                    // #CCMS-28283
                                    this.TerminateAgentWorkflow(session);
                                    
                                    // The agent leg is looked up through the session's
                                    // AgentLegCallId and may be null. It is only used for the
                                    // conference cleanup that follows.
                                    var agentLegSession = this.mConversationMgr.GetConversation(session.VoiceConversationSession.AgentLegCallId, false);

                                    // The transferring state is read from the media record
                                    // variable "TransferringState". Below, any value other than
                                    // Unknown is treated as a transfer in progress, both for
                                    // hanging up the other leg and for completing a supervised
                                    // transfer.
                                    var transferringState = session.MediaRecord.GetVariableData<TransferringState>("TransferringState");

                                    // If the request to invite a resource to a call has been declined or canceled
                                    // Check to see what leg of the call has been dropped
                                    if (agentLegSession != null && agentLegSession.VoiceConversationSession.IsInConference)
                                    {
                                        // This flag only controls whether
                                        // ClearInviteInitiatorState also clears the invitee
                                        // states. The abort and the initiator clearing below
                                        // happen either way.
                                        bool shouldClearConferenceInviteeStates = false;

                                        // For an originator-cancelled hangup, invitee states are
                                        // cleared when either the agent leg itself is a
                                        // TrapConference device, or the agent leg is not one but
                                        // its other party's customer session is. In every other
                                        // case the flag stays false.
                                        if (session.VoiceConversationSession.Cause == EventCause.callOriginatorCancelled)
                                        {
                                            if(((FreeswitchAudioVideoCallSession)agentLegSession.VoiceConversationSession).ConferencingDeviceType != DeviceTypes.TrapConference)
                                            {
                                                var customerSession = mConversationMgr.GetConversation(agentLegSession.VoiceConversationSession.OtherPartyCallId, false);
                                                if(customerSession != null && ((FreeswitchAudioVideoCallSession)customerSession.VoiceConversationSession).ConferencingDeviceType == DeviceTypes.TrapConference)
                                                {
                                                    shouldClearConferenceInviteeStates = true;
                                                }
                                            }
                                            else
                                            {
                                                shouldClearConferenceInviteeStates = true;
                                            }

                                            if(shouldClearConferenceInviteeStates)
                                            {
                                                Logger.Log(Level.DEBUG, "Invite to Queue DECLINED by agent - Invitee CallSession: [{0}] - Conf Conversation: [{1}]",
                                                           session.ConversationId, agentLegSession.ConversationId);
                                            }

                                        }
                                        else if (session.VoiceConversationSession.Cause == EventCause.INVITE_TIMED_OUT && ((FreeswitchAudioVideoCallSession)agentLegSession.VoiceConversationSession).ConferencingDeviceType == DeviceTypes.TrapConference)
                                        {
                                            shouldClearConferenceInviteeStates = true;
                                            Logger.Log(Level.DEBUG, "Invite to Queue NOT answered by agent - Invitee CallSession: [{0}] - Conf Conversation: [{1}]",
                                                                    session.ConversationId, agentLegSession.ConversationId);
                                        }

                                        // Whenever the agent leg is in a conference, conference
                                        // creation is aborted and the initiator state is cleared,
                                        // whatever the cause. The `as` cast yields null if the
                                        // agent leg's session is not a
                                        // FreeswitchAudioVideoCallSession.
                                        AbortConferenceCreation(agentLegSession.VoiceConversationSession as FreeswitchAudioVideoCallSession);
                                        ClearInviteInitiatorState(agentLegSession, shouldClearConferenceInviteeStates, false);
                                    }

                                    //Get correct termination cause for the hangup.
                                    var terminationCause = HangupCause.UnknownCause;

                                    // #CCMS-27159
                                    if (session != null && session.VoiceConversationSession.BlindTransferInProgress == BlindTransferState.AGENT)
                                    {
                                        // In this case only a log entry is written; the other leg
                                        // is dealt with by the parked/transfer handling that
                                        // follows.
                                        Logger.Log(this, Level.DEBUG, "[DeviceState.HANGUP] - Terminating other parties leg due to the party on hold hanging up  while a blind transfer is being performed: [{0}]", session.VoiceConversationSession.OtherPartyCallId);
                                    }

                                    // This collects the counterpart session that must forget this
                                    // call once handling is done. It is set by the
                                    // consultative-transfer path or the supervised-transfer agent
                                    // leg, and is used by RemoveOtherPartyConnected further down.
                                    IAudioVideoCallSession otherCallSession = null;

                                    if (session != null)
                                    {
                                        // Hanging up or keeping the other leg is only considered
                                        // for legs outside a conference. Conference legs go
                                        // straight to the supervised-transfer checks.
                                        if (!session.VoiceConversationSession.IsInConference)
                                        {
                                            // CCMS--14113 & 14095 #CCMS-22200 - Check if there is a need to hang up the other leg.
                                            if (session.VoiceConversationSession.IsParked == true || (session.VoiceConversationSession.Tags.ContainsKey(FSUtils.ConnectingFromDN) && transferringState != TransferringState.Unknown))
                                            {
                                                // This starts true and becomes false only when the
                                                // other leg is parked. Its only effect is to gate
                                                // the early return in the releasing-agent check
                                                // below.
                                                var shouldHangup = true;
                                                            
                                                // This path runs when an action performer is
                                                // recorded and someone other than that performer
                                                // released the call.
                                                if (session.VoiceConversationSession.ActionPerformerDN != null && session.VoiceConversationSession.ActionPerformerDN != session.VoiceConversationSession.ReleasingDevice)
                                                {
                                                    // It is skipped when this leg is the target of a
                                                    // supervised transfer. In that case the
                                                    // supervised-transfer completion further down is
                                                    // responsible.
                                                    if (session.VoiceConversationSession.ActionPerformerOfSupervisedTransfer == false)
                                                    {
                                                       //#CCMS-24310 #CCMS-30070 
                                                        var actionPerformer = session.VoiceConversationSession.ActionPerformerDN == "" ? session.VoiceConversationSession.ReleasingDevice : session.VoiceConversationSession.ActionPerformerDN;
                                                        if(workflowCompletedReason == WorkItemCompletedReason.Abandoned)
                                                        {
                                                            // #CCMS-38406 If we are queueing as abandoned the current AgentDN is the device that gets transferred to from another agent so its not the actual device to queue requeue from.
                                                            actionPerformer = GetTagValue(session.MediaRecord, FSUtils.ConnectingToDN);
                                                        }
                                                        // CCMS-19315
                                                        PublishWorkItemCompletedForAgent(session.VoiceConversationSession.CallId, actionPerformer, session.MediaRecord.GetVariableData<Guid>("<<SiteId>>"), workflowCompletedReason);

                                                        // The other party is looked up to decide between
                                                        // consultative-transfer cleanup and hanging up its
                                                        // leg.
                                                        var otherPartyCallSession = this.mConversationMgr.GetConversation(session.VoiceConversationSession.OtherPartyCallId, false);
                                                        if (otherPartyCallSession != null)
                                                        {
                                                            //#CCMS-37815 During consultative transfer if the other party hangs up we need to clear states for agents.
                                                            if (otherPartyCallSession.VoiceConversationSession.ActionPerformerOfSupervisedTransfer && otherPartyCallSession.VoiceConversationSession.OtherPartyCallId != session.VoiceConversationSession.OtherPartyCallId)
                                                            {
                                                                // Recorded so that RemoveOtherPartyConnected later
                                                                // unlinks this call from the consulting party.
                                                                otherCallSession = otherPartyCallSession.VoiceConversationSession;
                                                                Logger.Log(this, Level.DEBUG, "[DeviceState.HANGUP] - Party [{0}] hung up while a consulative transfer was being performed", session.VoiceConversationSession.CallId);
                                                                // Its a consultative transfer need to clear states etc
                                                                if (!string.IsNullOrEmpty(otherPartyCallSession.VoiceConversationSession.ActionPerformerDN))
                                                                {
                                                                    var member = otherPartyCallSession.VoiceConversationSession.ActionPerformerDN;
                                                                    Logger.Log(this, Level.DEBUG, "[DeviceState.HANGUP] - Party [{0}] hung up while a consulative transfer was being performed also clearing [{1}] - [{2}]", session.VoiceConversationSession.CallId, otherPartyCallSession.VoiceConversationSession.CallId, otherPartyCallSession.VoiceConversationSession.ActionPerformerDN);
                                                                    // Transferring state is cleared on three records in
                                                                    // turn: the consulting party's record, a parked
                                                                    // agent leg of its queue conversation, and the party
                                                                    // that started the transfer. Each of the last two is
                                                                    // skipped when it cannot be found.
                                                                    ClearTransferringState(otherPartyCallSession.MediaRecord, session);
                                                                    var queueConversation = mConversationMgr.GetConversation(otherPartyCallSession.MediaRecord, false);
                                                                    if (queueConversation != null)
                                                                    {
                                                                        // Among the queue conversation's agent
                                                                        // conversations, only parked ones are considered.
                                                                        // The first whose call state is ACTIVE or RINGING is
                                                                        // chosen, and the other states are ignored.
                                                                        var agentConversation = mConversationMgr.GetAllAgentConversations(queueConversation.ConversationId)
                                                                            .Where(c => c.VoiceConversationSession.IsParked).FirstOrDefault(c => c.VoiceConversationSession.CallState == DeviceState.ACTIVE || c.VoiceConversationSession.CallState == DeviceState.RINGING);
                                                                        if (agentConversation != null)
                                                                        {
                                                                            ClearTransferringState(agentConversation.MediaRecord, session);
                                                                        }
                                                                    }
                                                                    // CCMS-24883
                                                                    var tranferringPartySession = mConversationMgr.GetConversation(otherPartyCallSession.VoiceConversationSession.OtherPartyCallId, false);
                                                                    if (tranferringPartySession != null)
                                                                    {
                                                                        ClearTransferringState(tranferringPartySession.MediaRecord, session);
                                                                        // The party that started the transfer is marked to
                                                                        // hang up and park after its bridge completes.
                                                                        tranferringPartySession.VoiceConversationSession.SetHangupAndParkAfterBridge(true);
                                                                    }
                                                                    // A second agent completion is published on this
                                                                    // call id, this time for the consulting party's
                                                                    // action performer DN.
                                                                    PublishWorkItemCompletedForAgent(session.VoiceConversationSession.CallId, member, session.MediaRecord.GetVariableData<Guid>("<<SiteId>>"), workflowCompletedReason);
                                                                }
                                                            }
                                                            else
                                                            {
                                                                //#CCMS-43681. It was observed that in certain cases we call HangupCause API on a special device (related to feature codes) which is already deleted from FS channel map and this causes the agents to go to an inconsistent state (WorkFlow active but call does not exist).
                                                                // So we should check if the other party leg also exists in FS channel map, by querying using Freeswitch.Get() before we hang it up
                                                                if (DraleLioSipSettings.SpecialDeviceDNs.Contains(session.VoiceConversationSession.ReleasingDevice) && !session.VoiceConversationSession.CallLegExists(session.VoiceConversationSession.CallId))
                                                                {
                                                                    Logger.Log(this, Level.DEBUG, "[DeviceState.HANGUP] - Don't hangup on special DN's [{0}] other party [{1}] because special DN's FS channel [{2}] doens't existing  in FS channel map.",session.VoiceConversationSession.ReleasingDevice, session.VoiceConversationSession.OtherPartyCallId, session.VoiceConversationSession.CallId);
                                                                }
                                                                else
                                                                {
                                                                    // #CCMS-40391, #CCMS-41153 We can get the events in a different order
                                                                    var conv = mConversationMgr.GetConversation(session.VoiceConversationSession.OtherPartyCallId, false);
                                                                    if(conv != null && conv.VoiceConversationSession != null)
                                                                    {
                                                                        if (!conv.VoiceConversationSession.IsInConference)
                                                                        {
                                                                            // The other leg is hung up from this session using
                                                                            // its call id and the termination cause set above.
                                                                            session.VoiceConversationSession.Hangup(session.VoiceConversationSession.OtherPartyCallId, terminationCause);
                                                                        }
                                                                        else
                                                                        {
                                                                            Logger.Log(this, Level.DEBUG, "[DeviceState.HANGUP] - Ignoring hangup of the other session [{0}] since its in a conference", session.VoiceConversationSession.OtherPartyCallId);
                                                                        }
                                                                    }
                                                                    else
                                                                    {
                                                                        session.VoiceConversationSession.Hangup(session.VoiceConversationSession.OtherPartyCallId, terminationCause);
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                                // Check to see if there was actually a call existed. In some scenario, when transferring a call to an agent, the call got hang up by releasing the PlaceCall, but both the script, 
                                                // and agent has already gone back available status. So in this case, when hanging up leg with other session, we should not hangup the customer leg event if the release
                                                // device is agent who was releasing the device.
                                                //
                                                // See CCMS-14113 for more information on this scenario.
                                                if (!string.IsNullOrEmpty(session.VoiceConversationSession.OtherPartyCallId))
                                                {
                                                    // Because && binds tighter than ||, this reads as:
                                                    // no action performer recorded, OR the releasing
                                                    // device is the action performer and this leg is not
                                                    // a supervised-transfer target. For example,
                                                    // ActionPerformerDN null passes whatever the other
                                                    // values are. ActionPerformerDN "1001" with
                                                    // ReleasingDevice "1002" fails.
                                                    if (session.VoiceConversationSession.ActionPerformerDN == null || session.VoiceConversationSession.ReleasingDevice == session.VoiceConversationSession.ActionPerformerDN && session.VoiceConversationSession.ActionPerformerOfSupervisedTransfer == false)
                                                    {
                                                        // The test passes only when the releasing device is
                                                        // an agent at the session's site and the hangup did
                                                        // not come from a request-help session.
                                                        if (IsReleasingDeviceAgent(session.VoiceConversationSession.ReleasingDevice, GetSite(session.MediaRecord))&&!IsTerminatedByRequestHelpSession(session.VoiceConversationSession)) // #CCMS-22490 #CCMS-22533. Dont hangup the (releasing device) if this is a request help session
                                                        {
                                                            var sessionleg = mConversationMgr.GetConversation(session.VoiceConversationSession.OtherPartyCallId, false);
                                                            // A parked other leg means the customer is still
                                                            // held and must stay retrievable, so the leg is not
                                                            // treated as finished.
                                                            if (sessionleg != null && sessionleg.VoiceConversationSession.IsParked)
                                                            {
                                                                shouldHangup = false;
                                                            }
                                                            if (!shouldHangup)
                                                            {
                                                                // sessionleg is non-null here, because shouldHangup
                                                                // only turns false when it was found. If the
                                                                // platform still has that leg, linked queued calls
                                                                // are cleared and its audio playback stops. Its
                                                                // transferring state is cleared as well, and the
                                                                // handler returns, skipping every completion and
                                                                // workflow termination below.
                                                                if (session.VoiceConversationSession.CallLegExists(session.VoiceConversationSession.OtherPartyCallId))
                                                                {
                                                                    Log(Level.DEBUG, sessionleg, "[DeviceState.HANGUP] - Ignoring sending WIC for Agent [{0}] and CallID [{1}] since the other party is still on the call, need to be able to retrieve the customer", session.VoiceConversationSession.ReleasingDevice, session.VoiceConversationSession.CallId);
                                                                    // We do not know if there are call backs pending, We only know something is wrong, clear any/all queue calls if any exist, otherwise agent will be busy NO Conf available
                                                                    ClearLinkedQueuedCalls(session.VoiceConversationSession, session.AgentId, true);
                                                                    sessionleg.VoiceConversationSession.StopAudioPlayback();
                                                                    ClearTransferringState(sessionleg.MediaRecord, session);

                                                                    return; // #CCMS-37162, Bug - as we get hangup cause 142, we should not hangup WI. #CCMS-38036- crash because of above & below change removed
                                                                }
                                                                else
                                                                {
                                                                    // If the parked leg is gone from the platform, only
                                                                    // a log entry is written, and handling continues to
                                                                    // the completion steps below.
                                                                    Log(Level.DEBUG, sessionleg, "[DeviceState.HANGUP] - ReleasingDevice [{0}] and CallID [{1}] does not exist as  the other party is still is no longer there, will send a WIC", session.VoiceConversationSession.ReleasingDevice, session.VoiceConversationSession.OtherPartyCallId);
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }

                                        // #CCMS-24232
                                        if (session.VoiceConversationSession.IsSupervisedTransferBeingPerformed)
                                        {
                                            // Show the supervised transfer was cancelled
                                            this.mServiceBus.Publish(new WorkItemTransferComplete(session.VoiceConversationSession.CallId, // Custom supervisor running CCMA
                                                session.AgentId,  // Supervisor Agent Id
                                                session.AgentId,  // Target Agent with no transfer active
                                                DateTime.Now,     // Transfer ended now
                                                TransferringState.CANCELED));
                                        }


                                        // The supervised-transfer agent leg id is read through the
                                        // media record tag. It is only used to work out whether
                                        // that leg reported raw cause 130.
                                        var agentLegCallId = GetTagValue(session.MediaRecord, FSUtils.SupervisedTransferAgentLeg);

                                        IAcdConversation agentLegConvo = null;

                                        bool supportAgentAnswered = false;
                                        if (!string.IsNullOrEmpty(agentLegCallId))
                                        {
                                            agentLegConvo = mConversationMgr.GetConversation(agentLegCallId, false);
                                            if (agentLegConvo != null)
                                            {
                                                // #CCMS-28887  
                                                supportAgentAnswered = (int)agentLegConvo.VoiceConversationSession.Cause == 130;
                                            }
                                        }

                                        var agentLegHungUp = false;
                                        // The same raw value 130 is checked on this session's own
                                        // cause. If either leg reports it, the transfer completion
                                        // below is suppressed.
                                        if ((int)session.VoiceConversationSession.Cause == 130) {
                                            agentLegHungUp = true;
                                        }

                                        Logger.Log(Level.DEBUG, "[DeviceState.HANGUP] - Session: [{0}] - HangUp Cause: [{1}] - agentConv: [{2}] - HangUpCause: [{3}]",
                                                session.VoiceConversationSession.CallId, session.VoiceConversationSession.Cause.ToString(), agentLegConvo != null ? agentLegConvo.VoiceConversationSession.CallId : "n/a", agentLegConvo != null ? agentLegConvo.VoiceConversationSession.Cause.ToString() : "n/a");

                                        // #CCMS-36047, #CCMS-36392
                                        if (!agentLegHungUp && !supportAgentAnswered && transferringState != TransferringState.Unknown)
                                        {
                                            if (session.VoiceConversationSession.ActionPerformerOfSupervisedTransfer)      // is this the supervided transfer target session?
                                            {
                                                CompleteTransfer(session).Wait();
                                            }
                                        }

                                        // #CCMS-24232
                                        if (session.VoiceConversationSession.Tags.ContainsKey(FSUtils.SupervisedTransferCustomerLeg))
                                        {
                                            var customerLeg = session.VoiceConversationSession.Tags[FSUtils.SupervisedTransferCustomerLeg];
                                            var customerConversation = mConversationMgr.GetConversation(customerLeg, false);
                                            if (customerConversation != null)
                                            {

                                                //#CCMS-29392 The calling party hung up during a consultation while the agents were conversing
                                                if (session.QueueId != Guid.Empty && session.VoiceConversationSession.Cause == EventCause.callOriginatorCancelled)
                                                {
                                                    Logger.Log(this, Level.DEBUG, "[DeviceState.HANGUP] - Sending WIC Party has hung up during a consultaiton Releasing Party[{0}] OtherParty [{1}] CallId [{2}]", session.VoiceConversationSession.ReleasingDevice, session.VoiceConversationSession.OtherPartyOnReleasingDevice, session.VoiceConversationSession.CallId);
                                                }
                                                else
                                                {
                                                    PublishWorkItemCompletedForAgent(session.ConversationId, session.VoiceConversationSession.OtherPartyOnReleasingDevice, session.MediaRecord.GetVariableData<Guid>("<<SiteId>>"), workflowCompletedReason);
                                                    ClearTransferringState(customerConversation.MediaRecord, session);
                                                    if(agentLegConvo != null)
                                                    {
                                                        Logger.Log(Level.DEBUG, "[DeviceState.HANGUP] - Stopping the ringing on the agent [{1}] as the consultation was cancelled/declined, callid [{0}]", agentLegConvo.ConversationId, agentLegConvo.VoiceConversationSession.ActionPerformerDN);
                                                        agentLegConvo.VoiceConversationSession.StopAudioPlayback();
                                                    }
                                                }
                                                // The releasing device's work item is completed in
                                                // both branches above, provided the customer
                                                // conversation was found.
                                                PublishWorkItemCompletedForAgent(session.ConversationId, session.VoiceConversationSession.ReleasingDevice, session.MediaRecord.GetVariableData<Guid>("<<SiteId>>"), workflowCompletedReason);
                                            }

                                            // The supervised-transfer agent leg, when its
                                            // conversation is found, becomes the counterpart to
                                            // unlink, and its transferring state is cleared.
                                            if (session.VoiceConversationSession.Tags.ContainsKey(FSUtils.SupervisedTransferAgentLeg))
                                            {
                                                var agentLegCall = session.VoiceConversationSession.Tags[FSUtils.SupervisedTransferAgentLeg];
                                                var agentConversation = mConversationMgr.GetConversation(agentLegCall, false);
                                                if (agentConversation != null)
                                                {
                                                    otherCallSession = agentConversation.VoiceConversationSession;
                                                    ClearTransferringState(agentConversation.MediaRecord, session);
                                                }
                                            }
                                        }

                                        // The counterpart chosen above stops listing this call as
                                        // a connected other party.
                                        if (otherCallSession != null && session.VoiceConversationSession != null)
                                        {
                                            otherCallSession.RemoveOtherPartyConnected(session.VoiceConversationSession.CallId);
                                        }

                                        // Every hangup that reaches this point is passed to the
                                        // callback-inbound-subroutine hook, whatever the
                                        // conversation state.
                                        SubmitCallbackRequestOnCallbackInboundSubroutineHangup(session);                                                                                

                                        // The initial-call id custom header on the sender links
                                        // this leg to the call that started it. If this leg is not
                                        // a supervised-transfer target and not in a conference,
                                        // that initial call's work item is completed as Serviced.
                                        if (call.CustomHeaders.ContainsKey(FSUtils.VariableInitialCallId) && !call.ActionPerformerOfSupervisedTransfer && !call.IsInConference)
                                        {
                                            PublishWorkItemCompleted(call.CustomHeaders[FSUtils.VariableInitialCallId], session.AgentId, WorkItemCompletedReason.Serviced);
                                            var initialSession =this.mConversationMgr.GetConversation(session.VoiceConversationSession.CustomHeaders[FSUtils.VariableInitialCallId], false);
                                            if (initialSession != null)
                                            {
                                                if (initialSession.VoiceConversationSession != null)
                                                {
                                                    // An AnsweredTime of DateTime.MinValue is treated as
                                                    // never answered. Only such initial calls are
                                                    // removed from the queue, and only they are hung up.
                                                    if (initialSession.VoiceConversationSession.AnsweredTime == DateTime.MinValue)
                                                    {
                                                        // The platform is asked whether the initial call's
                                                        // own leg still exists. This decides whether the
                                                        // conversation router has to drop it from the queue.
                                                        var queueConvExist = initialSession.VoiceConversationSession.CallLegExists(initialSession.VoiceConversationSession.CallId);

                                                        Logger.Log(this, Level.DEBUG, "[DeviceState.HANGUP] - Clearing call: [{0}] that was in queue and potential being rung state [{1}] at an agent - queueConvExist: [{2}]",
                                                                    initialSession.ConversationId, initialSession.VoiceConversationSession.CallState, queueConvExist);
                                                        if (!queueConvExist)
                                                        {// #CCMS-43134: the call leg no longer exists, so remove the conversation from the queue.
                                                            // When the leg is gone, the conversation is removed
                                                            // through the router as Serviced under the CCMSAdmin
                                                            // node type, and the handler blocks until that is
                                                            // done.
                                                            this.mConversationRouter.RemoveConversation(initialSession, initialSession.AgentId,
                                                                WorkItemCompletedReason.Serviced,
                                                                NodeTypes.CCMSAdmin).Wait(); // CCMS-147 If the party hangs up while in queue and we cant get WIC CompleteList count will be off.
                                                        }
                                                        // The never-answered initial call is hung up with
                                                        // NormalClearing, whether or not its leg was still
                                                        // present.
                                                        initialSession.VoiceConversationSession.Hangup(true, true, HangupCause.NormalClearing, true);

                                                    }
                                                }
                                            }

                                        }
                                                                                
                                        // The completion reason depends on where the conversation
                                        // stood when the leg hung up. Connected work, queue-side
                                        // states and any other state each take a different path.
                                        switch (session.State)
                                        {
                                            // Connected ACD, non-ACD and outbound conversations
                                            // are completed only if ShouldCompleteCall agrees. An
                                            // Abandoned reason is kept. Any other reason is
                                            // replaced by the result of
                                            // RemoveSilentMonitorHeaders.
                                            case AcdConversationState.Acd:
                                            case AcdConversationState.NonAcd:
                                            case AcdConversationState.Outbound:
                                                {
                                                    if (ShouldCompleteCall(session))
                                                    {
                                                        if(workflowCompletedReason != WorkItemCompletedReason.Abandoned)
                                                        {
                                                            workflowCompletedReason = RemoveSilentMonitorHeaders(session, call);
                                                        }
                                                        
                                                        PublishWorkItemCompleted(session, session.VoiceConversationSession.ReleasingDevice, workflowCompletedReason);                                                        
                                                    }
                                                    // Linked queued calls are cleared using the sender
                                                    // leg, even when ShouldCompleteCall declined to
                                                    // complete.
                                                    ClearLinkedQueuedCalls(call, session.AgentId);
                                                    // CCMS-5949
                                                    var otherCallSessionId = args.ConversationEvent.DeviceIds.FirstOrDefault(d => d.DeviceType == DeviceType.AGENT)?.DeviceCallid;
                                                    if (!string.IsNullOrEmpty(otherCallSessionId))
                                                    {
                                                        var otherCallSessionConv = this.mConversationMgr.GetAgentConversation(otherCallSessionId, false);
                                                        // An agent conversation still Queued and outside a
                                                        // conference is completed as CallCleared, with no
                                                        // releasing device.
                                                        if (otherCallSessionConv != null && otherCallSessionConv.State == AcdConversationState.Queued && !otherCallSessionConv.VoiceConversationSession.IsInConference)
                                                        {
                                                            PublishWorkItemCompleted(otherCallSessionConv, null, WorkItemCompletedReason.CallCleared);
                                                        }
                                                    }
                                                    break;
                                                }

                                            // Queue-side states: the caller left before being
                                            // connected to an agent.
                                            case AcdConversationState.Queued:
                                            case AcdConversationState.ReservedOffered:
                                            case AcdConversationState.PendingRinging:
                                            case AcdConversationState.Ringing:
                                                {
                                                    //#CCMS-17538 If callback feature code is enabled and sessions are injected into queue we should test if its callback if so return the session back to the queue instead of clearing them.
                                                    if (session.MediaRecord.GetVariableData<bool>("ExecutingOutboudMakeCallToQueue"))
                                                    {
                                                        Log(Level.DEBUG, session, "[DeviceState.HANGUP] - Ignoring removing item from queue, since this is a callback to  queue, most likely agent did not answer. Will stay in queue for another agent to take it");
                                                        return;
                                                    }

                                                    // #CCMS-17784 Dont clear linked calls if above condition is met.
                                                    if (workflowCompletedReason == WorkItemCompletedReason.Abandoned) {
                                                        ClearLinkedQueuedCalls(session.VoiceConversationSession,  session.AgentId);
                                                    }
                                                    
                                                    // This separate reason starts as Abandoned and
                                                    // ignores workflowCompletedReason. A non-empty
                                                    // customer-leg tag changes it to Transferred. An
                                                    // originator-cancelled sender overrides both with
                                                    // Normal. For example, a leg with the tag set and
                                                    // cause callOriginatorCancelled is completed as
                                                    // Normal.
                                                    var  workflowCompReason = WorkItemCompletedReason.Abandoned;
                                                    if (session.VoiceConversationSession.Tags.ContainsKey(FSUtils.SupervisedTransferCustomerLeg) &&
                                                        !string.IsNullOrEmpty(session.VoiceConversationSession.Tags[FSUtils.SupervisedTransferCustomerLeg])) {
                                                        // CCMS-4761 
                                                        workflowCompReason = WorkItemCompletedReason.Transferred;
                                                        Logger.Log(Level.DEBUG, "[DeviceState.HANGUP] - Transfer Completed - Setting workflowCompletedReason = [{0}] - AcdConversationState = [{1}] - Session: [{2}]", workflowCompReason, session.State.ToString(), call.CallId);                                                        
                                                    }
                                                    //#CCMS-8896 Customer Hungup(AbandonCall)
                                                    //#CCMS-11998  when the session goes to disconnected mostt likely due to the transfer.
                                                  if (call.Cause == EventCause.callOriginatorCancelled)
                                                  {
                                                      workflowCompReason = WorkItemCompletedReason.Normal;
                                                    }

                                                    Logger.Log(Level.DEBUG, "[DeviceState.HANGUP] - Publishing WorkItemCompleted with workflowCompletedReason = [{0}] - AcdConversationState = [{1}] - Session: [{2}]", workflowCompReason, session.State.ToString(), call.CallId);
                                                    // After completion, the queue-abandon callback hook
                                                    // runs for this session.
                                                    PublishWorkItemCompleted(session, session.VoiceConversationSession?.ReleasingDevice, workflowCompReason);
                                                    SubmitCallbackRequestOnQueueAbandon(session);
                                                    break;
                                                }
                                            // Every other state completes only when
                                            // ShouldCompleteCall agrees.
                                            default:
                                                {
                                                    if (ShouldCompleteCall(session))
                                                    {
                                                        ClearLinkedQueuedCalls(call, session.AgentId);
                                                        //#CCMS-8427 IF Session is not monitoring.
                                                        workflowCompletedReason = RemoveSilentMonitorHeaders(session, call);
                                                        
                                                        // CCMS-20577 #CCMS-34480 . In certain cases setting this to false won't clear states down so
                                                        PublishWorkItemCompleted(session, session.VoiceConversationSession.IsInConference ? session.VoiceConversationSession.ReleasingDevice : null, workflowCompletedReason);
                                                        
                                                        // An initial-call header on the sender also
                                                        // completes that initial work item as Serviced,
                                                        // unless the sender is a supervised-transfer target.
                                                        if (call.CustomHeaders.ContainsKey(FSUtils.VariableInitialCallId))
                                                        {
                                                            if (!call.ActionPerformerOfSupervisedTransfer)
                                                            {
                                                                PublishWorkItemCompleted(call.CustomHeaders[FSUtils.VariableInitialCallId], session.AgentId, WorkItemCompletedReason.Serviced);
                                                            }
                                                        }

                                                    }
                                                    break;
                                                }
                                        }

                                        // #CCMS-24247  make sure we are not dealing with Invite Supervisor State transitions.
                                        var terminateWorkflowOnUserHangUp = ElderixCallControlGatewayConfig.TerminateWorkflowOnUserHangUp;

                                        var platformType = session.MediaRecord.GetVariableData<PlatformType>("<<PlatformType>>");
                                        var workflowType = session.MediaRecord.GetVariableData<WorkflowType>("<<WorkflowType>>");
                                        // SIP outbound workflows, both plain and hybrid, are never
                                        // terminated here. This break leaves the HANGUP case of
                                        // the outer switch.
                                        if (platformType == PlatformType.SIP && (workflowType == WorkflowType.SipOutbound || workflowType == WorkflowType.SipOutboundHybrid))
                                        {
                                            Logger.Log(Level.DEBUG, "{0} - [DeviceState.HANGUP] - Skipping Terminate for HangUp event on SIP Outbound Workflow", this);
                                            break;
                                        }

                                        //If user hangup the call and "terminateWorkflowOnUserHangUp" is enabled, terminate the call, otherwise do not terminate
                                        if (terminateWorkflowOnUserHangUp)
                                        {
                                            Logger.Log(this, Level.DEBUG, "[DeviceState.HANGUP] - Terminating Conversation [{0}]", session.VoiceConversationSession.CallId);

                                            // WIR#33407
                                            // If current workflow is Request Help session dont terminate.
                                            // Check to see if the customer leg exists
                                            var customerLegExistsOnHold = session.VoiceConversationSession.Tags.ContainsKey(CustomerCallLeg);
                                            // The workflow is aborted with the reason "User Hung
                                            // up." unless it is a request-help workflow or a held
                                            // customer leg exists.
                                            if (workflowType != WorkflowType.RequestHelp && !customerLegExistsOnHold)
                                            {
                                                // #CCMS-3442
                                                mWorkflowProvider.TerminateWorkFlow("User Hung up.", WorkflowTerminationType.Abort, session.MediaRecord);
                                            }

                                            // WIR 35545
                                            // Check to see if the customer leg exists
                                            if (customerLegExistsOnHold)
                                            {
                                                // From here on the held customer leg's id is the
                                                // call id used for this record.
                                                var customerLeg = session.VoiceConversationSession.Tags[CustomerCallLeg];

                                                Logger.Log(this, Level.DEBUG, "[DeviceState.HANGUP] - While on hold found Conversation [{0}] with customer call leg [{1}]", session.VoiceConversationSession.CallId, customerLeg);
                                                
                                               // #CCMS-23556 reset the AbandonedCallIdIdentifier and the CallID tags as we now know the agent hast terminated the call the converation that was on hold will be used for reporting.
                                                session.MediaRecord.UpdateVariableData("<<GlobalCallId>>", customerLeg, false);
                                                session.MediaRecord.UpdateVariableData("<<CallID>>", customerLeg, false);
                                                var customerSession = mConversationMgr.GetConversation(customerLeg, false);

                                                // If the customer session's current other party leg
                                                // is gone from the platform, the session's other
                                                // party is pointed back at the customer leg id.
                                                if(customerSession != null && !customerSession.VoiceConversationSession.CallLegExists(customerSession.VoiceConversationSession.OtherPartyCallId))
                                                {
                                                    customerSession.VoiceConversationSession.OtherPartyCallId = customerLeg;
                                                }

                                                var customAgentLegCallId = customerSession?.VoiceConversationSession.AgentLegCallId;
                                                // The workflow is aborted only when the customer
                                                // session's agent leg still exists on the platform.
                                                // Otherwise the workflow keeps running for the held
                                                // customer.
                                                if (customerSession != null && customAgentLegCallId != string.Empty && customerSession.VoiceConversationSession.CallLegExists(customAgentLegCallId))
                                                {
                                                    mWorkflowProvider.TerminateWorkFlow("User Hung-up.", WorkflowTerminationType.Abort, session.MediaRecord);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // With the setting off, only its value is logged and
                                            // no workflow is terminated.
                                            Logger.Log(Level.DEBUG, "{0} - [DeviceState.HANGUP] - TerminateWorkflowOnUserHangUp is: [{1}]", this, terminateWorkflowOnUserHangUp);
                                        }
                                    }
                                }
                                else
                                {
                                    // Reached when the sender's call id has no conversation, or
                                    // the conversation has no voice session.
                                    Logger.Log(Level.DEBUG, "[DeviceState.HANGUP] - Failed to find Session with CallID: [{0}] - HangUp CAUSE: [{1}]", call.CallId, call.Cause.ToString());
                                }
                            }
                        }
                        break;
                    // Connected branch: two parties have been joined, so pending transfers and
                    // bridges are finished and stale transfer markers are cleared.
                    case DeviceState.Connected:
                        {
                            // The platform has indicated that two parties are connected so check the parties
                            // to determine if we have a valid conversation/session
                            var call = args.Sender;
                            if (call != null) {
                                var session = mConversationMgr.GetConversation(call.CallId, false);
                                if (session != null && session.VoiceConversationSession != null)
                                {
                                    // A supervised transfer in progress publishes
                                    // TransferInitiated on every Connected event. This session's
                                    // agent id is given as both supervisor and target.
                                    if(session.VoiceConversationSession.IsSupervisedTransferBeingPerformed)
                                    {
                                        mServiceBus.Publish(new WorkItemTransferComplete(session.VoiceConversationSession.CallId, // Custom supervisor running CCMA
                                            session.AgentId,  // Supervisor Agent Id
                                            session.AgentId,  // Target Agent with no transfer active
                                            DateTime.Now,     // Transfer ended now
                                            TransferringState.TransferInitiated));                                        
                                    }
                                    // #CCMS-16136 // #CCMS-20882. 
                                    if (args.EventType == EventType.Established)
                                    {
                                        // The event's first SYSTEM device and first SIP device are
                                        // used. Either may be null, and the SIP one is also reused
                                        // later for the destination number override.
                                        var connectionData = args.ConversationEvent.DeviceIds.FirstOrDefault(c => c.DeviceType == DeviceType.SYSTEM);
										var callingData = args.ConversationEvent.DeviceIds.FirstOrDefault(c => c.DeviceType == DeviceType.SIP);

                                        if (connectionData != null && callingData != null) {
											var siteId = session.MediaRecord.GetVariableData<Guid>("<<SiteId>>");
											// The agent resolved from the SIP device's address can
											// replace the session's agent. The agent resolved from
											// the SYSTEM device is only used in the log text.
											var connectionAgent = mConfigProvider.GetAgentBySipAddress(callingData.Id, siteId);
											var agent = mConfigProvider.GetAgentBySipAddress(connectionData.Id, siteId);

											// The agent is replaced only when the session already
											// has a non-empty agent that differs from the SIP
											// device's agent. For example, a session agent A with
											// the SIP device resolving to agent B becomes B. An
											// empty agent id stays empty.
											if (connectionAgent != null && connectionAgent.ID != session.AgentId && session.AgentId != Guid.Empty)
											{
												Logger.Log(this, Level.DEBUG, "Resetting AgentID [{0}] from [{1}] on CallId [{2}] this is most likely due to callforwarding from agent [{3}]",
																				connectionAgent.ID,
																				session.AgentId,
																				session.VoiceConversationSession.CallId,
																				agent != null ? agent.Reporting : "NULL"
																				);
												session.AgentId = connectionAgent.ID;
											}
                                        }
                                        
                                        // Check to see if Normal Transfer in Progress and Complete it
                                        if (session.VoiceConversationSession.Tags.ContainsKey(FSUtils.SupervisedTransferAgentLeg))
                                        {
                                            // Stop the current Review
                                            TerminateMediaWorkflow(session);

                                            // #CCMS-29897. Dont perform bridge if this is not the session is not of the second agent.
                                            // This flag gets set when we call transfer 
                                            var shouldPerformBridge = true;
                                            // The bridge is skipped while the customer leg named
                                            // by the tag still exists on the platform. Without
                                            // that tag the bridge always runs.
                                            if (session.VoiceConversationSession.Tags.ContainsKey(FSUtils.SupervisedTransferCustomerLeg))
                                            {
                                                shouldPerformBridge = (!session.VoiceConversationSession.CallLegExists(session.VoiceConversationSession.Tags[FSUtils.SupervisedTransferCustomerLeg]));
                                            }

                                            // Start new Review
                                            ConsulationBridgeCorrectParty(call, false, shouldPerformBridge).Wait(); // This is the Agent B/Review Session.
                                        }
                                        else if (session.VoiceConversationSession.BlindTransferInProgress != BlindTransferState.NONE)
                                        {
                                            // #CCMS-24801
                                            TerminateMediaWorkflow(session);
                                            // A blind transfer is bridged with the default
                                            // arguments once the media workflow has stopped.
                                            ConsulationBridgeCorrectParty(call).Wait();
                                        }
                                        else if (session.VoiceConversationSession.PerformBridgeAfterConnected == true)
                                        {
                                            TerminateMediaWorkflow(session);
                                            // A bridge requested for after connection is also
                                            // performed here, and the handler blocks on it. The
                                            // request flag is reset at the end of this block.
                                            ConsulationBridgeCorrectParty(call).Wait();
                                        }

                                        // Check to see if the state has changed
                                        SetTransferringParties(session, call, args.CurrentState);

                                        // Only when the session's own call id is the sender's is
                                        // the per-leg state below refreshed.
                                        if (session.VoiceConversationSession.CallId == (call.CallId))
                                        {
                                            // #CCMS-20611 Reset the REdirect Number on agent redirects
                                            if (args.ConversationEvent.Cause != EventCause.redirected)
                                            {
                                                session.MediaRecord.UpdateVariableData("<<Redirect>>", string.Empty, false);
                                            }
                                            
                                            if (session.VoiceConversationSession.CustomHeaders != null &&
                                                session.VoiceConversationSession.CustomHeaders.ContainsKey(FSUtils.VariableInitialCallId))
                                            {
                                                // The initial-call header is dropped once the leg is
                                                // established. Later hangups of this leg then no
                                                // longer complete the initial call's work item.
                                                session.VoiceConversationSession.CustomHeaders.Remove(FSUtils.VariableInitialCallId);
                                            }
                                            Log(Level.DEBUG, session, " OtherPartyCallId is {0} for CallID {1}", session.VoiceConversationSession.OtherPartyCallId, call.CallId);
                                            // CCMS-2512 - We need to update this for Action Histories Purpose.
                                            session.MediaRecord.UpdateVariableData("<<OtherPartyCallId>>", session.VoiceConversationSession.OtherPartyCallId, false);
                                            RemoveConversationStateTag(session);
                                        }

                                        // When a distinct other party is known, the transfer and
                                        // audio tags are removed from both records. An
                                        // OtherPartyCallId equal to the own call id is skipped.
                                        if (!string.IsNullOrEmpty(session.VoiceConversationSession.OtherPartyCallId) && session.VoiceConversationSession.CallId != session.VoiceConversationSession.OtherPartyCallId)
                                        {
                                            if (session.VoiceConversationSession.CustomHeaders.ContainsKey(FSUtils.VariableInitialCallId))
                                            {
                                                session.VoiceConversationSession.CustomHeaders.Remove(FSUtils.VariableInitialCallId);
                                            }
                                            RemoveTag(session.MediaRecord, BlindTransferToIVR);
                                            RemoveTag(session.MediaRecord, PlayAudioToSelf);
                                            RemoveTag(session.MediaRecord, InProgressTransferring);
                                            RemoveTag(session.MediaRecord, ActiveCallLeg);
                                            RemoveTag(session.MediaRecord, BlindTransferFromPhone);

                                            // The other party is looked up through the sender's
                                            // OtherPartyCallId, not the session's.
                                            var otherPartySession = mConversationMgr.GetConversation(call.OtherPartyCallId, false);
                                            if (otherPartySession != null)
                                            {
                                                var destinationNumber =
                                                    (otherPartySession.VoiceConversationSession as FreeswitchAudioVideoCallSession).GetDestinationNumber();
                                                // A destination number containing the enterprise IP
                                                // address is replaced with the SIP device id from
                                                // this event. No replacement happens when the event
                                                // had no SIP device.
                                                if (destinationNumber.Contains(jaltaRen.BAL.Settings.Common.EnterpriseIPAddress) && callingData != null)
                                                {
                                                    // CCMS-19613
                                                    Logger.Log(this, Level.DEBUG, "Call is established overriding destination number from [{0}] to [{1}] on callid [{2}]", destinationNumber, callingData.Id, otherPartySession.VoiceConversationSession.CallId);
                                                    (otherPartySession.VoiceConversationSession as FreeswitchAudioVideoCallSession)?.UpdateCallerDestinationNumber(callingData.Id);
                                                }

                                                // #CCMS-24232
                                                if (otherPartySession.VoiceConversationSession.ActionPerformerOfSupervisedTransfer && 
                                                    otherPartySession.VoiceConversationSession.Tags.ContainsKey(FSUtils.SupervisedTransferCustomerLeg))
                                                {
                                                    var customerLeg = otherPartySession.VoiceConversationSession.Tags[FSUtils.SupervisedTransferCustomerLeg];
                                                    var customerConversation = mConversationMgr.GetConversation(customerLeg, false);
                                                    if(customerConversation != null && customerConversation.QueueId != Guid.Empty)
                                                    {
                                                        (customerConversation.VoiceConversationSession as FreeswitchAudioVideoCallSession)?.Connection.ExportChannelVariable(
                                                            string.Format("{0}={1}", FreeSwitchEventKeys.ElderixCustomVariableQueueId, customerConversation.QueueId), customerConversation.ConversationId);
                                                    }
                                                }

                                                if (otherPartySession.VoiceConversationSession.CustomHeaders.ContainsKey(FSUtils.VariableInitialCallId))
                                                {
                                                    otherPartySession.VoiceConversationSession.CustomHeaders.Remove(FSUtils.VariableInitialCallId);
                                                }
                                                // The blind transfer on the other party is marked
                                                // finished along with its state tag and transfer
                                                // tags.
                                                otherPartySession.VoiceConversationSession.BlindTransferInProgress = BlindTransferState.NONE;
                                                RemoveConversationStateTag(otherPartySession);
                                                RemoveTag(otherPartySession.MediaRecord, InProgressTransferring);
                                                RemoveTag(otherPartySession.MediaRecord, PlayAudioToSelf);
                                                RemoveTag(otherPartySession.MediaRecord, BlindTransferToIVR);
                                                RemoveTag(otherPartySession.MediaRecord, BlindTransferFromPhone);
                                            }
                                        }

                                        // Every Established event ends by clearing the blind
                                        // transfer and the request for a bridge after connection
                                        // on this session, whichever branch ran above.
                                        session.VoiceConversationSession.BlindTransferInProgress = BlindTransferState.NONE;
                                        session.VoiceConversationSession.PerformBridgeAfterConnected = false;
                                    }
                                }
                            }
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                // The exception is logged with this provider as the source and is then swallowed.
                jaltaRen.Framework.Common.Logging.Logger.Log(this, ex);
            }
        }

        #endregion
    }
}
