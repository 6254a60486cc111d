/*
 * Routes agent DTMF digits and requests to add devices to a call's conference for the FreeSWITCH
 * voice provider. A DTMF digit goes to the call leg that should hear it: the held agent's other
 * party, a related conversation's leg, or else the message id taken as a call id. A conference
 * request first resolves the call session. When the media server has a retry count, the work is
 * wrapped in a Polly retry policy. AddDeviceToConference then resolves each destination, rejects
 * participants already in the conference and invites the rest, and its finally block releases the
 * conversation lock and either replies or rethrows to trigger another attempt.
 */
namespace Elderix.Routing.FreeSwitch.MediaProvider
{
    using System;
    using System.Linq;
    using System.Threading.Tasks;
    using global::Elderix.PlatformGateway;
    using global::Elderix.PlatformGateway.Freeswitch;
    using global::Elderix.PlatformGateway.Messaging;
    using global::Elderix.PlatformGateway.Utils;
    using jaltaRen.Configuration.BusinessObjects;
    using jaltaRen.Configuration.BusinessObjects.MediaEntities;
    using jaltaRen.Configuration.BusinessObjects.SIP;
    using jaltaRen.Framework.ContactCenterManagement;
    using jaltaRen.Framework.Common.Logging;
    using jaltaRen.Lookup;
    using jaltaRen.Server.Messaging;
    using Common.Logging;
    using Common.MediaProviders;
    using Routing.Common;
    using Common.WorkflowExtensions;
    using Workflow.Common;
    using Workflow.Common.Media;
    using Workflow.Common.Telephony;
    using MassTransit;
    using Polly;

