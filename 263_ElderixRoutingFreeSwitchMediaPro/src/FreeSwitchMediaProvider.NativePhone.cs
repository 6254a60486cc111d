/*
 * Handles native phone events from the message bus for the FreeSwitch media provider and turns
 * each PhoneAction string into changes on the tracked conversations. Consume first settles which
 * call id to use: the message id, a fallback from CallIds, or the outbound agent device's call id.
 * It then looks the conversation up through mConversationMgr and switches on the action. Most
 * branches update both the conversation and the other party found through OtherPartyCallId,
 * keeping shared state in media-record tags and session flags. The transfer branch finishes a
 * blind transfer made from the phone by rewriting SIP headers, relinking legs, publishing
 * completion, then bridging or hanging up legs.
 */
namespace Elderix.Routing.FreeSwitch.MediaProvider {
    using MassTransit;
    using global::Elderix.PlatformGateway;
    using global::Elderix.PlatformGateway.Freeswitch;
    using global::Elderix.PlatformGateway.Messaging;
    using global::Elderix.Routing.Common;
    using global::Elderix.Routing.Common.Configuration;
    using global::Elderix.Routing.Common.MediaProviders;
    using global::Elderix.Routing.Common.WorkflowExtensions;
    using global::Elderix.Routing.Workflow.Common.Media;
    using jaltaRen.Configuration.BusinessObjects;
    using jaltaRen.Framework.Common.Configuration;
    using jaltaRen.Framework.Common.Logging;
    using jaltaRen.Server.Messaging;
    using System;
    using System.Linq;
    using System.Threading;

