/*
 * Adds a destination to a voice conversation through a Freeswitch conference. Invite first
 * resolves the caller's conversation and an anchor call leg, then takes one of two paths. For a
 * dial-plan device type it hands the agent leg to an in-queue or inbound workflow, sets conference
 * ids and returns. Otherwise it finds or creates sessions for the new leg and the anchor,
 * publishes a conferencing request, asks the caller's session to invite the destination, and marks
 * each reported participant as conferenced. State passes through the conversation manager, the
 * OriginatinateAgentCallId session tag and the invite initiator runtime variable.
 */
namespace Elderix.Routing.FreeSwitch.MediaProvider
{
    using System;
    using System.Activities;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;

    using MassTransit;

    using global::Elderix.PlatformGateway;
    using global::Elderix.PlatformGateway.Freeswitch;
    using global::Elderix.PlatformGateway.Utils;
    using global::Elderix.Routing.Acd;
    using global::Elderix.Routing.Common.Logging;
    using global::Elderix.Routing.Common.MediaProviders;
    using global::Elderix.Routing.Common.WorkflowExtensions;
    using global::Elderix.Routing.Workflow.Common.Media;

    using jaltaRen.Configuration.BusinessObjects;
    using jaltaRen.Configuration.BusinessObjects.SIP;
    using jaltaRen.Framework.Common.Logging;
    using jaltaRen.Lookup;
    using jaltaRen.Server.Messaging;
    using jaltaRen.Configuration.BusinessObjects.MediaEntities;

