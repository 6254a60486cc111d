/*
 * Runs the Lync (UCMA) voice media provider: it finds front-end media servers in configuration,
 * starts agent-greeting and outbound-dialer workflows on new outbound audio/video call sessions,
 * and carries out call-control actions on existing calls. Both workflow starters follow one path:
 * take the first media endpoint of the UCMA platform, create a session to the endpoint's own URI
 * with a fresh GUID call id, get a media record, register a conversation and its call-state and
 * DTMF observers, then call Startworkflow. Most call actions first resolve the call session from
 * the media record through CheckAndGetCallSession, then delegate to that session or to the base
 * provider. Start needs InitializeProvider to produce mUcmaPlatform; otherwise it stops the
 * provider instead of starting the base.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.OCS;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;
using Elderix.Routing.Common;
using Elderix.Routing.Acd;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Routing.Microsoft.MediaProviders;
using Elderix.Routing.Common.MediaProviders;
using System.Linq;
using Elderix.Routing.Workflow.Common.Media;
using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using Elderix.Routing.Common.Providers;
using jaltaRen.Server.Messaging;
using MassTransit;
using Elderix.Routing.Common.Logging;
using System.Reactive.Linq;
using jaltaRen.Configuration.BusinessObjects.Alarms;
using Elderix.Routing.Workflow.Common.Telephony;
using Elderix.Routing.Acd.DeviceMgr;


namespace Elderix.Routing.Microsoft.MediaProviders
{
    public partial class LyncMediaProvider : VoiceMediaProvider, IVoiceActions, IInteractiveActions, IRoutingActions, Consumes<AcdLoginRequest>.All
    {
        /// <summary>
        /// Returns the first FrontEndMediaServer whose endpoint members include an endpoint with
        /// exactly this SIP string, or null when none matches or the query throws; exceptions are
        /// logged, not rethrown.
        /// </summary>
        private MediaServerBase FetchMediaServerBySip(string sip)
        {
            MediaServerBase mediaServer = null;

            try
            {
                // OfType drops other server kinds before matching, and the SIP comparison is plain
                // string equality, so case and any prefix must match exactly.
                mediaServer = mConfigProvider.LyncMediaServers.Query(md=> md.OfType<FrontEndMediaServer>().FirstOrDefault(m=>m.EndpointHelper.Members.Any<Endpoint>(u=> u.Sip == sip)));
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }

            return mediaServer;
        }

        protected NodeTypes GetNodeType()
        {
            return NodeTypes.LyncNode;
        }

        /// <summary>
        /// Only the language decides the result; the media server id plays no part.
        /// </summary>
        public override string GetSpeechVoiceName(Guid mediaServerId, Languages language)
        {
            // In Lync Speech Synthesizer VoiceName need language code like fr-CA
            return Utility.getLanguageCodeForID(language);
        }

        /// <summary>
        /// Builds an outbound session with no real far end so a workflow can play prompts to an
        /// agent. It seeds the media record with language, agent, employee, queue and recording
        /// variables, then starts the workflow. A missing platform, endpoint list or endpoint only
        /// logs and returns without a workflow, and any exception is logged and swallowed.
        /// </summary>
        protected override void StartPreAnnounceConfigurationWorkflow(MediaServerBase mediaServer, Agent agent, ExecutingWorkflow executingWorkflow, AgentGreetingConfiguration request)
        {
            IMediaRecord record = null;

            try
            {
                if (mUcmaPlatform != null)
                {
                    // FirstOrDefault on an empty endpoint dictionary yields a default pair whose
                    // Value is null, so the null check below also covers an empty dictionary.
                    var mediaEndpoints = mUcmaPlatform.MediaEndpoints.FirstOrDefault().Value;

                    if (mediaEndpoints != null)
                    {
                        var mediaEndpoint = mediaEndpoints.FirstOrDefault();

                        if (mediaEndpoint != null)
                        {
                            // Create the Call and Media Conversation which will be used to play the prompts to the agent.
                            var callSession = mediaEndpoint.CreateOutboundAudioVideoCallSession("OutboundDialer", mediaEndpoint.Uri, false);
                            // A fresh GUID per session gives the conversation its own key, so the
                            // GetConversation lookup below is keyed by this id.
                            callSession.CallId = Guid.NewGuid().ToString();
                            record = GetOrCreateMediaRecord(mediaServer, callSession);

                            // The language comes from the employee named in the request, while the
                            // agent id and DN come from the agent argument.
                            var employee = mConfigProvider.GetEmployeeById(request.EmployeeID); 

                            record.UpdateVariableData("<<Language>>", employee.Language);

                            //Keeping agent id as recorded with platform not actual agent id
                            record.UpdateVariableData("<<AgentId>>", agent.ID);

                            // Employee id, agent DN, queue id and greeting file name are stored on
                            // the record that is handed to Startworkflow.
                            record.UpdateVariableData("<<EmployeeId>>", request.EmployeeID);

                            record.UpdateVariableData("<<AgentDN>>", agent.Dialable);

                            record.UpdateVariableData("<<QueueId>>", request.QueueID);

                            record.UpdateVariableData("<<AgentGreetingRecording>>", request.RecordingFileName);

                            //Create and start the call processing workflow if it does not exist

                            if (mConversationMgr.GetConversation(callSession.CallId) == null)
                            {
                                // Registering the conversation under the session's CallId lets
                                // later lookups by call id find this record and provider.
                                mConversationMgr.CreateConversation(callSession, this, record, true);

                                // Call-state changes go to CallStateChanged; the subscription is
                                // handed to the session through RegisterDisposable.
                                IDisposable disposable = callSession.ObserveCallState().Subscribe(CallStateChanged);
                                callSession.RegisterDisposable(disposable);

                                // Each DTMF digit is forwarded with this session's CallId so the
                                // handler can match it to the conversation.
                                var disposable1 = callSession.ObserveDtmfTones().Subscribe(
                                    digit => { OnCollectedDigitReceivedCallBack(callSession.CallId, digit); });

                                callSession.RegisterDisposable(disposable1);

                            }

                            // call the base class
                            var workflowApplicationId = Guid.Empty;
                            // workflowApplicationId starts as Guid.Empty and is passed by
                            // reference; its value after the call is not read here.
                            Startworkflow(executingWorkflow, record, ref workflowApplicationId);
                        }
                        else
                        {
                            Logger.Log(this, Level.Error, "{0} StartPreAnnounceConfigurationWorkflow failed. Null endpoint for MediaServer=[{1}]",  cOutboundDialerLogPrefix,  mediaServer.Name);
                        }
                    }
                    else
                    {
                        Logger.Log(this, Level.Error, "{0} StartPreAnnounceConfigurationWorkflow failed. System may not be fully initialized - null mediaEndpointList for MediaServer=[{1}]",  cOutboundDialerLogPrefix,  mediaServer.Name);
                    }
                }
                else
                {
                    Logger.Log(this, Level.Warning, "{0} StartPreAnnounceConfigurationWorkflow failed. Cannot find UcmaPlatform for MediaServer=[{1}]",  cOutboundDialerLogPrefix, mediaServer.Name);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }
        }

        /// <summary>
        /// Only LyncNode agents are supported by this provider.
        /// </summary>
        protected override bool IsSupportedAgentMediaType(NodeTypes mediaType)
        {
            return mediaType == NodeTypes.LyncNode;
        }
        /// <summary>
        /// Starts the outbound dialer workflow on a new outbound session. It first requires a
        /// non-null workflow and a XAML path that CommonHelper.IsValidXamlPath accepts, then
        /// follows the same session, record and conversation steps as the greeting workflow. Here
        /// the DTMF subscription is made whether or not the conversation was newly created.
        /// </summary>
        protected override void StartOutboundWorkflow(MediaServerBase mediaServer, Callflow workflow)
        {
            try 
            {
                if (workflow != null)
                {

                    var executingWorkflow = new ExecutingWorkflow(workflow);
                    // The check receives a context string such as "ServerA-OutboundDialer" and the
                    // alarm provider; on failure the warning names the server's
                    // OutboundRoutingWorkflowRefID.
                    if (CommonHelper.IsValidXamlPath(executingWorkflow.FilePath, mediaServer.Name + "-" + "OutboundDialer", mAlarmProvider))
                    {
                        if (mUcmaPlatform != null)
                        {
                            // First() throws on an empty endpoint list, and an empty dictionary
                            // gives a null Value; either exception is caught and logged below, so
                            // no workflow starts.
                            var mediaEndpoint = mUcmaPlatform.MediaEndpoints.FirstOrDefault().Value.First();

                            var callSession = mediaEndpoint.CreateOutboundAudioVideoCallSession("OutboundDialer", mediaEndpoint.Uri, false);
                            callSession.CallId = Guid.NewGuid().ToString();
                            var record = GetOrCreateMediaRecord(mediaServer, callSession);

                            // Without a media record the session is not registered and no workflow
                            // starts; only a warning is logged.
                            if (record != null)
                            {
                                if (mConversationMgr.GetConversation(callSession.CallId) == null)
                                {
                                    mConversationMgr.CreateConversation(callSession, this, record, true);

                                    IDisposable disposable = callSession.ObserveCallState().Subscribe(CallStateChanged);
                                    callSession.RegisterDisposable(disposable);
                                }

                                var disposable1 = callSession.ObserveDtmfTones().Subscribe(
                                    digit => { OnCollectedDigitReceivedCallBack(callSession.CallId, digit); });

                                callSession.RegisterDisposable(disposable1);

                                var workflowApplicationId = Guid.Empty;
                                Startworkflow(executingWorkflow, record, ref workflowApplicationId);
                            }
                            else
                            {
                                Logger.Log(this, Level.Warning, "{0} Failed to Run Outbound Dialer - MediaRecord is NULL - MediaServer: [{1}]", cOutboundDialerLogPrefix, mediaServer.Name);
                            }
                        }
                        else 
                        {
                            Logger.Log(this, Level.Warning, "{0} Failed to Run Outbound Dialer - Cannot find UcmaPlatform for - MediaServer: [{1}]", cOutboundDialerLogPrefix, mediaServer.Name);
                        }
                    }
                    else
                    {
                        Logger.Log(this, Level.Warning, "{0} Failed to Run Outbound Dialer - FilePath is Null or Empty - WorkflowRefId: [{1}].", cOutboundDialerLogPrefix, mediaServer.OutboundRoutingWorkflowRefID);
                    }
                }
                else 
                {
                    Logger.Log(this, Level.Warning, "{0} Failed to Run Outbound Dialer - Workflow is NULL - MediaServer: [{1}]", cOutboundDialerLogPrefix, mediaServer.Name);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }
        }

        /// <summary>
        /// The media string may hold either the server's name or the text of its ID; the first
        /// front-end server matching either wins.
        /// </summary>
        protected override MediaServerBase FetchMediaServer(string media)
        {
            return mConfigProvider.LyncMediaServers.Query(md => md.OfType<FrontEndMediaServer>().FirstOrDefault(m=>m.Name.ToString() == media || m.ID.ToString() == media));
        }


        /// <summary>
        /// Returns whether MS Lync voice media is licensed
        /// </summary>
        /// <returns></returns>
		public override bool IsLicensed()
        {
            return mConfigProvider.IsLicensedForLyncCC;
        }

        /// <summary>
        /// InitializeProvider must set mUcmaPlatform; if it stays null the provider logs an error,
        /// runs Stop and returns before base.Start, so the base provider never starts.
        /// </summary>
        public override async Task Start()
        {
            await InitializeProvider();

            if (mUcmaPlatform == null)
            {
                Logger.Log(this, Level.Error, "LyncMediaProvider ({0}) failed to start. Shutting down media provider.", this);

                // Stop still runs its finally block here, resetting enterprise reporting and the
                // UCMA concurrent-calls alarm.
                Stop();

                return;
            }

            base.Start();

            Logger.Log(this, Level.Information, "LyncMediaProvider ({0}) start complete.", this);
        }

        /// <summary>
        /// Stops the base provider, clears mRun, shuts down the UCMA platform and stops the music
        /// engines, in that order. Any exception is logged, and the finally block resets reporting
        /// and the alarm either way.
        /// </summary>
        public override void Stop()
        {
            try
            {
                base.Stop();

                mRun = false;
                
                Logger.Log(this, Level.Debug, "{0} - Stopping Media Provider...", this);

                // Wait blocks the calling thread until shutdown finishes; a failure surfaces as an
                // AggregateException and is caught below.
                mUcmaPlatform.Shutdown().Wait();

                // LogExceptions is applied to the music-engine stop task, so its failures are
                // logged rather than thrown here.
                this.StopMusicEngines().LogExceptions();
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }
            finally 
            {
                //reset the variables
                ReportDataToEnterprise(true, true);

                // Passing false for UCMA sets the concurrent-calls alarm off while the provider
                // stops.
                CheckAndSetConcurrentCallsAlarm(PlatformType.UCMA, false);                
            }
        }

        /// <summary>
        /// Starts music on hold on the record's voice session; the returned task completes when
        /// StartMusicOnHold completes.
        /// </summary>
        public async Task PlayMusic(IMediaRecord mediaRecord, QueueBase queue)
        {
            var session = CheckAndGetCallSession(mediaRecord);

            await session.VoiceConversationSession.StartMusicOnHold();
        }

        /// <summary>
        /// Reads &lt;&lt;AgentId&gt;&gt; from the record, turns it into the agent's name and
        /// reporting id, and returns the session's monitoring task unchanged, passing null as its
        /// last argument.
        /// </summary>
        public Task SilentMonitor(IMediaRecord mediaRecord, SilentMonitorLevel silentMonitorLevel, string supervisorDn, int timeout)
        {
            var session = CheckAndGetCallSession(mediaRecord);

            var agentID = mediaRecord.GetVariableData<Guid>("<<AgentId>>");
            string agentName = mConfigProvider.GetAgentNameFromId(agentID);
            string reportingID = mConfigProvider.GetAgentReportingFromId(agentID);
            return session.VoiceConversationSession.SilentMonitor(supervisorDn, silentMonitorLevel, agentName, reportingID, timeout, null);
        }

        /// <summary>
        /// Resolves the session, then forwards to the Conference overload that takes the
        /// destination and the three prompt ids.
        /// </summary>
        public async Task Conference(IMediaRecord mediaRecord, string destination, int switchTimeout, Guid preConnectPromptId, Guid connectingToCustomerPromptId, Guid greetingPromptId, string callerName, string callerNumber)
        {
            var session = CheckAndGetCallSession(mediaRecord);

            await Conference(mediaRecord, destination, preConnectPromptId, connectingToCustomerPromptId, greetingPromptId);
        }

        

        /// <summary>
        /// Offering needs a queued session; any other session type throws
        /// MediaProviderFailureException before anything is offered.
        /// </summary>
        public Task OfferToAgent(IMediaRecord mediaRecord, int actionTimeout, string agentId = null)
        {
            var session = CheckAndGetCallSession(mediaRecord);

            var queuedSession = session.VoiceConversationSession as UcmaQueuedAudioVideoCallSession;

            if (queuedSession == null)
                throw new MediaProviderFailureException("Call session is not of type: UcmaQueuedAudioVideoCallSession!");

            // The language is stored on the record as an int and cast back to Languages, so the
            // stored value must be a valid enum number.
            var language = (Languages) mediaRecord.GetVariableData<int>("<<Language>>");

            // The offer always uses TransferTypes.Agent; agentId may be null.
            return queuedSession.OfferToAgent(agentId, TransferTypes.Agent, language, actionTimeout);
        }

        /// <summary>
        /// The hold type is sent as its enum name, together with an empty second argument.
        /// </summary>
        public async Task HoldCall(IMediaRecord mediaRecord, HoldTypes holdType, int timeout)
        {
            var conversation = CheckAndGetCallSession(mediaRecord);

            await conversation.VoiceConversationSession.Hold(holdType.ToString(), string.Empty);
        }

        /// <summary>
        /// Answers an ACD login request only when the agent is associated with this provider's node
        /// type; for other agents it returns without publishing anything.
        /// </summary>
        public void Consume(AcdLoginRequest message)
        {
            if (!mConfigProvider.IsAgentAssociatedToMediaType(message.AgentId, mNodeType))
                return;

            // The response echoes the media server, agent id and correlation id so the requester
            // can match it to its request.
            mServiceBus.Publish(new AcdLoginResponse(AcdLoginResponseCodes.Success, message.MediaServer, message.AgentId, message.CorrelationId));
        }

        /// <summary>
        /// Same as the queue-based overload: starts music on hold on the record's session.
        /// </summary>
        public async Task PlayMusic(IMediaRecord mediaRecord, TimeSpan timeout)
        {
            var session = CheckAndGetCallSession(mediaRecord);

            await session.VoiceConversationSession.StartMusicOnHold();
        }

        public async Task StopMusic(IMediaRecord mediaRecord, TimeSpan timeout)
        {
            //allow the user input by wrapping it into the Task
            var session = CheckAndGetCallSession(mediaRecord);

            // The timeout argument is not used; the session's StopMusicOnHold stops the music.
            session.VoiceConversationSession.StopMusicOnHold();
        }

        /// <summary>
        /// Logs the transfer under the session's logging token, then awaits the base transfer with
        /// every argument unchanged.
        /// </summary>
        public async override Task Transfer(IMediaRecord mediaRecord, TransferTypes transferType,
            string destination, bool campOnBusy, bool isInterflow, int actionTimeout, bool maintainPriority, bool clearExportChannels = false, bool isFromIvr = false, bool retryPollyEnabled = false)
        {

            var session = CheckAndGetCallSession(mediaRecord);

            this.ConversationLog(Level.Information, session.VoiceConversationSession.LoggingToken, "{0} Transfer - call is being transferred - TransferType:[{1}] TargetAddress:[{2}]",
                                            this, transferType, destination);

            await base.Transfer(mediaRecord, transferType, destination, campOnBusy, isInterflow, actionTimeout, maintainPriority, clearExportChannels, isFromIvr, retryPollyEnabled);
        }

        /// <summary>
        /// Wraps the base MakeCall in a TaskCompletionSource. A base failure becomes a translated
        /// exception. When the destination maps to a queue, the task completes only when the first
        /// incoming message arrives on the session; otherwise it completes at once with true.
        /// </summary>
        public override Task MakeCall(IMediaRecord mediaRecord, string destination, bool isExternal, int timeout, string callerName, string callerNumber, bool waitForAnswer, List<string> variablesToExport, bool retryPollyEnabled = false)
        {
            var tcs = new TaskCompletionSource<bool>();

            // The record's <<CallID>> is read before dialing; it is the id under which callback
            // DTMF digits are forwarded later.
            Guid callId = mediaRecord.GetVariableData<Guid>("<<CallID>>");

            // The continuation runs whatever the base task's outcome, so the checks inside decide
            // between the failure and success paths.
            base.MakeCall(mediaRecord, destination, isExternal, timeout, callerName, callerNumber, waitForAnswer, variablesToExport, retryPollyEnabled).ContinueWith(result =>
            {
                if (result.IsFaulted && result.Exception != null)
                {
                    //application provider already handle logging
                    var ex = global::Elderix.PlatformGateway.UcmaExceptionHelper.TranslateException(result.Exception);

                    tcs.SetException(ex);

                    return;
                }

                try
                {
                    Guid mediaId = mediaRecord.GetVariableData<Guid>("<<MediaId>>");

                    Guid siteId = mediaRecord.GetVariableData<Guid>("<<SiteId>>");

                    // The queue lookup uses the record's <<MediaId>>; a null result means the
                    // destination is not a queue.
                    var queue = mConfigProvider.GetQueueByDestination(mediaId, destination);

                    if (queue != null)
                    {
                        //wait until the call is in an answer state and capture the outgoing session's event to set the agent variable
                        var call = CheckAndGetCallSession(mediaRecord);

                        // Each incoming message is treated as a SIP address and looked up within
                        // the record's site; a found agent overwrites <<AgentId>>. TrySetResult
                        // completes the task on the first message and ignores later ones.
                        var messageDisposable = call.VoiceConversationSession.ObserveIncomingMessages().Subscribe(json =>
                        {
                            var agent = mConfigProvider.GetAgentBySipAddress(json, siteId);

                            if (agent != null)
                            {
                                mediaRecord.UpdateVariableData("<<AgentId>>", agent.ID);
                            }

                            tcs.TrySetResult(true);
                        });

                        // The message subscription is handed to the voice session through
                        // RegisterDisposable.
                        call.VoiceConversationSession.RegisterDisposable(messageDisposable);

                        #region Collected Digit

                        //Get Callback reference id from media record 
                        Guid callBackRefId = mediaRecord.GetVariableData<Guid>("<<CallbackReferenceId>>");
                        // An empty callback reference id skips the DTMF hook, so only callback
                        // calls forward digits from the queued conversation.
                        if (callBackRefId != Guid.Empty)
                        {
                            // A match must be a queued session that has the
                            // X-Elderix-CallBackRequestId header and has the reference id as the
                            // value of any of its custom headers.
                            var callBackRequestConversation =
                                mConversationMgr.GetAllConversations.FirstOrDefault(
                                    c =>
                                        (c.Value.VoiceConversationSession is UcmaQueuedAudioVideoCallSession
                                         && c.Value.VoiceConversationSession.CustomHeaders.ContainsKey("X-Elderix-CallBackRequestId"))
                                        && c.Value.VoiceConversationSession.CustomHeaders.ContainsValue(
                                            callBackRefId.ToString()));

                            // FirstOrDefault over the conversation pairs yields a default pair
                            // with a null Value when nothing matches, which takes the warning
                            // path.
                            if (callBackRequestConversation.Value != null)
                            {
                                //Hooks collected digits event
                                var sConf = callBackRequestConversation.Value.VoiceConversationSession as UcmaQueuedAudioVideoCallSession;
                                // Digits pressed on the queued callback conversation are reported
                                // under this call's CallID, not under the queued call's id.
                                var disposable1 = sConf.ObserveDtmfTones().Subscribe(
                                    digit => {OnCollectedDigitReceivedCallBack(callId.ToString(), digit);});

                                sConf.RegisterDisposable(disposable1);
                            }
                            else
                            {
                                Logger.Log(this, Level.Warning, "{0} - Coud not find Queue Conversation with CallbackRefId = [{1}]", this, callBackRefId);
                            }
                        }

                        #endregion
                    }
                    else 
                    {
                        // A non-queue destination completes right after the base call succeeds,
                        // without waiting for any message.
                        tcs.SetResult(true);
                    }
                }
                catch (Exception ex)
                {
                    // Failures during the queue lookup or the subscriptions fault the returned
                    // task instead of escaping the continuation.
                    tcs.SetException(ex);
                }

            });

            // Callers wait on this task, not on the base MakeCall task, so completion follows the
            // rules above.
            return tcs.Task;
        }


        /// <summary>
        /// Main Task which will play the prompt.
        /// This Task will only be retuned after it is completed 
        /// </summary>
        /// <param name="mediaRecord"></param>
        /// <param name="callLeg"></param>
        /// <param name="appendBeep"></param>
        /// <param name="promptId"></param>
        /// <param name="bargeInEnabled"></param>
        /// <returns></returns>
        public async override Task PlayPrompt(IMediaRecord mediaRecord, CallLeg callLeg, bool appendBeep, Guid promptId, bool bargeInEnabled)
        {
            // The session is resolved before the base provider plays the prompt.
            var session = CheckAndGetCallSession(mediaRecord);

            //allow the user input by wrapping it into the Task
            await base.PlayPrompt(mediaRecord, callLeg, appendBeep, promptId, bargeInEnabled);
        }
    }
}
