/*
 * Drives the outbound leg of a FreeSWITCH audio/video call: hanging up, cancelling a bridge,
 * transferring and sending DTMF, all through commands on the shared socket connection. Hangup and
 * CancelBridge choose between the session's own CallId and OtherPartyCallId from flags such as
 * ActionPerformedByConversationOwner, IsInConference and the TerminateCallOnHangup tag.
 * TransferCall subscribes to the connection's event stream before it issues a bridge. It then
 * blocks until an event, a stream timeout or a failed command signals one of two wait handles, and
 * returns a task already completed with the new leg's call id or with an exception.
 * OtherPartyCallId and IsParked, written during transfers, later steer GetCallIdToTransfer and
 * Hangup.
 */
using Elderix.PlatformGateway.Common;
using Elderix.PlatformGateway.Freeswitch.FSSocket;
using Elderix.PlatformGateway.Messaging;
using jaltaRen.Framework.Common.Logging;
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Elderix.PlatformGateway.Freeswitch
{
    /// <summary>
    /// FreeswitchAudioVideoCallSession derived from IAudioVideoCallSession
    /// </summary>
    public class FreeswitchOutboundAudioVideoCallSession : FreeswitchAudioVideoCallSession
    {
        /// <summary>
        /// The inbound call identifier
        /// </summary>
        public string InboundCallId;
        /// <summary>
        /// Initializes a new instance of the <see cref="FreeswitchOutboundAudioVideoCallSession"/> class.
        /// </summary>
        /// <param name="connection">The FreeSWITCH Connection</param>
        /// <param name="enableMediaByPass">The enable media by pass.</param>
        public FreeswitchOutboundAudioVideoCallSession(FSSocketPlatformConnection connection, bool enableMediaByPass)
            : base(connection, enableMediaByPass)
        {
            // Starts empty so that the first SendTone call fills it from CallId and keeps that id
            // for every later tone.
            InboundCallId = string.Empty;
        }
        /// <summary>
        /// Terminates the FreeSWITCH Session
        /// </summary>
        /// <param name="isALeg">Indicates whether to hang up A leg.</param>
        /// <param name="force">forcefully cancels the execution of a call by removing the "TerminateCallOnHangup" tag</param>
        /// <param name="cause"> The HangupCause to use when hanging up</param>
        /// <param name="currentLeg">Decides whether the hangup will be performed on the current call leg or it will be deterministic. By default, will use the current leg only if a transfer has been performed. </param>
        public override void Hangup(bool isALeg = true, bool force = false, HangupCause cause = HangupCause.NormalClearing, bool currentLeg = false)
        {
            try
            {
                // Remembers whether the other leg was picked, so that a failed hangup of that leg
                // can fall back to this session's own CallId.
                bool terminatingOtherParty = false;
                string callIdToTerminate = CallId;

                // The other party is hung up instead of this leg only when the caller did not ask
                // for the current leg, the action was not the conversation owner's, an other-party
                // id is known and the call is not in a conference.
                if (!currentLeg && !ActionPerformedByConversationOwner && !string.IsNullOrEmpty(OtherPartyCallId) && !IsInConference)
                {
                    terminatingOtherParty = true;
                    callIdToTerminate = OtherPartyCallId;
                }

                // Unless forced, a TerminateCallOnHangup tag of exactly "false" leaves the call
                // up; any other value, or no tag, lets the hangup go ahead.
                if (!force && Tags.ContainsKey("TerminateCallOnHangup") && Tags["TerminateCallOnHangup"] == "false")
                {
                    Log(Level.Info, "FreeswitchOutboundAudioVideoCallSession Hangup - skipping terminating the call due to a transfer action has been performed");
                    return;
                }

                Logger.Log(Level.Info, $"FreeswitchOutboundAudioVideoCallSession Hangup - Terminating call ID {callIdToTerminate}");
                var hangedup = WaitForHangUp(callIdToTerminate, cause);

                // The fallback runs only when the other leg was the target, so a failed hangup of
                // CallId itself is not retried.
                if (!hangedup && terminatingOtherParty)
                {
                    Logger.Log(Level.Info, $"FreeswitchOutboundAudioVideoCallSession Failed to Hangup: [{callIdToTerminate}] - Terminating call ID: [{CallId}] instead");
                    WaitForHangUp(CallId, cause);
                }
            }
            catch (Exception ex)
            {
                // Any exception from the hangup commands is logged and swallowed, so callers never
                // see Hangup throw.
                Logger.Log(ex);
            }
        }
        /// <inheritdoc/>
        public override void CancelBridge()
        {
            string callIdToTerminate = CallId;
            // Only sessions carrying the outbound dialer tag aim at the other leg, and only when
            // its id is known; otherwise CallId is used.
            if (Tags.ContainsKey(OutboundDialerTag))
            {
                callIdToTerminate = string.IsNullOrEmpty(OtherPartyCallId) ? CallId : OtherPartyCallId;
            }
            // In a conference with a known conferencing id, OriginateCancel runs instead of a
            // hangup and the chosen id is not hung up.
            if (IsInConference && !string.IsNullOrEmpty(ConferencingCallId))
            { // cancel will disconnect the agent from the MeetMe conference.
                OriginateCancel();
            }
            else
            {
                Log(Level.Info, $"CancelBridge - Termintating CallId {callIdToTerminate}");
                WaitForHangUp(callIdToTerminate, HangupCause.OriginatorCancel);
            }
            // After cancelling the other leg, OtherPartyCallId is pointed back at this leg, so
            // later lookups such as GetCallIdToTransfer resolve to CallId.
            if (callIdToTerminate == OtherPartyCallId)
            {
                OtherPartyCallId = CallId;
            }
        }

        /// <summary>
        /// Transfers the FreeSWITCH Session
        /// </summary>
        /// <param name="destination">The Transfer-To Phone Number</param>
        /// <param name="destinationCallId">The destination call identifier.</param>
        /// <param name="type">The transfer type (blind vs consult)</param>
        /// <param name="ringtone">Indicates any custom ring-back tone to play while the call is placed on hold</param>
        /// <param name="timeoutMs">Custom Dial Timeout in Ms.</param>
        public override async Task Transfer(string destination, string destinationCallId, Routing.Workflow.Common.Media.TransferTypes type, string ringtone, int timeoutMs)
        {
            // The test is case-insensitive, so "XML" and "xml" both take the internal path. That
            // path is called without awaiting and uses GetCallIdToTransfer rather than
            // destinationCallId.
            if (destination.ToLower().Contains("xml"))
            {
                var callId = GetCallIdToTransfer();
                TransferInternally(callId, destination, type, ringtone, timeoutMs);
            }
            else
            {
                // timeoutMs is turned into a TimeSpan here. TransferCall uses it both as the
                // event-stream timeout and as call_timeout in seconds.
                await TransferCall(destination, destinationCallId, type, ringtone, TimeSpan.FromMilliseconds(timeoutMs));
            }
        }

        /// <summary>
        /// Transfer a call to a destination.
        /// </summary>
        /// <param name="destination">The destination.</param>
        /// <param name="destinationCallId">The destination call identifier.</param>
        /// <param name="type">The transfer type (blind vs consult).</param>
        /// <param name="ringback">Indicates any custom ring-back tone to play while the call is placed on hold</param>
        /// <param name="timeout"> The timeout to wait. </param>
        /// <returns> Other call ID to track</returns>
        /// <exception cref="Routing.Workflow.Common.Media.MediaProviderAgentDisconnectedException">Disconnect from MCC event</exception>
        /// <exception cref="Routing.Workflow.Common.Media.MediaProviderDestinationBusyException">When destination is busy</exception>
        /// <exception cref="Routing.Workflow.Common.Media.MediaProviderCallAbandonedException">Call is abandoned by caller</exception>
        /// <exception cref="Routing.Workflow.Common.Media.MediaProviderAgentDisconnectedException">Agents disconnect code</exception>
        protected override Task<string> TransferCall(string destination, string destinationCallId, Routing.Workflow.Common.Media.TransferTypes type, string ringback, TimeSpan timeout)
        {
            // Holds the outcome. Event handlers complete it with TrySet*, so whichever signal
            // comes first wins and later ones are ignored.
            TaskCompletionSource<string> tcSource = new TaskCompletionSource<string>();
            
            JobResponse result = new JobResponse();
            // Starts as SUCCESS, so the parked check after the wait still counts as successful
            // when no bridge was run.
            result.ReturnCode = RETURN_CODE.SUCCESS;
            // Two handles let WaitAny tell failure apart from success. Both are auto-reset and
            // each is waited on only once.
            EventWaitHandle GeneralExceptionWaitHandle = new EventWaitHandle(false, EventResetMode.AutoReset);
            EventWaitHandle TransferWaitHandle = new EventWaitHandle(false, EventResetMode.AutoReset);

            IDisposable subscription = default;
            string newCallId = destinationCallId;
            try
            {
                // Kept true for the whole transfer and cleared in the finally block.
                DisableMediaPlayback = true;
                // Subscribed before the bridge command is sent, so events raised by the bridge are
                // not missed. Only ACTIVE, Idle or OfferedConference events for this leg or the
                // other party pass the filter.
                subscription = Connection.EventStream
                                        .Where(e => e.CallLinkageData != null
                                                    && (e.CallLinkageData.GlobalCallId == CallId || e.CallLinkageData.GlobalCallId == OtherPartyCallId)
                                                    && (e.DeviceState == DeviceState.ACTIVE || e.DeviceState == DeviceState.Idle || e.EventType == EventType.OfferedConference))
                                        .Timeout(timeout)
                                        .Subscribe(e =>
                                        {
                                            // An Idle event on the inbound direction means the
                                            // destination ended the attempt, and its cause picks
                                            // the exception.
                                            if (e.CallDirection == CallDirection.Inbound && e.DeviceState == DeviceState.Idle)
                                            {
                                                // Transfer got rejected by the destination therefore we need to respond accordingly.
                                                switch (e.Cause)
                                                {
                                                    case EventCause.CallRejectedCause:
                                                        tcSource.TrySetException(new Routing.Workflow.Common.Media.MediaProviderAgentDisconnectedException("Agent has declined the call"));
                                                        break;

                                                    case EventCause.destOutOfOrder: // Busy Cause
                                                        tcSource.TrySetException(new Routing.Workflow.Common.Media.MediaProviderDestinationBusyException("Agent is busy", newCallId));
                                                        break;

                                                    case EventCause.FWConflictObjectSecondary:
                                                        {
                                                            // The login id stays empty when the event carries no
                                                            // agent device.
                                                            DeviceId agentDeviceId = e.DeviceIds.Find(d => d.DeviceType == DeviceType.AGENT);
                                                            string mLoginId = "";
                                                            if (agentDeviceId != null)
                                                            {
                                                                mLoginId = agentDeviceId.Id;
                                                            }

                                                            tcSource.TrySetException(new Routing.Workflow.Common.Media.MediaProviderCallAbandonedException(DeviceType.AGENT, mLoginId));
                                                            break;
                                                        }
                                                    // These two causes set no result but still signal
                                                    // the failure handle. The task is left incomplete,
                                                    // and the finally block then completes it with an
                                                    // invalid-destination exception.
                                                    case EventCause.Unknown:
                                                    case EventCause.networkOutOfOrder: //Ringback Tone Missing Destination?
                                                        break;
                                                    default:
                                                        tcSource.TrySetException(new Routing.Workflow.Common.Media.MediaProviderAgentDisconnectedException($"Called party did not respond to call established [{destination}]"));
                                                        break;
                                                }
                                                GeneralExceptionWaitHandle.Set();
                                            }
                                            else if (e.CallDirection == CallDirection.Outbound && e.DeviceState == DeviceState.Idle)
                                            {
                                                tcSource.TrySetException(new Routing.Workflow.Common.Media.MediaProviderCallAbandonedException("Caller has abandoned the call"));
                                                GeneralExceptionWaitHandle.Set();
                                            }
                                            else if (IsRingingOrEstablished(e.DeviceState))
                                            {
                                                // The new leg's call id is taken from the
                                                // device-id-server entry when one is present;
                                                // otherwise OtherPartyCallId keeps its earlier
                                                // value.
                                                DeviceId transferIdServer = e.DeviceIds.FirstOrDefault(n => n.DeviceType == DeviceType.DeviceIdServer);
                                                if (transferIdServer != null)
                                                {
                                                    OtherPartyCallId = transferIdServer.DeviceCallid;
                                                }

                                                // A blind transfer succeeds on the first ringing or
                                                // established event.
                                                if (type == Routing.Workflow.Common.Media.TransferTypes.Blind)
                                                {
                                                    tcSource.TrySetResult(OtherPartyCallId);
                                                    TransferWaitHandle.Set();
                                                }
                                                else if (e.EventType == EventType.OfferedConference)
                                                {
                                                    IsParked = false;
                                                    tcSource.TrySetResult(OtherPartyCallId);
                                                    TransferWaitHandle.Set();
                                                }
                                            }
                                        }, ex =>
                                        {
                                            // Any stream error, including the Rx timeout, becomes
                                            // a TimeoutException and ends the wait.
                                            tcSource.TrySetException(new TimeoutException());

                                            GeneralExceptionWaitHandle.Set();
                                        });

                // The API reply is checked by text. A reply containing "false" means this leg is
                // gone, and the bridge is skipped.
                if (Connection.ExecuteApi("uuid_exists ", CallId).SerializedData.Contains("false"))
                {
                    tcSource.SetException(new Routing.Workflow.Common.Media.MediaProviderCallAbandonedException($"Call ID [{CallId}] does not exist"));
                    GeneralExceptionWaitHandle.Set();
                }
                else
                {
                    SetMediaByPass(true);

                    // These variables are exported on this leg's channel before the bridge, so
                    // they apply to the bridge that follows.
                    Connection.ExportChannelVariable("continue_on_fail=true", CallId);
                    Connection.ExportChannelVariable("hangup_after_bridge=true", CallId);
                    Connection.ExportChannelVariable($"transfer_ringback={ringback}", CallId);
                    // An initial-call-id header takes the place of destinationCallId. The chosen
                    // value becomes origination_uuid for the new leg and is reported in the busy
                    // exception.
                    if (CustomHeaders!=null && CustomHeaders.ContainsKey(FSUtils.VariableInitialCallId))
                        newCallId = CustomHeaders[FSUtils.VariableInitialCallId];

                    var callerName = "";
                    var callerNumber = "";
                    // Caller id is passed only when both the originating name and the originating
                    // number tags exist. The number is trimmed on both ends and the name only at
                    // the start.
                    if (Tags.ContainsKey(FSUtils.sOriginatingName) && Tags.ContainsKey(FSUtils.sOriginatingNumber))
                    {
                        callerNumber = RemoveDialStringDelimiters(Tags[FSUtils.sOriginatingNumber].Trim());
                        callerName = RemoveDialStringDelimiters(Tags[FSUtils.sOriginatingName].TrimStart());
                    }

                    StopAudioPlayback();
                    StopMusicOnHold();
                    FormatCallerIDNumber();

                    var orignateCancelmetADV = "";
                    // Given in seconds, so a 30000 ms timeout exports call_timeout=30.
                    Connection.ExportChannelVariable($"call_timeout={timeout.TotalSeconds}",CallId);
                    if (string.IsNullOrEmpty(callerNumber))
                    {
                        result =
                            Connection.Execute("bridge", $"[origination_uuid={newCallId} {orignateCancelmetADV}] {destination}", CallId, true);
                    }
                    else
                    {
                        result = Connection.Execute("bridge", $"[origination_uuid={newCallId},origination_caller_id_number='{callerNumber}',origination_caller_id_name='{callerName}'{orignateCancelmetADV}] {destination}", CallId, true);
                    }

                    Log(Level.Info, "Initiated {4} transfer. orig_callid: [{0}] callerName: [{1}] ani: [{2}] destination: [{3}]", CallId, FromName, FromUri, destination, type);
                    // A failed bridge command signals the failure handle at once. With no
                    // exception set yet, the finally block reports an invalid destination.
                    if (result.ReturnCode == RETURN_CODE.FAILURE)
                    {
                        GeneralExceptionWaitHandle.Set();
                    }
                }

                // Blocks the calling thread without its own limit. It relies on an event, the Rx
                // timeout or a failed command to release it.
                WaitHandle.WaitAny(new WaitHandle[] { GeneralExceptionWaitHandle, TransferWaitHandle });

                if (type != Routing.Workflow.Common.Media.TransferTypes.Blind && result.ReturnCode == RETURN_CODE.SUCCESS && !string.IsNullOrEmpty(CallId) && !string.IsNullOrEmpty(OtherPartyCallId))
                {
                    // A faulted consult transfer marks the session parked, so GetCallIdToTransfer
                    // keeps returning this leg's CallId.
                    if (tcSource.Task.IsFaulted)
                    {
                        IsParked = true;
                    }
                }
            }
            finally
            {
                DisableMediaPlayback = false;
                // Covers every path that ends without a result or exception. For example, a
                // networkOutOfOrder Idle event leaves the task incomplete, and it is finished here
                // as an invalid destination.
                if (!tcSource.Task.IsCompleted)
                {
                    tcSource.TrySetException(new Routing.Workflow.Common.Media.MediaProviderInvalidDestinationException($"Invalid Destination [{destination}]", destinationCallId, destination));
                    Log(Level.Error, $"TransferCall: Task is NOT Completed,setting to Invalid Destination");
                }

                // Disposing the subscription stops late events from touching this session after
                // the handles are disposed.
                subscription.Dispose();
                GeneralExceptionWaitHandle.Dispose();
                TransferWaitHandle.Dispose();
            }

            // The try and finally steps have completed the task by this point, so awaiting it
            // never waits further.
            return tcSource.Task;
        }

        /// <summary>
        /// Removes characters that delimit quoted values, variable blocks or commands in a FreeSWITCH dial string.
        /// </summary>
        private static string RemoveDialStringDelimiters(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }
            // Keeps values from breaking the bracketed variable block or the quoted values in the
            // bridge string. For example, "O'Brien <x>" becomes "OBrien x". Control characters are
            // dropped too.
            return new string(value.Where(c => c != '\'' && c != '[' && c != ']' && c != '{' && c != '}' && c != '<' && c != '>' && !char.IsControl(c)).ToArray());
        }

        /// <inheritdoc />
        public override string GetCallIdToTransfer()
        {
            string callIdToTransfer = CallId;
            // The other leg is chosen only when it is known, the conversation owner acted and the
            // session is not parked.
            if (!string.IsNullOrEmpty(OtherPartyCallId) && ActionPerformedByConversationOwner && !IsParked)
            {
                callIdToTransfer = OtherPartyCallId;
            }
            return callIdToTransfer;
        }

        /// <inheritdoc/>
        public override Task StartMusicOnHold()
        {
            // Plays hold music on the A channel after an owner action and on the B channel
            // otherwise.
            var audioPlaybackChannel = ActionPerformedByConversationOwner ? AudioPlaybackChannel.AChannel : AudioPlaybackChannel.BChannel;
            return StartMusicOnHold(audioPlaybackChannel);
        }

        /// <summary>
        /// Sends a DTMF tone.
        /// </summary>
        /// <param name="tone">Required: Tone to be sent.</param>
        public override void SendTone(string tone)
        {
            // When CheckState fails, no tone is sent and the failure is only logged.
            if (!CheckState())
            {
                Log(Level.Error, "{0} - Invalid action SendTone {1}.", this, tone);
                return;
            }
            // We save the callID here since for the resource files the value will change to the OtherParty value and the recieve DTMF call will fail.
            if (string.IsNullOrEmpty(InboundCallId))
            {
                InboundCallId = CallId;
                Log(Level.Info, "{0} - Changing InboundCallId from null to [{1}].", this, InboundCallId);
            }

            // This can still be empty only when CallId was empty. The tone is then sent anyway
            // with an empty target.
            if (string.IsNullOrEmpty(InboundCallId))
            {
                Log(Level.Error, "{0} - InboundCallId is NULL for tone=[{1}].", this, tone);
            }
            
            Log(Level.Info, "{0} - Sending DTMF: [{1}] - To CallID: [{2}].", this, tone, InboundCallId);
            // Sends the argument as "<call id> <tone>" to uuid_recv_dtmf.
            Connection.ExecuteApi("uuid_recv_dtmf", InboundCallId + " " + tone, true);
        }
    }
}
