/*
 * Defines small sealed context objects whose fields carry per-operation state into callbacks for
 * inbound server selection, call origination, transfer offers and party filtering. For
 * origination, OfferAckContext configures the work-item offer request. When the agent acknowledges
 * it, HandleOfferAck places a call and blocks until HandleMakeCallCompletion has run. For
 * dial-plan devices it then builds an outbound session and conversation, and finally starts a
 * blind transfer whose result HandleTransferComplete records. Every path that finishes writes into
 * one shared OriginateContext and then signals its AutoResetEvent, which wakes whoever is waiting
 * for the origination result. WasCalledPartyInConference separately checks whether a number
 * belongs to a call's other party or a conference participant.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MassTransit;
using MassTransit.RequestResponse.Configurators;
using Elderix.PlatformGateway;
using Elderix.PlatformGateway.Freeswitch;
using Elderix.PlatformGateway.Messaging;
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
using jaltaRen.Server.Messaging;

namespace Elderix.Routing.FreeSwitch.MediaProvider
{
    public partial class FreeSwitchMediaProvider : VoiceMediaProvider, IFreeSwitchActions,
        Consumes<OriginateConversation>.Context, Consumes<AddDeviceToConference>.Context,
        Consumes<WorkItemNativePhoneMessage>.Context, Consumes<Dtmf>.All
    {
        /// <summary>
        /// Holds the destination and call for one inbound call, so that SIP media servers can be
        /// filtered against them.
        /// </summary>
        private sealed class InboundWorkflowContext
        {
            public FreeSwitchMediaProvider Provider;
            public string destination;
            public IAudioVideoCallSession call;
            /// <summary>
            /// Starts null; the first FilterSipServers call fills it with IsEndpointValid and later
            /// calls reuse that delegate. A caller can assign MatchesOriginServer or any other
            /// predicate beforehand instead.
            /// </summary>
            public Func<SIPMediaServer, bool> ServerPredicate;

            internal List<SIPMediaServer> FilterSipServers(IEnumerable<MediaServerBase> mediaServers)
            {
                // Keeps only SIPMediaServer entries that pass the predicate. For example, with two
                // SIP servers and one non-SIP server in the input, where one SIP server is a valid
                // endpoint, the result list holds one server.
                return mediaServers.OfType<SIPMediaServer>().Where(ServerPredicate ?? (ServerPredicate = IsEndpointValid)).ToList();
            }

            internal bool IsEndpointValid(SIPMediaServer media)
            {
                // Validity depends on the destination and the call's origin server, with
                // Guid.Empty passed as the last argument.
                return Provider.IsValidEndpoint(media, destination, call.OriginServer, Guid.Empty);
            }

            internal bool MatchesOriginServer(SIPMediaServer mediaServers)
            {
                // Every server matches when the origin server is judged localhost by
                // IsIpLocalhost; otherwise only a server whose IPAddress equals the origin
                // matches.
                return mediaServers.IPAddress == call.OriginServer || Provider.IsIpLocalhost(call.OriginServer);
            }
        }

        /// <summary>
        /// Shared result slot for one origination: handlers assign response and then Set
        /// waitForCompletion, so the waiting side reads response only after the signal.
        /// </summary>
        private sealed class OriginateContext
        {
            public OriginateConversationResponse response;
            public OriginateConversation message;
            public AutoResetEvent waitForCompletion;
            public FreeSwitchMediaProvider Provider;
            public string callId;
            public Agent agent;
            public Agent calledAgent;
            public Employee employee;
            public string hostIPToUse;
            public SIPMediaServer mediaServer;
            public bool isLastRetry;
            /// <summary>
            /// Cached continuation, created on first use in HandleOfferAck so the same delegate
            /// instance is reused.
            /// </summary>
            public Action<Task> OnMakeCallComplete;

            internal void HandleMakeCallCompletion(Task makeCallTask)
            {
                // Only faulted calls are handled here; a successful or cancelled MakeCall leaves
                // response untouched for HandleOfferAck to deal with.
                if (makeCallTask.Exception != null)
                {
                    AggregateException exception = makeCallTask.Exception;
                    OriginateResponseReason reason = CommonHelper.GetFailureReasonFromException(exception);
                    // Timeout and Unknown are both reported as Failed, so a MakeCall timeout never
                    // yields a Timeout reason, and TimedOut is fixed to false below.
                    if (reason == OriginateResponseReason.Timeout || reason == OriginateResponseReason.Unknown)
                        reason = OriginateResponseReason.Failed;

                    response = new OriginateConversationResponse(message.CorrelationId, message.MessageID, reason)
                    {
                        TimedOut = false,
                        Exception = exception
                    };
                    // Response is assigned before the signal so the released waiter sees it.
                    waitForCompletion.Set();
                }
            }
        }

        /// <summary>
        /// Ties the call, its media record, the agent's conversation and line URI to the
        /// OriginateContext being filled.
        /// </summary>
        private sealed class CallSetupContext
        {
            public IAudioVideoCallSession call;
            public IMediaRecord mediaRecord;
            public IAcdConversation agentCallSession;
            public string lineUri;
            public OriginateContext Origination;

            internal void HandleOriginateCallComplete(Task originateTask)
            {
                // On success, the calling-device override variable on the call's channel is
                // cleared by exporting it with an empty value. The new conversation id reported is
                // the other party's call id.
                if (originateTask.Exception == null)
                {
                    (call as FreeswitchAudioVideoCallSession).Connection.ExportChannelVariable(string.Format("{0}={1}", FreeSwitchEventKeys.ElderixCustomVariableOverrideCallingDevice, string.Empty), call.CallId);
                    Origination.response = new OriginateConversationResponse(Origination.message.CorrelationId, Origination.message.MessageID, OriginateResponseReason.Success)
                    {
                        NewConversationId = call.OtherPartyCallId
                    };
                    Origination.waitForCompletion.Set();
                    return;
                }

                // On failure, the TransferFailed state is forced onto the media record before the
                // failure response is built.
                mediaRecord.UpdateAndForceSendRuntimeVariable<TransferringState>(Origination.Provider.TransferringStateTag, Origination.Provider.TransferringStateTag, TransferringState.TransferFailed, true, true);
                OriginateResponseReason reason = CommonHelper.GetFailureReasonFromException(originateTask.Exception);
                // Unlike HandleMakeCallCompletion, the reason is kept as derived, and TimedOut is
                // true only when the inner exception is a TimeoutException.
                Origination.response = new OriginateConversationResponse(Origination.message.CorrelationId, Origination.message.MessageID, reason)
                {
                    TimedOut = originateTask.Exception.InnerException is TimeoutException,
                    Exception = originateTask.Exception
                };
                Origination.waitForCompletion.Set();
            }
        }

        /// <summary>
        /// State for the offer acknowledgement of an origination: the outbound variables passed to
        /// MakeCall, the device type, the called device, and cached continuations.
        /// </summary>
        private sealed class OfferAckContext
        {
            public List<string> initialOutbound;
            public DeviceTypes deviceType;
            public string calledDevice;
            public CallSetupContext CallSetup;
            public Action<Task> TransferContinuation;
            public Action<WorkItemOfferResponse> OfferResponseHandler;

            internal void ConfigureOfferRequest(TaskRequestConfigurator<WorkItemOfferRequest> contextCallback)
            {
                // The response handler is cached on first configuration; the request times out
                // after five seconds.
                contextCallback.Handle<WorkItemOfferResponse>(OfferResponseHandler ?? (OfferResponseHandler = HandleOfferAck));
                contextCallback.SetTimeout(TimeSpan.FromSeconds(5));
            }

            internal void HandleOfferAck(WorkItemOfferResponse arg)
            {
                OriginateContext origination = CallSetup.Origination;
                FreeSwitchMediaProvider provider = origination.Provider;
                IMediaRecord mediaRecord = CallSetup.mediaRecord;
                FreeswitchAudioVideoCallSession freeswitchCall = CallSetup.call as FreeswitchAudioVideoCallSession;

                provider.Log(Level.Info, CallSetup.agentCallSession, "OriginateConversation - Received Ack for CallId [{0}] AgentId [{1}] Destination [{2}]", origination.callId, origination.agent.ID, origination.message.To);

                string calledName = string.Empty;
                string calledNumber = origination.message.To;
                // The called name comes first from an agent matching the destination SIP address
                // at the record's site, then from a queue dialable by that destination for the
                // record's media id. It stays empty if neither is found.
                origination.calledAgent = provider.mConfigProvider.GetAgentBySipAddress(origination.message.To, provider.GetSite(mediaRecord));
                if (origination.calledAgent != null)
                    calledName = origination.calledAgent.Name;

                if (string.IsNullOrEmpty(calledName))
                {
                    QueueBase calledQueue = provider.mConfigProvider.GetQueueBasedOnDialable(origination.message.To, mediaRecord.GetVariableData<Guid>("<<MediaId>>"));
                    if (calledQueue != null)
                        calledName = calledQueue.Name;
                }

                // Marked as self-calling before MakeCall places the call from the employee's line
                // URI with a 60000 ms timeout.
                freeswitchCall.IsSelfCalling = true;
                Task makeCallTask = provider.MakeCall(mediaRecord, origination.employee.LineURI, false, 60000, calledName, calledNumber, true, initialOutbound, false);
                // Wait blocks this handler until the continuation has run, so a fault has already
                // written its response by the status check below.
                makeCallTask.ContinueWith(origination.OnMakeCallComplete ?? (origination.OnMakeCallComplete = origination.HandleMakeCallCompletion)).Wait();
                // Any outcome other than RanToCompletion (faulted or cancelled) ends here; the
                // continuation above has already filled in the response for faults, and a
                // cancelled call is reported as Failed here.
                if (makeCallTask.Status != TaskStatus.RanToCompletion)
                {
                    if (makeCallTask.IsCanceled)
                    {
                        origination.response = new OriginateConversationResponse(origination.message.CorrelationId, origination.message.MessageID, OriginateResponseReason.Failed)
                        {
                            TimedOut = false
                        };
                        origination.waitForCompletion.Set();
                    }
                    return;
                }

                // Records the destination as the called-device override on the other party's
                // channel, when one exists.
                if (freeswitchCall.OtherPartyCallId != null)
                    freeswitchCall.Connection.ExportChannelVariable(string.Format("{0}={1}", FreeSwitchEventKeys.ElderixCustomVariableOverrideCalledDevice, origination.message.To), freeswitchCall.OtherPartyCallId);

                mediaRecord.SendScreenpopData = true;
                mediaRecord.ForceSendScreenPopData();

                // For dial-plan devices, a fresh GUID becomes the initial call id. It is exported
                // on the original channel and used as the new outbound session's id, linking the
                // two legs.
                if (provider.IsDialPlan(deviceType))
                {
                    Guid initialCallId = Guid.NewGuid();
                    freeswitchCall.Connection.ExportChannelVariable(string.Format("{0}={1}", FreeSwitchEventKeys.ElderixCustomVariableInitialCallId, initialCallId.ToString()), CallSetup.call.CallId);
                    IAudioVideoCallSession outboundSession = provider.CreateOutboundAudioVideoCallSession(initialCallId.ToString(), CallSetup.call.CallId, origination.hostIPToUse, calledName, calledNumber, origination.message.To, origination.message.From, CallSetup.call.CallId, origination.mediaServer, false, false);
                    IMediaRecord outboundMediaRecord = provider.GetOrCreateMediaRecord(origination.mediaServer, outboundSession, true);
                    // No media record for the outbound session ends the handler after logging and
                    // signalling, and no transfer is attempted.
                    if (outboundMediaRecord == null)
                    {
                        Logger.Log(Level.Error, "OriginateConversation Failed - From: [{0}] To: [{1}] - CallID: [{2}] - CorrelationID: [{4}] - destinationMediaRecord is NULL", origination.message.From, origination.message.To, origination.callId, origination.isLastRetry, origination.message.CorrelationId);
                        origination.waitForCompletion.Set();
                        return;
                    }
                    outboundSession.LoggingToken = mediaRecord.GetVariableData<Token>("<<TokenId>>");
                    provider.AddTag(mediaRecord, provider.PlayAudioToSelf, "true", true);

                    // An existing conversation for the outbound session is reused. Otherwise one
                    // is created, tagged with the NewCall request reason, and its call events are
                    // registered.
                    IAcdConversation conversation = provider.mConversationMgr.GetConversation(outboundSession.CallId, false);
                    if (conversation == null)
                    {
                        conversation = provider.mConversationMgr.CreateConversation(outboundSession, provider, outboundMediaRecord, true);
                        provider.AddTag(conversation.MediaRecord, VoiceMediaProvider.RequestReason, WorkItemOfferRequestReason.NewCall.ToString(), true);
                        provider.RegisterCallEvents(conversation);
                    }
                }

                Thread.Sleep(1000);
                // Blind transfer to the destination with a 60000 ms timeout; its outcome is
                // handled only through the continuation, which signals the waiter.
                provider.Transfer(mediaRecord, TransferTypes.Blind, origination.message.To, false, false, 60000, false, false, false, false)
                    .ContinueWith(TransferContinuation ?? (TransferContinuation = HandleTransferComplete));
            }

            /// <summary>
            /// Final step of origination: records success or failure of the blind transfer into the
            /// shared OriginateContext.
            /// </summary>
            internal void HandleTransferComplete(Task transferTask)
            {
                OriginateContext origination = CallSetup.Origination;
                FreeswitchAudioVideoCallSession freeswitchCall = CallSetup.call as FreeswitchAudioVideoCallSession;

                if (transferTask.Exception == null)
                {
                    // After a successful transfer, the call's To URI and name both become the
                    // called device, and the calling-device override on the other leg is set to
                    // the line URI.
                    freeswitchCall.ToUri = calledDevice;
                    freeswitchCall.ToName = calledDevice;
                    if (!string.IsNullOrEmpty(freeswitchCall.OtherPartyCallId))
                        freeswitchCall.Connection.ExportChannelVariable(string.Format("{0}={1}", FreeSwitchEventKeys.ElderixCustomVariableOverrideCallingDevice, CallSetup.lineUri), freeswitchCall.OtherPartyCallId);

                    // Music on hold is set only when the call is an outbound Freeswitch session.
                    if (CallSetup.call is FreeswitchOutboundAudioVideoCallSession)
                        origination.Provider.SetMusicOnHold(CallSetup.call, CallSetup.mediaRecord, Guid.Empty);

                    origination.response = new OriginateConversationResponse(origination.message.CorrelationId, origination.message.MessageID, OriginateResponseReason.Success)
                    {
                        NewConversationId = CallSetup.call.OtherPartyCallId
                    };
                    origination.waitForCompletion.Set();
                    return;
                }

                OriginateResponseReason reason = CommonHelper.GetFailureReasonFromException(transferTask.Exception);
                origination.response = new OriginateConversationResponse(origination.message.CorrelationId, origination.message.MessageID, reason)
                {
                    TimedOut = transferTask.Exception.InnerException is TimeoutException,
                    Exception = transferTask.Exception
                };
                // The waiter is released before the hangup below, so it can resume while the
                // conversation is still being torn down.
                origination.waitForCompletion.Set();

                // On failure, the conversation for the call, if one exists with a voice session,
                // is hung up.
                IAcdConversation conversation = origination.Provider.mConversationMgr.GetConversation(CallSetup.call.CallId, false);
                if (conversation != null && conversation.VoiceConversationSession != null)
                    conversation.VoiceConversationSession.Hangup(true, false, HangupCause.None, false);
            }
        }

        /// <summary>
        /// An existing call offered to an agent (OfferRequestToTransferExistingCall): on the agent's
        /// acknowledgement TransferPendingAgentAnswer places the call, and it completes tcs; no
        /// acknowledgement within five seconds completes it false.
        /// </summary>
        private sealed class TransferOfferContext
        {
            public FreeSwitchMediaProvider Provider;
            public IAcdConversation conversation;
            public string callId;
            public Guid agentId;
            public string destination;
            public IAcdConversation otherPartyConversation;
            public IAudioVideoCallSession newCall;
            public IMediaRecord newMediaRecordForMakeCall;
            public IAcdConversation agentConversation;
            public string callerName;
            public string callerNumber;
            public List<string> variablesToExport;
            public bool actionPerformedByConversationOwner;
            public Guid toDevice;
            public IMediaRecord mediaRecord;
            public Guid media;
            public bool isMakeCallSuccessful;
            public TaskCompletionSource<bool> tcs;

            internal void ConfigureOfferRequest(TaskRequestConfigurator<WorkItemOfferRequest> contextCallback)
            {
                contextCallback.Handle<WorkItemOfferResponse>(HandleOfferAck);
                // TrySetResult avoids an exception when tcs has already been completed by the
                // acknowledgement path.
                contextCallback.HandleTimeout(TimeSpan.FromSeconds(5), () => tcs.TrySetResult(false));
            }

            internal void HandleOfferAck(WorkItemOfferResponse arg)
            {
                // Forwards every captured field; exceptions from the returned task are only
                // logged, and completing tcs is left to TransferPendingAgentAnswer.
                Provider.TransferPendingAgentAnswer(conversation, callId, agentId, destination, otherPartyConversation, newCall,
                    newMediaRecordForMakeCall, agentConversation, callerName, callerNumber, variablesToExport, isMakeCallSuccessful,
                    actionPerformedByConversationOwner, tcs, toDevice, mediaRecord, media).LogExceptions();
            }
        }

        /// <summary>
        /// Predicates over party entries keyed by call id, used to exclude the called or calling
        /// party's own entry.
        /// </summary>
        private sealed class PartyFilterContext
        {
            public IAudioVideoCallSession calledParty;
            public FreeswitchAudioVideoCallSession callingParty;

            internal bool IsNotCalledParty(KeyValuePair<string, Tuple<PartyTypes, string, string>> item)
            {
                return item.Key != calledParty.CallId;
            }

            internal bool IsNotCallingParty(KeyValuePair<string, Tuple<PartyTypes, string, string>> item)
            {
                return item.Key != callingParty.CallId;
            }
        }

        /// <summary>
        /// Returns true when destNumber is the other party of a plain call or the caller id of any
        /// conference participant.
        /// </summary>
        private async Task<bool> WasCalledPartyInConference(IAudioVideoCallSession voiceConversationSession, string destNumber)
        {
            var details = voiceConversationSession as FreeswitchAudioVideoCallSession;

            var participants = await details.GetConferenceParticipantInfos();

            // No participants means a two-party call. For example, with destNumber "1001" and a
            // resolved called party or device phone number of "1001", the result is true. On no
            // match, the loop below runs zero times and the method returns false.
            if (participants.Count == 0)
            {
                //not a conference call
                string callingParty = "";
                string calledParty = "";
                string callingDevice = "";
                string devicePhoneNumber = "";
                GetCalleeAndCallerInformation(voiceConversationSession, ref callingParty, ref calledParty, ref callingDevice, ref devicePhoneNumber, "");

                if (destNumber == calledParty || destNumber == devicePhoneNumber)
                    return true;
            }

            // In a conference the caller id must equal destNumber exactly; the first match returns
            // true.
            foreach (var participant in participants)
            {
                if (participant.CallerId == destNumber)
                    return true;
            }

            return false;
        }
    }
}
