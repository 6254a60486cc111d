/*
 * Handles the voice side of routing on FreeSwitch media servers. It turns speech results into
 * collected data or a forced input timeout, and it starts the outbound-dialer and agent-greeting
 * workflows by seeding a media record and calling Startworkflow. When a work item completes,
 * ConversationCompleted decides whether to keep, hang up or remove the conversation and its linked
 * legs, and it releases the conversation lock in its finally block. Private predicates classify
 * blind-transfer declines, failed callbacks and originator cancellation for these flows. A last
 * helper measures how long the longer of two prompt lists plays past the other.
 */
using Elderix.PlatformGateway;
using Elderix.PlatformGateway.Freeswitch;
using Elderix.PlatformGateway.Messaging;
using Elderix.Routing.Common;
using Elderix.Routing.Common.MediaProviders;
using Elderix.Routing.Common.Prompts;
using Elderix.Routing.Common.Providers;
using Elderix.Routing.Common.WorkflowExtensions;
using jaltaRen;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Configuration;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.SIP;
using Elderix.Routing.Acd;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Common.Speech;
using Elderix.Routing.Workflow.Common.Telephony;
using jaltaRen.Server.Messaging;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using MassTransit;
using jaltaRen.Framework.Common;
using jaltaRen.Application.Data;
using System.Collections;
using static Elderix.PlatformGateway.Freeswitch.FSUtils;
using jaltaRen.Common;
using Polly.Timeout;
using Polly;
using Lookup = jaltaRen.Lookup;

