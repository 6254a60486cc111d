/*
 * Carries out call transfers, bridges, consultation calls, holds, DTMF, silence detection,
 * conference actions and outbound calls for voice conversations, and decides whether a hangup
 * should end the work item. Transfer and MakeCall block on their inner task and unwrap
 * AggregateException so callers see the original error. When the media server has a positive retry
 * count and the caller enables retry, they run inside a Polly policy that retries only on
 * MediaProviderInvalidDestinationException and records each failure with SIPTrunkIPMgr. Most
 * operations first resolve the call's IAcdConversation from the media record and then act on its
 * VoiceConversationSession.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Activities;
using System.Threading;
using Elderix.PlatformGateway;
using Elderix.PlatformGateway.Messaging;
using Elderix.Routing.Common.Providers;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Common.MediaProviders;
using MassTransit;
using jaltaRen.Server.Messaging;
using jaltaRen.Lookup;
using jaltaRen.CallControl.Events;
using Elderix.Routing.Common.WorkflowExtensions;
using jaltaRen.Common;
using jaltaRen.Framework.Common.Logging;
using Elderix.Routing.Workflow.Common.Telephony;
using System.Threading.Tasks;
using Elderix.PlatformGateway.Freeswitch;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.SIP;
using Polly;

namespace Elderix.Routing.FreeSwitch.MediaProvider
{
    public partial class FreeSwitchMediaProvider : VoiceMediaProvider, IFreeSwitchActions,
        Consumes<OriginateConversation>.Context,
        Consumes<AddDeviceToConference>.Context,
        Consumes<WorkItemNativePhoneMessage>.Context,
        Consumes<Dtmf>.All
    {
        #region Public / Protected / Private Methods

        /// <summary>
        /// Both paths block on TransferCall with Wait(), so any failure arrives as an
        /// AggregateException. The catch blocks rethrow its inner exception so callers see the
        /// original type.
        /// </summary>
        public override async Task Transfer(IMediaRecord mediaRecord, TransferTypes transferType, string destination, bool campOnBusy, bool isInterflow, int actionTimeout, bool maintainPriority, bool clearExportChannels = false, bool isFromIvr = false, bool retryPollyEnabled = false)
        {
            Guid cMediaId = mediaRecord.GetVariableData<Guid>("<<MediaId>>");
            // The retry count is looked up per media server id. A value of zero or less, or
            // retryPollyEnabled false, gives a single attempt with no policy.
            int maxRetryCount = SIPTrunkIPMgr.GetRetryCount(cMediaId);
            if (maxRetryCount > 0 && retryPollyEnabled)
            {
                // Matches MediaProviderInvalidDestinationException either directly or as the inner
                // exception, which is how it arrives from Wait(). Any other error is not retried.
                // Attempts are 100 ms apart, so maxRetryCount 3 gives at most four attempts.
                var retryPolicy = Policy
                    .Handle<Exception>(ex =>
                        (ex.InnerException != null && ex.InnerException is MediaProviderInvalidDestinationException) ||
                        (ex is MediaProviderInvalidDestinationException))
                    .WaitAndRetry(maxRetryCount, retryAttempt => TimeSpan.FromMilliseconds(100),
                        (exception, timeSpan, retryCount, context) =>
                        {
                            // Runs before each retry and reports the failure time for this media
                            // server.
                            SIPTrunkIPMgr.UpdateLastFailureTime(cMediaId, exception);
                            Logger.Log(Level.Warning,
                                "Transfer - Polly RetryCount: [{0}] of {1} - destination: [{2}] - isFromIVR: [{3}] ",
                                retryCount, maxRetryCount, destination, isFromIvr);
                        });
                try
                {
                    retryPolicy.Execute(context =>
                    {
                        TransferCall(mediaRecord, transferType, destination, campOnBusy, isInterflow, actionTimeout, maintainPriority, clearExportChannels, isFromIvr, retryPollyEnabled).Wait();
                    }, new Context());

                }
                catch (Exception e)
                {
                    // Once the retries are used up, Polly rethrows the last AggregateException,
                    // and this unwraps it.
                    throw (e is AggregateException) ? e.InnerException : e;
                }
            }
           else
           {
                try
                {
                    TransferCall(mediaRecord, transferType, destination, campOnBusy, isInterflow, actionTimeout, maintainPriority, clearExportChannels, isFromIvr, retryPollyEnabled).Wait();
                }
                catch (Exception e)
                {
                    throw (e is AggregateException) ? e.InnerException : e;
                }
           }
        }    

        public override void CancelBridge(IMediaRecord mediaRecord)
        {
            base.CancelBridge(mediaRecord);
        }

        /// <summary>
        /// Returns false to keep the workflow alive after this leg ends. Conference calls, the
        /// performer of a supervised transfer and ordinary calls are each judged by their own rule.
        /// </summary>
        public override bool ShouldCompleteCall(IAcdConversation conversation)
        {
            if (conversation.VoiceConversationSession != null && conversation.VoiceConversationSession.IsInConference)
            {
                bool bEndPointFound = false;
                // Looks in every endpoint list on the platform and stops at the first routing
                // endpoint whose Uri equals the session's ToUri. Such an endpoint means a routing
                // endpoint was invited into the conference.
                foreach (var locaEndpoints in mFreeSwitchPlatform.MediaEndpoints)
                {
                    if (locaEndpoints.Value.FirstOrDefault(item => item.Uri == conversation.VoiceConversationSession.ToUri && item.IsRoutingEndpoint == true) != null)
                    {
                        bEndPointFound = true;
                        break;
                    }
                }
                if (bEndPointFound)
                {
                    Logger.Log(Level.Information, "{0} - Not Terminating Workflow - Endpoint Invited into Conference: [{1}]", this, ((FreeswitchAudioVideoCallSession)conversation.VoiceConversationSession).ConferenceId);
                    return false;
                }
                else if ((conversation.VoiceConversationSession as FreeswitchAudioVideoCallSession).IgnoreHangup)
                {
                    Logger.Log(Level.Information, "{0} - ignoring hangup - ConfId: [{1}] - CallId: [{2}]", this, ((FreeswitchAudioVideoCallSession)conversation.VoiceConversationSession).ConferenceId, conversation.VoiceConversationSession.CallId);
                    // The conversation is dropped from the router with cause None, yet the
                    // workflow is kept running.
                    mConversationRouter.RemoveConversation(conversation.VoiceConversationSession.CallId, OutQueueEventCause.None);
                    return false;
                }
                return true;
            }
            else if (conversation.VoiceConversationSession != null && conversation.VoiceConversationSession.ActionPerformerOfSupervisedTransfer)
            {
                return true;
            }
            else
            {
                // These are the agent leg's other conversations, minus any that performed a
                // supervised transfer. The query is enumerated again by Count and FirstOrDefault
                // below.
                IEnumerable<IAcdConversation> agentsOtherConversations = mConversationMgr.GetAgentsOtherConversations(conversation.VoiceConversationSession.AgentLegCallId, conversation.VoiceConversationSession.CallId)
                                                                                         .Where(c => c.VoiceConversationSession.ActionPerformerOfSupervisedTransfer == false);
                IAcdConversation otherConversation = mConversationMgr.GetConversation(conversation.VoiceConversationSession);

                int count = agentsOtherConversations.Count();
                if (otherConversation != null)
                {
                    // With exactly one other conversation, a hangup custom header on this call
                    // ends the work item. If the other agent leg is RemoteHeld, the result depends
                    // on whether this call is Holding. Any other state falls through to the count
                    // check.
                    if (count == 1)
                    {
                        IAcdConversation otherConversationAgentLeg = agentsOtherConversations.FirstOrDefault();
                        if (otherConversationAgentLeg != null && otherConversationAgentLeg.VoiceConversationSession != null)
                        {
                            if (conversation != null && conversation.VoiceConversationSession.CustomHeaders.ContainsKey(FreeSwitchEventKeys.ElderixCustomVariableHangup))
                                return true;
                            else if (otherConversationAgentLeg.VoiceConversationSession.CallState == DeviceState.RemoteHeld)
                            {
                                if (conversation.VoiceConversationSession.CallState == DeviceState.Holding)
                                    return true;
                                else
                                    return false;
                            }
                        }
                    }
                    // When a matching conversation exists it is not counted. Count 2 drops to 1
                    // and returns true, and count 3 drops to 2 and returns false. With no matching
                    // conversation, count 2 already returns false.
                    if (count > 0)
                        count--;
                }
                if (count > 1)
                {
                    Logger.Log(this, Level.Information, "Not terminating work item since there are still conversation linked to the agentCallId {0}", conversation.VoiceConversationSession.AgentLegCallId);
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Tries callIdA first and then callIdB. It throws MediaProviderInvalidCallSessionException
        /// only when neither call has a voice session.
        /// </summary>
        public async Task Bridge(string callIdA, string callIdB)
        {
            IAcdConversation c1 = GetCallSession(callIdA);
            if (c1 == null || c1.VoiceConversationSession == null)
            {
                c1 = GetCallSession(callIdB);
                if (c1 == null || c1.VoiceConversationSession == null)
                {
                    throw new MediaProviderInvalidCallSessionException("Invalid Call Session");
                }
            }
        }

        /// <summary>
        /// Bridges the two calls on the switch from the leg of whichever of them has a session; the
        /// device, when given, is the one whose bridge is awaited.
        /// </summary>
        public async Task Bridge(string callIdA, string callIdB, string device, bool hangupAfterBridge, bool reverseBridgeOrder)
        {
            IAcdConversation c1 = GetCallSession(callIdA);
            // If the fallback to callIdB is taken, the target swaps to callIdA, so the bridge
            // always points at the leg opposite the session that runs it.
            var other = callIdB;
            if (c1 == null || c1.VoiceConversationSession == null)
            {
                c1 = GetCallSession(callIdB);
                other = callIdA;
                if (c1 == null || c1.VoiceConversationSession == null)
                {
                    throw new MediaProviderInvalidCallSessionException("Invalid Call Session");
                }
            }
            await c1.VoiceConversationSession.Bridge(other, reverseBridgeOrder, hangupAfterBridge);
            if (!string.IsNullOrEmpty(device))
            {
                // Waits up to five seconds for the given device to show as bridged with the other
                // call.
                await ((FreeswitchAudioVideoCallSession)c1.VoiceConversationSession).WaitForBridge(other, device, TimeSpan.FromSeconds(5));
            }
        }

        /// <summary>
        /// Bridges the record's call with the party it is connected to.
        /// </summary>
        public async Task Bridge(IMediaRecord mediaRecord)
        {
            var session = CheckAndGetCallSession(mediaRecord).VoiceConversationSession;
            // The target is the session's OtherPartyCallId.
            await session.Bridge(session.OtherPartyCallId);
        }

        /// <summary>
        /// A bridge of two known legs with no tags or transfer state of its own; the reason is
        /// only logged.
        /// </summary>
        public Task SimpleBridge(string callIdA, string callIdB, string device, bool hangupAfterBridge, bool reverseBridgeOrder, string reason)
        {
            Logger.Log(this, jaltaRen.Framework.Common.Logging.Level.Info, "SimpleBridge [{0}] with [{1}] {2}", callIdA, callIdB, reason);
            return Bridge(callIdA, callIdB, device, hangupAfterBridge, reverseBridgeOrder);
        }

        /// <summary>
        /// True while the switch connection that carries the call is down (it reconnects).
        /// </summary>
        private bool IsReconnecting(FreeswitchAudioVideoCallSession session)
        {
            // Returns false when the session or its connection is null, so a missing connection is
            // not treated as reconnecting.
            return session != null && session.Connection != null && session.Connection.Disconnected;
        }

        /// <summary>
        /// A session for a call that the switch already holds, rebuilt when its record was lost.
        /// </summary>
        private IAudioVideoCallSession CreateInboundAudioVideoCallSession(string callId, string globalCallId, string otherPartyCallId, string fsHostToUse, string name, string lineUri, string toUri)
        {
            // The switch connection is picked by the host IP. Both ToOriginatingUri and ToUri get
            // the same toUri, and FromHostIP records the host.
            var session = new FreeswitchInboundAudioVideoCallSession(mFreeSwitchPlatform.FetchPlaformConnectionByIP(fsHostToUse), false)
            {
                CallId = callId,
                GlobalCallId = globalCallId,
                OtherPartyCallId = otherPartyCallId,
                FromName = name,
                FromUri = lineUri,
                ToOriginatingUri = toUri,
                ToUri = toUri,
                FromHostIP = fsHostToUse
            };
            session.LoggingToken = GetRedirectToken(session);
            return session;
        }

        public void ConsultationCall(IMediaRecord mediaRecord, string callerNumber, string callerName, string destination, int timeout)
        {
            IAcdConversation callSession = CheckAndGetCallSession(mediaRecord);
            // The destination is first converted to a switch address. The call then blocks until
            // the consultation call completes.
            string fsDest = GetFreeSwitchDestinationAddress(mediaRecord, destination, false);
            callSession.VoiceConversationSession.ConsultationCall(callerNumber, callerName, fsDest, timeout).Wait();
        }

        public Task OfferToAgent(IMediaRecord mediaRecord, int actionTimeout, string agentSipAddress = null)
        {
            IAcdConversation callSession = GetCallSession(mediaRecord);
            bool executingOutboudMakeCallToQueue =  mediaRecord.GetVariableData<bool>("ExecutingOutboudMakeCallToQueue");

            // Any one of three conditions dials the agent with MakeCall: an outbound
            // make-call-to-queue, a session that performed a supervised transfer, or a request
            // reason tag of AgentDesktopDialingQueue. Every other case ends in a blind transfer.
            if (executingOutboudMakeCallToQueue ||
                (callSession != null && callSession.VoiceConversationSession != null && callSession.VoiceConversationSession.ActionPerformerOfSupervisedTransfer) ||
                GetTagValue(mediaRecord, VoiceMediaProvider.RequestReason) == WorkItemOfferRequestReason.AgentDesktopDialingQueue.ToString())
            {
                var varListToExport = mediaRecord.GetVariableData<List<string>>(sVariablesToExport);
                // Dials the agent address as an internal call that waits for answer. Caller name
                // and number come from the record's CallerName and ANI variables, and retry stays
                // off.
                return MakeCall(mediaRecord, agentSipAddress, false, actionTimeout, mediaRecord.GetVariableData<string>("<<CallerName>>"), mediaRecord.GetVariableData<string>("<<ANI>>"), true, varListToExport, false);
            }
            else
            {
                if (callSession != null && callSession.VoiceConversationSession != null)
                {
                    var varListToExport = mediaRecord.GetVariableData<List<string>>(sVariablesToExport);
                    if (varListToExport != null)
                    {
                        // Each listed variable is exported onto this call's channel before the
                        // transfer. A null list exports nothing.
                        foreach (string varToExport in varListToExport)
                        {
                            (callSession.VoiceConversationSession as FreeswitchAudioVideoCallSession).Connection.ExportChannelVariable(varToExport, callSession.VoiceConversationSession.CallId);
                        }
                    }
                    bool actionPerformerOfSupervisedTransfer = callSession.VoiceConversationSession.ActionPerformerOfSupervisedTransfer;
                }
                // A blind transfer to the agent address with no camp-on and no interflow. Priority
                // is not kept and retry stays at its default of off.
                return Transfer(mediaRecord, TransferTypes.Blind, agentSipAddress, false, false, actionTimeout, false);
            }
        }

        public override async Task MakeCall(IMediaRecord mediaRecord, string destination, bool isExternal, int timeout, string callerName, string callerNumber, bool waitForAnswer, List<string> variablesToExport, bool retryPollyEnabled = false)
        {
            const string cIsRetry = "cIsRetry";
            // The hold-position-in-queue state is taken before the first attempt. A retry builds a
            // new session, and this lets the retry put the state back.
            var hPiQState = HoldPositionInQueueState.NotAvailable;
            var mediaRefId = mediaRecord.GetVariableData<Guid>("<<MediaId>>");
            var device = mConfigProvider.EntityCache.GetDevice<MediaServerBase>(mediaRefId);
            int maxRetryCount = SIPTrunkIPMgr.GetRetryCount(mediaRefId);
            string callId = mediaRecord.GetVariableData<string>("<<CallID>>");
            if (maxRetryCount > 0 && retryPollyEnabled)
            {
                var conversation = mConversationMgr.GetConversation(callId, false);
                if (conversation != null)
                {
                    hPiQState = conversation.HPiQState;
                }
                // Attempts are five seconds apart. With maxRetryCount 2 there are at most three
                // attempts, and the second and third each start with a fresh dialing session.
                var retryPolicy = Policy
                        .Handle<Exception>(ex => (ex.InnerException != null && ex.InnerException is MediaProviderInvalidDestinationException) || (ex is MediaProviderInvalidDestinationException))
                        .WaitAndRetry(maxRetryCount, retryAttempt => TimeSpan.FromMilliseconds(5000),
                            (exception, timeSpan, retryCount, ct) =>
                            {
                                // Sets a marker in the Polly context before each retry. The
                                // execute delegate uses it to tell a first attempt from a retry.
                                if (!ct.ContainsKey(cIsRetry)) ct.Add(cIsRetry, true);
                                SIPTrunkIPMgr.UpdateLastFailureTime(mediaRefId, exception);
                                Logger.Log(Level.Warning, "MakeCall - Polly RetryCount: [{0}] of {1} - IsLastRetry: [{2}] - Destination: [{3}] - CallId: [{4}]", retryCount, maxRetryCount, retryCount == maxRetryCount, destination, callId);
                            });
                retryPolicy.Execute(ct =>
                    {

                        if (ct.ContainsKey(cIsRetry))
                        {
                            // On a retry, a new outbound dialing session replaces the failed one.
                            // The conversation is then looked up again by the same call id and
                            // gets back the saved HPiQState.
                            CreateOutboundDialingSession(mediaRecord);

                            conversation = mConversationMgr.GetConversation(callId, false);
                            if (conversation != null)
                            {
                                conversation.HPiQState = hPiQState;
                            }
                        }
                        try
                        {
                            MakeOutboundCall(mediaRecord, destination, isExternal, timeout, callerName, callerNumber, waitForAnswer, variablesToExport, callId).Wait();
                        }
                        catch (Exception e)
                        {
                            // Unwrapping happens inside the delegate, so the policy's predicate
                            // sees the destination exception itself. After the last retry Polly
                            // rethrows it unchanged to the caller.
                            throw (e is AggregateException) ? e.InnerException : e;
                        }

                    }, new Context());
            }
            else
            {
                try
                {
                    // This is a single attempt when retries are not configured or not enabled.
                    MakeOutboundCall(mediaRecord, destination, isExternal, timeout, callerName, callerNumber, waitForAnswer, variablesToExport,callId).Wait();
                }
                catch (Exception e)
                {
                    throw (e is AggregateException) ? e.InnerException : e;
                }
            }          
        }
        /// <summary>
        /// Makes a new GUID call id, returns it through destCallID, and builds an outbound session
        /// from the source session's host, caller name and originating URI. If the conversation
        /// manager has no conversation for that id, one is created with a clone of the media record
        /// and call events are registered on it.
        /// </summary>
        private IAudioVideoCallSession GetDestCallSession(IAcdConversation callSession, string destination, MediaServerBase ms, ref string destCallID)
        {
            destCallID = Guid.NewGuid().ToString();
            IAudioVideoCallSession destCallSession = CreateOutboundAudioVideoCallSession(destCallID, callSession.VoiceConversationSession.CallId,
                callSession.VoiceConversationSession.FromHostIP, callSession.VoiceConversationSession.FromName, destination,
                callSession.VoiceConversationSession.ToOriginatingUri, string.Empty, destCallID, (SIPMediaServer)ms, false, true);

            IAcdConversation destAcdConversation = mConversationMgr.GetConversation(destCallID, false);
            if (destAcdConversation == null)
            {
                destAcdConversation = mConversationMgr.CreateConversation(destCallSession, this, (IMediaRecord)callSession.MediaRecord.Clone(), true);
                RegisterCallEvents(destAcdConversation);
            }

            return destCallSession;
        }

        /// <summary>
        /// Timer callback whose state is an object array of the conversation and the
        /// WorkflowApplication. An AnsweredTime of DateTime.MinValue means the call was never
        /// answered, and then the workflow is terminated as expired. The answer wait handle is set
        /// whenever the session exists, whether answered or not, so anything waiting on it is
        /// released.
        /// </summary>
        private void OnTimerMakeCall(object objArray)
        {
            Object[] args = objArray as Object[];
            IAcdConversation destAssociatedConversation = args[0] as IAcdConversation;
            WorkflowApplication wfApp = args[1] as WorkflowApplication;
            if (destAssociatedConversation.VoiceConversationSession != null)
            {
                Logger.Log(this, Level.Information, "Timer elapsed Inqueue for callback/outbound - {0} AnswerTime {1}",
                    destAssociatedConversation.VoiceConversationSession.CallId, (destAssociatedConversation.VoiceConversationSession as FreeswitchAudioVideoCallSession).AnsweredTime);
                if ((destAssociatedConversation.VoiceConversationSession as FreeswitchAudioVideoCallSession).AnsweredTime == DateTime.MinValue && wfApp != null)
                {
                    Logger.Log(this, Level.Information, "Timer elapsed Inqueue for callback/outbound {0} - terminating workflow",
                        destAssociatedConversation.VoiceConversationSession.CallId);
                    mWorkflowProvider.TerminateWorkFlow(wfApp.Id, "Make Call Expired", WorkflowTerminationType.ParentConnectionClosed, destAssociatedConversation.MediaRecord);
                }
                (destAssociatedConversation.VoiceConversationSession as FreeswitchAudioVideoCallSession).WaitForAnswerHandle.Set();
            }
        }
        public override void PressDTMF(IMediaRecord mediaRecord, string dtmf)
        {
            IAcdConversation callSession = CheckAndGetCallSession(mediaRecord);
            string otherCallID = mediaRecord.GetVariableData<string>("<<OtherPartyCallId>>");
            Log(Level.Information, callSession, "{0} - Press DTMF for CallId [{1}]", this, otherCallID);
            (callSession.VoiceConversationSession as FreeswitchOutboundAudioVideoCallSession).InboundCallId = otherCallID;
            if (!String.IsNullOrEmpty(otherCallID))
            {
                // Each digit is sent as its own tone, with 250 ms between sends. A string like
                // "12#" therefore takes about 750 ms and blocks the calling thread throughout.
                foreach (var digit in dtmf.ToCharArray())
                {
                    callSession.VoiceConversationSession.SendTone(digit.ToString());
                    Thread.Sleep(250);
                }
            }
            else
            {
                Log(Level.Error, callSession, "{0} - Could not Press DTMF - Other party CallID could not be found.", this);
            }
        }
        public override void ListenForSilence(IMediaRecord mediaRecord, int silenceTimeout)
        {
            IAcdConversation callSession = CheckAndGetCallSession(mediaRecord);
            // Blocks until the session's silence detection task completes.
            callSession.VoiceConversationSession.ListenForSilence(silenceTimeout).Wait();
        }
        public async Task HoldCall(IMediaRecord mediaRecord, HoldTypes holdType, int timeout)
        {
            IAcdConversation callSession = CheckAndGetCallSession(mediaRecord);
            // The holding device defaults to the session's other party call id, and the performer
            // defaults to ActionPerformerDN.
            await HoldCall(mediaRecord, holdType, callSession.VoiceConversationSession.OtherPartyCallId, callSession.VoiceConversationSession.ActionPerformerDN, timeout);
        }

        public async Task HoldCall(IMediaRecord mediaRecord, HoldTypes holdType, string holdingDevice, string deviceActionPerformer, int timeout)
        {
            IAcdConversation callSession = CheckAndGetCallSession(mediaRecord);

            switch (holdType)
            {
                // Only HOLD and HOLD_CANCEL are handled. Any other hold type is logged and does
                // nothing.
                case HoldTypes.HOLD:
                    await Hold(callSession, holdingDevice, deviceActionPerformer);
                    break;
                case HoldTypes.HOLD_CANCEL:
                    // Cancelling a hold acts on the session alone, so holdingDevice and
                    // deviceActionPerformer go unused here.
                    await callSession.VoiceConversationSession.RemoveHold();
                    break;
                default:
                    Log(Level.Warning, callSession, "{0} - HoldCall - unsupported hold variant. holdType: [{1}]", this, holdType);
                    break;
            }
        }

        /// <summary>
        /// The media server comes from the record's MediaId and the call id from its CallID. Caller
        /// info is written back into the record, and the record is tagged as outbound dialer.
        /// MakeCall calls this again before each retry.
        /// </summary>
        public override string CreateOutboundDialingSession(IMediaRecord mediaRecord)
        {
            Guid mediaServerId = mediaRecord.GetVariableData<Guid>("<<MediaId>>");
            String callId = mediaRecord.GetVariableData<string>("<<CallID>>");
            MediaServerBase mediaServer = mEntityCache.GetDevice<MediaServerBase>(mediaServerId);
            IAudioVideoCallSession callSession = CreateOutboundAudioVideoCallSession(mediaServer, callId);
            UpdateCallerInfoInsideMediaRecord(mediaServer, mediaRecord, callSession);
            AddTag(mediaRecord, WorkflowProvider.OutboundDialerTag, "true");
            return callSession.GlobalCallId;
        }
        /// <summary>
        /// Declared async void, so the caller has no task to await and regains control before the
        /// conference action finishes.
        /// </summary>
        public async void PerformConferenceAction(IMediaRecord mediaRecord, ConferenceActionType action, string conferenceMember, List<string> filenames)
        {
            IAcdConversation callSession = CheckAndGetCallSession(mediaRecord);
            await callSession.VoiceConversationSession.PerformConferenceAction(conferenceMember, action, filenames);
        }
        /// <summary>
        /// Tags the record so a hangup does not end the call, then sets its site. It picks the
        /// matching SIP media server and starts that server's inbound callflow. The return value is
        /// the new work item id, or Guid.Empty when no server matches or it has no inbound
        /// workflow.
        /// </summary>
        private Guid StartInboundWorkflow(IAudioVideoCallSession call, String destination, IMediaRecord mediaRecord)
        {
            AddTag(mediaRecord, "TerminateCallOnHangup", "false");
            SetSite(call, mediaRecord);
            SIPMediaServer ms;
            // Only active servers count, with vendor and version both other than Standard. The
            // destination must equal the server's endpoint or be one of its trunk IPs.
            List<SIPMediaServer> servers = mConfigProvider.SIPMediaServers.Query<List<SIPMediaServer>>(
                mediaServers => mediaServers.OfType<SIPMediaServer>().Where(m => (m.IsActive == true && m.Vendor != jaltaRen.Configuration.BusinessObjects.SIP.SIPMediaServer.VendorList.Standard
                    && m.Version != jaltaRen.Configuration.BusinessObjects.SIP.SIPMediaServer.VersionN.Standard && (m.Endpoint == destination || SIPTrunkIPMgr.GetAllIPsForMediaServer(m.ID).Contains(destination)))).ToList());
            if (servers.Count > 1)
            {
                Log(Level.Information, call, "{0} - More than 1 media server was found with the same endpoint, filtering based on incoming IP {1}", this, call.OriginServer);
                // When several servers match, the first whose trunk IPs include the call's origin
                // server is used. No such server means no workflow is started.
                ms = servers.FirstOrDefault(m => SIPTrunkIPMgr.GetAllIPsForMediaServer(m.ID).Any(n => n == call.OriginServer));
            }
            else
                ms = servers.FirstOrDefault();
            if (ms != null && ms.InboundWorkflow != null)
            {
                var cflow = mConfigProvider.GetInboundWorkflowFromMediaServer(ms.ID, true) as Callflow;
                ExecutingWorkflow workflow = new ExecutingWorkflow(cflow);
                Guid workItemId = Guid.Empty;
                // Startworkflow fills workItemId through the ref argument, which is returned as
                // the work item's id.
                Startworkflow(workflow, mediaRecord, ref workItemId);
                return workItemId;
            }
            else
                return Guid.Empty;
        }
        #endregion
    }
}