    public partial class FreeSwitchMediaProvider : VoiceMediaProvider, IFreeSwitchActions, Consumes<AddDeviceToConference>.Context, Consumes<Dtmf>.All
    {
        /// <summary>
        /// Chooses the call id for the digit by trying the agent's own leg first, then the
        /// conversation keyed by the message id, and finally the message id itself.
        /// </summary>
        public void Consume(Dtmf message)
        {
            {
                try
                {
                    Logger.Log(this, Level.Inform, "Consuming Agent DTMF message {0}", message.ToJson());
                    var found = false;

                    // The agent leg is found from the agent device in the entity cache together
                    // with the message id; without a voice session the code falls through to the
                    // conversation lookup below.
                    var agentLeg = this.GetAgentLegConversation(this.mEntityCache.GetDevice<Agent>(message.AgentId), message.MessageID, false);
                    if (agentLeg != null && agentLeg.VoiceConversationSession != null)
                    {
                        // A held agent cannot pass digits on its own leg, so when the call is HELD
                        // and an other-party call id is known, the digit is sent there. For
                        // example, with CallId A held and OtherPartyCallId B, the digit goes to B;
                        // if not held, it goes to A.
                        if (agentLeg.VoiceConversationSession.CallState == DeviceState.HELD &&
                            !string.IsNullOrEmpty(agentLeg.VoiceConversationSession.OtherPartyCallId))
                        {
                            this.Log(Level.Inform, agentLeg, "Agent DTMF message using the other party call leg as callID {0} is on hold", agentLeg.VoiceConversationSession.CallId);
                            this.SendDtmf(agentLeg.VoiceConversationSession.OtherPartyCallId, message.DtmfDigit).LogExceptions();
                            found = true;
                        }
                        else
                        {
                            this.SendDtmf(agentLeg.VoiceConversationSession.CallId, message.DtmfDigit).LogExceptions();
                            found = true;
                        }
                    }
                    else
                    {
                        //check for other party leg
                        agentLeg = this.mConversationMgr.GetConversation(message.MessageID, false);
                        // This branch applies only when a conversation exists for the message id
                        // but that id is not one of its call legs. The digit then belongs to the
                        // conversation's other party.
                        if (agentLeg != null && agentLeg.VoiceConversationSession != null
                         && !agentLeg.VoiceConversationSession.CallLegExists(message.MessageID))
                        {
                            var othercallId = agentLeg.VoiceConversationSession.OtherPartyCallId;
                            this.Log(Level.Inform, agentLeg, "Agent DTMF message using the other party call leg as callID {0} does not exists",message.MessageID);
                            // The other-party call id is itself looked up as a conversation, and
                            // the digit is sent to that conversation's CallId.
                            agentLeg = this.mConversationMgr.GetConversation(othercallId, false);
                            if (agentLeg != null)
                            {
                                this.SendDtmf(agentLeg.VoiceConversationSession.CallId, message.DtmfDigit).LogExceptions();
                                found = true;
                            }
                            else
                            {
                                this.Log(Level.Error, agentLeg, "Agent DTMF could not find other party call leg  {0}",othercallId);
                            }
                        }
                    }
                    // When no leg was resolved, the message id is used directly as the FreeSWITCH
                    // call id.
                    if (!found)
                    {
                        this.SendDtmf(message.MessageID, message.DtmfDigit).LogExceptions();
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions thrown by the lookups are logged and swallowed, so the consumer
                    // never fails on a bad DTMF message.
                    Logger.Log(this, ex);
                }
            }
        }

        /// <summary>
        /// Resolves the call session and runs AddDeviceToConference either under a retry policy or
        /// as a single final attempt. Every path ends with exactly one response: here, from the
        /// catch, or from that method's finally block.
        /// </summary>
        public void Consume(IConsumeContext<AddDeviceToConference> context)
        {
            // This key in the Polly context tells the executed action that the current attempt is
            // the last one.
            const string cIsLastRetry = "IsLastRetry";
            // The session is looked up by message id first, then as an agent conversation; both
            // lookups pass true, unlike the false used for DTMF.
            var callSession = this.GetCallSession(context.Message.MessageID, true);

            if (callSession == null || callSession.VoiceConversationSession == null)
            {
                callSession = this.mConversationMgr.GetAgentConversation(context.Message.MessageID, true);
                if (callSession == null || callSession.VoiceConversationSession == null)
                {
                    // When neither lookup yields a voice session, the request is answered at once
                    // with Unknown and an "Invalid Call Session." exception, and no invite is
                    // attempted.
                    context.Respond(new OriginateConversationResponse(
                        context.Message.CorrelationId,
                        context.Message.MessageID,
                        OriginateResponseReason.Unknown) { TimedOut = false, Exception = new Exception("Invalid Call Session.") });
                    return;
                }
            }

            // The media id stored in the call's media record selects the SIP media server used to
            // match line URIs, and it also sets the retry count.
            var mediaRefId = callSession.MediaRecord.GetVariableData<Guid>("<<MediaId>>");
            var sipMediaServer = this.mConfigProvider.EntityCache.GetDevice<MediaServerBase>(mediaRefId) as SIPMediaServer;
            var maxRetryCount = SIPTrunkIPMgr.GetRetryCount(mediaRefId);
            if (maxRetryCount > 0)
            {
                // Only MediaProviderInvalidDestinationException, thrown directly or as an inner
                // exception such as inside the AggregateException from Task.Wait, causes a retry.
                // Any other exception leaves Execute at once. Each retry waits a fixed 100 ms.
                var pollyRetryPolicy = Policy
                    .Handle<Exception>(ex =>
                        ex.InnerException != null && ex.InnerException is MediaProviderInvalidDestinationException ||
                        ex is MediaProviderInvalidDestinationException)
                    .WaitAndRetry(maxRetryCount, retryAttempt => TimeSpan.FromMilliseconds(100),
                            (exception, timeSpan, retryCount, ct) =>
                            {
                                // onRetry runs before each retry. When it reaches maxRetryCount it
                                // sets the flag, so the next attempt is final. With maxRetryCount
                                // 2: attempt 1 fails, onRetry(1); attempt 2 fails, onRetry(2) sets
                                // the flag; attempt 3 runs with isLastRetry true. That makes three
                                // attempts in all.
                                if (retryCount == maxRetryCount && !ct.ContainsKey(cIsLastRetry))
                                {
                                    ct.Add(cIsLastRetry, true);
                                }
                                // Every matched failure is recorded against the media server,
                                // which can affect later retry decisions made through
                                // SIPTrunkIPMgr.
                                SIPTrunkIPMgr.UpdateLastFailureTime(mediaRefId, exception);
                                Logger.Log(Level.Warning, "Consume AddDeviceToConference message - Polly RetryCount: [{0}] of {1} - IsLastRetry: [{2}] - CorrelationId: [{3}] ", retryCount, maxRetryCount, retryCount == maxRetryCount, context.CorrelationId);
                            });

                try
                {
                    pollyRetryPolicy.Execute((ct) =>
                    {
                        var IsLastRetry = false;
                        // The flag is read from a fresh Context created for each Execute, so it
                        // persists across attempts of one request but never leaks into another.
                        if (ct.ContainsKey(cIsLastRetry))
                        {
                            IsLastRetry = true;
                        }
                        // Wait blocks the consumer until the attempt ends and wraps failures in an
                        // AggregateException, which is why the policy predicate also inspects
                        // InnerException.
                        AddDeviceToConference(context, callSession, sipMediaServer, IsLastRetry).Wait();
                    }, new Context());
                }
                catch (Exception ex)
                {
                    Logger.Log(ex);
                    // The AggregateException is unwrapped so the reported reason and the TimedOut
                    // flag reflect the real failure, for example a TimeoutException giving
                    // TimedOut true.
                    var failure = ex is AggregateException && ex.InnerException != null ? ex.InnerException : ex;
                    context.Respond(new OriginateConversationResponse(
                        context.Message.CorrelationId,
                        context.Message.MessageID,
                        global::Elderix.Routing.Common.CommonHelper.GetFailureReasonFromException(failure)) { TimedOut = failure is TimeoutException, Exception = failure });
                }
            }
            else //not configured for retries
            {
                // Without configured retries, the single run is marked final so that it always
                // replies itself. It is not awaited, so Consume returns before the invite
                // finishes.
                this.AddDeviceToConference(context, callSession, sipMediaServer, true).LogExceptions();
            }
        }

    
        /// <summary>
        /// Invites each destination into the call's conference and leaves the reply to the finally
        /// block. On a failed non-final attempt it throws instead, so the caller's retry policy can
        /// try again.
        /// </summary>
        public async Task AddDeviceToConference(IConsumeContext<AddDeviceToConference> context, IAcdConversation callSession, SIPMediaServer sipMediaServer, bool isLastRetry = true)
        {
            // Records whether the conversation lock was already released before an external
            // invite, so the finally block does not release it a second time.
            var IsReleased = false;
            var message = context.Message;
            var newCallId = string.Empty;
            OriginateConversationResponse response = null;
            try
            {
                Logger.Log(Level.Inform, "Consuming AddDeviceToConference for agent [{0}] - CorrelationId [{1}]", message.AgentId, context.Message.CorrelationId);

                mConversationMgr.SyncMediaRecordCallId(callSession.VoiceConversationSession, callSession.MediaRecord);

                // Every destination is resolved to a FreeSWITCH address and device type up front;
                // ToList forces all of these lookups before any invite is sent.
                var destinations = message.DeviceDestinations
                    .Select(d => new
                    {
                        DestinationAddress = GetFreeSwitchDestinationAddress(callSession.MediaRecord, mConfigProvider.GetEmployeeLineUriFuzzyMatch(d, sipMediaServer), out DeviceTypes deviceType, true, true),
                        DeviceType = deviceType
                    })
                    .ToList();

                mConversationRouter.SetActionPerformByConversationOwner(message.AgentId, callSession, true, true);
                foreach (var oneDestination in destinations)
                {
                    // newCallId is reset for each destination so that a failure response reports
                    // the id of the destination that failed, or an empty id for GUID destinations.
                    newCallId = string.Empty;
                    Guid newGuid;
                    // An address that parses as a GUID is treated as an existing call leg to pull
                    // into the conference. Any other address is dialled as a new leg.
                    if (Guid.TryParse(oneDestination.DestinationAddress, out newGuid))
                    {
                        var destination = oneDestination.DestinationAddress;

                        var otherAgent = this.mConversationMgr.GetConversation(oneDestination.DestinationAddress, false);
                        if (otherAgent != null && otherAgent.VoiceConversationSession != null)
                        {
                            Logger.Log(Level.Inform, "AddDeviceToConference - Destination: [{0}] - Agent VoiceConversation: [{1}] - CorrelationId [{2}]", oneDestination.DestinationAddress, otherAgent.VoiceConversationSession.CallId, context.Message.CorrelationId);
                            // When the address is that agent's own agent leg, a parked
                            // conversation of the same agent, excluding this call, replaces the
                            // destination.
                            if (otherAgent.VoiceConversationSession.AgentLegCallId == oneDestination.DestinationAddress)
                            {
                                var otherAgentLegs = mConversationMgr.GetAgentsOtherConversations(oneDestination.DestinationAddress, callSession.VoiceConversationSession.CallId);
                                if (otherAgentLegs != null && otherAgentLegs.Any())
                                {
                                    var otherAgentLegToTransfer = otherAgentLegs.FirstOrDefault(c => c.VoiceConversationSession.IsParked);
                                    if (otherAgentLegToTransfer != null && otherAgentLegToTransfer.VoiceConversationSession != null)
                                    {
                                        destination = otherAgentLegToTransfer.VoiceConversationSession.CallId;
                                        Logger.Log(Level.Inform, "AddDeviceToConference: Getting Other Agents Destination CallId is [{0}] - CorrelationId [{1}]", destination, context.Message.CorrelationId);
                                    }
                                }
                            }
                            // When the conversation found for the address is not parked, the first
                            // parked conversation among all of that agent's conversations supplies
                            // the call id. If none is found, the destination stays as it was.
                            if (!otherAgent.VoiceConversationSession.IsParked)
                            {

                                var otherConversation = mConversationMgr.GetAllAgentConversations((oneDestination.DestinationAddress)).Where(c => c.VoiceConversationSession.IsParked).FirstOrDefault();

                                if (otherConversation != null && otherConversation.VoiceConversationSession.IsParked)
                                {
                                    destination = otherConversation.VoiceConversationSession.CallId;
                                    Logger.Log(Level.Inform, "AddDeviceToConference: Destination CallId is [{0}] as the leg being passed is NOT the parked leg - CorrelationId [{1}]", destination, context.Message.CorrelationId);
                                }
                                else
                                {
                                    Logger.Log(Level.Error, "AddDeviceToConference: Could not find otherconversation for [{0}] - CorrelationId [{1}]", oneDestination.DestinationAddress, context.Message.CorrelationId);
                                }
                            }
                            else
                            {
                                Logger.Log(Level.Inform, "AddDeviceToConference: Agent Leg [{0}] is NOT parked - CorrelationId [{1}]", otherAgent.VoiceConversationSession.CallId, context.Message.CorrelationId);
                            }
                        }

                        Logger.Log(Level.Inform, "AddDeviceToConference: Destination CallId is [{0}] - CorrelationId [{1}]", destination, context.Message.CorrelationId);
                        // A destination whose device number already matches a participant's caller
                        // number throws. The catch below turns this into a failure response.
                        var destNumber = FSHelper.GetDeviceNumber(destination);
                        if (await IsDestinationAlreadyPartOfConference(callSession.VoiceConversationSession, destNumber))
                        {
                            throw new Exception(string.Format("Participant [{0}] is already part of the conference", destNumber));
                        }
                        // The CallID variable is set to the global call id before the invite,
                        // because the invite reads the media record.
                        callSession.MediaRecord.UpdateVariableData("<<CallID>>", callSession.VoiceConversationSession.GlobalCallId, false);
                        await this.Invite(callSession.MediaRecord, destination, string.Empty, oneDestination.DeviceType, true, true);
                        response = new OriginateConversationResponse(message.CorrelationId, message.MessageID, OriginateResponseReason.Success) { NewConversationId = callSession.VoiceConversationSession.GlobalCallId, Exception = null };
                    }
                    else
                    {
                        // Before the first external invite the conversation lock is released, and
                        // only once for the whole loop. IsReleased keeps the finally block from
                        // releasing it again.
                        if (callSession != null && !IsReleased)
                        {
                            Logger.Log(Level.Inform, "AddDeviceToConference: Releasing Lock on Conversation [{0}] Invite - CorrelationId [{1}]", callSession.ConversationId, context.Message.CorrelationId);
                            callSession.ConversationLock.Release();
                            IsReleased = true;
                        }

                        var destNumber = FSHelper.GetDeviceNumber(oneDestination.DestinationAddress);
                        if (await IsDestinationAlreadyPartOfConference(callSession.VoiceConversationSession, destNumber))
                        {
                            throw new Exception(string.Format("Participant [{0}] is already part of the conference", destNumber));
                        }

                        // A fresh GUID becomes the new leg's call id. If this invite fails, the
                        // same id is reported as NewConversationId.
                        newCallId = Guid.NewGuid().ToString();
                        await this.Invite(callSession.MediaRecord, oneDestination.DestinationAddress, newCallId, oneDestination.DeviceType, false, true);

                        // Invite-initiator state is cleared after inviting any destination that is
                        // not a dial plan.
                        if (!IsDialPlan(oneDestination.DeviceType))
                        {
                            (callSession.VoiceActions as VoiceMediaProvider).ClearInviteInitiatorState(callSession, false, false);
                        }
                        // Each destination overwrites the response, so after several successes
                        // only the last one is sent.
                        response = new OriginateConversationResponse(message.CorrelationId, message.MessageID, OriginateResponseReason.Success) { NewConversationId = callSession.VoiceConversationSession.GlobalCallId, Exception = null };
                    }
                }
                // The reply is sent from the finally block, not here.
                return;
            }
            catch (Exception ex)
            {
                var freeswitchSession = callSession.VoiceConversationSession as FreeswitchAudioVideoCallSession;
                // A force-cancelled invite is reported as success, and the cancel/reject
                // processing is skipped.
                if (!freeswitchSession.ForceCancelInvite)
                {
                    var reason = global::Elderix.Routing.Common.CommonHelper.GetFailureReasonFromException(ex);
                    Logger.Log(Level.Warning, "Consumption of AddDeviceToConference is returning [{0}] for exception type [{1}] - CorrelationId [{2}]", reason, ex.GetType(), context.Message.CorrelationId);
                    // A busy cause while the call is already CONFERENCING is still reported as
                    // success, carrying the global call id.
                    if (callSession.VoiceConversationSession.Cause == EventCause.busy && callSession.VoiceConversationSession.CallState == DeviceState.CONFERENCING)
                    {
                        response = new OriginateConversationResponse(message.CorrelationId, message.MessageID, OriginateResponseReason.Success) { NewConversationId = callSession.VoiceConversationSession.GlobalCallId, Exception = null };
                    }
                    else
                    {
                        response = new OriginateConversationResponse(message.CorrelationId, message.MessageID, reason) { NewConversationId = newCallId, TimedOut = ex is TimeoutException, Exception = ex };
                    }
                    // Cancelled or rejected invite handling runs for every failure that was not
                    // force-cancelled, including the busy-while-conferencing case.
                    this.ProcessOnInviteCancelledOrRejected(callSession);
                }
                else
                {
                    response = new OriginateConversationResponse(message.CorrelationId, message.MessageID, OriginateResponseReason.Success) { NewConversationId = callSession.VoiceConversationSession.GlobalCallId, Exception = null };
                }
                return;
            }
            finally
            {
                // The cleanup runs on success and on failure alike: transferring state is cleared,
                // ForceCancelInvite is reset for the next request, and the lock is released unless
                // an external invite already released it.
                if (callSession != null)
                {
                    this.ClearTransferringState(callSession.MediaRecord, null);
                    (callSession.VoiceConversationSession as FreeswitchAudioVideoCallSession).ForceCancelInvite = false;
                    if (!IsReleased)
                    {
                        Logger.Log(Level.Inform, "AddDeviceToConference: Releasing Lock on Conversation [{0}] - CorrelationId [{1}]", callSession.ConversationId, context.Message.CorrelationId);
                        callSession.ConversationLock.Release();
                    }
                }
                if (response != null)
                {
                    // A failed non-final attempt rethrows the inner exception if there is one,
                    // otherwise the exception itself, so the caller's policy can match it and
                    // retry. A throw from finally replaces the earlier return. Successes and final
                    // attempts reply instead.
                    if (!isLastRetry && !response.Success && response.Exception != null)
                    {
                        Logger.Log(Level.Error, "Consuming AddDeviceToConference Failed - CorrelationId: [{0}] - isInnerException: [{1}] - Exception: [{2}] ", context.Message.CorrelationId, response.Exception.InnerException != null, response.Exception);
                        if (response.Exception.InnerException != null)
                        {
                            throw response.Exception.InnerException;
                        }
                        else
                        {
                            throw response.Exception;
                        }
                    }
                    else
                    {
                        context.Respond(response);
                    }
                }
            }
        }

        private async Task<bool> IsDestinationAlreadyPartOfConference(IAudioVideoCallSession voiceConversationSession, string destNumber)
        {
            // A session that is not a FreeSWITCH session yields null here and is treated as having
            // no participants.
            var session = voiceConversationSession as FreeswitchAudioVideoCallSession;
            // Only conference sessions can already contain the participant. Membership is matched
            // against participants' numbers.
            if (session != null && session.IsInConference)
            {
                var participants = await session.GetConferenceParticipantInfos();
                // Matching is an exact string comparison with CallerNumber; an empty participant
                // list returns false.
                return participants.Select(p => p.CallerNumber).Contains(destNumber);
            }
            return false;
        }

        /// <summary>
        /// Stores the destination as the session's special DN when it appears in the configured
        /// SpecialDeviceDNs, and clears it otherwise. Exceptions are logged and swallowed.
        /// </summary>
        private void SetDestinationSpecialDn(IAudioVideoCallSession session, string toDestination)
        {
            try
            {
                if (DraleLioSipSettings.SpecialDeviceDNs.Contains(toDestination))
                {
                    session.SpecialDestinationDn = toDestination;
                    Logger.Log(Level.Warning, "SpecialDeviceDNs - originating ChannelId: [{0}] Calling SpecialDN: [{1}]", session.CallId, toDestination);
                }
                else
                {
                    session.SpecialDestinationDn = string.Empty;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }

    }
}
