using MassTransit;
using jaltaRen.CallControl.Events;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Configuration.BusinessObjects.OCS;
using jaltaRen.Configuration.BusinessObjects.SIP;
using jaltaRen.Framework.Common.ExtensionMethods;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using jaltaRen.Server.Messaging;
using jaltaRen.Server.Messaging.Diagnostics;
using System;
using System.Activities;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Reactive;
using System.Reactive.Linq;
using Elderix.PlatformGateway;
using Elderix.Routing.Common.Prompts;
using Elderix.Routing.Common.Providers;
using Elderix.Routing.Workflow.Common;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Common.Variable;
using Elderix.Routing.Workflow.Common.Prompt;
using Elderix.Routing.Workflow.Common.Realtime;
using Elderix.Routing.Workflow.Common.Speech;
using Elderix.Routing.Workflow.Common.Telephony;
using Elderix.Routing.Workflow.Common.TextToSpeech;
using Elderix.Routing.Common.Logging;
using Elderix.Routing.Common;
using System.Data;
using Elderix.Routing.Common.WorkflowExtensions;
using jaltaRen.Application.Data;
using Elderix.PlatformGateway.Messaging;
using Elderix.PlatformGateway.Freeswitch;
using jaltaRen.Framework.Common.ExtensionMethods;