    public partial class FreeSwitchMediaProvider : VoiceMediaProvider, IFreeSwitchActions, IVoiceActions, IInteractiveActions, IRoutingActions, 
                                           Consumes<OriginateConversation>.Context, Consumes<AddDeviceToConference>.Context, 
                                           Consumes<WorkItemNativePhoneMessage>.Context, Consumes<Dtmf>.All
    {
        #region Public Methods and Operators

        /// <summary>
        /// A destination that parses as a Guid is handled as a call id rather than a SIP address.
        /// newCallId names the invited party's leg. deviceType chooses between the dial-plan path
        /// and the conference path. isMergeRequest suppresses the closing conferencing publish.
        /// updateInviteProps records the performing conversation and the initiator DN on the
        /// anchor.
        /// </summary>
        public async Task Invite(IMediaRecord mediaRecord, string destination, string newCallId, DeviceTypes deviceType, bool isMergeRequest, bool updateInviteProps = false)
        {
            // Runs before the try block, so anything it throws is not caught by the
            // AggregateException handler at the end of the method.
            var conversation2 = this.CheckAndGetCallSession(mediaRecord);

            try
            {
                // when we are doing signle step transfer or blind transfer Freeswitch will call us 
                var id = mediaRecord.GetVariableData<Guid>("<<MediaId>>");
                // The media server comes from the record's <<MediaId>> variable. It is cast to
                // SIPMediaServer when sessions are created, and its SiteRefId scopes the agent
                // lookups further down.
                var mediaServer2 = this.mEntityCache.GetDevice<MediaServerBase>(id);
                IAudioVideoCallSession callSession2 = null;

                // for outbound calls we need the session to be based on context of where We originated from
                string anchorCallId = conversation2.VoiceConversationSession.CallId == conversation2.VoiceConversationSession.AgentLegCallId
                                          ? conversation2.VoiceConversationSession.OtherPartyCallId
                                          : conversation2.VoiceConversationSession.AgentLegCallId;
                // Example: CallId A, AgentLegCallId A and OtherPartyCallId B give anchor B; CallId
                // B with AgentLegCallId A gives anchor A. If the chosen id is null or empty, for
                // example when OtherPartyCallId is unset on the agent leg, the session's own
                // CallId becomes the anchor.
                if (string.IsNullOrEmpty(anchorCallId))
                {
                    anchorCallId = conversation2.VoiceConversationSession.CallId;
                }

                string toURI = FSHelper.GetDeviceNumber(destination);
                Guid targetAgentId;
                // For a Guid destination the target URI falls back to the session's ToUri. When no
                // newCallId was supplied, the Guid string itself names the new leg, so the added
                // party and the new leg share one id.
                if (Guid.TryParse(destination, out targetAgentId))
                {
                    toURI = conversation2.VoiceConversationSession.ToUri;
                    if (string.IsNullOrEmpty(newCallId))
                        newCallId = destination;
                }

                // May be null when no session exists for the anchor. The dial-plan branch only uses
                // its session further down when present, while the conference path creates one
                // at that point.
                var acdConvInPlay = this.GetCallSession(anchorCallId);

                // Runs only when updateInviteProps is set and an anchor conversation exists. The
                // caller's session records which conversation performed the invite, and the
                // anchor's record gets the initiator variable set to the caller's
                // ActionPerformerDN, force-sent as a runtime variable.
                if (acdConvInPlay != null && updateInviteProps)
                {
                    ((FreeswitchAudioVideoCallSession)conversation2.VoiceConversationSession).PerformingInviteCallId = acdConvInPlay.ConversationId;
                    acdConvInPlay.MediaRecord.UpdateAndForceSendRuntimeVariable(this.InviteIntitator, this.InviteIntitator, conversation2.VoiceConversationSession.ActionPerformerDN, false, true);
                    Logger.Log(
                        Level.Info,
                        $"SIPInvite - Inviting= {destination} - newCallID= {newCallId}" +
                        $" - PerformingInviteCallId= {acdConvInPlay.ConversationId} on Session= {conversation2.VoiceConversationSession.GlobalCallId}" +
                        $" InviteInitiator= {conversation2.VoiceConversationSession.ActionPerformerDN}" +
                        $" on {acdConvInPlay.VoiceConversationSession.GlobalCallId}");
                }

                ((FreeswitchAudioVideoCallSession) conversation2.VoiceConversationSession).ConferencingDeviceType = deviceType;

                // When we are trying to invite an extension in the same dial plan
                // We should start an inbound workflow against that dialplan so that
                // the exntension would be treated like a destination on the system
                // and all of the features would work like hold, tansfer ect....
                // The reason that this is a destination in this system and not a leg is because
                // other systems like cs2k do not have our global view of things.
                if (this.IsDialPlan(deviceType))
                {
                    //set inconference boolean to true.
                    conversation2.VoiceConversationSession.IsInConference = true;

                    //create a conversation object based off of the parent
                    var sipCreation = this.mConversationMgr.GetConversation(conversation2.VoiceConversationSession.AgentLegCallId, false);

                    // Without the agent-leg conversation no workflow is started, but the
                    // conference id setup below still runs before the path returns.
                    if (sipCreation != null)
                    {
                        // The tag is written only once per session. The non-dial-plan path reads
                        // this same tag key back and reuses the stored id in place of its own
                        // newCallId.
                        if (!sipCreation.VoiceConversationSession.Tags.ContainsKey("OriginatinateAgentCallId"))
                        {
                            this.AddTag(sipCreation.MediaRecord, "OriginatinateAgentCallId", newCallId, true);
                            Logger.Log(Level.Info, @"SIPInvite - using callid {0} to be the leg for the agent storing it in the Tag for Session [{1}]", newCallId, sipCreation.VoiceConversationSession.CallId);
                        }

                        sipCreation.VoiceConversationSession.IsInConference = true; // set this to true for the IsAlerting canCancelCallLeg  pretty important since we were running a cancel for the agent

                        var agentId = (conversation2.VoiceConversationSession as FreeswitchAudioVideoCallSession).ActionPerformerId;
                        var msg = new WorkItemOfferRequest(newCallId, agentId, toURI, TimeManager.CurrentTime);
                        // invite from dialplan which is really a transfer so we need to let it know we ignore it because we already have the ivr leg in place
                        msg.Reason = WorkItemOfferRequestReason.RouteRequest;
                        this.Log(Level.Info, conversation2, "Inviting Queue - Sending for Ack for CallId [{0}] AgentId [{1}] Destination [{2}]", newCallId, agentId, toURI);
                        this.Log(Level.Info, conversation2, "Inviting Queue - Received for Ack for CallId [{0}] AgentId [{1}] Destination [{2}]", newCallId, agentId, toURI);

                        // Queue device types are routed to the in-queue workflow. Every other
                        // dial-plan type starts an inbound workflow against toURI instead.
                        if (deviceType == DeviceTypes.Queue)
                        {
                            // The initial call id header is added only when absent, so a repeated
                            // invite keeps the first newCallId rather than overwriting it.
                            if (!sipCreation.VoiceConversationSession.CustomHeaders.ContainsKey(FSUtils.VariableInitialCallId))
                            {
                                sipCreation.VoiceConversationSession.CustomHeaders.Add(FSUtils.VariableInitialCallId, newCallId);
                            }

                            sipCreation.VoiceConversationSession.ActionPerformerDN =

                            // Route to queue instead of agent.
                            conversation2.VoiceConversationSession.ActionPerformerDN;
                            // The queue is matched by substring, using any cached queue whose
                            // Dialable appears inside toURI. For example, toURI 5001@host matches
                            // a Dialable of 5001, but it would also match a Dialable of 500.
                            var queueBase = this.mEntityCache.GetDevice<QueueBase>(inqueue => toURI.Contains(inqueue.Dialable));

                            if (queueBase != null)
                            {
                                WorkflowApplication workflowApplication = null;
                                // The workflow runs on the agent-leg conversation's record. Its
                                // task is not awaited, so failures surface only through
                                // LogExceptions and never reach this method's catch.
                                this.mWorkflowProvider.RunInqueueWorkflow(sipCreation.MediaRecord, queueBase.ID, out workflowApplication, this)
                                    .LogExceptions();
                            }
                            else
                            {
                                this.Log(Level.Error, conversation2, "SIPInvite - Could not find queue for {0}", toURI);
                            }
                        }
                        else
                        {
                            // The inbound workflow runs on the agent-leg session against toURI and
                            // is given the caller's own media record, not a clone.
                            this.StartInboundWorkflow(sipCreation.VoiceConversationSession, toURI, mediaRecord);
                        }
                    }
                    else
                    {
                        this.Log(Level.Error, conversation2, "SIPInvite - Could not find conversation for agentleg {0}", conversation2.VoiceConversationSession.AgentLegCallId);
                    }

                    if (acdConvInPlay != null)
                    {
                    var cfSession = (FreeswitchAudioVideoCallSession) acdConvInPlay.VoiceConversationSession;

                    // Reuses the anchor's conference id when one is set. Otherwise a new Guid is
                    // generated and the conference is created on the anchor session, and the
                    // caller's session is then pointed at the same id. A stored ConferenceId that
                    // is not Guid text makes new Guid throw FormatException.
                    Guid conferenceId = string.IsNullOrEmpty(cfSession.ConferenceId) ? Guid.NewGuid() : new Guid(cfSession.ConferenceId);

                    if (string.IsNullOrEmpty(cfSession.ConferenceId))
                    {
                        cfSession.CreateConference(conferenceId);
                    }

                    ((FreeswitchAudioVideoCallSession)conversation2.VoiceConversationSession).ConferenceId = conferenceId.ToString();
                    }
                    else
                    {
                        this.Log(Level.Error, conversation2, "SIPInvite - Could not find conversation for anchor {0}", anchorCallId);
                    }

                    // The dial-plan path ends here. It makes no service bus conferencing request,
                    // no session invite and no participant update.
                    return;
                }

                // An agent-leg call id stored by an earlier invite overrides the caller-supplied
                // newCallId. Otherwise the given id is stored, so that other invites on this
                // session reuse it until the tag is removed after the session Invite below.
                if (conversation2.VoiceConversationSession.Tags.ContainsKey("OriginatinateAgentCallId"))
                {
                    newCallId = conversation2.VoiceConversationSession.Tags["OriginatinateAgentCallId"];
                    this.Log(Level.Info, conversation2, "SIPInvite - using callid {0} for agents leg", newCallId);
                }
                else
                {
                    this.AddTag(conversation2.MediaRecord, "OriginatinateAgentCallId", newCallId, true);
                    this.Log(Level.Info, conversation2, "SIPInvite - using callid {0} to be the leg for the agent storing it in the Tag for Session [{1}]", newCallId, conversation2.VoiceConversationSession.CallId);
                }

                // Reuses an existing session for the new leg when there is one. Otherwise an
                // outbound session is built from the caller session's addressing with toURI as
                // destination, then registered as a conversation on a clone of the caller's media
                // record.
                var sipRefer = this.GetCallSession(newCallId);
                IAudioVideoCallSession newSession = sipRefer == null ? null : sipRefer.VoiceConversationSession;

                // Create a conversation for session.
                // This will get a call event for the call and will place our sip call on hold or redirect to a parked call
                if (newSession == null)
                {
                    newSession = this.CreateOutboundAudioVideoCallSession(
                        newCallId,
                        string.Empty,
                        conversation2.VoiceConversationSession.FromHostIP,
                        conversation2.VoiceConversationSession.FromName,
                        conversation2.VoiceConversationSession.FromUri,
                        conversation2.VoiceConversationSession.ToOriginatingUri,
                        toURI,
                        conversation2.VoiceConversationSession.AgentLegCallId,
                        (SIPMediaServer)mediaServer2,
                        false,
                        false);
                    newSession.LoggingToken = mediaRecord.GetVariableData<Token>("<<TokenId>>");
                    sipRefer = this.mConversationMgr.CreateConversation(newSession, conversation2.VoiceActions, conversation2.MediaRecord.Clone() as MediaRecord, false);
                }

                string callerName2 = string.Empty;
                string calleeName = string.Empty;
                string callerNumberInfo = string.Empty;
                string calleeNumberInfo = string.Empty;
                // Fills the four ref strings from the new leg's session, which is then labelled
                // with the callee number in all four caller and callee slots. The same locals are
                // overwritten from the caller's session further down.
                this.GetCalleeAndCallerInformation(sipRefer.VoiceConversationSession, ref callerName2, ref callerNumberInfo, ref calleeName, ref calleeNumberInfo, "Conference");

                (sipRefer.VoiceConversationSession as FreeswitchAudioVideoCallSession).UpdateCallerandCallee(calleeNumberInfo, calleeNumberInfo, calleeNumberInfo, calleeNumberInfo, string.Empty);
                
                // With no anchor conversation, one is created under anchorCallId, passing the
                // caller's CallId as the second argument, so the anchor leg has a session that can
                // join the conference.
                if (acdConvInPlay == null)
                {
                    callSession2 = this.CreateOutboundAudioVideoCallSession(
                        anchorCallId,
                        conversation2.VoiceConversationSession.CallId,
                        conversation2.VoiceConversationSession.FromHostIP,
                        conversation2.VoiceConversationSession.FromName,
                        conversation2.VoiceConversationSession.FromUri,
                        conversation2.VoiceConversationSession.ToOriginatingUri,
                        toURI,
                        conversation2.VoiceConversationSession.AgentLegCallId,
                        (SIPMediaServer)mediaServer2,
                        false,
                        false);
                    callSession2.LoggingToken = mediaRecord.GetVariableData<Token>("<<TokenId>>");
                    acdConvInPlay = this.mConversationMgr.CreateConversation(callSession2, conversation2.VoiceActions, conversation2.MediaRecord.Clone() as MediaRecord, false);
                    callSession2.IsInConference = true;
                }

                // callSession2 always comes from the anchor conversation, whether that
                // conversation was found earlier or has just been created.
                if (acdConvInPlay != null && acdConvInPlay.VoiceConversationSession != null)
                {
                    acdConvInPlay.VoiceConversationSession.IsInConference = true;
                    callSession2 = acdConvInPlay.VoiceConversationSession;
                }

                if (sipRefer != null)
                {
                    // The new leg's AgentId is set only when the destination's device number
                    // matches an agent at the caller record's site. Its QueueId prefers the
                    // anchor's queue and falls back to the caller's when the anchor's is
                    // Guid.Empty.
                    var performingInviteAgent = this.mConfigProvider.GetAgentBySipAddress(FSHelper.GetDeviceNumber(destination), conversation2.MediaRecord.GetVariableData<Guid>("<<SiteId>>"));
                    if (performingInviteAgent != null)
                    {
                        sipRefer.AgentId = performingInviteAgent.ID;
                    }

                    if (acdConvInPlay != null && conversation2 != null)
                    {
                        sipRefer.QueueId = acdConvInPlay.QueueId == Guid.Empty ? conversation2.QueueId : acdConvInPlay.QueueId;
                    }
                }

                (newSession as FreeswitchAudioVideoCallSession).UnRegisterDisposable();
                (callSession2 as FreeswitchAudioVideoCallSession).UnRegisterDisposable();
                (conversation2.VoiceConversationSession as FreeswitchAudioVideoCallSession).UnRegisterDisposable();

                // We need to detect when a channel gets hungup in a conference so we can manually remove it from 
                // the conference if it did not get removed by softswitch.  CS2000 does not send conference exit events with 
                // the conf_name variable all the time.
                this.RegisterCallEvents(newSession, conversation2.MediaRecord);
                this.RegisterCallEvents(callSession2, conversation2.MediaRecord);
                this.RegisterCallEvents(conversation2);

                var ffase = conversation2.VoiceConversationSession as FreeswitchAudioVideoCallSession;
                // ConferencingCallId holds the new leg's call id only while the invite is in
                // flight; it is reset to empty once the session Invite returns.
                ffase.ConferencingCallId = newSession.CallId;

                string inviteCallId = conversation2.VoiceConversationSession.CallId;

                // add the verification that this id is a guid, but not that it's the same guid as where we are COnference at
                string addedPartyCallId = Guid.TryParse(destination, out targetAgentId) ? destination : newCallId;

                // This first request, with the flag set to true, goes out before the invite. It
                // carries the anchor id in both anchor positions, the caller's CallId as other
                // party, and the Guid destination or newCallId as added party.
                var contelviLor = new WorkItemConferencingRequest(
                    anchorCallId,
                    ((FreeswitchAudioVideoCallSession)conversation2.VoiceConversationSession).ActionPerformerId,
                    anchorCallId,
                    inviteCallId,
                    addedPartyCallId,
                    true,
                    DateTime.Now);

                // Sent as a request using the configured MassTransit response timeout. The
                // response handler ignores the body, so awaiting the task only waits for a reply
                // or for the timeout.
                var publishRequestAsync = this.mServiceBus.PublishRequestAsync(
                    contelviLor,
                    context =>
                        {
                            context.Handle<WorkItemConferencingResponse>(response => { });
                            context.SetTimeout(global::Elderix.Routing.Common.Properties.Settings.Default.MassTransitResponseTimeout);
                        });

                // A timeout or fault on the conferencing request is logged as a warning, and the
                // invite carries on regardless.
                try
                {
                    await publishRequestAsync.Task;
                }
                catch (Exception)
                {
                    Logger.Log(this, Level.Warn, "[{0}] Received an error to a conferencing request. Moving on .. ", anchorCallId);
                    // Do nothing just move on
                }

                // For a Guid destination, a parked conversation with that id is relabelled with
                // the device number taken from the chan_name variable queried on the caller's
                // connection for that destination.
                if (Guid.TryParse(destination, out targetAgentId))
                {
                    var fcObject = (conversation2.VoiceConversationSession as FreeswitchAudioVideoCallSession);
                    var calleeNumber = fcObject.Connection.GetVariable("caller_id_number", destination);
                    var calleeId = fcObject.Connection.GetVariable("callee_id_number", destination);
                    var calleeEndpointAddress = FSHelper.GetDeviceNumber(fcObject.Connection.GetVariable("chan_name", destination));
                    var conf = this.mConversationMgr.GetConversation(destination, false);
                    if (conf != null && conf.VoiceConversationSession.IsParked)
                    {
                        (conf.VoiceConversationSession as FreeswitchAudioVideoCallSession).UpdateCallerandCallee(calleeEndpointAddress, calleeEndpointAddress, calleeEndpointAddress, calleeEndpointAddress, string.Empty);                
                    }
                }

                this.GetCalleeAndCallerInformation(conversation2.VoiceConversationSession, ref callerName2, ref callerNumberInfo, ref calleeName, ref calleeNumberInfo, "Conference of Parked Call");                
                var participants = await (conversation2.VoiceConversationSession as FreeswitchAudioVideoCallSession).GetConferenceParticipantInfos();
                // When the performer's DN equals the callee number and no participant's
                // CalleeNumber contains it, the caller's session is relabelled with caller values.
                // Otherwise, when no participant's CallerNumber contains the caller number, it is
                // relabelled with callee values. Example: performer 2001, callee 2001 and no
                // participant showing 2001 puts the caller name and number in all slots. An empty
                // number matches any participant, because Contains of an empty string is true.
                if (conversation2.VoiceConversationSession.ActionPerformerDN == calleeNumberInfo)
                {
                    var participantsWithCallee = participants.Any(p => p.CalleeNumber.Contains(calleeNumberInfo));
                    if (!participantsWithCallee)
                    {
                        (conversation2.VoiceConversationSession as FreeswitchAudioVideoCallSession).UpdateCallerandCallee(callerName2, callerNumberInfo, callerName2, callerNumberInfo, string.Empty);
                    }
                }
                else
                {
                    var participantsWithCaller = participants.Any(p => p.CallerNumber.Contains(callerNumberInfo));
                    if (!participantsWithCaller)
                    {
                        (conversation2.VoiceConversationSession as FreeswitchAudioVideoCallSession).UpdateCallerandCallee(calleeName, calleeNumberInfo, calleeName, calleeNumberInfo, string.Empty);
                    }
                }

                // ensure this is empty
                string originatingAgentDn = string.Empty;

                // In conference add case, we need to use the deviceNumber of the agent who initiates 'add' action.
                // So events of 'agent receives call' can be sent to this destination DN.
                // Conference case, is always finished withing this call instance.
                Agent mediaAgent = null;
                // The initiator DN falls back in order. First comes the initiator variable on the
                // caller's record, then the session's ActionPerformerDN, then the initiator
                // variable on the other party's conversation. It can still end up null or empty.
                originatingAgentDn = conversation2.MediaRecord.GetVariableData<string>(this.InviteIntitator);
                if (string.IsNullOrEmpty(originatingAgentDn))
                {
                    originatingAgentDn = conversation2.VoiceConversationSession.ActionPerformerDN;
                    if (string.IsNullOrEmpty(originatingAgentDn))
                    {
                        var originalConversation = this.mConversationMgr.GetConversation(conversation2.VoiceConversationSession.OtherPartyCallId, false);
                        if (originalConversation != null && originalConversation.VoiceConversationSession != null)
                        {
                            originatingAgentDn = originalConversation.MediaRecord.GetVariableData<string>(this.InviteIntitator);
                        }
                    }
                }

                // The agent name falls back to the session's FromName when no agent matches. The
                // number falls back to FromUri only when the DN is null, so an empty DN is passed
                // on as an empty string.
                mediaAgent = this.mConfigProvider.GetAgentBySipAddress(originatingAgentDn, mediaServer2.SiteRefId);
                string inviteAgentName = mediaAgent != null ? mediaAgent.Name : conversation2.VoiceConversationSession.FromName;
                string inviteFromNumber = originatingAgentDn != null ? originatingAgentDn : conversation2.VoiceConversationSession.FromUri;
                Logger.Log(Level.Info,
                    $"SIPInvite - Inviting= {destination} - newCallID= {newCallId}" +
                    $" - confInitiator= {originatingAgentDn} " +
                    $"InviteFromName= {inviteAgentName} - InivteFromNumber= {inviteFromNumber}");

                // Created the call to the original confernceTarget so that other agent can join
                addedPartyCallId = await conversation2.VoiceConversationSession.Invite(destination, deviceType, newCallId, inviteFromNumber, inviteAgentName, 60000);

                (conversation2.VoiceActions as VoiceMediaProvider).ClearInviteInitiatorState(conversation2, false, true);

                // After the session Invite, the initiator state is cleared and the stored
                // agent-leg tag is removed, so the next invite on this session uses its own
                // newCallId.
                this.RemoveTag(conversation2.MediaRecord, "OriginatinateAgentCallId");

                ((FreeswitchAudioVideoCallSession)conversation2.VoiceConversationSession).ConferencingCallId = string.Empty;

                // The anchor and new leg sessions both take the caller session's ConferenceId as
                // it stands after the session Invite.
                if (callSession2 != null)
                {
                    ((FreeswitchAudioVideoCallSession)callSession2).ConferenceId = ((FreeswitchAudioVideoCallSession)conversation2.VoiceConversationSession).ConferenceId;
                }

                if (newSession != null)
                {
                    newSession.IsInConference = true;
                    ((FreeswitchAudioVideoCallSession)newSession).ConferenceId = ((FreeswitchAudioVideoCallSession)conversation2.VoiceConversationSession).ConferenceId;
                }

                // make sure this is set so that we do not remove parted devices by mistake
                // since they will be still on the same conference while joined to the master conference
                newSession.OtherPartyCallId = conversation2.VoiceConversationSession.CallId;

                // For a Guid destination the thread blocks for one second before the participant
                // query. For an outbound caller session, the other party id, or newCallId when
                // that id is empty, becomes the other-party id in the closing request.
                if (Guid.TryParse(destination, out targetAgentId))
                {
                    Thread.Sleep(1000);
                }
                else if (conversation2.VoiceConversationSession is FreeswitchOutboundAudioVideoCallSession)
                {
                    inviteCallId = !string.IsNullOrEmpty(conversation2.VoiceConversationSession.OtherPartyCallId) ? conversation2.VoiceConversationSession.OtherPartyCallId : newCallId;
                }

                // Conference might be done before we got here, so let's check
                this.Log(Level.Info, conversation2, "SIPInvite - Querying Freeswitch for information on Conference ID [{0}]", ((FreeswitchAudioVideoCallSession)conversation2.VoiceConversationSession).ConferenceId);
                // Participants are fetched through the new leg's session. Each one with a known
                // conversation is marked in conference and loses an EnhanceTransfer RequestReason
                // tag. Its AgentId comes from an agent matched on its caller id at the media
                // server's site, or Guid.Empty when none matches. The holding-device channel
                // variable is exported as empty for it. Unknown call ids are only logged.
                var freeswitchParticipants = await ((FreeswitchAudioVideoCallSession)newSession).GetConferenceParticipantInfos();
                this.Log(Level.Info, conversation2, "SIPInvite - Found [{0}] participants for Conference ID [{1}]", freeswitchParticipants.Count, ((FreeswitchAudioVideoCallSession)conversation2.VoiceConversationSession).ConferenceId);
                foreach (var participant in freeswitchParticipants)
                {
                    var participantConversation = this.mConversationMgr.GetConversation(participant.CallId, false);
                    if (participantConversation != null)
                    {
                        if (participantConversation.VoiceConversationSession.Tags != null && participantConversation.VoiceConversationSession.Tags.ContainsKey("RequestReason") && participantConversation.VoiceConversationSession.Tags["RequestReason"].Equals("EnhanceTransfer"))
                        {
                            this.RemoveTag(participantConversation.MediaRecord, global::Elderix.Routing.Common.MediaProviders.VoiceMediaProvider.RequestReason);
                        }

                        participantConversation.VoiceConversationSession.IsInConference = true;
                        Agent conferenceAgent = null;

                        conferenceAgent = this.mConfigProvider.GetAgentBySipAddress(participant.CallerId, mediaServer2.SiteRefId);

                        if (conferenceAgent != null)
                        {
                            participantConversation.AgentId = conferenceAgent.ID;
                            this.Log(Level.Info, conversation2, "SIPInvite - Setting agent id to be [{0}] from [{1}]", conferenceAgent.ID, participantConversation.AgentId);
                        }
                        else
                        {
                            participantConversation.AgentId = Guid.Empty;
                            this.Log(Level.Info, conversation2, "SIPInvite - Clearing agent id since this is not an agent number [{0}]", participant.CallerId);
                        }
                        //// Override the control of the device
                        (participantConversation.VoiceConversationSession as FreeswitchAudioVideoCallSession).Connection.ExportChannelVariable(string.Format("{0}={1}", FreeSwitchEventKeys.ElderixCustomVariableHoldingDevice, string.Empty), participantConversation.VoiceConversationSession.CallId);
                    }
                    else
                    {
                        this.Log(Level.Warn, conversation2, "SIPInvite - Could not find conversation [{0}]", participant.CallId);
                    }
                }

                // Merge requests skip the closing notification. Otherwise a second
                // WorkItemConferencingRequest, with the flag set to false, is published without
                // waiting for a reply, and it carries the id returned by the session Invite as
                // added party.
                if (!isMergeRequest)
                {
                    Logger.Log(
                        Level.Info,
                        "Sending WorkItemConferencedRequest: messageID {0} fromDevice {1},  agentCallLegId {2}  otherPartyCallLegId {3} addedPartyCallLegId {4}",
                        newCallId,
                        conversation2.AgentId,
                        conversation2.VoiceConversationSession.CallId,
                        inviteCallId,
                        addedPartyCallId);

                    this.mServiceBus.Publish(
                        new WorkItemConferencingRequest(
                            anchorCallId,
                            ((FreeswitchAudioVideoCallSession)conversation2.VoiceConversationSession).ActionPerformerId,
                            anchorCallId,
                            inviteCallId,
                            addedPartyCallId,
                            false,
                            DateTime.Now));
                }
            }
            catch (AggregateException ae)
            {
                // Only AggregateException is handled here. Its first flattened inner exception is
                // rethrown, and if there is none the exception is swallowed and the method returns
                // normally. Other exception types propagate unchanged.
                Exception e = ae.Flatten().InnerExceptions.FirstOrDefault();
                if (e != null)
                {
                    this.Log(Level.Error, conversation2, "Invite failed: {0} {1}", e.GetType(), e);
                    throw e;
                }
            }
        }   

        #endregion
    }
}
