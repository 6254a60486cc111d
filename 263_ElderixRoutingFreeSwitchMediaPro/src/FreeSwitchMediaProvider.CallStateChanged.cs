/*
 * Extends the FreeSwitch media provider with its own handling of call-state changes and conference
 * clean-up, and defers to the base provider for everything else. CallStateChanged branches on the
 * new device state: on a supervised-transfer bridge it builds the consulting leg's session and
 * conversation, on hangup it resolves linked dial-out-of-queue legs and decides whether to clear
 * the other party, and on active it refreshes the callee header. All branches read and write
 * conversations that mConversationMgr keys by call id, plus tags and media-record variables on
 * those conversations. UpdateConferenceMembers turns a conference left with exactly two members
 * back into a bridged two-party call, guarded by a per-session ExecutingConferenceAction flag.
 * RecreateConversation and GetSessionDetails rebuild or query sessions from live FreeSwitch
 * connections.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MassTransit;
using Elderix.PlatformGateway;
using Elderix.PlatformGateway.Freeswitch;
using Elderix.PlatformGateway.Messaging;
using Elderix.PlatformGateway.Utils;
using Elderix.Routing.Common.MediaProviders;
using Elderix.Routing.Common.Properties;
using Elderix.Routing.Common.Providers;
using Elderix.Routing.Common.WorkflowExtensions;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Common.Telephony;
using jaltaRen.CallControl.Events;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.SIP;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Server.Messaging;
using Logger = jaltaRen.Framework.Common.Logging.Logger;
using EventType = Elderix.PlatformGateway.Messaging.EventType;
using DeviceType = Elderix.PlatformGateway.Messaging.DeviceType;

namespace Elderix.Routing.FreeSwitch.MediaProvider
{
    public partial class FreeSwitchMediaProvider : VoiceMediaProvider, IFreeSwitchActions, 
        Consumes<OriginateConversation>.Context, Consumes<AddDeviceToConference>.Context, Consumes<WorkItemNativePhoneMessage>.Context,
        Consumes<Dtmf>.All
    {
        /// <summary>
        /// Overriden Method to News FreeSwitch behaviour
        /// </summary>
        /// <param name="args"></param>
        protected override void CallStateChanged(ICallStateChangedEventArgs args)
        {
            // Only BRIDGING, HANGUP and ACTIVE get extra handling here; every other state goes
            // straight to the base handler. The BRIDGING branch ends in break and does not call
            // the base handler.
            switch (args.CurrentState)
            {
                case DeviceState.BRIDGING:
                    // Under BRIDGING, only a Bridge event is acted on; any other event type falls
                    // through to the break with no effect.
                    if (args.EventType == EventType.Bridge)
                    {
                        // A sender that is not an IAudioVideoCallSession leaves the bridge
                        // unhandled.
                        var consultingCallSession = args.Sender as IAudioVideoCallSession;
                        if (consultingCallSession != null)
                        {
                            // In case bridge event is called before first M_BRIDGE
                            if (mConversationMgr.GetConversation(consultingCallSession.OtherPartyCallId) == null)
                            {
                                Logger.Log(this, Level.Debug, "Bridge Event -> OtherPartycallId was not found will create it {0}", consultingCallSession.OtherPartyCallId);
                                // The session's own CallId is taken as the agent's leg. Its
                                // OtherPartyCallId, which has no conversation yet, becomes the
                                // consulting leg.
                                var agentConversationSession = mConversationMgr.GetConversation(consultingCallSession.CallId);

                                // Only an agent conversation already tagged with
                                // SupervisedTransferCustomerLeg is treated as a
                                // supervised-transfer consultation; any other bridge is ignored.
                                if (agentConversationSession != null &&
                                    agentConversationSession.VoiceConversationSession.Tags.ContainsKey(FSUtils.SupervisedTransferCustomerLeg))
                                {
                                    Logger.Log(this, Level.Debug, "Bridge Event -> agent conversation {0} found and performing a consultation", consultingCallSession.CallId);
                                    try
                                    {
                                        // The media server comes from the agent's media record.
                                        // The "as" cast yields null when the cached device is not
                                        // a SIPMediaServer, and that null is passed on to the
                                        // session and media record creation.
                                        var mediaId = agentConversationSession.MediaRecord.GetVariableData<Guid>("<<MediaId>>");
                                        var sipServer = mEntityCache.GetDevice<MediaServerBase>(mediaId) as SIPMediaServer;

                                        // consultingCallSession is reassigned to a new outbound
                                        // session. The two ids swap roles: the old
                                        // OtherPartyCallId becomes its CallId and the agent's
                                        // CallId becomes its other party. The caller URI prefers
                                        // the agent record's ANI and falls back to the original
                                        // FromUri.
                                        consultingCallSession = CreateOutboundAudioVideoCallSession(consultingCallSession.OtherPartyCallId, consultingCallSession.CallId, consultingCallSession.FromHostIP,
                                            consultingCallSession.FromName, agentConversationSession.MediaRecord.GetVariableData<string>("<<ANI>>") ?? consultingCallSession.FromUri,
                                            consultingCallSession.ToOriginatingUri,
                                            consultingCallSession.ToUri, consultingCallSession.AgentLegCallId, sipServer, false);

                                        // The new conversation reuses the agent conversation's
                                        // VoiceActions and gets a media record obtained for the
                                        // new session.
                                        var mediaRecordConsulting = GetOrCreateMediaRecord(sipServer, consultingCallSession);
                                        var consultingConvSession = mConversationMgr.CreateConversation(consultingCallSession, agentConversationSession.VoiceActions, mediaRecordConsulting);

                                        // Events are registered on the new conversation before the
                                        // supervised-transfer flags and tags are written to it.
                                        RegisterCallEvents(consultingConvSession);
                                        consultingConvSession.VoiceConversationSession.ActionPerformerOfSupervisedTransfer = true;

                                        // No distinct callback in Supervisory Transfer
                                        consultingConvSession.VoiceConversationSession.AnsweredTime = DateTime.Now;

                                        // Both the agent leg and the consulting leg are set to
                                        // TransferringState.Locked and force-sent, so both media
                                        // records report the same transfer state.
                                        agentConversationSession.MediaRecord.UpdateAndForceSendRuntimeVariable<TransferringState>(TransferringStateTag, TransferringStateTag, TransferringState.Locked);
                                        consultingConvSession.MediaRecord.UpdateAndForceSendRuntimeVariable<TransferringState>(TransferringStateTag, TransferringStateTag, TransferringState.Locked);

                                        // SupervisedTransferAgentLeg takes the reassigned
                                        // session's CallId, which is the former OtherPartyCallId.
                                        // The customer-leg tag is copied unchanged from the agent
                                        // conversation.
                                        AddTag(consultingConvSession.MediaRecord, FSUtils.SupervisedTransferAgentLeg, consultingCallSession.CallId);
                                        AddTag(consultingConvSession.MediaRecord, FSUtils.SupervisedTransferCustomerLeg,
                                            agentConversationSession.VoiceConversationSession.Tags[FSUtils.SupervisedTransferCustomerLeg]);

                                        // The continuation runs about 3 seconds later and is not
                                        // awaited, so CallStateChanged returns first. The catch
                                        // below covers only the synchronous setup.
                                        Task.Delay(3000).ContinueWith(c =>
                                        {
                                            // The lambda captures the reassigned
                                            // consultingCallSession, so it logs and uses the new
                                            // leg's CallId.
                                            Logger.Log(this, Level.Debug, "Bridge Set tranferring parties at {0} for callID {1}", DateTime.Now, consultingCallSession.CallId);
                                            SetTransferringParties(consultingConvSession, consultingCallSession, args.CurrentState);
                                        });
                                    }
                                    catch (Exception e)
                                    {
                                        // A failure while building the consulting leg is logged
                                        // and swallowed; the event is not handed to the base
                                        // handler.
                                        Logger.Log(this, e);
                                    }
                                }
                            }
                        }
                    }
                    break;
                case DeviceState.HANGUP:
                    var call = args.Sender;
                    if (call != null)
                    {
                        // The conversation is looked up by the hung-up call's id. With no
                        // conversation, or when ShouldCompleteCall is false, control reaches the
                        // break below without calling the base handler.
                        var conversation = mConversationMgr.GetConversation(call.CallId);
                        if (conversation != null && ShouldCompleteCall(conversation))
                        {
                            
                            #region Retrieving the completer conversation, in the case when consumers abandon DialOutOfQueue before ringing second leg

                            // pinQConversation stays null unless a DialOutOfQueue linked leg id is
                            // present and looked up.
                            IAcdConversation pinQConversation = null;

                            // Item1 of DialOutOfQueueLinkedLeg holds the call id of the linked
                            // leg; an empty or null value skips the lookup.
                            if (!string.IsNullOrEmpty(conversation.VoiceConversationSession.DialOutOfQueueLinkedLeg.Item1))
                            {
                                pinQConversation = mConversationMgr.GetConversation(conversation.VoiceConversationSession.DialOutOfQueueLinkedLeg.Item1);

                                // pinQConversation keeps the lookup result even when its voice
                                // session is null. In that case conversation is not replaced, but
                                // the non-null pinQConversation still satisfies the AddOn check
                                // below.
                                if (pinQConversation?.VoiceConversationSession != null)
                                {
                                    // From here on, conversation refers to the linked leg rather
                                    // than the hung-up one, so the AddOn checks and the
                                    // other-party handling read its state.
                                    conversation = pinQConversation;

                                    Logger.Log(Level.Debug, "HANGUP - Found DialOutOfQueueLinkedLeg: [{0}] on ActiveLeg: [{1}]",
                                        pinQConversation.ConversationId, call.CallId);
                                }
                            }

                            #endregion Retrieving the completer conversation, in the case when consumers abandon DialOutOfQueue before ringing second leg
                            
                            #region Handling DialOutOfQueueAddOn Session Cleanup

                            // Only a conversation in the AddOn hold-position-in-queue state can
                            // take the early cleanup path below.
                            if (conversation.HPiQState == HoldPositionInQueueState.AddOn)
                            {
                                // If I am the DialOutOfQueueAddOn session, I will clean up session This only happens if the
                                // user has abandonned before ringing SecondLeg
                                if (pinQConversation != null || IsDialOutOfQueue(conversation.VoiceConversationSession.ToUri))
                                {
                                    // A missing QueueId is filled in from the media record before
                                    // the router removal below uses the conversation.
                                    if (conversation.QueueId == Guid.Empty)
                                    {
                                        conversation.QueueId = conversation.MediaRecord.GetVariableData<Guid>("<<QueueId>>");
                                    }

                                    // A CallbackReferenceId of Guid.Empty means no callback was
                                    // registered. The conversation is then marked Abandonned,
                                    // removed from the router and its workflow is terminated. Any
                                    // other id queues the media record for hold-position-in-queue
                                    // processing instead.
                                    var pKeyChanged =
                                        conversation.MediaRecord.GetVariableData<Guid>("<<CallbackReferenceId>>");

                                    if (pKeyChanged == Guid.Empty)
                                    {
                                        conversation.HPiQState = HoldPositionInQueueState.Abandonned;
                                        mConversationRouter.RemoveConversation(
                                            conversation.VoiceConversationSession.CallId, OutQueueEventCause.AddOnAbandoned);
                                        mWorkflowProvider.TerminateWorkFlow(
                                            "User Abandonned After Dialing Out Of Queue.", WorkflowTerminationType.ExternalAction,
                                            conversation.MediaRecord);
                                    }
                                    else
                                    {
                                        AddHPiQRecordToProcess(conversation.MediaRecord);
                                    }

                                    Logger.Log(Level.Info,
                                        "HPiQSipTrace - Processed [DeviceState.HANGUP] - CallID: [{0}] - Cause: [{1}] - HPiQState: [{2}] - CallBackPkey: [{3}]",
                                        call.CallId, call.Cause.ToString(), conversation.HPiQState.ToString(), pKeyChanged);

                                    // When a linked leg was found, the hung-up call id is also
                                    // removed from the router, with a cause that records the first
                                    // leg's disconnect.
                                    if (pinQConversation != null)
                                    {
                                        // If PinQConversation exists, and is still attempting the Second Leg, interrupt the call and remove conversation
                                        mConversationRouter.RemoveConversation(call.CallId,
                                            OutQueueEventCause.SecondLegClearedByUserDisconnectFirstLeg);
                                    }

                                    // The AddOn path returns without calling the base handler.
                                    return;
                                }
                            }

                            #endregion Handling DialOutOfQueueAddOn Session Cleanup


                            // The other-party handling runs only when the hung-up call names an
                            // OtherPartyCallId whose conversation still has a voice session.
                            if (!string.IsNullOrEmpty(call.OtherPartyCallId))
                            {
                                var otherCallSession = mConversationMgr.GetConversation(call.OtherPartyCallId);
                                if (otherCallSession?.VoiceConversationSession != null)
                                {
                                    // TransferringParties holds comma-separated call ids, and the
                                    // new initiator is the first id that differs from the hung-up
                                    // call. For example, with a tag of "A,B", a hangup on B gives
                                    // "A". When no other id exists, FirstOrDefault yields null,
                                    // and null is assigned whenever it differs from the current
                                    // value.
                                    if (otherCallSession.VoiceConversationSession.Tags.ContainsKey("TransferringParties"))
                                    {
                                        var newInitiator = otherCallSession.VoiceConversationSession.Tags["TransferringParties"].Split(',')
                                            .FirstOrDefault(s => s != call.CallId);
                                        if (otherCallSession.VoiceConversationSession.OtherPartyCallId != newInitiator)
                                        {
                                            otherCallSession.VoiceConversationSession.OtherPartyCallId = newInitiator;
                                            Logger.Log(Level.Info, "CallStateChanged - handling Hangup - Setting OtherPartyCallID for CallSession: [{0}] - to: [{1}]",
                                                otherCallSession.VoiceConversationSession.CallId, newInitiator);
                                        }
                                    }
                                    else
                                    {
                                        // Because && binds tighter than ||, each "ContainsKey &&
                                        // value ==" pair forms one alternative. If this is not a
                                        // blind-transfer no-answer and any alternative holds, the
                                        // hangup goes to the base handler and the other leg is not
                                        // cleared here.
                                        if (!IsBlindTransferNoAnswer(conversation, otherCallSession, call.Cause)
                                            && (HasCallBackToClientFailed(otherCallSession)
                                            || otherCallSession.VoiceConversationSession.IsIVRTransfer
                                            || otherCallSession.VoiceConversationSession.IsInConference

                                            // added to make sure in the case of MONITOR channel, we clean up the other leg.
                                            // This is for the case when the monitor has joined the channel after the call handling is over between the Customer and the Agent
                                            || call.CustomHeaders.ContainsKey("MonitoredCallId") && call.CustomHeaders["MonitoredCallId"] == call.OtherPartyCallId
                                            || otherCallSession.VoiceConversationSession.Tags.ContainsKey(FSUtils.ConnectingToDN) && otherCallSession.VoiceConversationSession.Tags.ContainsKey(FSUtils.ConnectingFromDN)
                                            || otherCallSession.VoiceConversationSession.Tags.ContainsKey(FSUtils.SupervisedTransferCustomerLeg)
                                            || otherCallSession.VoiceConversationSession.Tags.ContainsKey(FSUtils.RequestHelp_SupervisorCallId) && 
                                            otherCallSession.VoiceConversationSession.Tags[FSUtils.RequestHelp_SupervisorCallId] == call.CallId))
                                        {
                                            base.CallStateChanged(args);
                                            return;
                                        }

                                        var otherCallSessionId = otherCallSession.VoiceConversationSession.CallId;
                                        
                                        // A rejected call or an originator cancel skips clearing
                                        // the other leg and is only logged.
                                        if (call.Cause != EventCause.CallRejectedCause
                                            && call.Cause != EventCause.callOriginatorCancelled)
                                        {
                                            // Let the health check take care to hangup the other leg in case of decline conversation
                                            if (!conversation.VoiceConversationSession.AgentDeclinedconversation &&
                                                !otherCallSession.VoiceConversationSession.AgentDeclinedconversation &&
                                                otherCallSession.VoiceConversationSession.CallLegExists(otherCallSessionId))
                                            {
                                                Logger.Log(Level.Info,
                                                    "CallStateChanged - handling Hangup - Clearing CallID: [{0}]",
                                                    otherCallSessionId);

                                                // Hangup(true, true) is called on the other leg, and
                                                // the work item is then reported as completed with
                                                // HangedupBeforeRinging. The report uses the other
                                                // side's agent id and action-performer DN.
                                                otherCallSession.VoiceConversationSession.Hangup(true, true);
                                                PublishWorkItemCompleted(conversation, otherCallSession.AgentId,
                                                    otherCallSession.VoiceConversationSession.ActionPerformerDN,
                                                    WorkItemCompletedReason.HangedupBeforeRinging);
                                            }
                                            else
                                            {
                                                // Both declined flags are reset here when either
                                                // side declined or the other leg no longer exists,
                                                // so the decline applies to this hangup only.
                                                conversation.VoiceConversationSession.AgentDeclinedconversation = false;
                                                otherCallSession.VoiceConversationSession.AgentDeclinedconversation = false;
                                            }
                                        }
                                        else
                                        {
                                            Logger.Log(Level.Info,
                                                "CallStateChanged - Ignoring handling Hangup - CallID: [{0}] - Cause: [{1}]",
                                                otherCallSessionId, call.Cause.ToString());
                                        }
                                    }
                                }
                            }
                            // After any other-party handling, the base handler completes the
                            // hangup for this call.
                            base.CallStateChanged(args);
                            return;
                        }
                    }

                    // Reached when the sender is null, no conversation is found, or
                    // ShouldCompleteCall returns false.
                    break;

                case DeviceState.ACTIVE:
                    var activeCallSession = args.Sender as IAudioVideoCallSession;
                    if (activeCallSession != null)
                    {
                        var conversation = mConversationMgr.GetConversation(activeCallSession.CallId);
                        
                        if (conversation != null)
                        {
                            // update the info on the agent if reconnecting to the ring group destination
                            if (args.ConversationEvent.Cause == EventCause.ALLOTTED_TIMEOUT)
                            {
                                // On an ALLOTTED_TIMEOUT cause, the first BOUND device in the
                                // event supplies the new callee. It is looked up as an agent by
                                // SIP address within the conversation's site.
                                var deviceId = args.ConversationEvent.DeviceIds.FirstOrDefault(c => c.DeviceType == DeviceType.BOUND);
                                var agent = mConfigProvider.GetAgentBySipAddress(deviceId.Id, GetSite(conversation.MediaRecord));
                                // The display name defaults to the device's CLID and is replaced
                                // by the agent's name when an agent matches.
                                var callerId = deviceId.CLID;
                                if (agent != null)
                                {
                                    callerId = agent.Name;
                                }

                                ((FreeswitchAudioVideoCallSession) conversation.VoiceConversationSession).UpdateCalleeSipToHeader(deviceId.Id, callerId);
                            }

                        }
                    }

                    // ACTIVE always ends in the base handler, whether or not the header was
                    // updated.
                    base.CallStateChanged(args);
                    return;
                default:
                    base.CallStateChanged(args);
                    break;
            }
        }

        /// <summary>
        /// Rebuilds a conversation only when its media record still exists. Each platform
        /// connection is asked for session details, and the first connection that yields both
        /// details and a call session wins. The method returns null when there is no media record
        /// or no connection matches.
        /// </summary>
        protected override IAcdConversation RecreateConversation(string conversationId)
        {
            IAcdConversation acdConversation = null;
            var mediaRecord = mConversationMgr.GetMediaRecord(conversationId);
            if (mediaRecord != null)
            {
                foreach (var item in mFreeSwitchPlatform.Connections.Values)
                {
                    var conversationEvent = item.GetSessionDetails(conversationId);
                    if (conversationEvent != null)
                    {
                        var callSession = CreateCallSession(item, conversationEvent);
                        if (callSession != null)
                        {
                            acdConversation = mConversationMgr.CreateConversation(callSession, this, mediaRecord);
                            // The agent id is filled in from the live session event and the stored
                            // media record after the conversation is created.
                            PopulateConversationAgentId(acdConversation, conversationEvent, mediaRecord);
                            break;
                        }
                    }
                }
            }

            return acdConversation;
        }

        protected override IAcdConversation RecreateTransferConversation(string conversationId)
        {
            // Transfer conversations are never rebuilt here; callers always receive null.
            return null;
        }

        /// <summary>
        /// The lock makes the check-and-set of ExecutingConferenceAction atomic. Only the caller
        /// that sets the flag does the work and clears the flag in finally, while a concurrent
        /// caller skips straight to the sleep. A session with no ConferenceId, or a conference
        /// whose member count is not exactly two, is left unchanged.
        /// </summary>
        protected override async Task UpdateConferenceMembers(IAcdConversation conversation)
        {
            var acquiredConferenceAction = false;
            try
            {
                // Not execute bridge if conversation already executing another conference related operation
                lock (conversation.VoiceConversationSession)
                {
                    if (!((FreeswitchAudioVideoCallSession) conversation.VoiceConversationSession).ExecutingConferenceAction)
                    {
                        ((FreeswitchAudioVideoCallSession) conversation.VoiceConversationSession).ExecutingConferenceAction = true;
                        acquiredConferenceAction = true;
                    }
                }
                if (acquiredConferenceAction)
                {

                    var conferenceId = ((FreeswitchAudioVideoCallSession) conversation.VoiceConversationSession).ConferenceId;
                    
                    if (!string.IsNullOrEmpty(conferenceId))
                    {
                        // Query Freeswitch to confirm participants in conference
                        Log(Level.Debug, conversation, "Querying Freeswitch for information on Conference ID [{0}]", conferenceId);
                        
                        // FreeSwitch is queried for the live participant list instead of relying
                        // on locally tracked membership.
                        var list = await (conversation.VoiceConversationSession as FreeswitchAudioVideoCallSession).GetConferenceParticipantInfos();

                        Log(Level.Debug, conversation, "Found [{0}] participants for Conference ID [{1}]", list.Count,
                            conferenceId);

                        // Exactly two participants is the only count that is downgraded; with
                        // three or more, or one, the conference stays as it is.
                        if (list.Count == 2)
                        {
                            Log(Level.Debug, conversation, "Converting Conference ID [{0}] to a 2-party call and updating conversations for members.", conferenceId);
                            // Participant order decides which member is conv and which is
                            // otherConv, and that choice drives the bridge direction below.
                            var conv = mConversationMgr.GetConversation(list[0].CallId);
                            var otherConv = mConversationMgr.GetConversation(list[1].CallId);

                            // Both members need a known conversation. Their override
                            // calling-device and called-device channel variables are then cleared
                            // by exporting "name=" with an empty value on each member's own
                            // channel.
                            if (conv != null && otherConv != null)
                            {
                                // Clear any "Override Calling or Called Device" Custom Header, as this is only needed in
                                // the special case where we are in a 3-way call and the caller has dialed again
                                ((FreeswitchAudioVideoCallSession) conv.VoiceConversationSession).Connection.ExportChannelVariable(string.Format("{0}={1}", FreeSwitchEventKeys.ElderixCustomVariableOverrideCallingDevice, string.Empty), list[0].CallId);
                                ((FreeswitchAudioVideoCallSession) otherConv.VoiceConversationSession).Connection.ExportChannelVariable(string.Format("{0}={1}", FreeSwitchEventKeys.ElderixCustomVariableOverrideCallingDevice, string.Empty), list[1].CallId);
                                ((FreeswitchAudioVideoCallSession) conv.VoiceConversationSession).Connection.ExportChannelVariable(string.Format("{0}={1}", FreeSwitchEventKeys.ElderixCustomVariableOverrideCalledDevice, string.Empty), list[0].CallId);
                                ((FreeswitchAudioVideoCallSession) otherConv.VoiceConversationSession).Connection.ExportChannelVariable(string.Format("{0}={1}", FreeSwitchEventKeys.ElderixCustomVariableOverrideCalledDevice, string.Empty), list[1].CallId);

                                // The site id of the first member's media record is used for both
                                // agent lookups. Each display name falls back to the participant's
                                // raw caller id when no agent matches.
                                var siteId = conv.MediaRecord.GetVariableData<Guid>("<<SiteId>>");
                                var agent = mConfigProvider.GetAgentBySipAddress(list[0].CallerId, siteId);
                                var callerId = list[0].CallerId;
                                if (agent != null)
                                {
                                    callerId = agent.Name;
                                }

                                var otherAgent = mConfigProvider.GetAgentBySipAddress(list[1].CallerId, siteId);
                                var otherCallerId = list[1].CallerId;
                                if (otherAgent != null)
                                {
                                    otherCallerId = otherAgent.Name;
                                }

                                Log(Level.Debug, conversation, "Converting Conference ID [{0}] to a 2-party call and updating conversations for members.", conferenceId);

                                // Get actual caller numbers of call legs in the conference
                                var callerNumberFirstLeg = ((FreeswitchAudioVideoCallSession)conv.VoiceConversationSession).GetCallerNumber();
                                // The caller number read from each member's session is matched
                                // against the participant list to confirm the first leg is really
                                // in the conference.
                                var callerNumberSecondLeg = ((FreeswitchAudioVideoCallSession)otherConv.VoiceConversationSession).GetCallerNumber();
                                var callerCon = list.FirstOrDefault(c => c.CallerId == callerNumberFirstLeg);
                                var callerOther = list.FirstOrDefault(c => c.CallerId == callerNumberSecondLeg);

                                // If the first leg's caller number is absent from the list,
                                // nothing is bridged, but the conference state below is still
                                // reset.
                                if (callerCon != null)
                                {
                                    
                                    // This path is taken when any special destination field is set
                                    // on either member. The callee shown to both legs then comes
                                    // from one channel's channel_name.
                                    if (!string.IsNullOrWhiteSpace(conv.VoiceConversationSession.SpecialDestinationDn) ||
                                        !string.IsNullOrWhiteSpace(conv.VoiceConversationSession.SpecialDestinationDnChannelID) ||
                                        !string.IsNullOrWhiteSpace(otherConv.VoiceConversationSession.SpecialDestinationDn) ||
                                        !string.IsNullOrWhiteSpace(otherConv.VoiceConversationSession.SpecialDestinationDnChannelID))
                                    {
                                        // Same as conversation - if the voicemail special destination was set on one of the channels, bridge the voicemail session channel to the agent session channel
                                        string callee;
                                        // An inbound conv bridges itself to otherConv and takes
                                        // the callee from otherConv's channel. The opposite case
                                        // makes otherConv bridge to conv and takes the callee from
                                        // conv's channel.
                                        if (conv.VoiceConversationSession is FreeswitchInboundAudioVideoCallSession)
                                        {
                                            callee = ((FreeswitchAudioVideoCallSession) otherConv.VoiceConversationSession).Connection.GetVariable("channel_name", otherConv.VoiceConversationSession.CallId);
                                            callee = FSHelper.GetDeviceNumber(callee);
                                            ((FreeswitchAudioVideoCallSession) conv.VoiceConversationSession).UpdateCalleeSipToHeader(callee, callee);
                                            ((FreeswitchAudioVideoCallSession) otherConv.VoiceConversationSession).UpdateCalleeSipToHeader(callee, callee);
                                            await conv.VoiceConversationSession.Bridge(otherConv.VoiceConversationSession.CallId);

                                            Logger.Log(Level.Debug, "UpdateConferenceMembers - (SpecialDestinationDn) - Bridged conv: [{0}] to otherConv: [{1}] - Callee: [{2}]",
                                                conv.VoiceConversationSession.CallId, callee, callee);
                                        }
                                        else
                                        {
                                            callee = ((FreeswitchAudioVideoCallSession) conv.VoiceConversationSession).Connection.GetVariable("channel_name", conv.VoiceConversationSession.CallId);
                                            callee = FSHelper.GetDeviceNumber(callee);
                                            ((FreeswitchAudioVideoCallSession) conv.VoiceConversationSession).UpdateCalleeSipToHeader(callee, callee);
                                            ((FreeswitchAudioVideoCallSession) otherConv.VoiceConversationSession).UpdateCalleeSipToHeader(callee, callee);

                                            await otherConv.VoiceConversationSession.Bridge(conv.VoiceConversationSession.CallId);

                                            Logger.Log(Level.Debug, "UpdateConferenceMembers - (SpecialDestinationDn) - Bridged otherConv: [{0}] to conv: [{1}] - Callee: [{2}]",
                                                otherConv.VoiceConversationSession.CallId, conv.VoiceConversationSession.CallId, callee);

                                            // Invite-initiator state is cleared only after the
                                            // otherConv-to-conv bridges, not after the inbound
                                            // conv-to-otherConv bridges.
                                            ClearInviteInitiatorState(conv);
                                            ClearInviteInitiatorState(otherConv);
                                        }
                                    }
                                    else if (conv.VoiceConversationSession is FreeswitchInboundAudioVideoCallSession)
                                    {
                                        ((FreeswitchAudioVideoCallSession) conv.VoiceConversationSession).UpdateCalleeSipToHeader(callerNumberSecondLeg, otherCallerId);

                                        // For an inbound conv with no special destination, only
                                        // conv's To header is updated, to the second leg's number
                                        // and name, before conv bridges to otherConv.
                                        await conv.VoiceConversationSession.Bridge(otherConv.VoiceConversationSession.CallId);

                                        Logger.Log(Level.Debug, "UpdateConferenceMembers - Bridged conv: [{0}] to otherConv: [{1}] - Callee: [{2}]",
                                            conv.VoiceConversationSession.CallId, otherConv.VoiceConversationSession.CallId, callerNumberSecondLeg);

                                    }
                                    else
                                    {
                                        // Because this is an else-if, otherAgent is checked only
                                        // when the first member matched an agent. A callback
                                        // client with no agent is shown with the callback text and
                                        // the client name, for example "<CallbackText> - Client".
                                        if (agent == null)
                                        {
                                            // Added to check if it is a callback to a client, 
                                            // in which case the agent would not be known.
                                            if (conv.MediaRecord.GetVariableData<Guid>("<<CallbackReferenceId>>") != Guid.Empty)
                                            {
                                                var clientName = conv.MediaRecord.GetVariableData<string>("<<CallbackClientName>>");
                                                callerId = $"{(global::Elderix.Routing.Common.Properties.Resources.CallbackText)} - {clientName}";
                                            }

                                        }
                                        else if (otherAgent == null)
                                        {
                                            if (otherConv.MediaRecord.GetVariableData<Guid>("<<CallbackReferenceId>>") != Guid.Empty)
                                            {
                                                var clientName = otherConv.MediaRecord.GetVariableData<string>("<<CallbackClientName>>");
                                                otherCallerId = $"{(global::Elderix.Routing.Common.Properties.Resources.CallbackText)} - {clientName}";
                                            }
                                            
                                        }

                                        ((FreeswitchAudioVideoCallSession) conv.VoiceConversationSession).UpdateCalleeSipToHeader(callerNumberFirstLeg, callerId);
                                        ((FreeswitchAudioVideoCallSession)otherConv.VoiceConversationSession).UpdateCalleeSipToHeader(callerNumberSecondLeg, otherCallerId);

                                        // Both To headers are updated before otherConv bridges to
                                        // conv, so each leg shows the other party's number and
                                        // name.
                                        await otherConv.VoiceConversationSession.Bridge(conv.VoiceConversationSession.CallId);

                                        Logger.Log(Level.Debug, "UpdateConferenceMembers - Bridged otherConv: [{0}] to conv: [{1}] - Callee(otherConv): [{2}] - Callee(conv): [{3}]",
                                            otherConv.VoiceConversationSession.CallId, conv.VoiceConversationSession.CallId, callerNumberSecondLeg, callerNumberFirstLeg);

                                        ClearInviteInitiatorState(conv);
                                        ClearInviteInitiatorState(otherConv);
                                    }
                                }
                                else
                                {
                                    Logger.Log(this, Level.Warning, "Could not bridge after conference has been downgraded due to callerCon being null");
                                }
                                
                                // Whatever happened above, both members leave conference mode,
                                // lose their ConferenceId and point at each other as the other
                                // party.
                                conv.VoiceConversationSession.IsInConference = false;
                                ((FreeswitchAudioVideoCallSession) conv.VoiceConversationSession).ConferenceId = null;
                                otherConv.VoiceConversationSession.IsInConference = false;
                                ((FreeswitchAudioVideoCallSession) otherConv.VoiceConversationSession).ConferenceId = null;

                                conv.VoiceConversationSession.OtherPartyCallId = otherConv.VoiceConversationSession.CallId;
                                otherConv.VoiceConversationSession.OtherPartyCallId = conv.VoiceConversationSession.CallId;

                                // When exactly one member has an agent id, it is copied to the
                                // other, and both AgentLegCallId values point at the member that
                                // owned it. For example, with conv empty and otherConv holding the
                                // agent, both become otherConv's CallId. When both or neither have
                                // an agent id, nothing changes.
                                if (conv.AgentId == Guid.Empty && otherConv.AgentId != Guid.Empty)
                                {
                                    conv.AgentId = otherConv.AgentId;
                                    conv.VoiceConversationSession.AgentLegCallId = otherConv.VoiceConversationSession.CallId;
                                    otherConv.VoiceConversationSession.AgentLegCallId = otherConv.VoiceConversationSession.CallId;
                                }
                                else if (otherConv.AgentId == Guid.Empty && conv.AgentId != Guid.Empty)
                                {
                                    otherConv.AgentId = conv.AgentId;
                                    otherConv.VoiceConversationSession.AgentLegCallId = conv.VoiceConversationSession.CallId;
                                    conv.VoiceConversationSession.AgentLegCallId = conv.VoiceConversationSession.CallId;
                                }
                            }
                        }
                    }
                }

                // The 200 ms pause blocks the calling thread and runs whether or not the flag was
                // acquired, before finally releases it.
                Thread.Sleep(200);
            }
            catch (Exception e)
            {
                // Errors are logged with their message only and are not rethrown; the finally
                // block still releases the flag.
                Log(Level.Warning, conversation, "Error occurred in UpdateConferenceMembers:: Error Message {0}", e.Message);
            }
            finally
            {
                // Only the caller that set ExecutingConferenceAction clears it, so a skipped
                // caller never releases another caller's hold.
                if (acquiredConferenceAction)
                {
                    ((FreeswitchAudioVideoCallSession) conversation.VoiceConversationSession).ExecutingConferenceAction = false;
                }
            }
        }

        /// <summary>
        /// Unlike RecreateConversation, only the first connection reporting IsStarted is asked for
        /// the details. It is cast to the socket connection type before the query.
        /// </summary>
        protected override ConversationEvent GetSessionDetails(string callId)
        {
            return (((FreeswitchPlatform) mFreeSwitchPlatform).Connections.FirstOrDefault(c => c.Value.IsStarted).Value
                as global::Elderix.PlatformGateway.Freeswitch.FSSocket.FSSocketPlatformConnection).GetSessionDetails(callId);
        }
    }
}