    public partial class FreeSwitchMediaProvider : VoiceMediaProvider, IFreeSwitchActions,
        Consumes<OriginateConversation>.Context, Consumes<AddDeviceToConference>.Context,
        Consumes<WorkItemNativePhoneMessage>.Context, Consumes<Dtmf>.All {

        #region Native Phone

        /// <summary>
        /// Runs synchronously on the consumer thread: it blocks on Bridge(...).Wait(),
        /// CompleteTransfer(...).Wait() and a Thread.Sleep, so a slow switch holds this handler.
        /// Any exception thrown inside is caught at the bottom and only logged.
        /// </summary>
        public void Consume(IConsumeContext<WorkItemNativePhoneMessage> nativePhoneMessage) {
            try {
                // The message id is used as the call id first and is expected in Guid format; a
                // value that doesn't parse sends the lookup to the CallIds list.
                string callid = nativePhoneMessage.Message.MessageID;
                Guid cga;
                // Example: MessageID "x1" fails Guid.TryParse, so CallIds is scanned in order and
                // the first id with a known conversation replaces callid. If CallIds is null or
                // none match, the method returns after only the warning.
                if (!Guid.TryParse(callid, out cga)) {
                    Logger.Log(this, Level.Warning, "Unable to consume Native Event, CallId is Native. Conversation not found. MessageID[{0}] PhoneAction [{1}] Callid [{2}]",
                        new object[] { nativePhoneMessage.Message.MessageID, nativePhoneMessage.Message.PhoneAction, callid });
                    bool existconversation = false;
                    if (nativePhoneMessage.Message.CallIds != null) {
                        foreach (string otherCallId in nativePhoneMessage.Message.CallIds) {
                            if (this.mConversationMgr.GetConversation(otherCallId) != null) {
                                callid = otherCallId;
                                existconversation = true;
                                break;
                            }
                        }
                    }

                    if (!existconversation) {
                        return;
                    }
                }
                // Session details give the call direction and hold state used below; a null result
                // is only logged, and processing continues with callid as it stands.
                var sessionDetails = GetSessionDetails(callid);

                if (sessionDetails == null) {
                    Logger.Log(this, Level.Warning, "Unable to consume Native Event. Conversation not found. MessageID[{0}] PhoneAction [{1}] Callid [{2}] ReceivingAgtId [{3}]  ",
                    new object[] { nativePhoneMessage.Message.MessageID, nativePhoneMessage.Message.PhoneAction, callid, nativePhoneMessage.Message.ReceivingAgtId });
                }

                // For outbound calls the event is redirected to the call id of the OutboundAgent
                // device, so the agent's conversation is the one looked up. An empty device call
                // id falls back to MessageID, not to any id picked from CallIds above.
                if (sessionDetails != null && sessionDetails.CallDirection == CallDirection.Outbound) {
                    var device = sessionDetails.DeviceIds.FirstOrDefault(deviceId => deviceId.DeviceType == DeviceType.OutboundAgent);
                    callid = device.DeviceCallid;
                    if (string.IsNullOrEmpty(callid)) {
                        callid = nativePhoneMessage.Message.MessageID;
                    }
                }

                // From here on callid may differ from MessageID because of the two substitutions
                // above, and every later lookup and publish uses callid.
                var conversation = this.mConversationMgr.GetConversation(callid);
                Log(Level.Verbose, conversation, "Processing WorkItemNativePhoneMessage - MessageID: [{0}] - PhoneAction: [{1}] - Callid: [{2}] - ReceivingAgtId: [{3}] - AgtPkey On OutboundHold: [{4}]", new object[] {
                    nativePhoneMessage.Message.MessageID,
                    nativePhoneMessage.Message.PhoneAction,
                    callid,
                    nativePhoneMessage.Message.ReceivingAgtId,
                    nativePhoneMessage.Message.AgtPkeyReceivedNativeRetrievedEvt
                });

                if (conversation == null) {
                    // The error message reports MessageID even though the failed lookup used
                    // callid, which may be a different value.
                    Log(Level.Error, conversation, "Conversation not found for WorkItemNativePhoneMessage Conversation[{0}]", nativePhoneMessage.Message.MessageID);
                    // Should not consume and should return. Every phone event being sent to this method, are expected do be related to a call session.
                    return;
                }

                // Actions are matched as exact lowercase strings; an action not listed here falls
                // through the switch and changes nothing.
                switch (nativePhoneMessage.Message.PhoneAction) {
                    // Resets blind-transfer state to Initial on this leg and its other party, so a
                    // transfer that follows starts from a clean state on both sides.
                    case "established":
                        if (conversation.VoiceConversationSession != null) {
                            conversation.VoiceConversationSession.BlindTransferInProgress = BlindTransferState.Initial;
                            var otherParty = this.mConversationMgr.GetConversation(conversation.VoiceConversationSession.OtherPartyCallId);
                            if (otherParty != null) {
                                otherParty.VoiceConversationSession.BlindTransferInProgress = BlindTransferState.Initial;
                            }
                        }
                        break;

                    // Stamps the AgentIdOnHold tag on each leg with that leg's own AgentId,
                    // overwriting any earlier value; nothing happens when there is no voice
                    // session.
                    case "hold":

                        if (conversation.VoiceConversationSession != null) {
                            AddTag(conversation.MediaRecord, AgentIdOnHold, conversation.AgentId.ToString(), true);
                            var otherParty = this.mConversationMgr.GetConversation(conversation.VoiceConversationSession.OtherPartyCallId);
                            if (otherParty != null) {
                                AddTag(otherParty.MediaRecord, AgentIdOnHold, otherParty.AgentId.ToString(), true);
                            }
                        }

                        break;

                    // Undoes the hold bookkeeping on both legs and, when the event names an agent,
                    // rebuilds the media path for that agent.
                    case "unheld":

                        if (conversation.VoiceConversationSession != null) {
                            if (sessionDetails != null && sessionDetails.CallDirection == CallDirection.Outbound) {
                                // For outbound calls, wait 200ms before retrieving from hold.

                                Thread.Sleep(200);

                            }
                            // remove the tag to let retreive from hold to happen again for subsequent holds
                            RemoveTag(conversation.MediaRecord, AgentIdOnHold);
                            var otherParty = this.mConversationMgr.GetConversation(conversation.VoiceConversationSession.OtherPartyCallId);
                            if (otherParty != null) {
                                RemoveTag(otherParty.MediaRecord, AgentIdOnHold);
                            }

                            // A non-empty AgtPkeyReceivedNativeRetrievedEvt names the agent that
                            // received the retrieved event. Among that agent's conversations, the
                            // first whose session has callid as either CallId or OtherPartyCallId
                            // is bridged back to its other party, and the call waits for the
                            // bridge.
                            if (nativePhoneMessage.Message.AgtPkeyReceivedNativeRetrievedEvt != Guid.Empty) {
                                var agentLeg = this.mConversationMgr.GetAgentConversations(nativePhoneMessage.Message.AgtPkeyReceivedNativeRetrievedEvt).Where(c => c.VoiceConversationSession != null).FirstOrDefault(c => c.VoiceConversationSession.CallId == callid || c.VoiceConversationSession.OtherPartyCallId == callid);
                                if (agentLeg != null) {
                                    Logger.Log(Level.Verbose, "Processing WorkItemNativePhoneMessage - Received Native Retrieved Event - Bridging [{0}] - [{1}] ", new object[] { agentLeg.VoiceConversationSession.CallId, agentLeg.VoiceConversationSession.OtherPartyCallId });
                                    agentLeg.VoiceConversationSession.Bridge(agentLeg.VoiceConversationSession.OtherPartyCallId).Wait();
                                } else {
                                    Logger.Log(Level.Error, "Processing WorkItemNativePhoneMessage - Failed to find Agent Session for CallID: [{0}]", nativePhoneMessage.Message.AgtPkeyReceivedNativeRetrievedEvt);
                                }
                            }

                        }

                        break;

                    // Publishes completion for callid with reason AbandonedCustMode3b.
                    // ReceivingAgtId must be a valid Guid string; otherwise the Guid constructor
                    // throws and the outer handler logs it.
                    case "clear":
                        PublishWorkItemCompleted(callid, new Guid(nativePhoneMessage.Message.ReceivingAgtId), WorkItemCompletedReason.AbandonedCustMode3b);
                        break;

                    case "transfer":
                        // A null, empty or all-zero ReceivingAgtId skips the whole transfer and
                        // only logs a warning. Otherwise the receiving agent becomes the owner of
                        // this conversation.
                        if (!string.IsNullOrEmpty(nativePhoneMessage.Message.ReceivingAgtId) && nativePhoneMessage.Message.ReceivingAgtId != Guid.Empty.ToString()) {
                            conversation.AgentId = new Guid(nativePhoneMessage.Message.ReceivingAgtId);
                            // A conference transfer only clears the conference flag on this leg;
                            // all the blind-transfer work below is skipped for it.
                            if (conversation.VoiceConversationSession != null && conversation.VoiceConversationSession.IsInConference) {
                                // this is a conference transfer
                                conversation.VoiceConversationSession.IsInConference = false;
                            } else if (conversation.VoiceConversationSession != null) {
                                // this is a blind transfer
                                AddTag(conversation.MediaRecord, BlindTransferFromPhone, "true", true);
                                // Both legs get the BlindTransferFromPhone tag, are marked as
                                // having processed the phone event, and get opposite roles: this
                                // leg PartyA, the other party PartyB.
                                conversation.VoiceConversationSession.SetBlindTransferFromPhoneEventProcessed();

                                conversation.VoiceConversationSession.BlindTransferInProgress = BlindTransferState.PartyA;


                                Logger.Log(this, Level.Verbose, "Clearing blindtransfer manual event handler for [{0}]", conversation.VoiceConversationSession.CallId);

                                // Every step from here on needs the other party's conversation; if
                                // it is missing, only this leg's tag, flag and state change.
                                var otherPartyConversation = this.mConversationMgr.GetConversation(conversation.VoiceConversationSession.OtherPartyCallId);
                                if (otherPartyConversation != null) {
                                    AddTag(otherPartyConversation.MediaRecord, BlindTransferFromPhone, "true", true);
                                    otherPartyConversation.AgentId = new Guid(nativePhoneMessage.Message.ReceivingAgtId);
                                    otherPartyConversation.VoiceConversationSession.SetBlindTransferFromPhoneEventProcessed();

                                    otherPartyConversation.VoiceConversationSession.BlindTransferInProgress = BlindTransferState.PartyB;

                                    Logger.Log(this, Level.Verbose, "Clearing blindtransfer manual event handler for [{0}]", otherPartyConversation.VoiceConversationSession.CallId);

                                    // The receiving agent is read from the entity cache. If it is
                                    // absent, the header rewrites, CompleteTransfer and bridging
                                    // are all skipped, but the tags, AgentId and transfer states
                                    // already set stay in place.
                                    var agent = EntityCacheExtensions.GetEmployeeFor(this.mEntityCache, otherPartyConversation.AgentId);
                                    if (agent != null) {
                                        string calleeURI = "";
                                        string calleeName = "";
                                        string callerId = "";
                                        string calleeAgentId = "";

                                        // GetCalleeAndCallerInformation fills the four ref strings
                                        // from a session and logs them under the given label. Each
                                        // later call overwrites them, so calleeName and
                                        // calleeAgentId used further down come from the most
                                        // recent call.
                                        GetCalleeAndCallerInformation(conversation.VoiceConversationSession, ref calleeURI, ref calleeName, ref callerId, ref calleeAgentId, "Complete Native Transfer Before setting Callee");
                                        // A self-calling other party gets caller name and number
                                        // tags and From headers showing the receiving agent on
                                        // both legs. Otherwise only this leg's To header is
                                        // rewritten to the agent's line.
                                        if (otherPartyConversation.VoiceConversationSession.IsSelfCalling) {
                                            AddTag(otherPartyConversation.MediaRecord, sBlindTransferCallerName, agent.Name, true);
                                            AddTag(otherPartyConversation.MediaRecord, sBlindTransferCallerNumber, agent.LineURI, true);
                                            Logger.Log(this, Level.Verbose, "Self Caller Native Transfer Customer CallId [{0}] CallerName [{1}] ANI [{2}]", otherPartyConversation.MediaRecord.GetVariableData<Guid>("<<GlobalCallId>>"),
                                                GetTagValue(otherPartyConversation.MediaRecord, sBlindTransferCallerName), GetTagValue(otherPartyConversation.MediaRecord, sBlindTransferCallerNumber));
                                            (conversation.VoiceConversationSession as FreeswitchAudioVideoCallSession).UpdateCallerFromHeader(agent.LineURI, agent.Name);
                                            (otherPartyConversation.VoiceConversationSession as FreeswitchAudioVideoCallSession).UpdateCallerFromHeader(agent.LineURI, agent.Name);

                                            // The conversation of this leg's AgentLegCallId is
                                            // tagged DeadConnectingCallId with that same call id.
                                            var otherPartyConv = mConversationMgr.GetConversation(conversation.VoiceConversationSession.AgentLegCallId);
                                            if (otherPartyConv != null && otherPartyConv.VoiceConversationSession != null) {
                                                AddTag(otherPartyConv.MediaRecord, "DeadConnectingCallId", conversation.VoiceConversationSession.AgentLegCallId, true);
                                            }

                                        } else {
                                            (conversation.VoiceConversationSession as FreeswitchAudioVideoCallSession).UpdateCalleeSipToHeader(agent.LineURI, agent.Name);
                                        }
                                        GetCalleeAndCallerInformation(conversation.VoiceConversationSession, ref calleeURI, ref calleeName, ref callerId, ref calleeAgentId, "Complete Native Transfer After setting Callee");

                                        // When this leg recorded the agent leg a consultation came
                                        // from, the other party of that agent leg gets its From
                                        // header set to the callee values just read.
                                        string consultationFromAgentCallLeg = GetTagValue(conversation.MediaRecord, ConsultationFromAgentCallLeg);
                                        if (!string.IsNullOrEmpty(consultationFromAgentCallLeg)) {
                                            var consultationFromAgentConversation = mConversationMgr.GetConversation(consultationFromAgentCallLeg);

                                            if (consultationFromAgentConversation != null && !string.IsNullOrEmpty(consultationFromAgentConversation.VoiceConversationSession.OtherPartyCallId)) {
                                                var otherPartyOnAgentLeg = mConversationMgr.GetConversation(consultationFromAgentConversation.VoiceConversationSession.OtherPartyCallId);

                                                if (otherPartyOnAgentLeg != null) {
                                                    (otherPartyOnAgentLeg.VoiceConversationSession as FreeswitchAudioVideoCallSession).UpdateCallerFromHeader(calleeURI, calleeName);
                                                    GetCalleeAndCallerInformation(otherPartyOnAgentLeg.VoiceConversationSession, ref calleeURI, ref calleeName, ref callerId, ref calleeAgentId, "Complete Native Transfer Other Party Setting Callee");
                                                }
                                            }
                                        }


                                        // The sCompleteTransferFromPhone tag on the other party
                                        // names the agent leg it must now pair with.
                                        // OtherPartyCallId is relinked in both directions before
                                        // anything is published.
                                        string completeTransferFromPhone = GetTagValue(otherPartyConversation.MediaRecord, sCompleteTransferFromPhone);
                                        if (!string.IsNullOrEmpty(completeTransferFromPhone)) {

                                            otherPartyConversation.VoiceConversationSession.OtherPartyCallId = completeTransferFromPhone;

                                            var agentLegToComplete = this.mConversationMgr.GetConversation(completeTransferFromPhone);
                                            if (agentLegToComplete != null) {
                                                agentLegToComplete.VoiceConversationSession.OtherPartyCallId = otherPartyConversation.VoiceConversationSession.CallId;
                                            // Completion for the agent leg is published with
                                            // calleeAgentId, which comes from whichever
                                            // GetCalleeAndCallerInformation call ran last.
                                            PublishWorkItemCompleted(agentLegToComplete, calleeAgentId, WorkItemCompletedReason.AbandonedCustMode3b);

                                            // Fix for DE121935 
                                            // When customer (CPty B) completes blind transfer from deskphone (party A), call session status has to be initiated in database.
                                            // Otherwise, when very first time customer transfers a call from phone while a parked customer conversation is sitting in the agent queue, 
                                            // any attempt to cancel those parked customer conversaiton from agent pop-up window should result in an error.
                                            // Because "CancelCustomerContactChannelDA" for parked customer conversation(conversation B as in CPty B) lookd for a session in the db.
                                            SetTransferringParties(agentLegToComplete, agentLegToComplete.VoiceConversationSession, DeviceState.RINGING, true);

                                            // The completed agent leg, and any rogue-call
                                            // conversation recorded in the sRogueCallId tag, are
                                            // both handed to the receiving agent.
                                            agentLegToComplete.AgentId = new Guid(nativePhoneMessage.Message.ReceivingAgtId);

                                            string rogueCallId = GetTagValue(otherPartyConversation.MediaRecord, sRogueCallId);

                                            if (!string.IsNullOrEmpty(rogueCallId)) {
                                                var rogueAgtConversation = this.mConversationMgr.GetConversation(rogueCallId);

                                                if (rogueAgtConversation != null) {
                                                    rogueAgtConversation.AgentId = agentLegToComplete.AgentId;
                                                }
                                            }

                                            // ConnectingFromDN takes the callee name read earlier,
                                            // and ConnectingToDN takes the callee number of the
                                            // newly paired agent leg.
                                            AddTag(otherPartyConversation.MediaRecord, FSUtils.ConnectingFromDN, calleeName, true);
                                            AddTag(otherPartyConversation.MediaRecord, FSUtils.ConnectingToDN, (agentLegToComplete.VoiceConversationSession as FreeswitchAudioVideoCallSession).GetCalleeNumber(), true);
                                            }
                                        }

                                        // The transfer completion is awaited before the
                                        // transferring state is cleared, so the clear sees the
                                        // finished transfer.
                                        CompleteTransfer(otherPartyConversation).Wait();
                                        ClearTransferringState(otherPartyConversation.MediaRecord, conversation);

                                        // Send hangup message to AgentLeg if it was in SM mode. SM Key is expected be there in AgentLeg.
                                        // If SM key is not present, It means the transfer is done from CM mode. Bridge the calls if it needs to 
                                        if (otherPartyConversation.VoiceConversationSession.CustomHeaders.Any(kvp => kvp.Key.StartsWith("SilentMonitor_"))) {
                                            // Both legs carry silent-monitor headers. The
                                            // transferring leg is hung up, the caller and callee
                                            // headers are rewritten, and then the other party is
                                            // bridged to its other party.
                                            if (conversation.VoiceConversationSession.CustomHeaders.Any(x => x.Key.StartsWith("SilentMonitorKey"))) {
                                                conversation.VoiceConversationSession.Hangup();

                                                // Do this for silent monitored transfer
                                                calleeURI = calleeName = callerId = calleeAgentId = "";
                                                GetCalleeAndCallerInformation(otherPartyConversation.VoiceConversationSession, ref calleeURI, ref calleeName, ref callerId, ref calleeAgentId, "Complete Silent Monitored Native Transfer Before setting Callee on Agent Leg");
                                                (otherPartyConversation.VoiceConversationSession as FreeswitchAudioVideoCallSession).UpdateCallerFromHeader(agent.LineURI, agent.Name);
                                                GetCalleeAndCallerInformation(otherPartyConversation.VoiceConversationSession, ref calleeURI, ref calleeName, ref callerId, ref calleeAgentId, "Complete Silent Monitored Native Transfer After setting Callee on Agent Leg");

                                                // At this point the other party's OtherPartyCallId
                                                // may be the agent leg linked above, and that leg's
                                                // To header is rewritten to the receiving agent.
                                                var customerLeg = mConversationMgr.GetConversation(otherPartyConversation.VoiceConversationSession.OtherPartyCallId);
                                                if (customerLeg != null) {
                                                calleeURI = calleeName = callerId = calleeAgentId = "";
                                                GetCalleeAndCallerInformation(customerLeg.VoiceConversationSession, ref calleeURI, ref calleeName, ref callerId, ref calleeAgentId, "Complete Silent Monitored Native Transfer Before setting Callee on Customer Leg");
                                                (customerLeg.VoiceConversationSession as FreeswitchAudioVideoCallSession).UpdateCalleeSipToHeader(agent.LineURI, agent.Name);
                                                GetCalleeAndCallerInformation(customerLeg.VoiceConversationSession, ref calleeURI, ref calleeName, ref callerId, ref calleeAgentId, "Complete Silent Monitored Native Transfer After setting Callee on Customer Leg");
                                                }

                                                (otherPartyConversation.VoiceConversationSession as FreeswitchAudioVideoCallSession).Bridge(otherPartyConversation.VoiceConversationSession.OtherPartyCallId, false, true);


                                            } else {
                                                // FirstOrDefault over the headers returns a default
                                                // pair with a null Key when REQUESTHELP_CALL_ID is
                                                // absent, so both Key and Value are checked before
                                                // the coach leg is looked up and hung up.
                                                var requestHelpCallId = otherPartyConversation.VoiceConversationSession.CustomHeaders.FirstOrDefault(x => x.Key == REQUESTHELP_CALL_ID);
                                                if (requestHelpCallId.Key != null && requestHelpCallId.Value != null) {

                                                    // If a SR CPty transfer completes Coach blind transfer, then route point can receive a transfer event for the SR CPty.
                                                    // And we should complete the Coach's leg conversation.

                                                    var coachConversation = mConversationMgr.GetConversation(requestHelpCallId.Value);
                                                    if (coachConversation != null) {
                                                        coachConversation.VoiceConversationSession.Hangup();
                                                    }
                                                }

                                                // this is a consultation call with acd queued call + conference the 2 agents together and transfer
                                                (conversation.VoiceConversationSession as FreeswitchAudioVideoCallSession).Bridge(otherPartyConversation.VoiceConversationSession.CallId, true, false);
                                            }

                                        }
                                    }
                                }
                            }
                        } else {
                            Log(Level.Warning, conversation, "ReceivingAgtId is empty guid or null can't set conversation [{0}] agentid", conversation.VoiceConversationSession.CallId);
                        }
                        break;

                    // Ignored when the session details already report a hold; null session details
                    // go straight to FSUtils.IsOnHold.
                    case "fs_hold":
                        if (FSUtils.IsOnHold(sessionDetails)) {
                            break;
                        }

                        // The silent-monitor check needs both the MonitoredCallId and the
                        // SilentMonitorKey headers; with only one of them, the hold still goes
                        // ahead.
                        if (conversation.VoiceConversationSession.CustomHeaders != null &&
                            conversation.VoiceConversationSession.CustomHeaders.ContainsKey("MonitoredCallId") &&
                            conversation.VoiceConversationSession.CustomHeaders.ContainsKey("SilentMonitorKey")) {
                            Logger.Log(Level.Warning, "Ignoring fs_hold message - Silent Monitor in process for session: [{0}] monitoring: [{1}] ", conversation.VoiceConversationSession.GlobalCallId, conversation.VoiceConversationSession.OtherPartyCallId);
                            // Do nothing if silent monitor is in play
                            break;
                        }

                        Logger.Log(Level.Verbose, "Received fs_hold message, execute Hold() - call id [{0}]", conversation.VoiceConversationSession.OtherPartyCallId);
                        // The hold targets the other party's call id and passes ActionPerformerDN
                        // as the party performing the action.
                        Hold(conversation, conversation.VoiceConversationSession.OtherPartyCallId, conversation.VoiceConversationSession.ActionPerformerDN);
                        break;

                    case "fs_retrieve":
                        // fs_retrieve is only going to be called by the other party, agent can't retrieve, only free switch can
                        RemoveHold(conversation, Guid.Empty);
                        break;

                    // Sets IsInConference and IgnoreHangup on both legs. IsInConference is the
                    // flag the transfer branch reads to treat a later transfer as a conference
                    // transfer.
                    case "conference":
                        // no op for server, let the switch do this, just set flag
                        conversation.VoiceConversationSession.IsInConference = true;
                        (conversation.VoiceConversationSession as FreeswitchAudioVideoCallSession).IgnoreHangup = true;
                        var otherparty = this.mConversationMgr.GetConversation(conversation.VoiceConversationSession.OtherPartyCallId);
                        if (otherparty != null) {
                            otherparty.VoiceConversationSession.IsInConference = true;
                            (otherparty.VoiceConversationSession as FreeswitchAudioVideoCallSession).IgnoreHangup = true;
                        }

                        break;
                }

            } catch (Exception ex) {
                // Every exception from the steps above is logged here and does not propagate out
                // of Consume. Any tags or state already changed before the failure are left as
                // they are.
                Logger.Log(this, ex);
            }
        }
        #endregion


    }
}
