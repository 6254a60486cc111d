/*
 * Moves an active FreeSWITCH voice call to a new destination and keeps the conversation manager,
 * tags and channel variables in step with that move. The path depends on the resolved device type
 * and on tags already on the call. Phone-initiated supervised and consult cases re-dial with
 * MakeCall. Conferences use Invite. Supervised or blind transfers from a phone pre-create the B
 * leg and then MakeCall. Every other case calls Transfer and runs follow-up work for special DNs,
 * dial plans and agent legs. The leg being transferred is held in the TRANSFERRING state for the
 * whole operation, and its previous state is put back in a finally block whatever the outcome.
 */
using Elderix.PlatformGateway;
using Elderix.PlatformGateway.Freeswitch;
using Elderix.PlatformGateway.Messaging;
using Elderix.PlatformGateway.Utils;
using Elderix.Routing.Common;
using Elderix.Routing.Common.MediaProviders;
using Elderix.Routing.Common.Providers;
using Elderix.Routing.Common.WorkflowExtensions;
using Elderix.Routing.Workflow.Common;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Common.Telephony;
using Polly;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.SIP;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;
using jaltaRen.Routing.Common;
using jaltaRen.Server.Messaging;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using Elderix.Routing.Workflow.Common.Variable;

namespace Elderix.Routing.FreeSwitch.MediaProvider
{
    public partial class FreeSwitchMediaProvider : VoiceMediaProvider, IFreeSwitchActions
    {
        /// <summary>
        /// Returns without doing anything when the media record has no call session or voice
        /// session. Several branches return early after MakeCall or Invite and skip the Transfer
        /// call, and each early exit still runs the finally block that restores the call state. Any
        /// exception, including the invalid-session and abandoned exceptions thrown here, is logged
        /// and rethrown to the caller.
        /// </summary>
        private async Task TransferCall(IMediaRecord mediaRecord, TransferTypes transferType, string destination, bool campOnBusy, bool isInterflow, int actionTimeout, bool maintainPriority, bool clearExportChannels = false, bool isFromIvr = false, bool retryPollyEnabled = false)
        {
            // The call session found for the media record is the starting leg, but it can be
            // swapped further down for another leg of the same call.
            var callSession = GetCallSession(mediaRecord);
            if (callSession != null && callSession.VoiceConversationSession != null)
            {
                Guid siteId = Guid.Empty;
                Agent destinationAgent = null;
                string logCallId = callSession.VoiceConversationSession.CallId;
                string callerUri = callSession.VoiceConversationSession.FromUri;
                // The state captured here is what the finally block writes back, so the call does
                // not stay in TRANSFERRING after the method ends.
                DeviceState initialState = callSession.VoiceConversationSession.CallState;
                var fsVoiceConversation = callSession.VoiceConversationSession as FreeswitchAudioVideoCallSession;
                // TransferFailed is cleared before the transfer starts, so the check made after
                // Transfer only sees a failure raised during this call.
                fsVoiceConversation.TransferFailed = false;
                if (fsVoiceConversation != null)
                {
                    // IsIVRTransfer is written only for blind transfers, so for Bridge and other
                    // types it keeps whatever value the session already had.
                    if (transferType == TransferTypes.Blind)
                    {
                        if (isFromIvr)
                        {
                            Logger.Log(Level.Info, "{0} - Transfer - Setting IsIVRTransfer to TRUE on CallID: [{1}]", this, fsVoiceConversation.CallId);
                        }
                        fsVoiceConversation.IsIVRTransfer = isFromIvr;
                    }
                }
                // Everything below runs under try/finally, so the call state is restored even on
                // early returns and thrown exceptions.
                try
                {
                    DeviceTypes deviceType;
                    // The device type found here drives nearly every branch below through
                    // IsDialPlan, and through the ExternalDialNumber and CallHandlingApplicationDN
                    // checks.
                    var destinationAddress = GetFreeSwitchDestinationAddress(mediaRecord, destination, out deviceType, true, true);

                    // If this is an IVR transfer to an external number, convert the destination to E164.
                    if (isFromIvr && deviceType == DeviceTypes.ExternalDialNumber)
                    {
                        // The E164 conversion uses the media server id stored on the record, and
                        // the converted string replaces destination for every later MakeCall and
                        // tag.
                        var convertedDestination = E164PhoneNumberMgr.GetE164Destination(mediaRecord.GetVariableData<Guid>(SystemVariableConstants.MediaId), destination);

                        // Logged at Warning level so the number rewrite stands out in the call log
                        // next to the call id.
                        Logger.Log(Level.Warning, "TransferCall - From IVR - Converting Destination " + destination + " to " + convertedDestination + " - " + logCallId);
                        destination = convertedDestination;
                        DeviceTypes convertedDeviceType;
                        // Only the address is refreshed after the conversion. The device type from
                        // the first lookup stays in effect for all later branching.
                        destinationAddress = GetFreeSwitchDestinationAddress(mediaRecord, destination, out convertedDeviceType, true, true);

                    }

                    // The value of the CustomerCallLeg tag is held in agentLegCallId. When it is
                    // non-empty, the call is handled as part of a supervised transfer, and its
                    // conversation becomes customerConversation for the tagging and blind-transfer
                    // checks below.
                    var agentLegCallId = GetTagValue(callSession.MediaRecord, CustomerCallLeg);
                    IAcdConversation customerConversation = null;
                    if (!string.IsNullOrEmpty(agentLegCallId))
                    {
                        customerConversation = mConversationMgr.GetConversation(agentLegCallId);
                    }

                    //SBC Transfer Scenario
                    if (string.IsNullOrEmpty(agentLegCallId) && isFromIvr && !IsDialPlan(deviceType) && fsVoiceConversation.Tags.ContainsKey(global::Elderix.PlatformGateway.Freeswitch.FSUtils.SupervisedTransferAgentLeg))
                    {
                        // This path needs no CustomerCallLeg tag, an IVR source, a non-dial-plan
                        // destination and a SupervisedTransferAgentLeg tag on the session. That
                        // tag is added further down when an earlier supervised transfer created
                        // the B leg. Instead of transferring, a new call is placed from this same
                        // media record using the record's caller name and ANI.
                        await this.MakeCall(mediaRecord, destination, false, actionTimeout, mediaRecord.GetVariableData<string>(SystemVariableConstants.CallerName), mediaRecord.GetVariableData<string>(SystemVariableConstants.Ani), transferType == TransferTypes.Blind, null);
                        return;
                    }

                    //CT Scenario
                    if (!IsDialPlan(deviceType) && fsVoiceConversation.Tags.ContainsKey(global::Elderix.PlatformGateway.Freeswitch.FSUtils.ConsultingAgentCallId))
                    {
                        // For a consult transfer, the call is placed from the consulting agent's
                        // media record. If that conversation no longer exists, the code falls
                        // through to the normal transfer path.
                        var agentConversation = mConversationMgr.GetConversation(fsVoiceConversation.Tags[global::Elderix.PlatformGateway.Freeswitch.FSUtils.ConsultingAgentCallId]);
                        if (agentConversation != null)
                        {
                            await this.MakeCall(agentConversation.MediaRecord, destination, false, actionTimeout, mediaRecord.GetVariableData<string>(SystemVariableConstants.CallerName), mediaRecord.GetVariableData<string>(SystemVariableConstants.Ani), transferType == TransferTypes.Blind, null);
                            return;
                        }
                    }

                    // This flag and IsDialPlan together decide whether an outbound B leg is
                    // pre-created and whether the agent and music-on-hold follow-up runs after
                    // Transfer.
                    var isDialOutOfQueue = this.IsDialOutOfQueue(destinationAddress);
                    bool overrideAgentId = false;
                    // When the session's own call id is not one of its live legs, another leg must
                    // carry the transfer. The search tries, in order, the session found by
                    // OtherPartyCallId, then a parked agent conversation for that id, then the
                    // customer leg matched by the caller's From URI.
                    if (!IsDialPlan(deviceType) && !callSession.VoiceConversationSession.CallLegExists(callSession.VoiceConversationSession.CallId))
                    {
                        var otherCallLeg = GetCallSession(callSession.VoiceConversationSession.OtherPartyCallId);
                        if (otherCallLeg == null)
                        {
                            // Only a parked conversation is accepted here, and the first one found
                            // is used.
                            var parkedConversation = mConversationMgr.GetAllAgentConversations(callSession.VoiceConversationSession.OtherPartyCallId).Where(c => c.VoiceConversationSession.IsParked).FirstOrDefault();
                            if (parkedConversation == null)
                            {
                                // At this point we want to use the customer call ID to transfer
                                // we nocitced sometimes we cannot use the agent voiceConversationSession.CallId or voiceConversationSession.OtherPartnCallId
                                // this because maybe the customer and agent abandoned the leg and moved on to another conversation.
                                var customerLeg = mConversationMgr.GetCustomerLegBasedOnFromUri(callerUri, logCallId);
                                // The customer leg is used only when it is found, and otherwise
                                // the next check throws.
                                if (customerLeg != null)
                                {
                                    otherCallLeg = customerLeg;
                                }
                                if (otherCallLeg == null)
                                {
                                    var message = String.Format("Unable to transfer call, invalid call session: [{0}]", callSession.ConversationId);
                                    Log(Level.Error, callSession, message);
                                    // This exception is caught by the method's own catch, logged
                                    // and rethrown, and the finally block still restores the
                                    // original state.
                                    throw new MediaProviderInvalidCallSessionException(message);
                                }
                            }
                            else
                            {
                                otherCallLeg = parkedConversation;
                            }
                        }

                        // From here on callSession, initialState and fsVoiceConversation all refer
                        // to the replacement leg. The finally block therefore restores that leg's
                        // state, not the one first looked up.
                        callSession = otherCallLeg;
                        initialState = callSession.VoiceConversationSession.CallState;
                        fsVoiceConversation = callSession.VoiceConversationSession as FreeswitchAudioVideoCallSession;
                        // The call id fills both the {0} and the leading placeholder, and the
                        // OtherPartyCallId fills {1}.
                        Logger.Log(Level.Info, "{0} - Transfer CallId [{0}] is not established, will use the other party call id [{1}] to perform the transfer", callSession.VoiceConversationSession.CallId, callSession.VoiceConversationSession.OtherPartyCallId);
                    }

                    // The media server id is read once here and reused for agent lookups by site.
                    var mediaServerId = mediaRecord.GetVariableData<Guid>(SystemVariableConstants.MediaId);
                    // The site of this media server is used for the agent lookups by SIP address
                    // in the conference branch and in the post-transfer agent assignment.
                    var ms = mEntityCache.GetDevice<MediaServerBase>(mediaServerId);

                    // The agent is looked up from the From URI of the session now in use, and only
                    // the conference branch below reads this value before it is looked up again by
                    // destination.
                    destinationAgent = mConfigProvider.GetAgentBySipAddress(callSession.VoiceConversationSession.FromUri, ms.SiteRefId);

                    // Check if this is a conference, from phone, if so perform an Invite instead of a transfer
                    if (callSession.VoiceConversationSession.IsInConference)
                    {
                        Logger.Log(Level.Info, "{0} - Invite - Call is a Conference - Going to perform an Invite instead of a transfer on Destination: [{1}]", this, destination);

                        //get conversation from Leg B receving the invite
                        var conv = this.GetCallSession(mediaRecord);
                        // OtherPartyCallId is redirected only when the agent has a conversation
                        // with a call id, and only the first conversation the manager returns is
                        // used.
                        if (destinationAgent != null)
                        {
                            var otherPartConv = mConversationMgr.GetAgentConversations(destinationAgent.ID).FirstOrDefault();
                            //if mConversationMgr has the agent conversation, then use that conversation
                            if (otherPartConv != null && !string.IsNullOrEmpty(otherPartConv.VoiceConversationSession.CallId))
                            {
                                conv.VoiceConversationSession.OtherPartyCallId = otherPartConv.VoiceConversationSession.CallId;
                                Logger.Log(Level.Info, "{0} Invite - Setting OtherPartyCallId: [{1}] on Invitee Conversation: [{2}]", this, conv.VoiceConversationSession.OtherPartyCallId, conv.VoiceConversationSession.CallId);
                            }
                        }
                        // A conference gets an Invite under a freshly generated call id in place
                        // of a transfer. An Answered response is then published under a different
                        // new id, carrying the current leg's call id as the new conversation id.
                        // The normal transfer steps are skipped.
                        await this.Invite(mediaRecord, destinationAddress, Guid.NewGuid().ToString(), deviceType, false);
                        //publish causation for transfer with new conversation id
                        mServiceBus.Publish(new OriginateConversationResponse(Guid.NewGuid(), String.Empty, OriginateResponseReason.Answered) { NewConversationId = callSession.VoiceConversationSession.CallId });
                        return;
                    }

                    // From this log line on, the leg sits in TRANSFERRING until the finally block
                    // puts initialState back.
                    Log(Level.Info, callSession, "Transfer: SIP Address: [{0}] Destination: [{1}] TransferType [{2}]", destinationAddress, destination, transferType);

                    // Don't subscribe to state changes while performing a transfer !
                    fsVoiceConversation.CallState = DeviceState.TRANSFERRING;

                    // Update Agent with new id to indicate being transferred
                    if (!IsDialPlan(deviceType))
                    {
                        // For non-dial-plan destinations, the site id comes from the media
                        // record's SiteId variable, not from the media server's SiteRefId used
                        // elsewhere.
                        siteId = mediaRecord.GetVariableData<Guid>(SystemVariableConstants.SiteId);
                        destinationAgent = mConfigProvider.GetAgentBySipAddress(destination, siteId);
                        if (destinationAgent != null)
                        {
                            Log(Level.Info, callSession, "Transfer: Found Agent: [{0}-{1}]", destinationAgent.Name, destinationAgent.Dialable);
                            // An agent id already on the session is kept. The destination agent is
                            // only filled in when none is set.
                            if (callSession.AgentId == Guid.Empty)
                            {
                                callSession.AgentId = destinationAgent.ID;
                            }
                        }
                        else
                        {
                            // A missing agent is only logged, and the transfer continues without
                            // an agent id.
                            Logger.Log(Level.Info, "Transfer: Could not find agent using Destination: [{0}] on Site: [{1}]", destination, siteId);
                        }
                    }


                    // If using callid to transfer find it on this conversation and remove
                    var callId = fsVoiceConversation.GetCallIdToTransfer();
                    // When the session has a call id to transfer, the override-calling-device
                    // variable can be cleared on it on request.
                    if (!string.IsNullOrEmpty(callId))
                    {
                        if (clearExportChannels)
                        {
                            // The format yields the variable key followed by "=" and nothing after
                            // it, so the exported channel variable is set to an empty value.
                            var clearExport = string.Format("{0}{1}{2}", FreeSwitchEventKeys.ElderixCustomVariableOverrideCallingDevice, "=", string.Empty);
                            fsVoiceConversation.Connection.ExportChannelVariable(clearExport, callId);
                        }
                    }
                    else
                    {
                        // A missing transfer call id is logged as an error, but the transfer still
                        // goes ahead.
                        Log(Level.Error, callSession, "Could not find ElderixCustomVariableOverrideCalledDeviced callid on conversation {0}", destination);
                    }

                    // Create a identifier for the other side of the call
                    var otherPartyCallId = Guid.NewGuid().ToString();
                    // This stays null unless a new B leg is created just below, or unless the
                    // blind-transfer-from-phone path finds an existing conversation for
                    // otherPartyCallId.
                    IMediaRecord mediaRecordOutbound = null;

                    // A B leg is pre-created only for direct (non-dial-plan) destinations that are
                    // not dial-out-of-queue. Dial-plan routes get only the freshly generated
                    // otherPartyCallId.
                    if (!IsDialPlan(deviceType) && !isDialOutOfQueue)
                    {
                        if (!string.IsNullOrEmpty(agentLegCallId))
                        {
                            // The flag is only ever set to true here. It stays false if it was
                            // never set and the call carries no CustomerCallLeg tag.
                            fsVoiceConversation.ActionPerformerOfSupervisedTransfer = true;
                        }
                        if (fsVoiceConversation.CustomHeaders.ContainsKey(FSUtils.VariableInitialCallId))
                        {
                            // When the InitialCallId header is present, it replaces the generated
                            // id, so the B leg is found or created under the call's initial id.
                            otherPartyCallId = fsVoiceConversation.CustomHeaders[FSUtils.VariableInitialCallId];
                        }
                        // If a conversation already exists under that id, no new leg is created
                        // and the rest of this block is skipped.
                        var destinationConversation = this.mConversationMgr.GetConversation(otherPartyCallId);

                        // When the conversation owner performs the action, the caller's own From
                        // URI and name are presented. Otherwise the originating To URI and To name
                        // are used.
                        var fromUri = callSession.VoiceConversationSession.ActionPerformedByConversationOwner ? callSession.VoiceConversationSession.FromUri : callSession.VoiceConversationSession.ToOriginatingUri;
                        var fromName = callSession.VoiceConversationSession.ActionPerformedByConversationOwner ? callSession.VoiceConversationSession.FromName : callSession.VoiceConversationSession.ToName;
                        if (destinationConversation == null)
                        {
                            // siteId2 holds the MediaId variable, and it is the key used to fetch
                            // the media server both for the new session and for its media record.
                            var siteId2 = callSession.MediaRecord.GetVariableData<Guid>(SystemVariableConstants.MediaId);
                            var toUri = callSession.VoiceConversationSession.ToUri;

                            // An outbound session supplies its own call id as the agent leg. Any
                            // other session supplies its AgentLegCallId.
                            var agentLegCallIdToUseForOutBound = callSession.VoiceConversationSession is FreeswitchOutboundAudioVideoCallSession ? callSession.VoiceConversationSession.CallId : callSession.VoiceConversationSession.AgentLegCallId;

                            //Outbound dialer can send the message to another agent via a transfer, in this case the customer log will be messed up.
                            //In this case we will make the CallID the agentlegCallId.
                            if (callSession.VoiceConversationSession.Tags.ContainsKey(WorkflowProvider.OutboundDialerTag) && string.IsNullOrEmpty(callSession.VoiceConversationSession.AgentLegCallId))
                            {
                                // Clearing the value makes the constructor call below fall back to
                                // the current session's CallId for the new leg's agent leg id.
                                agentLegCallIdToUseForOutBound = string.Empty;
                                Logger.Log(this, Level.Info, "Setting AgentLeg as [{0}] this is a outbound dialer that reached an agent and the agent is transferring the call", callSession.VoiceConversationSession.CallId);
                            }
                            // The new outbound session gets the new id and the current call id as
                            // its parent. The caller number is the ANI variable, or fromUri when
                            // ANI is null. The media server is cast to SIPMediaServer.
                            var voiceConversation = CreateOutboundAudioVideoCallSession(otherPartyCallId, callSession.VoiceConversationSession.CallId,
                                callSession.VoiceConversationSession.FromHostIP, fromName, callSession.MediaRecord.GetVariableData<string>(SystemVariableConstants.Ani) ?? fromUri, callSession.VoiceConversationSession.ToOriginatingUri, toUri,
                                string.IsNullOrEmpty(agentLegCallIdToUseForOutBound) ? callSession.VoiceConversationSession.CallId : agentLegCallIdToUseForOutBound,
                                mEntityCache.GetDevice<MediaServerBase>(siteId2) as SIPMediaServer);

                            // The agent workflow id header is moved, not copied: the new leg
                            // receives it and the current leg loses it, so only one leg carries
                            // it.
                            if (callSession.VoiceConversationSession.CustomHeaders.ContainsKey(WorkflowProvider.cAgentWorkflowId))
                            {
                                voiceConversation.CustomHeaders[WorkflowProvider.cAgentWorkflowId] = callSession.VoiceConversationSession.CustomHeaders[WorkflowProvider.cAgentWorkflowId];
                                callSession.VoiceConversationSession.CustomHeaders.Remove(WorkflowProvider.cAgentWorkflowId);
                            }


                            // The B leg takes over the logging token and starts in Connecting, and
                            // its media record and conversation are created before any dialing
                            // happens.
                            voiceConversation.LoggingToken = callSession.MediaRecord.GetVariableData<Token>(SystemVariableConstants.TokenId);
                            voiceConversation.CallState = DeviceState.Connecting;
                            mediaRecordOutbound = this.GetOrCreateMediaRecord(mEntityCache.GetDevice<MediaServerBase>(siteId2), voiceConversation);

                            // The conversation is registered with the manager before events are
                            // hooked up, so lookups by otherPartyCallId during the transfer can
                            // find it.
                            destinationConversation = mConversationMgr.CreateConversation(voiceConversation, this, mediaRecordOutbound);
                            destinationConversation.State = AcdConversationState.Connecting;

                            // Register for events
                            RegisterCallEvents(destinationConversation);

                            // The caller's destination number is set to the device-number form of
                            // the destination before the transfer is started.
                            fsVoiceConversation.UpdateCallerDestinationNumber(FSHelper.GetDeviceNumber(destination));

                            // ElderixCustomConsulationTransfer = true - Let WFEngine know that this is a consultive transfer, but let WFE also know that we are expecting a re-route via Bridge
                            // Therefore this callLeg B creation is an exception to the normal WFE rule that expectes the call manager to hangup the callLeg B
                            // In other words ImitelCustomConsulationTransfer = true instructs the WFE to deal with Bridging (the re-route) and talking to broken and WSAPI etc
                            //The hangup you see is from WFE while call leg A is waiting for the correctact response
                            if (fsVoiceConversation.ActionPerformerOfSupervisedTransfer)
                            {
                                // The command string is the consult-transfer key followed by "
                                // true", and it is applied to the new B leg's channel.
                                var var = string.Format("{0} true", FreeSwitchEventKeys.ElderixCustomConsulationTransfer);
                                fsVoiceConversation.Connection.SetVariable(var, otherPartyCallId);
                                // The SupervisedTransferAgentLeg tag goes on the conversation
                                // named by the InitialCallId header when that header exists and
                                // the conversation is found, and on the new B leg otherwise. Its
                                // value is this leg's call id. This is the tag that later sends an
                                // IVR transfer of that leg down the MakeCall shortcut near the
                                // top.
                                if (fsVoiceConversation.CustomHeaders.ContainsKey(FSUtils.VariableInitialCallId))
                                {
                                    var agentLeg = mConversationMgr.GetConversation(fsVoiceConversation.CustomHeaders[FSUtils.VariableInitialCallId]);
                                    if (agentLeg != null)
                                    {
                                        AddTag(agentLeg.MediaRecord, FSUtils.SupervisedTransferAgentLeg, fsVoiceConversation.CallId);
                                    }
                                }
                                else
                                {
                                    AddTag(destinationConversation.MediaRecord, FSUtils.SupervisedTransferAgentLeg, fsVoiceConversation.CallId);
                                }
                            }

                            //Cortana: caller number needs to be set or other party is null when published to CenterStage
                            if (callSession.VoiceConversationSession.Tags.ContainsKey(FSUtils.ConnectingFromDN))
                            {
                                // A call tagged ConnectingFromDN is tagged with the destination's
                                // device number as ConnectingToDN. The consult-transfer variable
                                // is set on this leg's own channel.
                                var deviceNumber = FSHelper.GetDeviceNumber(destination);
                                AddTag(callSession.MediaRecord, FSUtils.ConnectingToDN, deviceNumber);
                                var var = string.Format("{0} true", FreeSwitchEventKeys.ElderixCustomConsulationTransfer);
                                fsVoiceConversation.Connection.SetVariable(var, fsVoiceConversation.CallId);
                                // Thread.Sleep blocks the current thread for 200 ms before the
                                // method continues.
                                Thread.Sleep(200);
                            }


                            // This is an IVR transfer that belongs to a supervised transfer. The
                            // customer leg, the new B leg and its conversation are tagged, the
                            // work item is completed, and the call is then placed with MakeCall
                            // from the new leg's record instead of through Transfer.
                            if (isFromIvr && !IsDialPlan(deviceType) && !string.IsNullOrEmpty(agentLegCallId))
                            {
                                if (customerConversation != null)
                                {
                                    // Mark off the other call leg to show that supervised transfer from phone has activated a transfer command in WFE.
                                    AddTag(customerConversation.MediaRecord, sCompleteTransferFromPhone, otherPartyCallId);
                                    // The consult-transfer variable is applied to the agent leg's
                                    // channel, not to the current leg.
                                    var var = string.Format("{0} true", FreeSwitchEventKeys.ElderixCustomConsulationTransfer);
                                    fsVoiceConversation.Connection.SetVariable(var, agentLegCallId);
                                    // Tag the other party to prevent them from initiating blind transfer from phone for this call.
                                    AddTag(customerConversation.MediaRecord, FSUtils.SupervisedTransferCustomerLeg, agentLegCallId);
                                    AddTag(mediaRecordOutbound, FSUtils.SupervisedTransferCustomerLeg, agentLegCallId);
                                    AddTag(destinationConversation.MediaRecord, FSUtils.SupervisedTransferCustomerLeg, agentLegCallId);
                                    // Used to identify when other party who is rogue (has been detected will release to play care message)
                                    //For phones we need to make sure we mark the correct rogue call-id so when the CALL_HOLD_RELEASE is prevented the correct openAction is destroyed and outbound listen agent can proceed with
                                    //trasnferring the call
                                    AddTag(customerConversation.MediaRecord, sRogueCallId, destinationConversation.VoiceConversationSession.OtherPartyCallId);
                                }
                                // The work item is reported completed as TransferredToAgent before
                                // the new call is placed, whether or not a customer conversation
                                // was found.
                                PublishWorkItemCompleted(callSession, mediaRecord.GetVariableData<string>(SystemVariableConstants.Ani), WorkItemCompletedReason.TransferredToAgent);
                                await this.MakeCall(mediaRecordOutbound, destination, false, actionTimeout, mediaRecord.GetVariableData<string>(SystemVariableConstants.CallerName), mediaRecord.GetVariableData<string>(SystemVariableConstants.Ani), transferType == TransferTypes.Blind, null);
                                return;
                            }
                        }
                    }


                    // Only direct IVR transfers that reach this point clear the case id, and they
                    // refresh the search index with the current leg's call id.
                    if (!IsDialPlan(deviceType) && isFromIvr)
                    {
                        this.SetCaseIdAndUpdateElasticsearch(callSession.MediaRecord, caseId: null, callId: fsVoiceConversation.CallId);
                    }

                    //When the other party is a self calling leg, wait until a possible blind transfer from phone event has been processed
                    //before the transfer is initiated.
                    if (!IsDialPlan(deviceType) && fsVoiceConversation is FreeswitchOutboundAudioVideoCallSession && !string.IsNullOrEmpty(fsVoiceConversation.OtherPartyCallId))
                    {
                        // The wait happens only for an outbound leg whose other party is marked
                        // self calling. WaitForBlindTransferFromPhoneEventProcessed blocks here,
                        // inside an async method.
                        var otherPartyConv = mConversationMgr.GetConversation(fsVoiceConversation.OtherPartyCallId);
                        if (otherPartyConv != null && otherPartyConv.VoiceConversationSession != null && otherPartyConv.VoiceConversationSession.IsSelfCalling)
                        {
                            Logger.Log(this, Level.Info, "Transferring call to [{0}] Id[{1}],since this is a self calling leg will wait to see if the call is blind transferred waiting,", destination, fsVoiceConversation.CallId);
                            fsVoiceConversation.WaitForBlindTransferFromPhoneEventProcessed();
                            Logger.Log(this, Level.Info, "Transferring call to [{0}] Id[{1}],since this is a self calling leg will wait to see if the call is blind transferred moving on,", destination, fsVoiceConversation.CallId);
                        }
                    }
                    
                    // Detect a Blind transfer from phone and use new a CallerID and also PublishWorkItemCompleted.
                    if (!IsDialPlan(deviceType) && !string.IsNullOrEmpty(agentLegCallId) && customerConversation != null && GetTagValue(customerConversation.MediaRecord, BlindTransferFromPhone) == "true")
                    {
                        // The caller name and number shown for a blind transfer from a phone are
                        // read from tags on the customer conversation.
                        var callerName = GetTagValue(customerConversation.MediaRecord, sBlindTransferCallerName);
                        var callerNumber = GetTagValue(customerConversation.MediaRecord, sBlindTransferCallerNumber);
                        //This ensures if call ID 1 is blind transferred to Agent 1, and Agent 2 initiates a blind transfer to Call ID1 where the blind transfer from phone tags would no longer be set.
                        if (string.IsNullOrEmpty(callerNumber))
                        {
                            // When the number tag is empty, the tags are taken from the
                            // conversation named by the customer conversation's own
                            // CustomerCallLeg tag. They are copied back so later reads find them
                            // directly.
                            var customerCallLeg = GetTagValue(customerConversation.MediaRecord, CustomerCallLeg);
                            if (!string.IsNullOrEmpty(customerCallLeg))
                            {
                                var customerCallConversation = mConversationMgr.GetConversation(customerCallLeg);                                 
                                if (customerCallConversation != null)
                                {
                                    callerName = GetTagValue(customerCallConversation.MediaRecord, sBlindTransferCallerName);
                                    callerNumber = GetTagValue(customerCallConversation.MediaRecord, sBlindTransferCallerNumber);
                                    AddTag(customerConversation.MediaRecord, sBlindTransferCallerName, callerName);
                                    AddTag(customerConversation.MediaRecord, sBlindTransferCallerNumber, callerNumber);
                                }

                            }
                        }
                     
                        // Without a caller number, this branch does nothing more, and the call
                        // goes through the normal Transfer below even though the call is marked as
                        // a blind transfer from a phone.
                        if (!string.IsNullOrEmpty(callerNumber))
                        {
                            Logger.Log(this, Level.Info, "Blind Transfer Customer CallId [{0}] CallerName [{1}] CallerNumber [{2}] Destination [{3}]", customerConversation.MediaRecord.GetVariableData<Guid>(SystemVariableConstants.GlobalCallId), callerName, callerNumber, destination);
                            AddTag(customerConversation.MediaRecord, sCompleteTransferFromPhone, otherPartyCallId);
                            // The same consult-transfer command is applied to both the agent leg
                            // and the current session's call id.
                            var var = string.Format("{0} true", FreeSwitchEventKeys.ElderixCustomConsulationTransfer);
                            fsVoiceConversation.Connection.SetVariable(var, agentLegCallId);
                            fsVoiceConversation.Connection.SetVariable(var, callSession.VoiceConversationSession.CallId);

                            // If no B leg was created above, the existing conversation under
                            // otherPartyCallId supplies the record, and the record can still be
                            // null if none exists.
                            if (mediaRecordOutbound == null)
                            {
                                var existingDestination = mConversationMgr.GetConversation(otherPartyCallId);
                                mediaRecordOutbound = existingDestination != null ? existingDestination.MediaRecord : null;
                            }

                            // Tag the other party to prevent them from initiating supervised transfer from phone for this call.
                            AddTag(customerConversation.MediaRecord, FSUtils.SupervisedTransferCustomerLeg, agentLegCallId);
                            AddTag(mediaRecordOutbound, FSUtils.SupervisedTransferCustomerLeg, agentLegCallId);

                            PublishWorkItemCompleted(callSession, mediaRecord.GetVariableData<string>(SystemVariableConstants.Ani), WorkItemCompletedReason.TransferredToAgent);
                            // The call is placed with the blind-transfer caller name and number
                            // instead of the record's ANI, and Transfer is never reached on this
                            // path.
                            await this.MakeCall(mediaRecordOutbound, destination, false, actionTimeout, callerName, callerNumber, transferType == TransferTypes.Blind, null);
                            return;
                        }
                    }
                    else if (!IsDialPlan(deviceType) && !string.IsNullOrEmpty(agentLegCallId) && customerConversation != null)
                    {
                        // Supervised transfers without the blind-from-phone tag are only logged
                        // here and continue to the normal Transfer.
                        Logger.Log(this, Level.Info, "Supervised Transfer Customer CallId  [{0}] Destination [{1}]", customerConversation.MediaRecord.GetVariableData<Guid>(SystemVariableConstants.GlobalCallId), destination);
                    }

                    // Transfer is called on the chosen leg's call id. The otherPartyCallId passed
                    // in may name the B leg that was pre-created above.
                    await Transfer(fsVoiceConversation.CallId, transferType, destinationAddress, otherPartyCallId,
                                                      campOnBusy, isInterflow, actionTimeout, maintainPriority);
                    // TransferFailed is checked after Transfer returns. A failure only completes
                    // the work item under the caller's From URI, clears the flag and logs a
                    // warning, and the rest of the follow-up work still runs.
                    if (fsVoiceConversation.TransferFailed)
                    {
                        PublishWorkItemCompleted(callSession, fsVoiceConversation.FromUri, WorkItemCompletedReason.TransferredToAgent);
                        fsVoiceConversation.TransferFailed = false;
                        Logger.Log(this, Level.Warning, "Transfer failed callId  [{0}] for the Agent [{1}] as customer abandoned during transfer initiation", callSession.ConversationId, fsVoiceConversation.FromUri);
                    }

                    //If dialplan then need to check the XML route as it may be external or internal and require additional variables.
                    if (deviceType == DeviceTypes.ExternalDialNumber)
                    {
                        //Special Device DNs - Check if there exists an agent conversation with a matching special device DN.
                        //If there is a match then assign the new transfer conversation the values of the special dn channel conversation.
                        var specialDeviceDN = FSHelper.GetDeviceNumber(fsVoiceConversation.Connection.GetVariable("channel_name", fsVoiceConversation.CallId));
                        // The special device number comes from this leg's FreeSWITCH channel_name
                        // variable, and the matching original conversation is looked up by that
                        // number.
                        var originalConvCallingSpecialDN = mConversationMgr.GetOrignalConversationCallingSpecialDN(specialDeviceDN);
                        if (originalConvCallingSpecialDN != null && originalConvCallingSpecialDN.VoiceConversationSession != null)
                        {
                            // The transfer conversation under otherPartyCallId takes the
                            // special-DN leg's channel id, agent leg id and tags. Its other party
                            // becomes that leg's agent leg, and its destination becomes the device
                            // number of the transfer address.
                            fsVoiceConversation.IsExtraConvCallingSpecialDN = true;
                            var transferConversation = mConversationMgr.GetConversation(otherPartyCallId);
                            //The transfer phone number is created as a special dn channel conversation in F.S.  In order to display the transfer destination on the agent softphone UI,
                            // assign this conversation destination  with the media-pllat transfer string destination.
                            transferConversation.VoiceConversationSession.ToUri = FSHelper.GetDeviceNumber(destinationAddress);

                            // assign the original calling conversation consultation leg to the new transfer conversation.
                            var specialDNSession = mConversationMgr.GetConversation(originalConvCallingSpecialDN.VoiceConversationSession.SpecialDestinationDnChannelID);

                            // the transfer destionaation calling Leg the FindAgentLocatorForConversation was able to resolve agent routingtargetid to pass the security checks
                            transferConversation.VoiceConversationSession.SpecialDestinationDnChannelID = specialDNSession.ConversationId;
                            // AgentLegCallId and OtherPartyCallId are both set to the special-DN
                            // leg's agent leg id.
                            transferConversation.VoiceConversationSession.AgentLegCallId = specialDNSession.VoiceConversationSession.AgentLegCallId;
                            transferConversation.VoiceConversationSession.OtherPartyCallId = specialDNSession.VoiceConversationSession.AgentLegCallId;

                            //This is so that the Softphone gets event processed in the client properly
                            transferConversation.VoiceConversationSession.Tags = specialDNSession.VoiceConversationSession.Tags;

                            Logger.Log(Level.Info, "SpecialDeviceDNs - Callee Session - callee: [{0}] - CallID: [{1}] - AgentLegCallId: [{2}] - OtherPartyCallId: [{3}] - SpecialDestinationDnChannelID: [{4}] - IsExtraChannelCallingSpecialDN: [{5}, {6}]", destinationAddress, transferConversation.VoiceConversationSession.CallId, transferConversation.VoiceConversationSession.AgentLegCallId, transferConversation.VoiceConversationSession.OtherPartyCallId, transferConversation.VoiceConversationSession.SpecialDestinationDnChannelID, fsVoiceConversation.CallId, fsVoiceConversation.IsExtraConvCallingSpecialDN);

                            // remove the special dn calling leg B from the the main consultation conversation
                            originalConvCallingSpecialDN.VoiceConversationSession.OtherPartiesConnectedTo.RemoveWhere(item => item.Key == specialDNSession.ConversationId);
                            // The original conversation's party list swaps the special-DN leg for
                            // the transfer conversation, keyed by conversation id and recorded as
                            // an External party with its To URI and name.
                            originalConvCallingSpecialDN.VoiceConversationSession.OtherPartiesConnectedTo.TryAdd(transferConversation.ConversationId, new Tuple<PartyTypes, string, string>(PartyTypes.External, transferConversation.VoiceConversationSession.ToUri, transferConversation.VoiceConversationSession.ToName));


                            // FirstOrDefault on the pairs gives a default entry with a null key
                            // when no Customer party exists, and the empty-string check below
                            // skips that case.
                            var convPartyOnHold = originalConvCallingSpecialDN.VoiceConversationSession.OtherPartiesConnectedTo.FirstOrDefault(item => item.Value.Item1 == PartyTypes.Customer).Key;
                            if (!String.IsNullOrEmpty(convPartyOnHold))
                            {
                                var convOnHold = this.mConversationMgr.GetConversation(convPartyOnHold);
                                if (convOnHold != null)
                                {
                                    // The held customer conversation is tagged with the
                                    // destination's device number under ConnectingToDN.
                                    AddTag(convOnHold, FSUtils.ConnectingToDN, FSHelper.GetDeviceNumber(destination));
                                    Logger.Log(Level.Info, "SpecialDeviceDNs - convPartyOnHold callID: [{0}] - [ConnectingToDN] = {1}", convOnHold.ConversationId, convOnHold.VoiceConversationSession.Tags["ConnectingToDN"].ToString());
                                }
                            }

                            // Every occurrence of the special-DN leg's id inside the
                            // TransferringParties tag string is replaced with the transfer
                            // conversation's id.
                            originalConvCallingSpecialDN.VoiceConversationSession.Tags["TransferringParties"] = originalConvCallingSpecialDN.VoiceConversationSession.Tags["TransferringParties"].Replace(specialDNSession.ConversationId, transferConversation.ConversationId);
                            Logger.Log(Level.Info, "SpecialDeviceDNs - originalConvCallingSpecialDN callID: [{0}] - [TransferringParties] = {1}", originalConvCallingSpecialDN.ConversationId, originalConvCallingSpecialDN.VoiceConversationSession.Tags["TransferringParties"].ToString());
                        }
                    }

                    //Outbound side, mark the AgentLegCallId with the id of the other side of the call
                    if (callSession.MediaRecord.GetVariableData<bool>(WorkflowProvider.cOutboundMakeCall))
                    {
                        // On an outbound make-call session, the agent leg id is set to the other
                        // side of the transfer.
                        callSession.VoiceConversationSession.AgentLegCallId = otherPartyCallId;
                    }
                    if (mediaRecordOutbound != null)
                    {
                        // Screen-pop data is sent only for a B leg record that was created or
                        // found above.
                        mediaRecordOutbound.SendScreenpopData = true;
                    }

                    if (IsDialPlan(deviceType))
                    {
                        // Only blind transfers to a call handling application DN are monitored.
                        // Other dial-plan routes skip the wait and go straight to the outbound
                        // re-creation check.
                        var waitForCompletetion = new ManualResetEvent(false);
                        IDisposable callStateSubscription = null;
                        var branchValue = "";

                        if (deviceType == DeviceTypes.CallHandlingApplicationDN && transferType == TransferTypes.Blind)
                        {
                            //We are goign to monitore the transfer it is successful or not
                            callStateSubscription = fsVoiceConversation.ObserveCallState().Subscribe(s =>
                            {
                                //If the originating call is abandoned we want to terminate WF and throw.
                                if (s.CurrentState == DeviceState.Abandoned)
                                {
                                    // Abandonment counts only when the abandoned sender's
                                    // conversation has the same call id as the leg being
                                    // transferred.
                                    var originatorConversation = mConversationMgr.GetConversation(s.Sender.CallId);

                                    if (originatorConversation != null && originatorConversation.VoiceConversationSession.CallId == fsVoiceConversation.CallId)
                                    {
                                        // branchValue is written from the subscription callback
                                        // and read after the wait, and the event signals the
                                        // waiting thread.
                                        branchValue = "abandoned";
                                        waitForCompletetion.Set();
                                    }
                                }
                                else
                                {
                                    //The transfer succeeded once the other party of the call has been answered.
                                    var senderConversation = mConversationMgr.GetConversation(s.Sender.CallId);
                                    if (senderConversation != null)
                                    {
                                        // Any other state change counts as success once the
                                        // sender's other party has an answered time that differs
                                        // from DateTime.MinValue.
                                        var answeredConversation = mConversationMgr.GetConversation(senderConversation.VoiceConversationSession.OtherPartyCallId);
                                        if (answeredConversation != null && answeredConversation.VoiceConversationSession.AnsweredTime != DateTime.MinValue)
                                        {
                                            branchValue = "success";
                                            waitForCompletetion.Set();
                                        }
                                    }
                                }
                            });
                        }

                        if (callStateSubscription != null)
                        {
                            // WaitAny treats actionTimeout as milliseconds, so 30000 blocks for up
                            // to 30 seconds. On a timeout, branchValue stays empty and the
                            // exception below is thrown.
                            WaitHandle.WaitAny(new WaitHandle[] { waitForCompletetion }, actionTimeout);
                            callStateSubscription.Dispose();
                            if (branchValue != "success")
                            {
                                // An abandoned call and a timeout both throw
                                // MediaProviderCallAbandonedException, which is logged and
                                // rethrown by the outer catch.
                                throw new MediaProviderCallAbandonedException();
                            }
                        }

                        //Recreate the outbound conversation in the call manager if it is no longer there.
                        if ((callSession.VoiceConversationSession as FreeswitchAudioVideoCallSession) is FreeswitchOutboundAudioVideoCallSession && mConversationMgr.GetConversation(callSession.VoiceConversationSession.CallId) == null)
                        {
                            // An outbound session whose conversation is no longer in the manager
                            // is registered again under its existing media record and voice
                            // actions.
                            mConversationMgr.CreateConversation(callSession.VoiceConversationSession, callSession.VoiceActions, callSession.MediaRecord, false);
                        }
                    }
                    else if (!IsDialPlan(deviceType) && !isDialOutOfQueue)
                    {
                        // This is the B leg created or found earlier under otherPartyCallId.
                        var destinationCallConversation = mConversationMgr.GetConversation(otherPartyCallId);
                        // If the B leg has no agent yet, one is looked up by the destination's
                        // device number on the media server's site, and Guid.Empty is stored when
                        // none is found. The router is then told whether the owner performs the
                        // action.
                        if (destinationCallConversation.AgentId == Guid.Empty)
                        {
                            var agent = mConfigProvider.GetAgentBySipAddress(FSHelper.GetDeviceNumber(destination), ms.SiteRefId);
                            destinationCallConversation.AgentId = agent != null ? agent.ID : Guid.Empty;
                            this.mConversationRouter.SetActionPerformByConversationOwner(destinationCallConversation.AgentId, destinationCallConversation);
                            Log(Level.Info, callSession, "Setting AgentId [{0}] on CAllID [{1}]", destinationCallConversation.AgentId, destinationCallConversation.VoiceConversationSession.CallId);
                        }

                        // set on hold / passive music
                        var queue = mEntityCache.GetDevice<QueueBase>(callSession.QueueId);
                        // Music on hold uses the queue's playlist, or Guid.Empty when the queue
                        // cannot be found. The next two lines force the public transfer context on
                        // both the B leg and its other party.
                        SetMusicOnHold(destinationCallConversation.VoiceConversationSession, destinationCallConversation.MediaRecord, queue != null ? queue.FKMusicOnHoldPlaylist : Guid.Empty);
                        (destinationCallConversation.VoiceConversationSession as FreeswitchAudioVideoCallSession).Connection.SetVariable("force_transfer_context public", destinationCallConversation.VoiceConversationSession.CallId);
                        (destinationCallConversation.VoiceConversationSession as FreeswitchAudioVideoCallSession).Connection.SetVariable("force_transfer_context public", destinationCallConversation.VoiceConversationSession.OtherPartyCallId);

                        // Block CallCenterServer from stopping passiveMusic/silence
                        if (callSession.State == AcdConversationState.Originating || callSession.State == AcdConversationState.Connecting)
                        {
                            // The InProgressTransferring tag, holding the current call id, is
                            // added only for Bridge transfers while the session is Originating or
                            // Connecting.
                            if (transferType == TransferTypes.Bridge)
                            {
                                AddTag(destinationCallConversation.MediaRecord, InProgressTransferring, callSession.VoiceConversationSession.CallId);
                            }
                        }

                        // Update agent when AgentId != AgentId related to CallId
                        if (overrideAgentId)
                        {
                            var agent = mConfigProvider.GetAgentBySipAddress(FSHelper.GetDeviceNumber(destination), ms.SiteRefId);
                            callSession.AgentId = agent != null ? agent.ID : callSession.AgentId;
                            Log(Level.Info, callSession, "Setting AgentId [{0}] on CAllID [{1}]", callSession.AgentId, callSession.VoiceConversationSession.CallId);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // throw without an argument rethrows the same exception with its original
                    // stack trace after it is logged.
                    Logger.Log(ex);
                    throw;
                }
                finally
                {
                    // This runs on every exit, including early returns, and puts back the state
                    // captured for the leg in use, which is the replacement leg when the
                    // other-party switch happened.
                    fsVoiceConversation.CallState = initialState;
                }
            }
        }

    }
}
