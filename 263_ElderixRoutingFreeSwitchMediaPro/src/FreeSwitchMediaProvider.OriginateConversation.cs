/*
 * Places a call for an agent on a FreeSWITCH media server and answers the OriginateConversation
 * request with an OriginateConversationResponse. It first resolves the agent's existing call leg
 * from the message, then reuses or creates the outbound call session and its media record and
 * stamps agent, employee, caller-name and ANI variables onto it. When an agent leg with a live
 * channel exists, the request becomes a transfer: the other party is held with music, and the call
 * goes out through a dial plan, through a new consulting conversation, or by a flash-hook
 * transfer. Otherwise a WorkItemOfferRequest is published, and the call is dialled only when the
 * offer response arrives. Failures are mapped to a response reason, or rethrown when more retries
 * remain.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MassTransit;
using Elderix.PlatformGateway;
using Elderix.PlatformGateway.Freeswitch;
using Elderix.PlatformGateway.Utils;
using Elderix.Routing.Acd;
using Elderix.Routing.Common;
using Elderix.Routing.Common.Logging;
using Elderix.Routing.Common.MediaProviders;
using Elderix.Routing.Common.WorkflowExtensions;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Common.Telephony;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.SIP;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;
using jaltaRen.RTStream.Softphone;
using jaltaRen.Server.Messaging;

namespace Elderix.Routing.FreeSwitch.MediaProvider
{
    public partial class FreeSwitchMediaProvider : VoiceMediaProvider, IFreeSwitchActions, IVoiceActions,
        IInteractiveActions, IRoutingActions,
        Consumes<OriginateConversation>.Context, Consumes<AddDeviceToConference>.Context,
        Consumes<WorkItemNativePhoneMessage>.Context, Consumes<Dtmf>.All
    {

        /// <summary>
        /// Resolves the agent's call leg, prepares the outbound session and media record, then
        /// takes either the transfer path or the fresh-dial path. The callId and hostIPToUse
        /// arguments are overwritten when an agent session is found, so the caller's values are
        /// only defaults. isLastRetry decides whether a failure is sent back as a response or
        /// thrown to the caller.
        /// </summary>
        private void OriginateConversation(IConsumeContext<OriginateConversation> context,
            SIPMediaServer mediaServer, Agent agent, Employee employee, Guid agentId, string hostIPToUse, Guid messageToResult, Guid agentDestinationId, string callId, bool isLastRetry = true)
        {

            var message = context.Message;
            OriginateConversationResponse response = null;
            // Only the two success paths inside the blind or restart transfer block and the
            // dial-plan supervised path call Set. The method blocks on this event for up to 61
            // seconds before sending any response.
            var waitForCompletion = new AutoResetEvent(false);
            // Assigned only on the transfer path, so the catch block can also release the called
            // agent when the destination turns out to be busy.
            Agent calledAgent = null;
            var isPerformingSupervisedTransfer = false;

            try
            {

                Logger.Log(Level.Debug,
                    "OriginateConversation From: [{0}] To: [{1}] - Type: [{2}] - AgentCallLegId: [{3}] - CallID: [{4}] - isLastRetry: [{5}] - CorrelationID: [{6}]",
                    message.From, message.To, message.ControlMessageType, message.AgentCallLegId, callId, isLastRetry,
                    message.CorrelationId);

                // MessageID names the root conversation. When it is null, no agent leg is looked
                // up, agentCallSession stays null and the fresh-dial path runs.
                var originalCallId = context.Message.MessageID;
                IAcdConversation agentCallSession = null;
                // Stays empty unless an agent session is found. The transfer path requires it to
                // be non-empty.
                var agentCallId = string.Empty;

                // If the conversation that is making the call is the owner, force it to be true
                var conversationIsOwner = true;

                if (originalCallId != null)
                {
                    //Get the original call, so we can retrieve the correct callId of the agents
                    //call leg.  This call may not be the actual agents call leg, however it may represent
                    //the root conversation/call.  If the call is transferred multiple times and there
                    // are multiple consult conversations we still may not have the correct agent call leg
                    var agentOriginalCall = mConversationMgr.GetConversation(originalCallId);

                    if (agentOriginalCall != null)
                    {
                        //We should always attempt to look up what should be the agents call leg using the original
                        //calls media record.  AgentLegCallId should always be set correctly.  
                        agentCallSession = GetAgentLegConversation(agent, originalCallId, true);

                        if (agentCallSession == null)
                        {
                            // The first fallback: the caller-supplied AgentCallLegId.
                            Log(Level.Warn, agentOriginalCall, "Could not find conversation for agentCallSession [{0}].Trying to use [{1}]", originalCallId, context.Message.AgentCallLegId);
                            var tmpSession = mConversationMgr.GetConversation(context.Message.AgentCallLegId);
                            if (tmpSession != null)
                            {
                                agentCallSession = tmpSession;
                                Log(Level.Warn, agentOriginalCall, "Using callId [{0}] as  the agents call leg", tmpSession.ConversationId);
                            }
                            else
                            {
                                Log(Level.Warn, agentOriginalCall, "Could not find conversation for agentCallSession [{0}]. Using original.", originalCallId);
                                // The last resort: treat the root conversation as the agent's leg.
                                agentCallSession = agentOriginalCall;
                            }

                        }
                    }

                    // From here on, the session's GlobalCallId replaces the callId argument. The
                    // outbound call reused or created below is therefore keyed by the agent leg's
                    // global id.
                    if (agentCallSession != null)
                    {

                        // if we are calling to a non-HG it needs to terminate - WaitAssist callbacks will occur from the
                        // conversation owner and we don't want the helper to terminate if it's a DN or agent.
                        if (message.ControlMessageType == ControlMessageType.TERMINATE_RESTARTED_AGENT_CALL ||
                            message.ControlMessageType == ControlMessageType.BlindTransfer)
                        {
                            // Runs only for restarted-agent-call and blind-transfer requests. For
                            // other control types the helper leg is left alone.
                            ShouldTerminateHelperLeg(message, agentCallSession);
                        }

                        // Set true for a blind transfer and reset to false for any other control
                        // type. A value left over from an earlier request on the same session is
                        // therefore always replaced.
                        agentCallSession.VoiceConversationSession.AgentBlindTransferredCall =
                            message.ControlMessageType == ControlMessageType.BlindTransfer;
                        SetDestinationSpecialDn(agentCallSession.VoiceConversationSession, message.To);
                        var globalCallId = agentCallSession.VoiceConversationSession.GlobalCallId;
                        callId = globalCallId;
                        agentCallId = globalCallId;

                        // callId now holds the agent leg's global id. Equality means the root call
                        // and the agent leg are the same conversation.
                        if (originalCallId == callId)
                        {
                            Log(Level.Warn, agentCallSession, "OrignalCallId and AgentCallId are the same as this may cause issues");

                        }
                    }
                    else
                    {
                        // With no session, the later null checks skip all agent-leg handling, and
                        // the request ends on the fresh-dial path.
                        Log(Level.Warn, agentOriginalCall, "Could not find conversation for callid [{0}], will look for agents conversation", originalCallId);
                    }

                    if (agentCallSession != null)
                    {
                        // Read before SetActionPerformByConversationOwner is called, so the
                        // supervised-transfer decision uses the session's earlier flag.
                        isPerformingSupervisedTransfer = agentCallSession.VoiceConversationSession.ActionPerformedByConversationOwner;
                        mConversationRouter.SetActionPerformByConversationOwner(agentId, agentCallSession);
                        // The new leg goes out through the same host as the agent's existing call.
                        // The caller-supplied host is kept only when no session was found.
                        hostIPToUse = agentCallSession.VoiceConversationSession.FromHostIP;
                    }

                    if (conversationIsOwner && agentCallSession != null)
                    {

                        agentCallSession.AgentId = agent.ID;
                        // Replaces the global id stored above with the agent leg's own call id,
                        // which is the value logged and passed to the originate calls.
                        agentCallId = agentCallSession.VoiceConversationSession.AgentLegCallId;

                    }

                }

                Logger.Log(Level.Debug,
                    "OriginateConversation consumed for Employee: [{0}] to destination: [{1}] of type [{2}]. OriginalCallId: [{3}], AgentCallId: [{4}]",
                    message.EmployeeId, message.To, message.MediaType, originalCallId, agentCallId);

                // When neither the caller nor the agent session supplied a host, the key of the
                // platform's first connection is used.
                if (string.IsNullOrEmpty(hostIPToUse))
                {
                    hostIPToUse = mFreeSwitchPlatform.Connections.FirstOrDefault().Key;
                }

                IAudioVideoCallSession call;

                // An existing conversation under callId is reused and retargeted. Otherwise a new
                // outbound session is created with message.To as its destination.
                var agentConversation = mConversationMgr.GetConversation(callId);

                //Check if you are overwriting an existing call,
                if (agentConversation == null)
                {
                    call = CreateOutboundAudioVideoCallSession(callId, originalCallId, hostIPToUse, employee.Name,
                        employee.LineURI,
                        message.To, message.To, callId, mediaServer, false, true);
                }
                else
                {
                    // Reuse path: destination and caller identity are replaced. ToOriginatingUri
                    // keeps its first value, so the original destination survives repeated
                    // originates.
                    call = agentConversation.VoiceConversationSession;
                    call.ActionPerformedByConversationOwner = conversationIsOwner;
                    call.ToUri = message.To;
                    call.FromUri = message.From;
                    call.FromName = employee.Name;

                    //If toOriginatingUri is null or empty we need to set it here.
                    if (string.IsNullOrEmpty(call.ToOriginatingUri))
                    {
                        call.ToOriginatingUri = message.To;
                    }
                    //We are reusing an existing call leg, let's say it was a parked call
                    //we should, on originate, assume that we are no longer parked.
                    ((FreeswitchAudioVideoCallSession)call).SetIsParked(false);
                }


                // Records the caller-supplied resolved destination device id on the call.
                call.KnownDeviceToUri = messageToResult;

                //if this number in the is a DNIS, set the number and name appropriately
                var lineUri = employee.LineURI;
                var callerName = employee.Name;

                // When From is a Guid naming a DNIS device, that device's number and name replace
                // the employee's as caller presentation. Example: with MinDigitsDialed 7 and To
                // "4021" (length 4), the call counts as internal, and the employee's own line and
                // name are kept.
                if (Guid.TryParse(message.From, out var phoneId))
                {
                    var dnis = mEntityCache.GetDevice<DNIS>(phoneId);

                    if (dnis != null)
                    {
                        if (message.To.Length < mediaServer.MinDigitsDialed)
                        {
                            Logger.Log(this, Level.Warn,
                                "Skipping CLIP Info - Destination Len is less than the MinDigitsDialed - Call To= [{0}] is internal. Media Server Min Digits [{1}]",
                                message.To, mediaServer.MinDigitsDialed);
                        }
                        else
                        {
                            call.FromUri = lineUri = dnis.PhoneNumber;
                            callerName = dnis.Name;
                        }
                    }
                }

                // If no media record can be obtained, the method answers Failure at once. This
                // path returns before the completion wait and before the retry rethrow logic, so
                // it replies even when isLastRetry is false.
                var mediaRecord = GetOrCreateMediaRecord(mediaServer, call, false);

                if (mediaRecord == null)
                {
                    Logger.Log(Level.Error,
                        "OriginateConversation Failed - From: [{0}] To: [{1}] - CallID: [{2}] - CorrelationID: [{4}] - MediaRecord is NULL",
                        message.From, message.To, callId, isLastRetry,
                        message.CorrelationId);

                    response = new OriginateConversationResponse(message.CorrelationId, message.MessageID,
                        OriginateResponseReason.Failure);
                    context.Respond(response);
                    return;
                }


                // These variables travel with the media record into the transfer and dial calls
                // below. ANI and CallerName carry the DNIS identity when one was applied above.
                mediaRecord.UpdateVariableData("<<MediaIPAddress>>", mediaServer.IPAddress, false);
                mediaRecord.UpdateVariableData("<<SiteId>>", mediaServer.SiteRefId, false);
                mediaRecord.UpdateVariableData("<<AgentId>>", agent.ID, false);
                mediaRecord.UpdateVariableData("<<EmployeeId>>", employee.ID, false);
                mediaRecord.UpdateVariableData("<<AgentDN>>", mConfigProvider.GetLineUriByAgent(agent.ID), false);
                mediaRecord.UpdateVariableData("<<CallerName>>", callerName, false);
                mediaRecord.UpdateVariableData("<<ANI>>", lineUri, false);
                // The token comes from the media record so that logging on this call is tied to
                // the same token. The consulting leg's media record copies it later.
                call.LoggingToken = mediaRecord.GetVariableData<Token>("<<TokenId>>");

                // Get Line Uri from Employee Message To
                message.To = mConfigProvider.GetEmployeeLineUriFuzzyMatch(message.To, mediaServer);

                //////////////////////////////////////////////////////////
                //Store a conversation record
                ////////////////////////////////////////////////////////
                var originateConv = mConversationMgr.GetConversation(call.CallId);


                // message.To has just been replaced by its fuzzy-matched line URI, so every later
                // use of message.To sees the matched value, while call.ToUri still holds the
                // unmatched one. Call events are registered only when the conversation is newly
                // created here.
                if (originateConv == null)
                {
                    originateConv = mConversationMgr.CreateConversation(call, this, mediaRecord, false);
                    RegisterCallEvents(originateConv);
                }


                // The agent leg's number and name, read from the FreeSWITCH channel. They are used
                // for the ConnectingFromDN tag and as caller presentation on a blind transfer.
                string supervisedTransferCalledAgentLeg = null;
                string supervisedTransferCallingAgentLeg = null;


                // Collects the agent leg's SIP identity. The test that follows picks the transfer
                // path only when agentCallId is non-empty, a session exists and a channel still
                // exists for call.CallId; otherwise the fresh-dial path at the end runs.
                if (agentCallSession != null)
                {

                    // When the agent's session is an outbound leg placed by the transferring owner
                    // (its agent leg id equals its own call id), the party on the channel is the
                    // callee, so callee_id_* is read. In every other case caller_id_* is read.
                    if (agentCallSession.VoiceConversationSession is FreeswitchOutboundAudioVideoCallSession && isPerformingSupervisedTransfer && agentCallSession.VoiceConversationSession.AgentLegCallId == agentCallSession.VoiceConversationSession.CallId)
                    {
                        supervisedTransferCalledAgentLeg = (agentCallSession.VoiceConversationSession as FreeswitchAudioVideoCallSession).Connection.GetVariable("callee_id_number", agentCallSession.VoiceConversationSession.CallId);
                        supervisedTransferCallingAgentLeg = (agentCallSession.VoiceConversationSession as FreeswitchAudioVideoCallSession).Connection.GetVariable("callee_id_name", agentCallSession.VoiceConversationSession.CallId);
                        Log(Level.Debug, agentCallSession, "OriginateConversation using the callee [{0}] as this is an outbound call from the originator performing the transfer", supervisedTransferCalledAgentLeg);
                    }
                    else
                    {
                        supervisedTransferCalledAgentLeg = (agentCallSession.VoiceConversationSession as FreeswitchAudioVideoCallSession).Connection.GetVariable("caller_id_number", agentCallSession.VoiceConversationSession.CallId);
                        supervisedTransferCallingAgentLeg = (agentCallSession.VoiceConversationSession as FreeswitchAudioVideoCallSession).Connection.GetVariable("caller_id_name", agentCallSession.VoiceConversationSession.CallId);
                        Log(Level.Debug, agentCallSession, "OriginateConversation using the caller [{0}] ", supervisedTransferCalledAgentLeg);

                    }

                    Log(Level.Debug, agentCallSession, "OriginateConversation Caller Id Number(FROM SIP) [{0}]", supervisedTransferCalledAgentLeg);

                    (agentCallSession.VoiceConversationSession as FreeswitchAudioVideoCallSession).UpdateCallerFromHeader(employee.LineURI, employee.Name);
                }

                //////////////////////////////////////////////////////////
                //This checks if we are wanting to originate a second call leg
                //for a supervised transfer.  If we are the call/leg
                //has already been created with correct destination
                /////////////////////////////////////////////////////////
                if (agentCallId != string.Empty && agentCallSession != null && call.CallLegExists(call.CallId))
                {
                    // This can be the case for P911C, so make sure correct data is set here
                    if (!call.ToOriginatingUri.Equals(call.ToUri))
                    {
                        // Restores the first destination for the hold and music steps. ToUri is
                        // set to the matched destination again after them.
                        call.ToUri = call.ToOriginatingUri;
                    }

                    // The counterpart leg is found through OtherPartyCallId. When it is missing,
                    // the null checks below skip its music, state and tags.
                    IAcdConversation otherConversation = mConversationMgr.GetConversation(originateConv.VoiceConversationSession.OtherPartyCallId);
                    if (otherConversation != null)
                    {
                        mConversationRouter.SetActionPerformByConversationOwner(agentId, otherConversation);
                    }
                    else
                    {
                        Logger.Log(Level.Warn,
                                "OriginateConversation - otherConversation is NULL - AgentID: [{0}] - CallID: [{1}] to Destination [{2}] - OtherPartyCallId: [{3}]",
                                 agent.Dialable, originateConv.VoiceConversationSession.CallId, 
                                 message.To, originateConv.VoiceConversationSession.OtherPartyCallId);
                    }

                    // Issue use the proper ip address and set variables like the other transfer.
                    var ip = GetFreeSwitchDestinationAddress(mediaRecord, message.To, out var deviceType, true);

                    // For a restarted agent call to anything other than a dial plan, queue
                    // reporting is cleared on the media record.
                    if (deviceType != DeviceTypes.DIALPLAN &&
                        context.Message.ControlMessageType == ControlMessageType.TERMINATE_RESTARTED_AGENT_CALL)
                    {
                        mediaRecord.UpdateVariableData("<<QueueReporting>>", string.Empty, false);
                    }
                    // This leg is marked Transferring, and the other leg
                    // TransferringPendingAnswer, before hold and music begin.
                    mediaRecord.UpdateAndForceSendRuntimeVariable(TransferringStateTag, TransferringStateTag,
                        TransferringState.Transferring);
                    otherConversation?.MediaRecord.UpdateAndForceSendRuntimeVariable(TransferringStateTag, TransferringStateTag,
                       TransferringState.TransferringPendingAnswer);

                    // allow other side to setup before Music
                    Thread.Sleep(100);
                    if (otherConversation != null)
                    {
                        // The other party hears music while the agent leg is held.
                        SetMusicOnHold(otherConversation.VoiceConversationSession, otherConversation.MediaRecord);
                    }
                    // Hold is started without waiting for its task. The sleep that follows gives
                    // it time to take effect before the destination is changed.
                    Hold(originateConv, originateConv.VoiceConversationSession.OtherPartyCallId, message.From).LogExceptions();
                    // allow other side to get into MOH before updating lineUri
                    Thread.Sleep(100);

                    // Update the real dest and places
                    call.ToUri = message.To;
                    // The DNIS variable receives the fuzzy-matched destination.
                    mediaRecord.UpdateVariableData("<<DNIS>>", call.ToUri);

                    // The called agent is resolved from the destination's device number and the
                    // record's site, and is kept for the busy handling in the catch block.
                    calledAgent = mConfigProvider.GetAgentBySipAddress(FSHelper.GetDeviceNumber(ip),
                        GetSite(mediaRecord));

                    GetRingtonePath(mediaRecord);
                    SetMusicOnHold(call, mediaRecord);

                    // Blind transfers and restarted calls complete the transfer here. Any other
                    // control type goes to the supervised branch further down.
                    if (context.Message.ControlMessageType == ControlMessageType.BlindTransfer ||
                        context.Message.ControlMessageType == ControlMessageType.TERMINATE_RESTARTED_AGENT_CALL)
                    {
                        mConversationRouter.SetActionPerformByConversationOwner(employee.ID, agentConversation, true);
                        call.ActionPerformerOfSupervisedTransfer = true;
                        AddTag(mediaRecord, FSUtils.SupervisedTransferCustomerLeg, originateConv.VoiceConversationSession.OtherPartyCallId, true);
                        // A fresh id for the new leg. It is returned as NewConversationId, unless
                        // the dial-plan originate returns a different id.
                        var newCallId = Guid.NewGuid().ToString();
                        RemoveTag(originateConv.MediaRecord, InProgressTransferring);
                        if (otherConversation != null)
                        {
                            // ConnectingFromDN is the agent leg number read from the channel;
                            // ConnectingToDN is the matched destination.
                            AddTag(otherConversation.MediaRecord, FSUtils.ConnectingFromDN, supervisedTransferCalledAgentLeg, true);
                            AddTag(otherConversation.MediaRecord, FSUtils.ConnectingToDN, message.To, true);
                            RemoveTag(otherConversation.MediaRecord, InProgressTransferring);
                            //Blind  transfer
                            if (deviceType == DeviceTypes.IPTeleset_IDS && otherConversation.VoiceConversationSession != null
                                && context.Message.ControlMessageType == ControlMessageType.BlindTransfer)
                            {
                                // A blind transfer to this device type also rewrites the customer
                                // side's DNIS to the new destination.
                                otherConversation.MediaRecord.UpdateVariableData("<<DNIS>>", message.To, false);
                                Logger.Log(Level.Warn, "OriginateConversation - AgentID: [{0}] Blind Transferring CallID: [{1}] to Destination [{2}]",
                                    agent.Dialable, otherConversation.VoiceConversationSession.GlobalCallId,
                                     message.To);
                            }
                        }
                        // Dial-plan destinations are originated through the endpoint-or-queue path
                        // with reason Transfer. The ringtone variable is set only when the
                        // transfer is not blind.
                        if (IsDialPlan(deviceType))
                        {
                            AddOriginatingCallerInfo(employee, mediaRecord, message.To, mediaServer, deviceType, message.From);
                            AddTag(mediaRecord, PlayAudioToSelf, "true", true);
                            if (context.Message.ControlMessageType != ControlMessageType.BlindTransfer)
                            {
                                var ringtoneVar = mediaRecord.CreateOrGetRuntimeVariable(sRingtoneToPlay);
                                mediaRecord.UpdateVariableData(ringtoneVar.ID, GetRingtonePath(mediaRecord));
                            }

                            //Make sure the switch (Transfer) here is on a media record pocket and not a WOM record or it will cause a reset on the call
                            agentCallSession.MediaRecord = (IMediaRecord)mediaRecord.Clone();
                            // The customer leg id is passed along so the originate can link the
                            // new leg to the caller.
                            newCallId = OriginateCallToEndpointOrQueue(call, newCallId, message.To, message.From, mediaRecord, agent, agentCallId,
                                WorkItemOfferRequestReason.Transfer, context.Message.ControlMessageType == ControlMessageType.BlindTransfer,
                                customerCallId: originateConv.VoiceConversationSession.OtherPartyCallId);
                        }
                        else
                        {

                            // For a device destination, a consulting conversation is set up, and a
                            // second media record is stamped with the new leg's ids, token and
                            // server details.
                            CreateConsultingConversation(call, otherConversation, employee, agent, callerName,
                                lineUri, message.To, deviceType);
                            var mr = GetOrCreateMediaRecord(mediaServer, call, false);
                            mr.UpdateVariableData("<<QueueReporting>>", string.Empty, false);
                            mr.UpdateVariableData("<<CallID>>", newCallId);
                            mr.UpdateVariableData("<<GlobalCallId>>", newCallId);
                            mr.UpdateVariableData("<<TokenId>>", call.LoggingToken);
                            mr.UpdateVariableData("<<MediaIPAddress>>", mediaServer.IPAddress, false);
                            mr.UpdateVariableData("<<SiteId>>", mediaServer.SiteRefId, false);

                            // The new outbound session is keyed by newCallId, has call.CallId as
                            // its parent, and uses the employee's line URI for its endpoints.
                            var switchedCall = CreateOutboundAudioVideoCallSession(newCallId, call.CallId,
                                call.FromHostIP, employee.Name, employee.LineURI, employee.LineURI,
                                employee.LineURI, callId, mediaServer, false, true);

                            // The call is placed only when no conversation exists yet for the new
                            // session. Otherwise nothing is dialled here, and the response below
                            // still reports Success.
                            var conv = mConversationMgr.GetConversation(switchedCall);

                            if (conv == null)
                            {
                                var newConversation = mConversationMgr.CreateConversation(switchedCall, this, mr, false);

                                // if AgentId is empty, we are switching the call block caller to an internal agent call
                                if (agentDestinationId == Guid.Empty)
                                {
                                    // An empty destination agent id is resolved from the matched
                                    // destination and the site.
                                    agentDestinationId = GetDeviceID(message.To, mediaServer.SiteRefId, out DeviceTypes deviceType2, out Guid deviceProfileId);
                                }
                                newConversation.AgentId = agentDestinationId;
                                mConversationRouter.SetActionPerformByConversationOwner(employee.ID, newConversation, true);
                                RegisterCallEvents(newConversation);

                                // These tags link the new leg to both the agent leg and the
                                // customer leg.
                                AddTag(mr, FSUtils.SupervisedTransferAgentLeg, call.CallId, true);
                                AddTag(mr, FSUtils.SupervisedTransferCustomerLeg, originateConv.VoiceConversationSession.OtherPartyCallId, true);
                                if (context.Message.ControlMessageType != ControlMessageType.BlindTransfer)
                                {
                                    var ringtoneVar = mr.CreateOrGetRuntimeVariable(sRingtoneToPlay);
                                    mr.UpdateVariableData(ringtoneVar.ID, GetRingtonePath(mr));
                                }

                                // This variable list is handed to MakeCall and carries the calling
                                // call id. After the call is placed, the exported variable is
                                // blanked.
                                var tag = new List<string>()
                                {
                                    string.Format("{0}={1}", FreeSwitchEventKeys.ElderixCustomCallingCallId,
                                        call.CallId)
                                };

                                (call as FreeswitchAudioVideoCallSession).Connection.ExportChannelVariable($"{FreeSwitchEventKeys.ElderixCustomVariableOverrideCalledDevice}={string.Empty}", call.CallId);
                                (call as FreeswitchAudioVideoCallSession).Connection.ExportChannelVariable($"{FreeSwitchEventKeys.ElderixCustomVariableOverrideCallingDevice}={string.Empty}", call.CallId);

                                var transferCallerName = employee.Name;
                                var lineUriString = employee.LineURI;

                                // A blind transfer presents the agent leg's SIP number and name
                                // instead of the employee's.
                                if (message.ControlMessageType == ControlMessageType.BlindTransfer)
                                {
                                    lineUriString = supervisedTransferCalledAgentLeg;
                                    transferCallerName = supervisedTransferCallingAgentLeg;
                                }

                                // Wait blocks until placement finishes. A fault surfaces as an
                                // AggregateException, which the catch block unwraps one level.
                                MakeCall(mr, FSHelper.GetDeviceNumber(ip), false,
                                    GetDefaultTransferTimeout(), transferCallerName, lineUriString,
                                    false, tag).Wait();

                                mConversationMgr.GetConversation(newCallId);

                                (call as FreeswitchAudioVideoCallSession).Connection.ExportChannelVariable($"{FreeSwitchEventKeys.ElderixCustomCallingCallId}=", call.CallId);

                            }

                        }
                        // The response is built before Set, so the waiting thread finds it filled
                        // in.
                        response = new OriginateConversationResponse(message.CorrelationId, message.MessageID,
                            OriginateResponseReason.Success)
                        {
                            NewConversationId = newCallId
                        };
                        waitForCompletion.Set();
                        // A blind transfer to a device ends the agent's leg. The agent session
                        // first gets a clone of the media record so the hangup acts on the current
                        // data. The event was already set, so the hangup does not delay the reply.
                        if (!IsDialPlan(deviceType) && message.ControlMessageType ==
                            ControlMessageType.BlindTransfer)
                        {
                            // Update the agent session to use correct media record prior to hangup (will kick of ActionPerform)
                            agentCallSession.MediaRecord = (IMediaRecord)mediaRecord.Clone();
                            agentCallSession.VoiceConversationSession.Hangup(true);
                        }
                    }
                    else
                    {
                        // Supervised transfer, that is, any control type other than blind or
                        // restart.
                        if (IsDialPlan(deviceType))
                        {
                            AddOriginatingCallerInfo(employee, mediaRecord, message.To, mediaServer, deviceType, message.From);
                            AddTag(mediaRecord, PlayAudioToSelf, "true", true);

                            var newCallId = Guid.NewGuid().ToString();

                            newCallId = OriginateCallToEndpointOrQueue(call, newCallId, message.To, message.From,
                                mediaRecord, agent, agentCallId, WorkItemOfferRequestReason.None, false);

                            // For an owner's outbound leg tagged with OriginatingNumber, the
                            // initial-outbound flag is blanked, and the caller header is set to
                            // that number.
                            if ((call.Tags.ContainsKey("OriginatingNumber")) && call is FreeswitchOutboundAudioVideoCallSession && (call.ActionPerformedByConversationOwner == true))
                            {
                                (call as FreeswitchAudioVideoCallSession).Connection.ExportChannelVariable($"{FreeSwitchEventKeys.ElderixCustomVariableIsInitialDirectionOutbound}=", call.CallId);
                                (call as FreeswitchAudioVideoCallSession).UpdateCallerFromHeader(call.Tags["OriginatingNumber"], "");
                            }

                            response = new OriginateConversationResponse(message.CorrelationId, message.MessageID,
                                OriginateResponseReason.Success)
                            {
                                NewConversationId = newCallId
                            };
                            waitForCompletion.Set();
                        }
                        else
                        {
                            // The device destination is reached by a flash-hook Transfer, which is
                            // not awaited. Its continuation only logs and blanks the called-device
                            // override, so a failed transfer does not reach the catch block.
                            mConversationMgr.SyncMediaRecordCallId(agentCallSession.VoiceConversationSession, mediaRecord);
                            AddOriginatingCallerInfo(employee, mediaRecord, message.To, mediaServer, deviceType, message.From);

                            (call as FreeswitchAudioVideoCallSession).Connection.ExportChannelVariable($"{FreeSwitchEventKeys.ElderixCustomVariableOverrideCalledDevice}={string.Empty}", call.CallId);
                            (call as FreeswitchAudioVideoCallSession).Connection.ExportChannelVariable($"{FreeSwitchEventKeys.ElderixCustomVariableOverrideCallingDevice}={employee.LineURI}", call.CallId);

                            (call as FreeswitchAudioVideoCallSession).ActionPerformerOfSupervisedTransfer = true;
                            Transfer(mediaRecord, Workflow.Common.Media.TransferTypes.FlashHookValue,
                                FSHelper.GetDeviceNumber(ip), false, false,
                                    GetDefaultTransferTimeout(), false).ContinueWith(x =>
                                    {
                                        Log(Level.Debug, call, "Transfer ContinueWith Status [{0}]", x.Status);
                                        (call as FreeswitchAudioVideoCallSession).Connection.ExportChannelVariable($"{FreeSwitchEventKeys.ElderixCustomVariableOverrideCalledDevice}={string.Empty}", call.CallId);
                                    }
                                    );
                            (call as FreeswitchAudioVideoCallSession).Connection.ExportChannelVariable($"{FreeSwitchEventKeys.ElderixCustomVariableOverrideCalledDevice}={string.Empty}", call.CallId);
                        }
                    }

                    // The call is recorded with this media record after either transfer path.
                    mConversationMgr.CreateConversation(call, this, mediaRecord, false);
                }
                else
                {

                    // Fresh-dial path: the session under callId, if one exists, is assigned to
                    // this agent and put in the Preview state.
                    var editMediaRecord = GetCallSession(callId);

                    if (editMediaRecord != null)
                    {
                        editMediaRecord.AgentId = agent.ID;
                        editMediaRecord.OriginatingAgentId = agent.ID;
                        editMediaRecord.State = Common.WorkflowExtensions.AcdConversationState.Preview;
                    }


                    // The destination address is derived from call.ToUri, which still holds the
                    // unmatched destination.
                    var ip = GetFreeSwitchDestinationAddress(mediaRecord, call.ToUri, out var deviceType, true);
                    // For a dial plan, the called device is the employee's own line; otherwise it
                    // is the matched destination.
                    var calledDevice = IsDialPlan(deviceType) ? employee.LineURI : message.To;
                    AddOriginatingCallerInfo(employee, mediaRecord, message.To, mediaServer, deviceType, message.From);
                    // Read after AddOriginatingCallerInfo has run. When the tag is set, its value
                    // replaces lineUri as the presented number.
                    var originatingNumber = GetTagValue(mediaRecord, FSUtils.sOriginatingNumber);

                    // Channel variables sent with the call. They flag it as initially outbound,
                    // with both override devices set to the employee's line.
                    var initialOutbound = new List<string>()
                    {
                        $"{FreeSwitchEventKeys.ElderixCustomVariableIsInitialDirectionOutbound}=true",
                        $"{FreeSwitchEventKeys.ElderixCustomVariableOverrideCalledDevice}={employee.LineURI}",
                        $"{FreeSwitchEventKeys.ElderixCustomVariableOverrideCallingDevice}={employee.LineURI}"
                    };

                    if (!string.IsNullOrEmpty(originatingNumber))
                    {
                        // set from display as if the caller dialed from their own phone device(s).
                        lineUri = originatingNumber;
                    }

                    // The offer carries callId, the agent, the destination and the current time.
                    // The dial happens in the response handler below.
                    var request = new WorkItemOfferRequest(callId, agent.ID, message.To, TimeManager.CurrentTime);
                    mServiceBus.PublishRequestAsync(request, requestConfigurator =>
                    {
                        // The call is placed only from the offer-response handler. If no offer
                        // response arrives within 6 s, nothing is dialled.
                        requestConfigurator.Timeout = TimeSpan.FromSeconds(6.0);
                        requestConfigurator.Handle<WorkItemOfferResponse>(offerResponse =>
                        {
                            Log(Level.Debug, call,
                                "OriginateConversation SetOriginatingCallInfo - AgentID: [{0}] - CallID: [{1}] - From: [{2}] to Destination [{3}]",
                                mediaRecord.GetVariableData<string>("<<AGENTDN>>"), call.GlobalCallId,
                                call.FromUri, call.ToUri);
                            Log(Level.Debug, call,
                                "OriginateConversation Launching - AgentID: [{0}] - CallID: [{1}] to Destination [{2}] - isCallBackCall: [{3}] - IsDialPlan [{4}]",
                                mediaRecord.GetVariableData<string>("<<AGENTDN>>"), call.GlobalCallId, calledDevice, "false", IsDialPlan(deviceType));

                            // allow for native dial.
                            string initialAddress = null;
                            if (IsDialPlan(deviceType))
                            {
                                // A dial plan is reached with the destination's device number; any
                                // other destination uses the device number derived from the
                                // resolved address.
                                initialAddress = FSHelper.GetDeviceNumber(message.To); //strip off site prefix, we have split out the IP address, leave the LineUri

                                // set call direction variables to make sure status calls direction the same
                                initialOutbound.Add($"{FreeSwitchEventKeys.ElderixCustomVariableIsInitialDirectionOutbound}=true");
                            }
                            // The call is placed with a 60-second timeout. The continuation only
                            // logs its outcome, so a fault here never reaches the catch block or
                            // the response.
                            base.MakeCall(mediaRecord, initialAddress ?? FSHelper.GetDeviceNumber(ip), false, 60000, calledDevice, lineUri,
                                false, initialOutbound).ContinueWith(
                                    delegate (Task result)
                                    {
                                        if (result.IsFaulted)
                                        {
                                            Log(Level.Error, call,
                                                "OriginateConversation ERROR - AgentID: [{0}] - CallID: [{1}] - Error Message: [{2}] - Stack Trace: [{3}]",
                                                mediaRecord.GetVariableData<string>("<<AGENTDN>>"), call.GlobalCallId,
                                                result.Exception.Message, result.Exception.StackTrace);
                                        }
                                        else
                                        {
                                            Log(Level.Debug, call,
                                                "OriginateConversation - {2} from SBC [{0}] to FreeSwitch [{1}]",
                                                call.FromHostIP, call.OriginServer, "Call Success");
                                        }
                                    });
                        });
                    });
                }

                // A timeout is only logged. If response was never assigned, nothing is sent by
                // this method.
                if (!waitForCompletion.WaitOne(TimeSpan.FromSeconds(61)))
                {
                    Logger.Log(Level.Error,
                        "OriginateConversation Failed - From: [{0}] To: [{1}] - CallID: [{2}] - CorrelationID: [{4}] - WaitForCompletion Failed to Receive Signal",
                        message.From, message.To, callId, isLastRetry,
                        message.CorrelationId);
                }

            }
            catch (Exception e)
            {
                //Solidify case where AggregateException is being tossed and return more meaningful exception
                Exception variable = (e is AggregateException ? e.InnerException : e);
                // The AggregateException thrown by a task Wait is unwrapped one level, so logging
                // and reason mapping see the underlying exception.
                Logger.Log(Level.Warn, "Originating conversation failed for employee/CorrelationId [{0} - {1}]. {2} - {3}",
                    message.EmployeeId, context.CorrelationId, variable.Message, variable.StackTrace);

                
                // The reason returned here becomes the response's failure reason below.
                var failureReason = CommonHelper.GetFailureReasonFromException(variable);

                if (failureReason == OriginateResponseReason.DestinationBusy)
                {
                    // The busy call id comes from a busy or invalid-destination exception; for any
                    // other type it stays empty.
                    var otherCallId = string.Empty;
                    if (variable is MediaProviderDestinationBusyException busyException)
                    {
                        otherCallId = busyException.CallId;
                    }
                    else if (variable is MediaProviderInvalidDestinationException destinationException)
                    {
                        otherCallId = destinationException.CallId;
                    }

                    // Both the originating agent and, when it is known, the called agent are
                    // released with AgentUnavailable.
                    PublishWorkItemCompletedForAgent(otherCallId, agent,
                        WorkItemCompletedReason.AgentUnavailable);

                    if (calledAgent != null)
                    {
                        PublishWorkItemCompletedForAgent(otherCallId, calledAgent,
                            WorkItemCompletedReason.AgentUnavailable);
                    }
                }

                // TimedOut is true only when the unwrapped exception is a TimeoutException.
                response = new OriginateConversationResponse(message.CorrelationId, message.MessageID, failureReason)
                {
                    TimedOut = variable is TimeoutException,
                    Exception = variable
                };
            }

            if (response != null)
            {

                // Before the last retry, a failure that carries an exception is thrown (the inner
                // exception when there is one), so the caller can try again. Otherwise the
                // response is sent.
                if (isLastRetry == false && response.Success == false && response.Exception != null)
                {
                    Logger.Log(Level.Error,
                        "OriginateConversation Failed - From: [{0}] To: [{1}] - CallID: [{2}] - isInnerException: [{3}] - Exception: [{4}] ",
                        message.From, message.To, callId, response.Exception.InnerException != null,
                        response.Exception.Message);

                    if (response.Exception.InnerException != null)
                    {
                        throw response.Exception.InnerException;
                    }

                    throw response.Exception;

                }
                else
                {
                    context.Respond(response);
                }
            }
        }
    }
}