namespace Elderix.Routing.FreeSwitch.MediaProvider
{
    public partial class FreeSwitchMediaProvider :
        VoiceMediaProvider,
        IFreeSwitchActions,
        IVoiceActions,
        IInteractiveActions,
        IRoutingActions,
        Consumes<OriginateConversation>.Context,
        Consumes<AddDeviceToConference>.Context,
        Consumes<WorkItemNativePhoneMessage>.Context,
        Consumes<Dtmf>.All
    {
        /// <summary>
        /// Picks the speech result with the highest Confidence and reports it as collected data. If
        /// the sequence is empty, it forces a timeout on the workflow's input timers instead. Any
        /// exception is logged and swallowed, including the ArgumentNullException LINQ throws when
        /// speech is null.
        /// </summary>
        protected override void OnSpeechDetectedCallBack(string callID, Guid workflowId, IEnumerable<SpeechResult> speech)
        {
            try
            {
                // The session is only used as log context in the timeout branch.
                var session = GetCallSession(callID);

                // OrderByDescending is a stable sort, so among equal confidences the earliest
                // result wins. For example, confidences 0.4, 0.9, 0.9 select the first 0.9 entry.
                var speechResult = speech.OrderByDescending(s => s.Confidence).FirstOrDefault();

                if (speechResult != null)
                {
                    // The chosen result is passed on in its string form, keyed by the call ID.
                    FireCollectedDataReceived(new CollectedDataArg(callID, speechResult.ToString()));
                }
                else
                {
                    Log(Level.Info, session, "Speech Timeout detected. Force Timeout.");
                    // With no usable speech, the workflow's input timers are told to time out
                    // immediately rather than wait for their normal expiry.
                    FireStartInputTimersEvent(new InputTimerEventArgs(workflowId, InputTimersActions.ForceTimeout));
                }
            }
            catch (Exception exc)
            {
                Logger.Log(this, exc);
            }
        }

        /// <summary>
        /// Starts the outbound dialer workflow for a media server. It validates the workflow's XAML
        /// path, creates a media record with no call session attached, seeds correlation IDs, then
        /// runs the workflow. A null workflow, an invalid path or a null media record is logged and
        /// nothing is started.
        /// </summary>
        protected override void StartOutboundWorkflow(MediaServerBase mediaServer, Callflow workflow)
        {
            try
            {
                if (workflow != null)
                {
                    var wf = new ExecutingWorkflow(workflow);

                    // The media server name plus "-OutboundDialer" labels the check, and the alarm
                    // provider is passed along with it. On failure the method returns before any
                    // media record exists.
                    if (!CommonHelper.IsValidXamlPath(wf.FilePath, string.Format("{0}-OutboundDialer", mediaServer.Name), mAlarmProvider))
                    {
                        Logger.Log(this, Level.Error, "{0} Failed to Run Outbound Dialer - FilePath is Null or Empty - WorkflowRefId: [{1}].", cOutboundDialerLogPrefix, mediaServer.OutboundRoutingWorkflowRefID);
                        return;
                    }

                    // Passing a null call builds the record without a live session, since the
                    // dialer workflow itself originates calls later.
                    var mediaRecord = GetOrCreateMediaRecord(mediaServer, null, true);
                    if (mediaRecord != null)
                    {
                        // One new GUID is written to GlobalCallId, CallID and TicketId, so all
                        // three identifiers correlate for this dialer run.
                        Guid globalCallId = Guid.NewGuid();
                        mediaRecord.UpdateVariableData("<<GlobalCallId>>", globalCallId, false);
                        mediaRecord.UpdateVariableData("<<CallID>>", globalCallId, false);
                        mediaRecord.UpdateVariableData("<<TicketId>>", globalCallId, false);

                        // Startworkflow takes this by ref. The value it comes back with is not
                        // used here.
                        var TempCallFlowID = System.Guid.Empty;

                        Startworkflow(wf, mediaRecord, ref TempCallFlowID);

                    }
                    else
                    {
                        Logger.Log(this, Level.Error, "{0} Failed to Run Outbound Dialer - MediaRecord is NULL - MediaServer: [{1}]", cOutboundDialerLogPrefix, mediaServer.Name);
                    }
                }
                else
                {
                    Logger.Log(this, Level.Error, "{0} Failed to Run Outbound Dialer - Workflow is NULL - MediaServer: [{1}]", cOutboundDialerLogPrefix, mediaServer.Name);
                }
            }
            catch (Exception exc)
            {
                Logger.Log(this, exc);
            }
        }

        /// <summary>
        /// Places an outbound call to the agent's line URI from the first member of the SIP media
        /// server. It registers the call as a conversation with state and DTMF subscriptions, seeds
        /// greeting variables, and starts the given greeting workflow. The casts to SIPMediaServer
        /// throw for any other server type, and every exception is caught and logged.
        /// </summary>
        protected override void StartPreAnnounceConfigurationWorkflow(MediaServerBase mediaServer, Agent agent, ExecutingWorkflow executingWorkflow, AgentGreetingConfiguration request)
        {
            try
            {
                // Only the first member IP is used, both to pick the platform connection and as
                // the call's FromHostIP. FirstOrDefault yields null when the server has no
                // members.
                var firstSipServerIp = GetSipMediaServerMembers((SIPMediaServer)mediaServer).FirstOrDefault();
                var epURI = mConfigProvider.GetLineUriByAgent(agent.ID);
                var call = mFreeSwitchPlatform.CreateOutboundAudioVideoCallSession(mFreeSwitchPlatform.FetchPlaformConnectionByIP(firstSipServerIp), ((SIPMediaServer)mediaServer).IsDirectMediaEnabled);
                Log(Level.Info, call, "{0} - PreAnnounceConfiguration - MediaServer: [{1}] - Agent: [{2}] - fsHostIP: [{3}]", this, mediaServer.Name, epURI, firstSipServerIp);
                // A fresh GUID becomes the CallId, which is also the key used below to find or
                // create the conversation.
                call.CallId = Guid.NewGuid().ToString();
                call.ToUri = epURI;
                call.FromHostIP = firstSipServerIp;
                // When an endpoint is bound to this media server, its name is used as the caller
                // name. Otherwise the From fields stay as the platform created them.
                var endpoint = mConfigProvider.EndPoints.Query(eps => eps.FirstOrDefault(ep => ep.NodeRefID == mediaServer.ID));
                if (endpoint != null)
                {
                    call.FromName = endpoint.Name;
                    call.FromUri = "";
                }
                // The media record is built with the call attached, so the variables set below
                // travel with this call's workflow.
                var mediaRecord = GetOrCreateMediaRecord(mediaServer, call, true);
                if (mediaRecord == null)
                {
                    Log(Level.Error, call, "Failed to start agent greeting recording workflow, media record is null - MediaServer: [{0}] - Endpoint: [{1}]", mediaServer.Name, mConfigProvider.GetLineUriByAgent(agent.ID));
                    return;
                }

                // The employee is looked up from the request, and its Language drives the
                // workflow's prompt language.
                Employee employee = mConfigProvider.GetEmployeeById(request.EmployeeID);

                mediaRecord.UpdateVariableData("<<Language>>", employee.Language, false);
                mediaRecord.UpdateVariableData("<<MediaIPAddress>>", mediaServer.IPAddress, false);
                mediaRecord.UpdateVariableData("<<SiteId>>", mediaServer.SiteRefId, false);
                mediaRecord.UpdateVariableData("<<AgentId>>", agent.ID, false);
                mediaRecord.UpdateVariableData("<<EmployeeId>>", request.EmployeeID, false);
                mediaRecord.UpdateVariableData("<<AgentDN>>", mConfigProvider.GetLineUriByAgent(agent.ID), false);
                mediaRecord.UpdateVariableData("<<QueueId>>", request.QueueID, false);               
                mediaRecord.UpdateVariableData("<<AgentGreetingRecording>>", request.RecordingFileName, false);

                // Copies the record's logging token onto the call so that call-level logs share
                // the workflow's token.
                call.LoggingToken = mediaRecord.GetVariableData<jaltaRen.Framework.Common.Logging.Token>("<<TokenId>>");

                // Creates the conversation and subscriptions only once per CallId, so a second
                // start for the same call does not attach duplicate handlers.
                if (mConversationMgr.GetConversation(call.CallId, false) == null)
                {
                    mConversationMgr.CreateConversation(call, this, mediaRecord, false);
                    // The call-state and DTMF subscriptions are registered with the call, tying
                    // their disposal to the call's own.
                    var callStateChangedSubscription = call.ObserveCallState().Subscribe(CallStateChanged);
                    call.RegisterDisposable(callStateChangedSubscription);
                    var collectedDigitReceivedEventHandler = call.ObserveDtmfTones().Subscribe(digit =>
                    {
                        // Each DTMF digit is routed into the same collected-digit callback used
                        // for other calls, keyed by this CallId.
                        this.OnCollectedDigitReceivedCallBack(call.CallId, digit);
                    });
                    call.RegisterDisposable(collectedDigitReceivedEventHandler);
                }

                // The request's IsDefault flag reaches the workflow as a runtime variable named
                // AgentGreetingIsDefault. It is written back through UpdateVariableData so the
                // record holds the new value.
                var isDefaultLittleVariable = mediaRecord.CreateOrGetRuntimeVariable("AgentGreetingIsDefault");
                isDefaultLittleVariable.DisplayName = "AgentGreetingIsDefault";
                isDefaultLittleVariable.Data = request.IsDefault;
                mediaRecord.UpdateVariableData(isDefaultLittleVariable);

                var tempGuid = Guid.Empty;
                Startworkflow(executingWorkflow, mediaRecord, ref tempGuid);
            }
            catch (Exception exc)
            {
                Logger.Log(this, exc);
            }
        }

        /// <summary>
        /// Only phone agents are handled by this provider. Every other node type is reported as
        /// unsupported.
        /// </summary>
        protected override bool IsSupportedAgentMediaType(Lookup.NodeTypes mediaType)
        {
            return mediaType == Lookup.NodeTypes.PHONE;
        }

        /// <summary>
        /// Matches a SIP media server whose name or ID string equals the argument. The first match
        /// wins, and null is returned when none match.
        /// </summary>
        protected override MediaServerBase FetchMediaServer(string media)
        {
            return mConfigProvider.SIPMediaServers.Query(md => md.OfType<SIPMediaServer>().FirstOrDefault(m => m.Name.ToString() == media || m.ID.ToString() == media));
        }

        /// <summary>
        /// Handles a completed work item. If the call is still queued it is left alone. An
        /// originator-cancelled, non-callback queue call hangs up the agent leg and stops there.
        /// Otherwise the conversation is removed through the router, a linked customer conversation
        /// may also be removed, and NoAnswer or Error completions hang up and clear the item.
        /// Special destination DN channels are cleaned up last.
        /// </summary>
        protected override async Task ConversationCompleted(WorkItemCompleted message)
        {
            IAcdConversation conversation = null;
            try
            {
                conversation = mConversationMgr.GetConversation(message, message.AgentID, true);
                Log(Level.Info, conversation, "Consuming WorkItemCompleted for agent [{0}]. MessageId [{1}]", message.AgentID, message.MessageID);

                if (conversation != null)
                {
                    // A conversation still in the queue is kept so routing can continue. The lock
                    // is still released in finally.
                    if (IsCallQueued(conversation))
                    {
                        Log(Level.Info, conversation, "Not removing conversation [{0}] since the call is queued, this is most likely due to the caller declining an acd call - NEW", conversation.ConversationId);
                        return;
                    }

                    
                    // The caller hung up before answer while queued or offered to a queue. Unless
                    // the request reason was Callback, the session at AgentLegCallId is hung up
                    // and removal is skipped. If that session is not found, processing falls
                    // through to normal removal.
                    if (IsCallQueueCancelledByOriginator(conversation))
                    {
                      var oldCallReason = GetTagValue(conversation.MediaRecord, VoiceMediaProvider.RequestReason);
                      if (oldCallReason != jaltaRen.Server.Messaging.WorkItemOfferRequestReason.Callback.ToString())
                      {
                          var customer = mConversationMgr.GetConversation(conversation.VoiceConversationSession.AgentLegCallId, false);
                          if (customer != null)
                          {
                              Log(Level.Info, conversation, "Hanging up conversation [{0}] since the call is queued and the terminator was the orignator of the call", customer.ConversationId);
                              customer.VoiceConversationSession.Hangup();
                              return;
                          }                        
                      }
                    }

                    // HangUpTransferringCallIfNeeded is only reached when the session and its Tags
                    // exist.
                    if (conversation.VoiceConversationSession != null && conversation.VoiceConversationSession.Tags != null)
                    {
                        HangUpTransferringCallIfNeeded(conversation.VoiceConversationSession);
                    }

                    Log(Level.Info, conversation, "Consuming WorkItemCompleted for agent [{0}]. MessageId [{1}] Remove Conversation Start", message.AgentID, message.MessageID);
                    // Removal is awaited, so the linked-leg and hang-up steps below run only after
                    // the router has finished removing this conversation.
                    await mConversationRouter.RemoveConversation(conversation, message.AgentID, message.Reason, message.NodeType, message.MediaSpecificInfo, message.Publisher, message.PublisherFQDN);
                    Log(Level.Info, conversation, "Consuming WorkItemCompleted for agent [{0}]. MessageId [{1}] Remove Conversation End", message.AgentID, message.MessageID);

                    // These checks require the session to be outside a conference, not flagged as
                    // connecting from a DN, and carrying an initial call ID header. That header
                    // links it to the customer call it came from.
                    if (conversation.VoiceConversationSession != null
                       && conversation.VoiceConversationSession.CustomHeaders != null
                       && !conversation.VoiceConversationSession.IsInConference
                       && !conversation.VoiceConversationSession.Tags.ContainsKey(FSUtils.ConnectingFromDN)
                       && conversation.VoiceConversationSession.CustomHeaders.ContainsKey(FSUtils.VariableInitialCallId))
                    {
                        var initialCallId = conversation.VoiceConversationSession.CustomHeaders[FSUtils.VariableInitialCallId];

                        var customer = GetCallSession(initialCallId);
                        // if customer is not null, and the workitem isnt in queue for this customer (someone picked it up) we remove the conversation as it will cause errors in the future
                        if (customer != null && !IsCallQueued(customer) && !conversation.VoiceConversationSession.CallLegExists(initialCallId))
                        {
                            Log(Level.Info, conversation, "Removing Conversation that was linked to Agent most likely went thru a Queue [{0}]", initialCallId);
                            await mConversationRouter.RemoveConversation(initialCallId, customer.AgentId, WorkItemCompletedReason.Error, mNodeType);
                        }
                    }

                    // Only NoAnswer and Error completions hang up the call and clear the item.
                    // Other reasons leave the call as the router left it.
                    if (message.Reason == WorkItemCompletedReason.NoAnswer || message.Reason == WorkItemCompletedReason.Error)
                    {
                        await HangUpCallAndClearItemIfNeccessary(conversation, message.AgentID, message.MediaSpecificInfo);
                    }

                    Logger.Log(Level.Info, "Consuming WorkItemCompleted for agent [{0}]. MessageId [{1}] End", message.AgentID, message.MessageID);

                    // Special destination DN cleanup. When the request reason is not
                    // EnhanceTransfer, the method waits for that channel's hang-up unless the
                    // agent blind-transferred, then clears the DN properties and returns. For
                    // EnhanceTransfer it clears first and then waits on the saved channel.
                    if (conversation.VoiceConversationSession != null && !string.IsNullOrEmpty(conversation.VoiceConversationSession.SpecialDestinationDnChannelID))
                    {
                        if (!conversation.VoiceConversationSession.Tags.ContainsKey("RequestReason") || !conversation.VoiceConversationSession.Tags["RequestReason"].Equals("EnhanceTransfer"))
                        {
                            Logger.Log(Level.Warning, "SpecialDeviceDNs - Conversation: [{0}] Completed - SpecialDestinationDnChannelID: [{1}]", conversation.ConversationId, conversation.VoiceConversationSession.SpecialDestinationDnChannelID);
                            if (!conversation.VoiceConversationSession.AgentBlindTransferredCall && !string.IsNullOrEmpty(conversation.VoiceConversationSession.SpecialDestinationDn) && !string.IsNullOrEmpty(conversation.VoiceConversationSession.SpecialDestinationDnChannelID))
                            {
                                Logger.Log(Level.Warning, "SpecialDeviceDNs - ChannelId: [{0}] Transfer/Conference Completed - SpecialDestinationDnChannelID: [{1}]", conversation.ConversationId, conversation.VoiceConversationSession.SpecialDestinationDnChannelID);
                                conversation.VoiceConversationSession.WaitForHangUp(conversation.VoiceConversationSession.SpecialDestinationDnChannelID);
                            }

                            ClearSpecialDestinationDN(conversation);
                            return;
                        }
                        else
                        {
                            // The channel ID is copied to a local before ClearSpecialDestinationDN
                            // runs, so the hang-up wait uses the value read beforehand.
                            Logger.Log(Level.Warning, "SpecialDeviceDNs - ChannelId: [{0}] releasing SpecialDestinationDnChannelID: [{1}]", conversation.ConversationId, conversation.VoiceConversationSession.SpecialDestinationDnChannelID);
                            // hang up the specail Dn call
                            var specialDestinationDnChannelId = conversation.VoiceConversationSession.SpecialDestinationDnChannelID;
                            ClearSpecialDestinationDN(conversation);
                            conversation.VoiceConversationSession.WaitForHangUp(specialDestinationDnChannelId);
                        }
                    }
                }
            }
            finally
            {
                // Runs on every exit path, early returns included, once a conversation was
                // obtained. If the lookup threw or returned null, no lock is released.
                if (conversation != null)
                {
                    Log(Level.Info,conversation, "WorkItemCompleted: Releasing Lock on Conversation [{0}]", conversation.ConversationId);
                    conversation.ConversationLock.Release();
                }
            }
        }

        /// <summary>
        /// Treats a termination as a blind-transfer decline only when the cause is
        /// FWConflictObjectSecondary or NoAnswer and one session is Accepted while the other is
        /// Pending. For example, Accepted with Pending under NoAnswer gives true, while Pending
        /// with Pending gives false. Exceptions are logged and yield false.
        /// </summary>
        private bool IsBlindTransferNoAnswer(IAcdConversation session, IAcdConversation otherSession, EventCause cause)
        {
            try
            {
                var sessionState = session.VoiceConversationSession.BlindTransferInProgress;
                var otherSessionState = otherSession.VoiceConversationSession.BlindTransferInProgress;

                if (cause == EventCause.FWConflictObjectSecondary || cause == EventCause.NoAnswer)
                {
                    /// The Conversations map to a All Agent or First Idle Agent (blind transfer)
                    /// and the cause maps to two events that are considered as Decline.
                    if ((sessionState == BlindTransferState.Accepted && otherSessionState == BlindTransferState.Pending)
                        || (otherSessionState == BlindTransferState.Accepted && sessionState == BlindTransferState.Pending))
                    {
                        Logger.Log(Level.Warning, "IsBlindTransferNoAnswer - Session CallID: [{0}] Terminated - Cause: [{1}] - OtherSession CallID: [{2}]", session.VoiceConversationSession.CallId, session.VoiceConversationSession.Cause, otherSession.VoiceConversationSession.CallId);
                        return true;
                    }
                }

            }
            catch (Exception exc)
            {
                Logger.Log(exc);
            }

            return false;
        }

        /// <summary>
        /// Reports true only when the media record holds a callback reference ID other than
        /// Guid.Empty and its callback reason code is Failed. A missing media record or any
        /// exception yields false.
        /// </summary>
        private bool HasCallBackToClientFailed(IAcdConversation session)
        {
            try
            {
                if (session.MediaRecord != null)
                {
                    var callbackRefId = session.MediaRecord.GetVariableData<Guid>("<<CallbackReferenceId>>");
                    if (callbackRefId != Guid.Empty)
                    {
                        if (session.MediaRecord.GetVariableData<jaltaRen.Common.CallbackRequestReason>("<<CallbackReasonCode>>") == jaltaRen.Common.CallbackRequestReason.Failed)
                        {
                            Logger.Log(Level.Warning, "HasCallBackToClientFailed - Failed to establish Call with Client - CallSession: [{0}] - callbackRefID: [{1}]", session.VoiceConversationSession.CallId, callbackRefId);
                            return true;
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                Logger.Log(exc);
            }
            return false;
        }

        /// <summary>
        /// Clears special destination DN properties on the linked session found by AgentLegCallId,
        /// when present, and then on this conversation's session. Exceptions are logged and
        /// swallowed.
        /// </summary>
        private void ClearSpecialDestinationDN(IAcdConversation conversation)
        {
            try
            {
                var otherSession = mConversationMgr.GetConversation(conversation.VoiceConversationSession.AgentLegCallId, false);
                if (otherSession != null && otherSession.VoiceConversationSession != null)
                {
                    
                    otherSession.VoiceConversationSession.ClearSpecialDestinationDnProperties();                   
                }
                conversation.VoiceConversationSession.ClearSpecialDestinationDnProperties();               
            }
            catch (Exception exc)
            {
                Logger.Log(exc);
            }
        }

        /// <summary>
        /// All five conditions must hold. The cause is callOriginatorCancelled, AnsweredTime still
        /// equals DateTime.MinValue (never answered), the state is Queued or Offered, and a queue
        /// ID is set.
        /// </summary>
        private bool IsCallQueueCancelledByOriginator(IAcdConversation conversation)
        {
            if (conversation.VoiceConversationSession != null
              && conversation.VoiceConversationSession.Cause == EventCause.callOriginatorCancelled
              && conversation.VoiceConversationSession.AnsweredTime == DateTime.MinValue
              && (conversation.State == AcdConversationState.Queued || conversation.State == AcdConversationState.Offered)
              && conversation.QueueId != Guid.Empty)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The custom header key is "SilentMonitor_" plus message.To; for example, To "1001" gives
        /// "SilentMonitor_1001". When that header exists with level Coach and a REQUESTHELP_CALL_ID
        /// header exists, the helper leg is hung up with NormalClearing. Otherwise a warning is
        /// logged, and exceptions are logged and swallowed.
        /// </summary>
        private void ShouldTerminateHelperLeg(OriginateConversation message, IAcdConversation agentSession)
        {
            try
            {
                var silentMonitorKey = string.Format("{0}{1}", "SilentMonitor_", message.To);
                if(agentSession.VoiceConversationSession.CustomHeaders.ContainsKey(silentMonitorKey))                 
                {
                    if(agentSession.VoiceConversationSession.CustomHeaders.ContainsKey(REQUESTHELP_CALL_ID)
                        && agentSession.VoiceConversationSession.CustomHeaders[silentMonitorKey] == jaltaRen.Common.SilentMonitorLevel.Coach.ToString())
                    {
                        var helperCallID = agentSession.VoiceConversationSession.CustomHeaders[REQUESTHELP_CALL_ID];
                        Logger.Log(Level.Info, "ShouldTerminateHelperLeg - AgentID: [{0}] - CallID: [{1}] - TransferType: [{2}] - To: [{3}] - HelperCallID: [{4}]", message.From, agentSession.VoiceConversationSession.CallId, message.ControlMessageType.ToString(), message.To, helperCallID);
                        var helperConversation = mConversationMgr.GetConversation(helperCallID, false);
                        helperConversation.VoiceConversationSession.Hangup(helperCallID, HangupCause.NormalClearing);
                    }
                    else
                    {
                        Logger.Log(Level.Warning, "ShouldTerminateHelperLeg - AgentSession: [{0}] - Cannot find REQUESTHELP_CALL_ID and/or SilentMonitorLevel is NOT Coach", agentSession.VoiceConversationSession.CallId);
                    }
                }
            }
            catch (Exception exc)
            {
                Logger.Log(exc);
            }
        }

        /// <summary>
        /// Sums the playback length of each prompt list in milliseconds and returns the absolute
        /// difference. For example, a 5000 ms greeting and a 3000 ms connecting prompt give 2000,
        /// and swapping them also gives 2000. An exception before the subtraction leaves the result
        /// at 0.
        /// </summary>
        private int GetWaitTimeForLongestPromptDurationToFinishPlaying(IMediaRecord mediaRecord, Guid connectingToCustomerPromptId, Guid greetingPromptId, Lookup.Languages activeLanguage)
        {
            int waitTime = 0;

            try
            {
                var connectingPromptDurationMs = 0;
                var greetingPromptDuration = 0;

                // Both prompt lists are resolved for the active language and turned into full file
                // paths, whose sound lengths are measured below.
                var connectingToCustomerPromptFilePaths = GetPromptsToPlay(mediaRecord, connectingToCustomerPromptId, activeLanguage, false).Select(pm => pm.GetFullPath()).ToList();
                var greetingPromptFilePaths = GetPromptsToPlay(mediaRecord, greetingPromptId, activeLanguage, false).Select(pm => pm.GetFullPath()).ToList();

                foreach (var promptFilePath in connectingToCustomerPromptFilePaths)
                {
                    // Each prompt's length is truncated to whole milliseconds by the int cast
                    // before it is added.
                    connectingPromptDurationMs += (int)SoundInfo.GetSoundLength(promptFilePath).TotalMilliseconds;
                }

                foreach (var promptFilePath in greetingPromptFilePaths)
                {
                    greetingPromptDuration += (int)SoundInfo.GetSoundLength(promptFilePath).TotalMilliseconds;
                }

                waitTime = greetingPromptDuration - connectingPromptDurationMs;

                // The sign is dropped, so the result does not say which prompt list is the longer
                // one.
                if (waitTime < 0)
                {
                    waitTime *= -1;
                }
            }
            catch (Exception exc)
            {
                Logger.Log(exc);
            }

            return waitTime;
        }

       
    }
}
