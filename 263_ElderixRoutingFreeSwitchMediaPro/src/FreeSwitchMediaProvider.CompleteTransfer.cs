/*
 * Finishes a consultation transfer when the consulting conversation is released, and connects the
 * consult leg with the consulted leg. The two call IDs come from the released session's
 * "TransferringParties" tag and are resolved through mConversationMgr. The method then takes one
 * of two paths, chosen by whether the called leg has been answered. If it has, both work items are
 * completed, the SIP From/To headers are rewritten and the calling leg is bridged to the called
 * leg. If it has not, the caller's identity is copied onto the ringing leg, a WorkItemOfferRequest
 * is published and ringing is played to the held customer. Both paths push the transferring state
 * onto the legs and publish WorkItemTransferComplete.
 */
using jaltaRen.Server.Messaging;
using Elderix.PlatformGateway;
using System;
using System.Linq;
using Elderix.PlatformGateway.Messaging;
using Elderix.PlatformGateway.Utils;
using Elderix.PlatformGateway.Freeswitch;
using Elderix.Routing.Acd;
using jaltaRen.Configuration.BusinessObjects;
using System.Threading.Tasks;
using MassTransit;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.OCS;
using jaltaRen.Configuration.BusinessObjects.SIP;
using jaltaRen.Framework.Common.Logging;
using Elderix.Routing.Common.MediaProviders;
using Elderix.Routing.Common.WorkflowExtensions;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Common.Telephony;