namespace Elderix.Routing.Common.MediaProviders
{
    /// <summary>
    /// The abstract Voice media provider meant to be extended by real media provider implementations
    /// </summary>
    public abstract partial class VoiceMediaProvider : BaseMediaProvider,
        Consumes<AgentRemoveHoldResponseWorkItem>.All,
        Consumes<AgentHoldWorkItemResponse>.All,
        Consumes<AgentGreetingConfiguration>.All,
        Consumes<CloseConversationRequest>.Context
    {
        #region Virtual Implementation

        /// <summary>
        /// Shared implementation of GetOrCreateMediaRecord for each media type to call to create a media record
        /// </summary>
        /// <param name="mediaServer">The base object of the MediaServer on which the call is taking place</param>
        /// <param name="call">The call</param>
        /// <param name="sendScreenpopData">Whether or not to send the screenpop data to the queue/omni</param>
        /// <returns>The media record for the call</returns>
        protected IMediaRecord GetOrCreateMediaRecord(MediaServerBase mediaServer, IAudioVideoCallSession call, bool sendScreenpopData = true)
        {
            // Null is returned when an exception is caught, so callers must handle a null media
            // record.
            IMediaRecord mr = null;

            try
            {
                // An existing call session means this is a later leg of a known conversation, such
                // as a callback or interflow, so its record is reused rather than rebuilt.
                var devCall = call == null ? null : GetCallSession(call);
                // With no session, a fresh record is built from configuration further down.
                if (devCall != null)
                {
                    //update caller information based on the incoming call
                    //important for callbacks to direct data to the media not from the original cb request
                    mr = (IMediaRecord)devCall.MediaRecord.Clone();
                    mr.SendScreenpopData = sendScreenpopData;

                    // The queue or port variable is refreshed from the number this leg actually
                    // dialed, not the one stored on the original record.
                    UpdateQueueOrPortMediaVariable(mr, mediaServer, call.ToUri);
                    
                    // Only outbound dialer legs take caller and callee fields from the live call;
                    // other reused records keep the values they already hold.
                    if (devCall.VoiceConversationSession != null && 
                        devCall.VoiceConversationSession.Tags.ContainsKey(FreeswitchAudioVideoCallSession.OutboundDialerTag))
                    {
                        //We don't want the callerid/ani of the original outbound request/message to override the screenpop data.
                        Log(Level.Info, devCall, "Updating the media record for callID [{0}] because of Outbound Dialer Tag", call.CallId);
                        
                        var ani = call.FromUri;
                        var name = call.FromName;
                        var toUri = call.ToUri;
                        var toName = call.ToName;
                        var toOriginatingUri = call.ToOriginatingUri;
                        
                        // Each field is written only when the live call supplies a value, so an
                        // empty value never erases data already on the record.
                        if (!string.IsNullOrEmpty(ani))
                        {
                            mr.UpdateVariableData("<<ANI>>", ani, false);
                        }
                        if (!string.IsNullOrEmpty(name))
                        {
                            mr.UpdateVariableData("<<CallerName>>", name, false);
                        }
                        if (!string.IsNullOrEmpty(toUri))
                        {
                            mr.UpdateVariableData("<<DNIS>>", toUri, false);
                        }
                        if (!string.IsNullOrEmpty(toName))
                        {
                            mr.UpdateVariableData("<<Name>>", toName, false);
                        }
                        if (!string.IsNullOrEmpty(toOriginatingUri))
                        {
                            mr.UpdateVariableData("<<PhoneNumber>>", toOriginatingUri, false);
                        }
                    }

                    // Ticket numbers should be unique so ensure this conversation's values are updated
                    // Make an exception for Queue Interflows and Port Interflows
                    if (mr.GetVariableData<InQueueEventCause>(SystemVariableConstants.DeliverToQueueCauseVariableName) != InQueueEventCause.NewItem)
                    {
                        // Ticket numbers should be unique so ensure this conversation's values are updated
                        mr.UpdateVariableData("<<CallID>>", call.CallId, false);
                        // CallID, TicketId and GlobalCallId all take the same value, the
                        // identifier of the current call.
                        mr.UpdateVariableData("<<TicketId>>", call.CallId, false);
                        mr.UpdateVariableData("<<GlobalCallId>>", call.CallId, false);

                    }
                    else
                    {
                        // If this is an Interflow leave the variables untouched
                        Log(Level.Info, devCall, "Not updating the media recor with callID [{0}] because this is an interflow", call.CallId);
                    }

                    // This is written in both branches, so the record always names the endpoint
                    // this leg reached.
                    mr.UpdateVariableData("<<EndpointSipAddress>>", call.ToUri, false);
                }
                else
                {
                    // A new record starts with every configured call variable, in its default
                    // form, before call-specific values are added.
                    mr = new MediaRecord(mRealtimeProvider, null, mEntityCache.GetDevices<CallVariable>().Select(item => item.ToLittleCallVariable()))
                    {
                        SendScreenpopData = sendScreenpopData
                    };

                    // When no call is given, only the media server and site values are filled in.
                    if (call != null)
                        UpdateQueueOrPortMediaVariable(mr, mediaServer, call.ToUri);

                    // The language comes from the media server's configuration and is stored as
                    // its integer value.
                    var language = mediaServer.GetLanguage(mConfigProvider);

                    mr.UpdateVariableData("<<SiteId>>", mediaServer.SiteRefId);
                    mr.UpdateVariableData("<<MediaId>>", mediaServer.ID);
                    mr.UpdateVariableData("<<NodeId>>", mediaServer.NodeID);
                    mr.UpdateVariableData("<<MediaIPAddress>>", mediaServer.IPAddress);
                    mr.UpdateVariableData("<<Language>>", (int)language);
                    // The receive time uses the local clock and the default string format of the
                    // current culture.
                    mr.UpdateVariableData("<<CallReceivedTime>>", System.DateTime.Now.ToString());
                    mr.UpdateVariableData("<<SiteId>>", mediaServer.SiteRefId);
                    // This runs after the server values are set, so caller data is layered on top
                    // of them.
                    UpdateCallerInfoInsideMediaRecord(mediaServer, mr, call);
                    var type = mediaServer.GetType();
                    // The exact runtime type is compared, so a subclass of either server type gets
                    // no PlatformType.
                    if (type == typeof(ICP3300MediaServer))
                    {
                        mr.UpdateVariableData(SystemVariableConstants.PlatformType, PlatformType.Elderix);
                    }
                    else if (type == typeof(SIPMediaServer))
                    {
                        mr.UpdateVariableData(SystemVariableConstants.PlatformType, PlatformType.SIP);
                    }
                }
            }
            catch (Exception ex)
            {
                // The failure is logged and not rethrown; the caller receives null.
                Logger.Log(this, ex);
                mr = null;
            }

            return mr;
        }

        /// <summary>
        /// Updates all the caller specific information in the media record.
        /// </summary>
        /// <param name="mediaServer"></param>
        /// <param name="mediaRecord"></param>
        /// <param name="call"></param>
        protected void UpdateCallerInfoInsideMediaRecord(MediaServerBase mediaServer, IMediaRecord mediaRecord, IAudioVideoCallSession call)
        {
            // A null call leaves the record as it is.
            if (call == null)
                return;

            var ani = call.FromUri;

            UpdateQueueOrPortMediaVariable(mediaRecord, mediaServer, call.ToUri);
            // ANI and PhoneNumber both take the caller's number; later writes can override
            // PhoneNumber.
            mediaRecord.UpdateVariableData("<<ANI>>", ani, false);
            mediaRecord.UpdateVariableData("<<PhoneNumber>>", ani, false);
            // DNIS is taken from the originating called number, not ToUri; ToUri is stored as
            // EndpointSipAddress.
            mediaRecord.UpdateVariableData("<<DNIS>>", call.ToOriginatingUri, false);
            mediaRecord.UpdateVariableData("<<CallID>>", call.CallId, false);
            mediaRecord.UpdateVariableData("<<TicketId>>", call.CallId, false);
            mediaRecord.UpdateVariableData("<<GlobalCallId>>", call.CallId, false);
            mediaRecord.UpdateVariableData("<<EndpointSipAddress>>", call.ToUri, false);
            mediaRecord.UpdateVariableData("<<TokenId>>", GetRedirectToken(call), false);
            
            var name = call.FromName;
            // CallerName and Name both take the caller's display name here.
            mediaRecord.UpdateVariableData("<<CallerName>>", name, false);
            mediaRecord.UpdateVariableData("<<Name>>", name, false);
            // A non-empty callback reference marks the record as a callback, so every variable
            // whose name starts with "<<callback" is rewritten with the flag set to true.
            if (mediaRecord.GetVariableData<Guid>(VoiceVariableConstants.CallbackReferenceId) != Guid.Empty)
            {
                // ToList takes a snapshot first, because UpdateVariableData writes to the same
                // Variables collection being looped over.
                mediaRecord.Variables.ToList().ForEach(mr =>
                {
                    // The prefix test ignores case, so names such as "<<CallbackNumber>>" match.
                    if (mr.Value.Name.ToLower().StartsWith("<<callback"))
                    {
                        mediaRecord.UpdateVariableData(mr.Value.Name, mr.Value.GetCastedData(), true);
                    }
                });
            }
        }

        /// <summary>
        /// Starts the workflow
        /// </summary>
        /// <param name="workflow">The base object of the workflow</param>
        /// <param name="mediaRecord">The media record of the call</param>
        /// <param name="wfApplicationId">The workflow application id</param>
        protected void Startworkflow(ExecutingWorkflow workflow, IMediaRecord mediaRecord, ref Guid wfApplicationId)
        {
            try
            {
                // The output id is set to empty first, so it stays empty when the workflow cannot
                // be created or an exception is caught.
                wfApplicationId = Guid.Empty;
                WorkflowApplication wfApp;
                // This provider is handed to the workflow state callback as its first custom
                // argument.
                var args = new List<object> { this };  // custom parameters in RunWorkflow callback
                var task = mWorkflowProvider.RunWorkflow(mediaRecord, workflow, out wfApp, WorkflowStateChangedCallBack, args.ToArray());
                
                if (wfApp != null)
                {
                    wfApplicationId = wfApp.Id;
                }

                var workflowType = mediaRecord.GetVariableData<WorkflowType>(SystemVariableConstants.WorkflowType);
                // Only outbound workflow types submit a callback report when they finish and are
                // tracked in the outbound workflow map.
                if (WorkflowTypeHelper.IsOutboundType(workflowType))
                {
                    // The report is sent after the workflow task completes, whether it succeeded
                    // or failed.
                    task.ContinueWith((wf)=>
                    {
                        mReportingProvider.UpdateAndSubmitCallbackRecord(mediaRecord);
                    });

                    var mediaServerId = mediaRecord.GetVariableData<string>(SystemVariableConstants.MediaId);
                    MediaServerBase mediaServer = FetchMediaServer(mediaServerId);
                    // Without the workflow application or its media server the map entry is
                    // skipped and a warning is logged; the workflow keeps running.
                    if (wfApp != null && mediaServer != null)
                    {
                        // TryAdd does not overwrite, so if the id is already mapped the first
                        // media server stays.
                        mOutboundWorkflowMap.TryAdd(wfApp.Id, mediaServer.ID);
                    }
                    else
                    {
                        Logger.Log(this, Level.Warn, "Unable to register workflow in Outbound Workflows list. Name [{0}] Type[{1}]. MediaServer [{2}] ", workflow.Name, workflowType, mediaServer != null ? mediaServer.Name : "null");
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
            }

        }

        /// <summary>
        /// Update the outbound dialer workflow.
        /// </summary>
        /// <param name="ms">Media server.</param>
        protected void UpdateOutboundDialerWf(MediaServerBase ms)
        {
            try
            {
                // Add if new
                if (!mOutbountDialers.ContainsKey(ms.ID) && ms.OutboundRoutingWorkflowRefID != Guid.Empty)
                {
                    AddOutboundDialer(ms);
                }
                // Remove if it's no longer assigned
                else if (ms.OutboundRoutingWorkflowRefID == Guid.Empty)
                {
                    RemoveOutboundDialer(ms);
                }
                // Replace old one with new one if workflow ID is different
                else if (mOutbountDialers.ContainsKey(ms.ID)// mediaServer object has been updated
                    && mOutbountDialers[ms.ID].Workflow.ID != ms.OutboundRoutingWorkflowRefID)
                {
                    RemoveOutboundDialer(ms);
                    AddOutboundDialer(ms);
                }
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
            }
        }

        /// <summary>
        /// Evaluates the fields of an outbound workflow/callback if it should start the workflow or queue the callback item to tracker table.
        /// Evaluation involves searching throug Media:Variables which were passed from the outbound contact requeust coming from the source.
        /// </summary>
        /// <param name="ms">Media server.</param>
        protected void EvaluateOutboundWfToStart(MediaServerBase ms)
        {
            try
            {
                // Servers with no registered dialer are skipped without any logging.
                if (mOutbountDialers.ContainsKey(ms.ID))
                {
                    OutboundDialer dialerInfo = GetDialerForMediaServer(ms);

                    if (dialerInfo != null)
                    {
                        // The final false is passed to the overload that takes a dialer.
                        EvaluateOutboundWfToStart(ms, dialerInfo, false);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }

        }

        #endregion




        #region CallBacks

        /// <summary>
        /// Callback handler for OnCollectedDigits event.
        /// </summary>
        /// <param name="callID">The callid.</param>
        /// <param name="digit">One digit received from client side.</param>
        protected void OnCollectedDigitReceivedCallBack(string callID, eDigit digit)
        {
            try
            {
                // If the call session lookup returns null, the next lines throw and the exception
                // is logged, so the digit is lost.
                var call = GetCallSession(callID);
                
                Log(Level.Info, call, "{0} - DTMF digit received for CallId: [{1}]", this, callID);
                
                // Any keypad digit stops speech detection, so a caller who presses a key is no
                // longer also listened to.
                call.VoiceConversationSession.StopSpeechDetection().LogExceptions();
                if (OnCollectedDataReceived != null)
                {
                    // The digit is passed to subscribers as a single-character string.
                    OnCollectedDataReceived(this, new CollectedDataArg(callID, TelephonyHelper.ConvertDigitToChar(digit).ToString()));
                }
                else
                {
                    Log(Level.Info, call, "Ignoring DTMF since OnCollectedDataReceived is not wired");
                }

            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }
        }

        /// <summary>
        /// Fires the collected data received.
        /// </summary>
        /// <param name="args">The args.</param>
        protected virtual void FireCollectedDataReceived(CollectedDataArg args)
        {
            // With no subscribers the input is logged at debug level and dropped.
            if (OnCollectedDataReceived != null)
            {
                OnCollectedDataReceived(this, args);
            }
            else
            {
                Logger.Log(this, Level.Debug, "OnCollectedDataReceived event has no subscribers. Ignoring speech data.");
            }
        }

        /// <summary>
        /// Callback handler for when speech results are detected
        /// </summary>
        /// <param name="callID">The CallID.</param>
        /// <param name="WorkflowId">The WorkflowId</param>
        /// <param name="speech">The detected speech.</param>
        protected virtual void OnSpeechDetectedCallBack(string callID, Guid WorkflowId, IEnumerable<SpeechResult> speech)
        {
            try
            {
                var call = GetCallSession(callID);
                // Only the result with the highest confidence is passed on; an empty result set
                // raises no event.
                var highestResultSpeech = speech.OrderByDescending(s => s.Confidence).FirstOrDefault();
                if (highestResultSpeech != null)
                {
                    FireCollectedDataReceived(new CollectedDataArg(callID, highestResultSpeech.ToString()));
                }
                else
                {
                    Log(Level.Warn, call, "Empty speech detected. Ignoring raising OnCollectedDataReceived event");
                }
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
            }
        }

        /// <summary>
        /// Callback handler for the OnStartInputTimer event
        /// </summary>
        /// <param name="mediaRecord"></param>
        protected void OnStartInputTimerHandler(IMediaRecord mediaRecord)
        {
            // The session is looked up before the try block, so a failed lookup escapes this
            // handler and is not logged here.
            var call = GetCallSession(mediaRecord.GetVariableData<string>(SystemVariableConstants.CallID));
            try
            {
                var workflowId = mediaRecord.GetVariableData<Guid>(SystemVariableConstants.WorkflowId);
                // The timers are tied to the workflow id stored on the record, not to the call id.
                FireStartInputTimersEvent(new InputTimerEventArgs(workflowId, InputTimersActions.Start));
            }
            catch (Exception ex)
            {
                Log(Level.Error, call, "Failed to raise OnStartInputTimer event. See exception for details: ---> {0}", ex);
            }
        }

        /// <summary>
        /// Fires the start input timers event.
        /// </summary>
        /// <param name="args">The arguments.</param>
        protected void FireStartInputTimersEvent(InputTimerEventArgs args)
        {
            if (OnStartInputTimer != null)
            {
                OnStartInputTimer(this, args);
            }
            else
            {
                Logger.Log(this, Level.Debug, "OnStartInputTimer event has no subscribers. Ignoring request.");
            }
        }

        #endregion




        #region Prompt Helper Methods

        /// <summary>
        /// Gets the prompt paths to play.
        /// Helper function only at this point.
        /// </summary>
        /// <param name="mediaRecord">The media record.</param>
        /// <param name="promptId">The prompt identifier.</param>
        /// <param name="language">The language.</param>
        /// <param name="appendBeep">if set to <c>true</c> [append beep].</param>
        /// <returns></returns>
        protected IList<IPromptMemberRecording> GetPromptsToPlay(IMediaRecord mediaRecord, Guid promptId, Languages language, bool appendBeep)
        {
            IList<IPromptMemberRecording> prompt = null;
            var devCall = GetCallSession(mediaRecord.GetVariableData<string>(SystemVariableConstants.CallID));
            try
            {
                // An empty prompt id returns null rather than an empty list, so callers must
                // handle both.
                if (promptId != Guid.Empty)
                {
                    // The language is resolved by GetCustomerLanguageForCallBack, so the language
                    // that is played can differ from the one requested.
                    prompt = mPromptPlayerFactory.PromptHelper(mediaRecord, global::Elderix.Routing.Workflow.Common.Helper.GetCustomerLanguageForCallBack(mediaRecord, promptId, language), mTextToSpeechProvider, mRealtimeProvider, mConfigProvider).LoadMembersToPlay(mPromptPlayerFactory, mAlarmProvider, mediaRecord, promptId, appendBeep);

                    // An empty list replaces null here, so a configured prompt with no members
                    // plays nothing instead of failing.
                    if (prompt == null)
                    {
                        Log(Level.Error, devCall, "No prompt members were found for Prompt ID [{0}] Language [{1}]", promptId, language);
                        prompt = new List<IPromptMemberRecording>();
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception leaves the result null.
                Logger.Log(this, e);
            }

            return prompt;
        }

        #endregion


        #region Register Event Handlers

        /// <summary>
        /// Registers a callbacks for the call events and handler calls to them
        /// </summary>
        /// <param name="call"></param>
        /// <param name="mediaRecord"></param>
        protected void RegisterCallEvents(IAudioVideoCallSession call, IMediaRecord mediaRecord)
        {
            // Old subscriptions are disposed first, so calling this again for the same call never
            // sends the same event twice.
            call.UnRegisterDisposable();

            var callStateDisposable = call.ObserveCallState().Subscribe(CallStateChanged);
            call.RegisterDisposable(callStateDisposable);

            // Speech results are wired only when a media record exists; call state and keypad
            // tones are always wired.
            if (mediaRecord != null)
            {
                // The active workflow id is read when each speech result arrives, so a change of
                // workflow after registration is picked up.
                var speechDetectedSubscription = call.ObserveSpeechDetected().Subscribe(speech => 
                    OnSpeechDetectedCallBack(call.CallId, WorkflowId: global::Elderix.Routing.Workflow.Common.Helper.GetActiveWorkflowId(mediaRecord), speech));
                call.RegisterDisposable(speechDetectedSubscription);
            }

            var dtmfTonesSubscription = call.ObserveDtmfTones().Subscribe(digit => OnCollectedDigitReceivedCallBack(call.CallId, digit));
            call.RegisterDisposable(dtmfTonesSubscription);
        }

        /// <summary>
        /// Registers callbacks for the call events and handle calls to them
        /// </summary>
        /// <param name="call"></param>
        protected void RegisterCallEvents(IAcdConversation call)
        {

            if (call.VoiceConversationSession != null)
            {
                RegisterCallEvents(call.VoiceConversationSession, call.MediaRecord);
            }
        }


        #endregion


        #region Workflow Methods

        /// <summary>
        /// Gets endpoint based on his LineUri and MediaServer
        /// </summary>
        /// <param name="mediaServer">The media server instance</param>
        /// <param name="destination">The destination</param>
        /// <param name="destinationIPAddress"></param>
        /// <param name="siteRefId">The site</param>
        /// <returns>An endpoint instance</returns>
        protected Endpoint GetEndpoint(MediaServerBase mediaServer, string destination, string destinationIPAddress = null, Guid siteRefId = default(Guid))
        {
            // This value is computed but never used; endpoint lookup below depends only on media
            // server and destination.
            var sameSiteAsMediaServer = string.IsNullOrEmpty(destinationIPAddress) 
                || IsIpLocalhost(destinationIPAddress)
                || mediaServer.IPAddress.Split(',').Contains(destinationIPAddress)
                || mediaServer.SiteRefId == siteRefId;

            // Returns the first cached endpoint on this media server whose line URI matches once
            // special characters are removed, or the default value when none match.
            return mEntityCache.GetDevice<Endpoint>(endpoint => mediaServer.ID == endpoint.NodeRefID && IsDestinationMatch(endpoint.LineUri, destination));
        }

        /// <summary>
        /// Gets whether the destination is an actual endpoint
        /// </summary>
        /// <param name="mediaServer">The media server instance</param>
        /// <param name="destination">The destination of location</param>
        /// <param name="destinationIPAddress">Media IP Address</param>
        /// <param name="siteRefId">Site Reference Id</param>
        /// <returns>True if a valid endpoint</returns>
        protected bool IsValidEndpoint(MediaServerBase mediaServer, string destination, string destinationIPAddress = null, Guid siteRefId = default(Guid))
        {
            // The endpoint must be on the same site as the media server: the IP is empty or local,
            // or it is one of the server's comma-separated addresses, or the site ids match.
            return (string.IsNullOrEmpty(destinationIPAddress)
                || IsIpLocalhost(destinationIPAddress)
                || mediaServer.IPAddress.Split(',').Contains(destinationIPAddress) 
                || mediaServer.SiteRefId == siteRefId) && mEntityCache.Any<Endpoint>(endpoint => mediaServer.ID == endpoint.NodeRefID && IsDestinationMatch(endpoint.LineUri, destination));
        }

        /// <summary>
        /// Gets whether the destination is an actual endpoint
        /// </summary>
        /// <param name="mediaServerIp">Media IP Address</param>
        /// <param name="destination">The destination of location</param>
        /// <returns>True if a valid endpoint</returns>
        protected bool IsValidEndpoint(string mediaServerIp, string destination)
        {
            // The server is found by exact comparison with its whole IPAddress value, so a server
            // configured with several comma-separated addresses will not match a single address.
            var mediaServer = mConfigProvider.MediaServers.Query<MediaServerBase>(ms => ms.FirstOrDefault(m => (m.IPAddress == mediaServerIp)));

            // No IP or site is passed here, so the site check always passes and only the endpoint
            // match counts.
            return mediaServer != null && IsValidEndpoint(mediaServer, destination);
        }

        /// <summary>
        /// Gets whether the destination is the same as the line URI...or at least close enough
        /// </summary>
        /// <param name="lineUri">The line URI</param>
        /// <param name="destination">The destination of location</param>
        /// <returns>True if valid destination match</returns>
        protected bool IsDestinationMatch(string lineUri, string destination)
        {
            // A null destination never matches; a null lineUri is not checked here.
            if (destination == null)
            {
                return false;
            }

            // Special characters are removed from both values before an exact, case-sensitive
            // comparison.
            return string.Equals(lineUri.RemoveSpecialCharacters(), destination.RemoveSpecialCharacters());
        }

        /// <summary>
        /// determine if given IP Address is same as that assigned to this machine
        /// </summary>
        /// <param name="ipAddress">ip address</param>
        /// <returns></returns>
        protected bool IsIpLocalhost(string ipAddress)
        {
            // Returns false when no local address list has been loaded.
            return mAddressList != null && mAddressList.Any(t => ipAddress == t.ToString());
        }

        #endregion

        /// <summary>
        /// Get session details
        /// </summary>
        /// <param name="callId">The Call ID</param>
        /// <returns></returns>
        protected virtual ConversationEvent GetSessionDetails(string callId)
        {
            return new ConversationEvent();
        }

        public void Consume(IConsumeContext<CloseConversationRequest> context)
        {
            // Requests for any media type other than "voice" are ignored and get no reply.
            if (context.Message.MediaType != "voice")
            {
                return;
            }

            IAcdConversation conv = null;

            // A conversation id closes that one conversation; an empty id closes every
            // conversation the manager holds.
            if (!string.IsNullOrEmpty(context.Message.ConversationId))
            {
                var iconv = new WorkItemCompleteRequest(context.Message.ConversationId, WorkItemCompletedReason.ConversationEnded,
                                                        NodeTypes.ROUTER, DateTimeOffset.Now);

                conv = mConversationMgr.GetConversation(context.Message.ConversationId);

                if (conv != null)
                {
                    // The agent assigned now is preferred, then the originating agent; with
                    // neither, the completion step is skipped.
                    if (conv.AgentId != Guid.Empty)
                    {
                        iconv.AgentID = conv.AgentId;
                    }
                    else if (conv.OriginatingAgentId != Guid.Empty)
                    {
                        iconv.AgentID = conv.OriginatingAgentId;
                    }

                    if (iconv.AgentID != Guid.Empty)
                    {
                        Log(Level.Info, conv, "Invoking CompleteConversation for id=[{0}].", context.Message.ConversationId);
                        // The completion runs without being awaited and its exceptions are only
                        // logged.
                        CompleteConversation(iconv).LogExceptions();
                    }

                    // The manager is checked again after completion, and the conversation is
                    // removed only if it is still present.
                    if (mConversationMgr.GetConversation(context.Message.ConversationId) != null)
                    {
                        Log(Level.Info, conv, "Invoking RemoveConversation for id=[{0}].", context.Message.ConversationId);
                        mConversationRouter.RemoveConversation(context.Message.ConversationId, OutQueueEventCause.NewConversationMade);
                    }
                }
            }
            else
            {
                // Each conversation is looked up again by key, since the manager's contents can
                // change while this loop runs.
                foreach (string currentConversationId in mConversationMgr.GetAllConversations.Keys)
                {
                    var iconv = new WorkItemCompleteRequest(currentConversationId, WorkItemCompletedReason.ConversationEnded,
                                                            NodeTypes.ROUTER, DateTimeOffset.Now);

                    conv = mConversationMgr.GetConversation(currentConversationId);

                    if (conv != null)
                    {
                        if (conv.AgentId != Guid.Empty)
                        {
                            iconv.AgentID = conv.AgentId;
                        }
                        else if (conv.OriginatingAgentId != Guid.Empty)
                        {
                            iconv.AgentID = conv.OriginatingAgentId;
                        }

                        if (iconv.AgentID != Guid.Empty)
                        {
                            Log(Level.Info, conv, "Invoking CompleteConversation for id=[{0}].", currentConversationId);
                            CompleteConversation(iconv).LogExceptions();
                        }

                        if (mConversationMgr.GetConversation(currentConversationId) != null)
                        {
                            Log(Level.Info, conv, "Invoking RemoveConversation for id=[{0}].", currentConversationId);
                            mConversationRouter.RemoveConversation(currentConversationId, OutQueueEventCause.NewConversationMade);
                        }
                    }

                }
            }

            // The reply reports success once the log call returns, whatever happened to each
            // conversation above.
            var response = new CloseConversationResponse(context.Message.CorrelationId);
            try
            {
                Log(Level.Info, conv, "Received audit command from router diagnostic tool to close voice conversation [{0}].", context.Message.ConversationId);
                response.Success = true;
            }
            catch (Exception ex)
            {
                response.Exception = ex;
            }
            finally
            {
                // The reply is sent in finally, so the diagnostics tool always gets an answer for
                // a voice request.
                context.Respond(response);
            }
        }
    }
}