namespace Elderix.Routing.FreeSwitch.MediaProvider
{
    public partial class FreeSwitchMediaProvider : VoiceMediaProvider,
        IFreeSwitchActions
    {
        #region Complete Transfer  

        /// <summary>
        /// The whole body sits inside one try, so any exception is logged and the returned Task
        /// still completes normally. The returns at the two tag checks leave the session unchanged.
        /// </summary>
        protected async Task CompleteTransfer(IAcdConversation session, TransferringState tstate, bool joinToConf = false, bool isCompleteCall = false)
        {
            #region Consulation call

            try
            {
                var call = session.VoiceConversationSession;
                // Only a session carrying the "TransferringParties" tag is part of a consultation.
                // Any other release returns here with nothing changed.
                if (!session.VoiceConversationSession.Tags.ContainsKey("TransferringParties"))
                {
                    Logger.Log(this, Level.DEBUG, "Igoring CompleteTransfer as the call being hangup is not part of a consultation call [{0}]", session.VoiceConversationSession.CallId);
                    return;
                }

                // The tag holds two comma-separated call IDs, calling (consult) leg first and
                // called leg second: "A,B" gives callingLeg A and calledLeg B. Any other count
                // returns without removing the tag. An empty tag splits into a single empty ID,
                // and "A,B,C" gives three IDs.
                var paritesToBridge = session.VoiceConversationSession.Tags["TransferringParties"].Split(',').ToList();
                if (paritesToBridge.Count != 2)
                {
                    return;
                }

                // Either lookup can yield null. Both are tested together only after the header and
                // special-destination cleanup below has already run.
                var callingLeg = mConversationMgr.GetConversation(paritesToBridge[0]); //consult
                var calledLeg = mConversationMgr.GetConversation(paritesToBridge[1]);

                // This clears the initial-call-id header on both legs and on the linked customer
                // leg before the null check below. A missing calling or called leg is skipped
                // here and handled by that check.
                if (session.VoiceConversationSession.Tags.ContainsKey("SpecialDeviceDnConvLinkedToCustomerCallId"))
                {
                    //clean variable
                    callingLeg?.VoiceConversationSession.CustomHeaders.Remove(FSUtils.VariableInitialCallId);
                    calledLeg?.VoiceConversationSession.CustomHeaders.Remove(FSUtils.VariableInitialCallId);
                    var customerLeg = mConversationMgr.GetConversation(session.VoiceConversationSession.Tags["SpecialDeviceDnConvLinkedToCustomerCallId"]);
                    customerLeg?.VoiceConversationSession.CustomHeaders.Remove(FSUtils.VariableInitialCallId);
                    Logger.Log(Level.DEBUG, "CompleteTransfer Clearing variable [VariableInitialCallId] - Completing Transfer to RoutePoint - Call [{0}]", session.VoiceConversationSession.CallId);
                }

                // This clearing happens before the null-leg check, so it takes effect even when
                // the transfer is then abandoned.
                if (!string.IsNullOrEmpty(session.VoiceConversationSession.SpecialDestinationDnChannelID))
                {
                    Logger.Log(Level.DEBUG, "ClearSpecialDestinationDN on Session: [{0}], we are bridging with an RoutePoint CallLeg: [{1}] - SpecialDestinationDnChannelID: [{2}]", call.CallId, paritesToBridge[1], session.VoiceConversationSession.SpecialDestinationDnChannelID);
                    ClearSpecialDestinationDN(session);
                }

                // If either leg is gone, the transfer cannot be completed. The tag is dropped from
                // the media record and nothing else is changed.
                if (callingLeg == null || calledLeg == null)
                {
                    Logger.Log(this, Level.DEBUG, "One of the transferringParty legs are null callingLeg [{0}] calledLeg [{1}], removing tag", callingLeg, calledLeg);
                    RemoveTag(session.MediaRecord, "TransferringParties");
                    return;
                }

                Logger.Log(this, Level.DEBUG, "The 2 parties that will be connected once answered will be callingLeg[{0}] calledLeg [{1}]", callingLeg.VoiceConversationSession.CallId, calledLeg.VoiceConversationSession.CallId);

                // TransferState stays Unknown on the answered (bridge) path and becomes
                // PENDING_ANSWER on the ringing path. LegNumber and LegName are filled on the
                // ringing path at once, and on the bridge path only after bridging.
                var TransferState = TransferringState.Unknown;
                var LegNumber = string.Empty;
                var LegName = string.Empty;
                var IsTransferring = false;
                // Indexing the tag directly throws when SupervisedTransferCustomerLeg is absent,
                // and the outer catch ends the method. ConferenceId is the held customer leg's
                // call ID, later used as the work item ID in WorkItemTransferComplete.
                var ConferenceId = session.VoiceConversationSession.Tags[FSUtils.SupervisedTransferCustomerLeg];
                var partyOnHoldConv = mConversationMgr.GetConversation(ConferenceId);
                // This Guid, read from the "<<SiteId>>" variable, is what GetDeviceID is given
                // below when it resolves SourceNumber and SourceName.
                var MusicOnHoldPlayListId = session.MediaRecord.GetVariableData<Guid>("<<SiteId>>");
                // SourceNumber and SourceName come from the held conversation's ConnectingFromDN
                // and ConnectingToDN tags, and are empty when it is not found. They drive the
                // endpoint check, the device lookups and the offered DN.
                var SourceNumber = partyOnHoldConv != null ? GetTagValue(partyOnHoldConv.MediaRecord, FSUtils.ConnectingFromDN) : string.Empty;
                var SourceName = partyOnHoldConv != null ? GetTagValue(partyOnHoldConv.MediaRecord, FSUtils.ConnectingToDN) : string.Empty;
                if (callingLeg != null)
                {
                    if (calledLeg != null)
                    {
                        // An answered called leg has AnsweredTime later than DateTime.MinValue.
                        // That selects the bridge path; an unanswered leg keeps IsTransferring
                        // false and takes the ringing path.
                        if (calledLeg.VoiceConversationSession.AnsweredTime != DateTime.MinValue)
                        {
                            IsTransferring = true;
                        }
                    }
                    // The ringing path only stages identity, headers and flags here. The offer to
                    // the target is published near the end of the method.
                    if (IsTransferring == false)
                    {
                        //This bit of code updates the agent's display name / ID wiht the customer's
                        //The call is proceeding to ringing, so if we don't update it now, the agent
                        //will see a generic device name / number.
                        LegNumber = ((FreeswitchAudioVideoCallSession)callingLeg.VoiceConversationSession).GetCallerNumber();
                        LegName = ((FreeswitchAudioVideoCallSession)callingLeg.VoiceConversationSession).GetCallerName();
                        Logger.Log(this, Level.DEBUG, "Session CallingLeg [{0}] Caller Number [{1}] Caller Name [{2}]", callingLeg.VoiceConversationSession.CallId, LegNumber, LegName);

                        // The same name and number go into the called leg's media record
                        // variables, FromUri, phone display and SIP From header, so what is
                        // reported and what the phone shows match.
                        calledLeg.MediaRecord.UpdateVariableData("<<CallerName>>", LegName, false);

                        calledLeg.MediaRecord.UpdateVariableData("<<ANI>>", LegNumber, false);
                        calledLeg.MediaRecord.UpdateVariableData("<<PhoneNumber>>", LegNumber, false);
                        calledLeg.VoiceConversationSession.FromUri = LegNumber;
                        ((FreeswitchAudioVideoCallSession)calledLeg.VoiceConversationSession).UpdatePhoneDisplay(LegName, LegNumber);

                        //for SIP header and record, always update with callingLeg phone number and name
                        ((FreeswitchAudioVideoCallSession)calledLeg.VoiceConversationSession).UpdateCallerFromHeader(LegNumber, LegName);
                        ((FreeswitchAudioVideoCallSession)callingLeg.VoiceConversationSession).UpdateCallerFromHeader(LegNumber, LegName);

                        ((FreeswitchAudioVideoCallSession)calledLeg.VoiceConversationSession).Connection.SetVariable(string.Format("{0} '{1}'", FreeSwitchEventKeys.ElderixCustomVariableHoldingDevice, string.Empty), calledLeg.VoiceConversationSession.CallId);
                        ((FreeswitchAudioVideoCallSession)callingLeg.VoiceConversationSession).Connection.SetVariable(string.Format("{0} '{1}'", FreeSwitchEventKeys.ElderixCustomVariableHoldingDevice, string.Empty), callingLeg.VoiceConversationSession.CallId);
                        ((FreeswitchAudioVideoCallSession)callingLeg.VoiceConversationSession).UpdatePhoneDisplay(LegName, LegNumber);

                        // Marks the transfer as waiting for the target to answer. This value is
                        // sent in the runtime variable and in WorkItemTransferComplete further
                        // down.
                        TransferState = TransferringState.PENDING_ANSWER;
                        // The called leg's "<<MediaId>>" Guid is looked up as a media server. The
                        // 'as' cast leaves ss null when the device is not a SIPMediaServer, and
                        // IsValidEndpoint decides with that and SourceName.
                        var policyId = calledLeg.MediaRecord.GetVariableData<Guid>("<<MediaId>>");
                        var ss = mConfigProvider.EntityCache.GetDevice<MediaServerBase>(policyId) as SIPMediaServer;
                        if (IsValidEndpoint(ss, SourceName))
                        {
                            // When the endpoint check passes, the called leg is linked back to the
                            // calling leg and tagged with PlayAudioToSelf and BlindTransferToIVR
                            // set to "true".
                            calledLeg.VoiceConversationSession.OtherPartyCallId = callingLeg.VoiceConversationSession.CallId;
                            AddTag(calledLeg.MediaRecord, PlayAudioToSelf, "true", true);
                            AddTag(calledLeg.MediaRecord, BlindTransferToIVR, "true", true);
                        }
                    }
                    else
                    {
                        try
                        {
                            // Both legs' work items are completed as Transferred before any
                            // bridging. The note is "Linked IDs:" plus that leg's own ID, or empty
                            // when the ID is empty.
                            PublishWorkItemCompleted(paritesToBridge[1], session.AgentId, WorkItemCompletedReason.Transferred, session.VoiceConversationSession.IsInConference, call.ReleasingDevice, !string.IsNullOrEmpty(paritesToBridge[1]) ? string.Concat("Linked IDs:", paritesToBridge[1]) : string.Empty);
                            PublishWorkItemCompleted(paritesToBridge[0], session.AgentId, WorkItemCompletedReason.Transferred, session.VoiceConversationSession.IsInConference, call.ReleasingDevice, !string.IsNullOrEmpty(paritesToBridge[0]) ? string.Concat("Linked IDs:", paritesToBridge[0]) : string.Empty);
                            ((FreeswitchAudioVideoCallSession)calledLeg.VoiceConversationSession).Connection.SetVariable(string.Format("{0} true", FreeSwitchEventKeys.ElderixCustomConsulationTransfer), calledLeg.VoiceConversationSession.CallId);

                            // GetCalleeAndCallerInformation fills each group through ref with a
                            // leg's target and other-party number and name, and labels the call
                            // with the stage. TargetName and OtherName are overwritten again after
                            // the bridge and then compared.
                            var callingTargetNumber = string.Empty;
                            var callingTargetName = string.Empty;
                            var callingOtherNumber = string.Empty;
                            var callingOtherName = string.Empty;
                            var TargetNumber = string.Empty;
                            var TargetName = string.Empty;
                            var OtherNumber = string.Empty;
                            var OtherName = string.Empty;
                            GetCalleeAndCallerInformation(callingLeg.VoiceConversationSession, ref callingTargetNumber, ref callingTargetName, ref callingOtherNumber, ref callingOtherName, "Complete Transfer Before Bridge");
                            GetCalleeAndCallerInformation(calledLeg.VoiceConversationSession, ref TargetNumber, ref TargetName, ref OtherNumber, ref OtherName, "Complete Transfer Before Bridge");

                            var AgentNumber = string.Empty;
                            var AgentName = string.Empty;
                            var QueueNumber = string.Empty;
                            var QueueName = string.Empty;
                            // Agent and queue values are read from the released call's
                            // OtherPartiesConnectedTo only when it holds entries for both legs and
                            // the called leg holds one for the released call. Item1 of an entry is
                            // its party type; Item2 and Item3 are the values taken.
                            if (call.OtherPartiesConnectedTo.ContainsKey(calledLeg.VoiceConversationSession.CallId)
                                && call.OtherPartiesConnectedTo.ContainsKey(callingLeg.VoiceConversationSession.CallId)
                                && calledLeg.VoiceConversationSession.OtherPartiesConnectedTo.ContainsKey(call.CallId))
                            {
                                var calledParty = call.OtherPartiesConnectedTo[calledLeg.VoiceConversationSession.CallId];
                                var callingParty = call.OtherPartiesConnectedTo[callingLeg.VoiceConversationSession.CallId];
                                // Worked case: if the calling party is a Callee, its Item2 and
                                // Item3 become AgentName and QueueName, and the called party's
                                // values go to AgentNumber and QueueNumber. Otherwise the calling
                                // party fills the number fields and, with AgentName still empty,
                                // the called party fills the name fields. A Callee entry with an
                                // empty Item2 also falls into the name branch.
                                if (callingParty.Item1 == PartyTypes.Callee)
                                {
                                    AgentName = callingParty.Item2;
                                    QueueName = callingParty.Item3;
                                }
                                else
                                {
                                    AgentNumber = callingParty.Item2;
                                    QueueNumber = callingParty.Item3;
                                }
                                if (string.IsNullOrEmpty(AgentName))
                                {
                                    AgentName = calledParty.Item2;
                                    QueueName = calledParty.Item3;
                                }
                                else
                                {
                                    AgentNumber = calledParty.Item2;
                                    QueueNumber = calledParty.Item3;
                                }
                                // After a swap-hold, the calling leg's channel gets the queue and
                                // agent numbers joined by '|', for example "5000|1001". The
                                // variable is set again without a value once the bridge is done.
                                if (callingLeg.VoiceConversationSession.HasSwapHoldBeenPerformed)
                                {
                                    ((FreeswitchAudioVideoCallSession)callingLeg.VoiceConversationSession).Connection.SetVariable(string.Format("{0} {1}", FreeSwitchEventKeys.ElderixCustomUseCallerNameAndNumber, string.Format("{0}|{1}", QueueNumber, AgentNumber)), callingLeg.VoiceConversationSession.CallId);
                                }
                                Logger.Log(this, Level.DEBUG, "Complete Transfer Bridge From [{0}] To [{1}] for CallingParty [{2}]", AgentNumber, AgentName, callingLeg.VoiceConversationSession.CallId);
                                ((FreeswitchAudioVideoCallSession)callingLeg.VoiceConversationSession).UpdateCallerFromHeader(AgentNumber, QueueNumber);
                                ((FreeswitchAudioVideoCallSession)callingLeg.VoiceConversationSession).UpdateCalleeSipToHeader(AgentName, QueueName);
                            }
                            // Separately from the block above, the called leg's SIP To header is
                            // set from the released call's entry for it whenever that entry
                            // exists.
                            if (call.OtherPartiesConnectedTo.ContainsKey(calledLeg.VoiceConversationSession.CallId))
                            {
                                var calledLegParty = call.OtherPartiesConnectedTo[calledLeg.VoiceConversationSession.CallId];
                                Logger.Log(Level.DEBUG, "CompleteTransfer Updating the SIP to header [{0}] CallId [{1}]", calledLegParty.Item2, calledLeg.VoiceConversationSession.CallId);
                                ((FreeswitchAudioVideoCallSession)calledLeg.VoiceConversationSession).UpdateCalleeSipToHeader(calledLegParty.Item2, calledLegParty.Item3);
                            }
                            ((FreeswitchAudioVideoCallSession)calledLeg.VoiceConversationSession).Connection.SetVariable(string.Format("{0} '{1}'", FreeSwitchEventKeys.ElderixCustomVariableOverrideCallingDevice, string.Empty), calledLeg.VoiceConversationSession.CallId);
                            ((FreeswitchAudioVideoCallSession)callingLeg.VoiceConversationSession).Connection.SetVariable(string.Format("{0} '{1}'", FreeSwitchEventKeys.ElderixCustomVariableOverrideCallingDevice, string.Empty), callingLeg.VoiceConversationSession.CallId);
                            // For a special destination DN, the From/To headers on both legs are
                            // replaced with device numbers taken from each channel's
                            // "channel_name" variable. These new AgentNumber and AgentName values
                            // also feed the repeat-bridge header update below.
                            if (!string.IsNullOrEmpty(session.VoiceConversationSession.SpecialDestinationDnChannelID))
                            {
                                AgentNumber = FSHelper.GetDeviceNumber(((FreeswitchAudioVideoCallSession)callingLeg.VoiceConversationSession).Connection.GetVariable("channel_name", callingLeg.ConversationId));
                                AgentName = FSHelper.GetDeviceNumber(((FreeswitchAudioVideoCallSession)calledLeg.VoiceConversationSession).Connection.GetVariable("channel_name", calledLeg.ConversationId));
                                ((FreeswitchAudioVideoCallSession)calledLeg.VoiceConversationSession).UpdateCallerFromHeader(AgentNumber, string.Empty);
                                ((FreeswitchAudioVideoCallSession)calledLeg.VoiceConversationSession).UpdateCalleeSipToHeader(AgentName, string.Empty);
                                ((FreeswitchAudioVideoCallSession)callingLeg.VoiceConversationSession).UpdateCallerFromHeader(AgentNumber, string.Empty);
                                ((FreeswitchAudioVideoCallSession)callingLeg.VoiceConversationSession).UpdateCalleeSipToHeader(AgentName, string.Empty);
                                Logger.Log(Level.DEBUG, "SpecialDeviceDNs - SpecialDestinationDnChannelID: [{0}] - Setting CallingLeg: [{1} - CalledLeg: [{2}] - From/To: [{3}/{4}]", session.VoiceConversationSession.SpecialDestinationDnChannelID, callingLeg.ConversationId, calledLeg.ConversationId, AgentNumber, AgentName);
                            }
                            // Both legs' connected-party maps are emptied before bridging, so the
                            // entries read above are not carried over to the new pairing.
                            calledLeg.VoiceConversationSession.OtherPartiesConnectedTo.Clear();
                            callingLeg.VoiceConversationSession.OtherPartiesConnectedTo.Clear();

                            // The bridge is issued after a 200 ms pause. It joins the calling leg
                            // to the called leg by the called leg's call ID.
                            await Task.Delay(200);
                            await callingLeg.VoiceConversationSession.Bridge(paritesToBridge[1], true, false);
                            // This flag is reset only after Bridge returns. If Bridge throws, the
                            // catch below logs the exception and the flag keeps its value.
                            calledLeg.VoiceConversationSession.ProcessingCompleteTransfer = false;
                            // The calling leg's details are read back after bridging. If the
                            // resulting OtherName equals TargetName and both legs are outbound
                            // sessions, the called leg's headers are set with agent and queue
                            // values in swapped roles and the bridge is issued a second time.
                            GetCalleeAndCallerInformation(callingLeg.VoiceConversationSession, ref TargetNumber, ref TargetName, ref OtherNumber, ref OtherName, "Complete Transfer After Bridge");
                            if (OtherName == TargetName
                                && callingLeg.VoiceConversationSession is FreeswitchOutboundAudioVideoCallSession
                                && calledLeg.VoiceConversationSession is FreeswitchOutboundAudioVideoCallSession)
                            {
                                ((FreeswitchAudioVideoCallSession)calledLeg.VoiceConversationSession).UpdateCallerFromHeader(AgentName, QueueName);
                                ((FreeswitchAudioVideoCallSession)calledLeg.VoiceConversationSession).UpdateCalleeSipToHeader(AgentNumber, QueueNumber);
                                await callingLeg.VoiceConversationSession.Bridge(paritesToBridge[1], true, false);
                                GetCalleeAndCallerInformation(callingLeg.VoiceConversationSession, ref TargetNumber, ref TargetName, ref OtherNumber, ref OtherName, "Complete Transfer After Bridge CallingLeg Repeat");
                                GetCalleeAndCallerInformation(calledLeg.VoiceConversationSession, ref TargetNumber, ref TargetName, ref OtherNumber, ref OtherName, "Complete Transfer After Bridge CalledLeg Repeat");
                            }
                            // LegName takes TargetNumber and LegNumber takes TargetName from the
                            // most recent read. These values are used by the called-leg header
                            // update further down when a held party exists.
                            LegName = TargetNumber;
                            LegNumber = TargetName;
                            ((FreeswitchAudioVideoCallSession)calledLeg.VoiceConversationSession).ClearTransferringProperties();
                            ((FreeswitchAudioVideoCallSession)callingLeg.VoiceConversationSession).ClearTransferringProperties();
                            // Clears the swap-hold variable and flag, so a later transfer on this
                            // leg does not reuse them.
                            if (callingLeg.VoiceConversationSession.HasSwapHoldBeenPerformed)
                            {
                                ((FreeswitchAudioVideoCallSession)callingLeg.VoiceConversationSession).Connection.SetVariable(string.Format("{0}", FreeSwitchEventKeys.ElderixCustomUseCallerNameAndNumber), callingLeg.VoiceConversationSession.CallId);
                                callingLeg.VoiceConversationSession.HasSwapHoldBeenPerformed = false;
                            }
                            // With an action performer DN and a link to a customer call, the
                            // linked conversation is treated as left over from consulting a
                            // special device such as a route point, and it is hung up once the
                            // bridge has been attempted.
                            if (!string.IsNullOrEmpty(session.VoiceConversationSession.ActionPerformerDN) && session.VoiceConversationSession.Tags.ContainsKey(FSUtils.SpecialDeviceDnConvLinkedToCustomerCallId))
                            {
                                var orphanedConv = mConversationMgr.GetConversation(session.VoiceConversationSession.Tags[FSUtils.SpecialDeviceDnConvLinkedToCustomerCallId]);
                                if (orphanedConv != null)
                                {
                                    Logger.Log(Level.DEBUG, "Complete Transfer -  believe is an orphaned call due to consulting a special device like a Route Point - CallId [{0}]", orphanedConv.VoiceConversationSession.CallId);
                                    orphanedConv.VoiceConversationSession.Hangup(true, true, HangupCause.None, false);
                                }
                            }
                            // A conversation linked for an external transfer to an endpoint has
                            // its transferring state and properties cleared before it is hung up,
                            // so it leaves no transfer markers behind.
                            if (session.VoiceConversationSession.Tags.ContainsKey(FSUtils.LinkedCallIdUsedForExternalTransferToEndpoint))
                            {
                                var secondAgentCallConv = mConversationMgr.GetConversation(session.VoiceConversationSession.Tags[FSUtils.LinkedCallIdUsedForExternalTransferToEndpoint]);
                                if (secondAgentCallConv != null)
                                {
                                    Logger.Log(Level.DEBUG, "Complete Transfer -  believe is an secondAgentCallConv call due to consulting a special device like a Route Point - CallId [{0}]", secondAgentCallConv.VoiceConversationSession.CallId);
                                    ClearTransferringState(secondAgentCallConv.MediaRecord, null);
                                    ((FreeswitchAudioVideoCallSession)secondAgentCallConv.VoiceConversationSession).ClearTransferringProperties();
                                    secondAgentCallConv.VoiceConversationSession.Hangup(true, false, HangupCause.None, false);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // A failure on the bridge path is logged here, and execution continues
                            // to the shared state updates. WorkItemTransferComplete is therefore
                            // still published after a failed bridge.
                            Logger.Log(this, Level.ERROR, "Could not bridge call due to exception [{0}]", ex);
                        }
                    }

                    // An initial-call-id header on the released session moves to the calling leg
                    // unless the calling leg already has one, and the initial conversation is then
                    // pointed at the calling leg. Either way, this branch sets the state to
                    // PENDING_ANSWER.
                    if (session.VoiceConversationSession.CustomHeaders.ContainsKey(FSUtils.VariableInitialCallId))
                    {
                        var initialCallId = session.VoiceConversationSession.CustomHeaders[FSUtils.VariableInitialCallId];
                        session.VoiceConversationSession.CustomHeaders.Remove(FSUtils.VariableInitialCallId);
                        if (!callingLeg.VoiceConversationSession.CustomHeaders.ContainsKey(FSUtils.VariableInitialCallId))
                        {
                            callingLeg.VoiceConversationSession.CustomHeaders.Add(FSUtils.VariableInitialCallId, initialCallId);
                            var initialConv = mConversationMgr.GetConversation(initialCallId);
                            if (initialConv != null)
                            {
                                initialConv.VoiceConversationSession.OtherPartyCallId = callingLeg.VoiceConversationSession.CallId;
                            }
                        }
                        TransferState = TransferringState.PENDING_ANSWER;
                    }
                    else
                    {
                        // Without that header, the calling leg is sent the current TransferState
                        // right away: Unknown after the bridge path, PENDING_ANSWER on the ringing
                        // path.
                        callingLeg.MediaRecord.UpdateAndForceSendRuntimeVariable<TransferringState>(TransferringStateTag, TransferringStateTag, TransferState, false, true);
                    }
                    callingLeg.VoiceConversationSession.ActionPerformerOfSupervisedTransfer = false;

                    Logger.Log(this, Level.DEBUG, "The DN [{0}] is the alerting device which will be connected to [{1}]", SourceNumber, SourceName);
                    // Both DNs are resolved with the same Guid. destDeviceId is the destination in
                    // WorkItemTransferComplete, and the fallback target of the offer when
                    // primaryDeviceId comes back empty.
                    var primaryDeviceId = GetDeviceID(SourceNumber, MusicOnHoldPlayListId, out var deviceType, out var deviceDestTypeID);
                    var destDeviceId = GetDeviceID(SourceName, MusicOnHoldPlayListId, out deviceType, out var destMusicOnHoldPlayListId);
                    if (calledLeg != null)
                    {
                        if (partyOnHoldConv != null)
                        {
                            ((FreeswitchAudioVideoCallSession)calledLeg.VoiceConversationSession).UpdateCallerFromHeader(LegNumber, LegName);
                            // When the held party exists, the called leg's caller header is set
                            // from LegNumber and LegName, and the variables named in
                            // sVariablesToExport are cleared from its record.
                            calledLeg.MediaRecord.ClearVariableData(sVariablesToExport);
                        }
                        calledLeg.VoiceConversationSession.SetHangupAndParkAfterBridge(true);
                        // The calling leg takes over the called leg's AgentId, and the called leg
                        // is set to hang up and park after its bridge.
                        callingLeg.AgentId = calledLeg.AgentId;
                        calledLeg.VoiceConversationSession.ActionPerformerOfSupervisedTransfer = false;
                        calledLeg.VoiceConversationSession.SetHangupAndParkAfterBridge(true);
                        ((FreeswitchAudioVideoCallSession)calledLeg.VoiceConversationSession).Connection.SetVariable(string.Format("{0} '{1}'", FreeSwitchEventKeys.ElderixCustomVariableOverrideCallingDevice, string.Empty), calledLeg.VoiceConversationSession.CallId);
                        // The called leg receives the same state that was just sent or chosen for
                        // the calling leg.
                        calledLeg.MediaRecord.UpdateAndForceSendRuntimeVariable<TransferringState>(TransferringStateTag, TransferringStateTag, TransferState, false, true);
                    }

                    // Published on both paths. It is keyed by the held customer leg's ID, with the
                    // called leg as SecondCallId.
                    mServiceBus.Publish(new WorkItemTransferComplete(ConferenceId, session.AgentId, destDeviceId, DateTimeOffset.Now, TransferState) { SecondCallId = calledLeg.ConversationId });

                    // Ringing path only: the target DN and display name are built, the calling leg
                    // is offered, the blind-transfer states are marked and the held party hears
                    // ringing.
                    if (IsTransferring == false)
                    {
                        // Timeout for the offer request, in seconds.
                        const int ringTimeLimit = 30;
                        String name = "";
                        String fromNumber = "";
                        String toName = "";
                        var localCompleteTransferFromPhone = GetTagValue(session.MediaRecord, sCompleteTransferFromPhone);
                        // An inbound held call with no sCompleteTransferFromPhone tag supplies its
                        // caller number, caller name and callee name. Any other held call supplies
                        // its callee number and caller name, and name stays empty.
                        if (partyOnHoldConv?.VoiceConversationSession is FreeswitchInboundAudioVideoCallSession
                            && string.IsNullOrEmpty(localCompleteTransferFromPhone))
                        {
                            fromNumber = ((FreeswitchAudioVideoCallSession)partyOnHoldConv.VoiceConversationSession).GetCallerNumber();
                            name = ((FreeswitchAudioVideoCallSession)partyOnHoldConv.VoiceConversationSession).GetCallerName();
                            toName = ((FreeswitchAudioVideoCallSession)partyOnHoldConv.VoiceConversationSession).GetCalleeName();
                        }
                        else if (partyOnHoldConv != null)
                        {
                            fromNumber = ((FreeswitchAudioVideoCallSession)partyOnHoldConv.VoiceConversationSession).GetCalleeNumber();
                            toName = ((FreeswitchAudioVideoCallSession)partyOnHoldConv.VoiceConversationSession).GetCallerName();
                        }
                        var releasingDN = session.VoiceConversationSession.ReleasingDevice;
                        var destDN = SourceNumber;
                        // When fromNumber equals the releasing device, the destination comes from
                        // the called leg if that leg still exists. Otherwise it comes from the
                        // queue or endpoint configured under destDeviceId, using its Reporting
                        // value and Name. If neither is found, destDN stays SourceNumber.
                        if (fromNumber == releasingDN)
                        {
                            if (calledLeg.VoiceConversationSession.CallLegExists(calledLeg.VoiceConversationSession.CallId))
                            {
                                destDN = ((FreeswitchAudioVideoCallSession)calledLeg.VoiceConversationSession).GetCalleeNumber();
                                toName = ((FreeswitchAudioVideoCallSession)calledLeg.VoiceConversationSession).GetCalleeName();
                            }
                            else
                            {
                                IReportingEntity queue = mEntityCache.GetDevice<QueueBase>(destDeviceId);
                                if (queue == null)
                                {
                                    queue = mEntityCache.GetDevice<Endpoint>(destDeviceId);
                                }
                                if (queue != null)
                                {
                                    destDN = queue.Reporting;
                                    toName = ((IEntity)queue).Name;
                                }
                            }
                        }
                        // If the source number is the destination itself, the caller name is shown
                        // instead. It is empty unless the inbound branch above set it.
                        if (fromNumber == destDN)
                        {
                            toName = name;
                        }

                        // The offer targets primaryDeviceId, falling back to destDeviceId when the
                        // source DN resolved to Guid.Empty. It carries the called leg as
                        // OriginalCallId.
                        var offerReq = new WorkItemOfferRequest(callingLeg.VoiceConversationSession.CallId, primaryDeviceId != Guid.Empty ? primaryDeviceId : destDeviceId, destDN, toName, TimeManager.CurrentTime)
                        {
                            OriginalCallId = calledLeg.VoiceConversationSession.CallId,
                            Reason = WorkItemOfferRequestReason.Transfer
                        };
                        // The request is not awaited. Its response is governed by the 30-second
                        // timeout, and no reply is handled here.
                        mServiceBus
                            .PublishRequestAsync(offerReq,
                            x =>
                            {
                                x.SetTimeout(TimeSpan.FromSeconds(ringTimeLimit));
                            });

                        // The calling leg is marked Transferring and the called leg Alerting. Both
                        // are recorded as actions of the session's agent, and each points at the
                        // other through OtherPartyCallId.
                        callingLeg.VoiceConversationSession.BlindTransferInProgress = BlindTransferState.Transferring;
                        calledLeg.VoiceConversationSession.BlindTransferInProgress = BlindTransferState.Alerting;
                        mConversationRouter.SetActionPerformByConversationOwner(session.AgentId, callingLeg, true, true);
                        mConversationRouter.SetActionPerformByConversationOwner(session.AgentId, calledLeg, true, true);
                        callingLeg.VoiceConversationSession.OtherPartyCallId = calledLeg.VoiceConversationSession.CallId;
                        calledLeg.VoiceConversationSession.OtherPartyCallId = callingLeg.VoiceConversationSession.CallId;
                        // Plays ringing to the held customer leg. partyOnHoldConv is null here
                        // when the customer leg lookup above found nothing.
                        PlayRingingPartyOnHold(partyOnHoldConv);
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures from lookups, casts, header updates or publishing end processing here
                // and are only logged.
                Logger.Log(this, ex);
            }
            #endregion
        }
        #endregion
    }
}
