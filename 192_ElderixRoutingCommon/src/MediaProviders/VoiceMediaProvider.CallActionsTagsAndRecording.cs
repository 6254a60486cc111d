/*
 * Carries out voice-call actions for routing workflows. It handles agent greeting (pre-announce)
 * configuration messages, plays prompts while running speech or digit recognition, works out
 * prompt durations, and answers, hangs up, transfers and places calls. It also records audio and
 * keeps per-call tags. Nearly every call-level method first resolves the call session from the
 * media record, a call id or a session, then drives that session's VoiceConversationSession.
 * Answer and the recording methods may first switch to a linked leg (the IVR leg of an
 * enhanced-transfer consult call, or the dial-out-of-queue leg) so the action lands on the leg
 * that is actually active. Failures end up as alarms, log entries, MediaProviderFailureException
 * or SpeechRecognitionFailureException, depending on the method.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using MassTransit;
using Elderix.PlatformGateway;
using Elderix.PlatformGateway.Speech;
using Elderix.PlatformGateway.Utils;
using Elderix.Routing.Common.Configuration;
using Elderix.Routing.Common.Prompts;
using Elderix.Routing.Common.Providers;
using Elderix.Routing.Common.WorkflowExtensions;
using Elderix.Routing.Workflow.Common;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Common.MRCP;
using Elderix.Routing.Workflow.Common.Prompt;
using Elderix.Routing.Workflow.Common.Speech;
using Elderix.Routing.Workflow.Common.Telephony;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;
using jaltaRen.Monitoring.Client.Alarms;
using jaltaRen.Server.Messaging;
using jaltaRen.Server.Messaging.Diagnostics;


namespace Elderix.Routing.Common.MediaProviders
{
    public abstract partial class VoiceMediaProvider : BaseMediaProvider,
        Consumes<AgentHoldWorkItemResponse>.All,
        Consumes<AgentRemoveHoldResponseWorkItem>.All,
        Consumes<AgentGreetingConfiguration>.All,
        Consumes<CloseConversationRequest>.Context
    {
        /// <summary>
        /// Dispatches on the message's action. Start launches the greeting-recording workflow for
        /// the employee's agent on this node type. Save, AppyToQueue and Delete change PreAnnounce
        /// records through the reporting provider.
        /// </summary>
        public void Consume(AgentGreetingConfiguration message)
        {
            var agentGreetingAction = message.Action;
            switch (agentGreetingAction)
            {
                case AgentGreetingAction.Start:

                    // Takes the first of the employee's agents whose media server type equals this
                    // provider's node type; agents on other node types are ignored.
                    var agent = mEntityCache.GetAgentsForEmployee(message.EmployeeID).FirstOrDefault(a => a.MediaServerType == mNodeType);

                    if (agent == null)
                    {
                        Logger.Log(this, Level.Error, "{0} Consume(AgentGreetingConfiguration) - Unable to find agent for Employee [{1}] MessageId [{2}]", this, message.EmployeeID, message.MessageID);
                        return;
                    }

                    // The line URI is used only to label the path check's alarm key and the error
                    // log below.
                    var endpointUri = mConfigProvider.GetLineUriByAgent(agent.ID);

                    var mediaServer = agent.GetMediaServer() as MediaServerBase;

                    // Returns without logging when the agent has no media server or its media
                    // server is not a MediaServerBase.
                    if (mediaServer == null)
                        return;

                    var agentGreetingWorkflow = mEntityCache.GetDevice<Callflow>(mediaServer.AgentGreetingWorkflowRefID);

                    if (agentGreetingWorkflow == null)
                    {
                        Logger.Log(this, Level.Error, "Failed to start agent greeting recording workflow, workflow is null - MediaServer: [{0}] - Endpoint: [{1}]", mediaServer.Name, endpointUri);
                        return;
                    }

                    var outboundWorkflow = new ExecutingWorkflow(agentGreetingWorkflow);

                    // The key passed with the alarm provider is built from the endpoint URI:
                    // "sip:100" becomes "sip:100-OutboundDialer".
                    if (!CommonHelper.IsValidXamlPath(outboundWorkflow.FilePath, string.Format("{0}-OutboundDialer", endpointUri), mAlarmProvider))
                    {
                        Logger.Log(this, Level.Error, "Failed to start agent greeting recording workflow file path is empty - WorkflowRefId: [{0}] - FilePath: [{1}]", mediaServer.OutboundRoutingWorkflowRefID, outboundWorkflow.FilePath);
                        return;
                    }

                    // Starts the greeting workflow for this agent and media server, passing the
                    // wrapped callflow and the original message along.
                    StartPreAnnounceConfigurationWorkflow(mediaServer, agent, outboundWorkflow, message);
                    break;
                case AgentGreetingAction.Save:
                    // Save always creates a new PreAnnounce named after the recorded file, tied to
                    // the message's employee and queue.
                    var preAnnounce = Entity<PreAnnounce>.New();
                    preAnnounce.Name = message.RecordingFileName;
                    preAnnounce.EmployeeId = message.EmployeeID;
                    preAnnounce.QueueId = message.QueueID;

                    if (message.IsDefault)
                    {
                        // Keeps one default greeting per employee: the first cached default for
                        // that employee, whatever its queue, is cleared and saved before the new
                        // record is flagged. Only that first match is cleared.
                        var existingPreAnnounce = mEntityCache.GetDevices<PreAnnounce>().FirstOrDefault(pa => pa.EmployeeId == message.EmployeeID && pa.IsDefault);
                        if (existingPreAnnounce != null && existingPreAnnounce.ID != preAnnounce.ID)
                        {
                            existingPreAnnounce.IsDefault = false;
                            this.mReportingProvider.InsertUpdateEntity(existingPreAnnounce);
                        }
                        preAnnounce.IsDefault = true;
                    }

                    // The new greeting is persisted whether or not it was marked default.
                    this.mReportingProvider.InsertUpdateEntity(preAnnounce);
                    break;
                case AgentGreetingAction.AppyToQueue:
                    // Moves an existing greeting to the message's queue; an id with no cached
                    // greeting is ignored without logging.
                    var preAnnounceApply = mEntityCache.GetDevice<PreAnnounce>(message.AgentGreetingID);
                    if (preAnnounceApply != null)
                    {
                        preAnnounceApply.QueueId = message.QueueID;
                        this.mReportingProvider.InsertUpdateEntity(preAnnounceApply);
                    }
                    break;
                case AgentGreetingAction.Delete:
                    // Deletes the cached greeting with that id; an unknown id is ignored.
                    var preAnnounceDelete = mEntityCache.GetDevice<PreAnnounce>(message.AgentGreetingID);
                    if (preAnnounceDelete != null)
                        this.mReportingProvider.DeleteEntity(preAnnounceDelete);
                    break;
                // Any other action value does nothing.
                default:
                    break;
            }
        }

        /// <summary>
        /// The grammar is formatted according to its type. Prompts are then either started in the
        /// background or handed to the speech session. Recognition is awaited, and the alarm is
        /// cleared on success or raised on failure.
        /// </summary>
        public virtual async Task PlayAndRecognizeSpeech(IMediaRecord mediaRecord, Guid promptId, bool bargeInEnabled,
            GrammarTypes grammarType, string speechGrammar, double confidenceThreshold, int noInputTimeout,
            int recognitionTimeout, int minDigits, int maxDigits)
        {
            // Runs before the try block, so a failure to get the session propagates directly, with
            // no alarm and no wrapping.
            var callSession = CheckAndGetCallSession(mediaRecord);
            IDisposable rxDtmfTones = null;

            try
            {
                // The workflow keeps the language as an int variable; it is cast to Languages
                // here.
                var language = (Languages)mediaRecord.GetVariableData<int>("<<Language>>");
                var mediaId = mediaRecord.GetVariableData<Guid>("<<MediaId>>");
                SpeechInfo speechInfo = null;
                string playFile = string.Empty;
                var voiceName = mConfigProvider.GetSpeechVoiceName(mediaId, language);
                // This code formats built-in grammars and is also passed to StartSpeechDetection
                // as the recognition language.
                string readablDigitsGrammarLanguageCode = Utility.getLanguageCodeForID(language);
                // The prompt list decides below whether playback runs apart from recognition or is
                // handed to it.
                var prompts = GetPromptsToPlay(mediaRecord, promptId, language, false);

                switch (grammarType)
                {
                    case GrammarTypes.Builtin:
                        // Built-in grammars get the language code and the minDigits/maxDigits
                        // bounds folded in.
                        speechGrammar = MRCPHelper.BuiltinGrammar.FormatGrammar(speechGrammar, readablDigitsGrammarLanguageCode,
                            minDigits, maxDigits);
                        break;
                    case GrammarTypes.URI:
                        // Only the first enterprise entry decides whether site-based security
                        // applies.
                        var enterprise = mConfigProvider.Enterprise.ToSafeList().FirstOrDefault();

                        // Changes for Site Based Security. Requires this changes to speech post request.
                        if (enterprise != null && enterprise.UseSiteBasedSecurity)
                        {
                            // With site-based security, the record's <<SiteId>> GUID is included
                            // when the grammar URI is built against the speech base URI.
                            speechGrammar = MRCPHelper.Grammars.FormatGrammarURI(mediaRecord.GetVariableData<Guid>("<<SiteId>>").ToString(), speechGrammar, SpeechHelper.GetBaseUri());
                        }
                        else
                        {
                            speechGrammar = MRCPHelper.Grammars.FormatGrammarURI(speechGrammar, SpeechHelper.GetBaseUri());
                        }

                        break;
                    // Other grammar types are passed on unchanged.
                    default:
                        break;
                }

                // With more than one prompt, playback is started on a separate task and not
                // awaited. playFile then stays empty and speechInfo stays null, so the session
                // only recognizes while the prompts play.
                if (prompts != null && prompts.Count > 1)
                {
                    // if multiple prompts configured, play the first prompt uninterrupted (asynchronous) and recognize simultaneously
                    _ = Task.Run(() => PlayPrompt(mediaRecord, CallLeg.E, false, promptId, bargeInEnabled));
                }
                else
                {
                    // Covers zero prompts or exactly one prompt.
                    var prompt = prompts?.FirstOrDefault();

                    if (prompt == null)
                    {
                        //We dont want the call hanging up as no file to play could be identified for 
                        //Speech Recognition, so the input timers are started instead.
                        FireStartInputTimersEvent(new InputTimerEventArgs(
                            mediaRecord.GetVariableData<Guid>("<<WorkflowId>>"), InputTimersActions.Start));
                    }
                    else
                    {
                        // For a Speech prompt, the name, with runtime variables substituted, is
                        // the text to synthesize. Any other prompt type plays its file path. Only
                        // Speech prompts carry the configured voice name in speechInfo.
                        playFile = prompt.PromptType == PromptTypes.Speech ? CommonHelper.ReplaceRuntimeVariableValues(mediaRecord, prompt.Name) : prompt.GetFullPath();
                        speechInfo = prompt.PromptType != PromptTypes.Speech
                            ? null
                            : new SpeechInfo
                            {
                                Voice = new VoiceInfo
                                {
                                    Name = voiceName
                                }
                            };
                    }
                }

                // Recognition starts here with either the single prompt or nothing to play. All
                // timing and digit limits are passed through as given.
                await callSession.VoiceConversationSession.StartSpeechDetection(
                    readablDigitsGrammarLanguageCode,
                    speechInfo,
                    playFile,
                    bargeInEnabled,
                    grammarType,
                    speechGrammar,
                    confidenceThreshold,
                    noInputTimeout,
                    recognitionTimeout,
                    minDigits,
                    maxDigits);

                // Clears the recognition-failure alarm once a request succeeds, so one good
                // request ends an earlier failure alarm.
                mAlarmProvider.ClearAlarm(AlarmIdentifiers.SpeechRecognitionRequestFailed,
                    "Speeech Recognition");
            }
            catch (Exception ex)
            {
                // A media provider failure cancels this workflow's input timers and is swallowed.
                // No alarm is raised and the caller sees a normal completion.
                if (ex is MediaProviderFailureException)
                {
                    FireStartInputTimersEvent(new InputTimerEventArgs(
                        mediaRecord.GetVariableData<Guid>("<<WorkflowId>>"),
                        InputTimersActions.Cancel));
                    return;
                }

                // The alarm detail names the port, for example "Port DN 4001 ".
                var details = "Port DN " +
                              mediaRecord.GetVariableData<string>("<<PortDN>>") + " ";

                mAlarmProvider.RaiseAlarm(AlarmIdentifiers.SpeechRecognitionRequestFailed,
                    "Speeech Recognition", details);
                Logger.Log(this, Level.Error,
                    "{0} - Raising Alarm SpeechRecognitionRequestFailed", this);
                // Any other failure raises the alarm, is logged, and is rethrown wrapped, with the
                // original exception kept as the inner exception.
                throw new SpeechRecognitionFailureException(
                    "Failed to request speech recognition resources. See inner exception for details.", ex);
            }
            finally
            {
                rxDtmfTones?.Dispose();
            }
        }

        /// <summary>
        /// Returns the prompt's play time in whole seconds. It is 0 when promptId is empty, and in
        /// that case &lt;&lt;LastWavePlayedDuration&gt;&gt; is left as it was.
        /// </summary>
        public virtual int CalculatePromptDuration(IMediaRecord mediaRecord, Guid promptId, bool appendBeep)
        {
            var stopwatch = new Stopwatch();
            stopwatch.Start();



            var promptDuration = 0;
            if (promptId != Guid.Empty)
            {
                var noItemsToMake = 0;
                var promptReferenceBuilder = new StringBuilder();

                var language = (Languages)mediaRecord.GetVariableData<int>("<<Language>>");
                var promptHelper = mPromptPlayerFactory.PromptHelper(mediaRecord, language, mTextToSpeechProvider,
                    mRealtimeProvider, mConfigProvider);
                var prompt = promptHelper.Load(promptId);
                // GetMembersToPlay also fills the builder and counter through ref parameters. Only
                // the returned members feed the duration.
                var promptMembers = mPromptPlayerFactory
                    .PromptPlayer(mediaRecord, language, mAlarmProvider)
                    .GetMembersToPlay(false, prompt, ref promptReferenceBuilder, ref noItemsToMake);
                stopwatch.Stop();
                Logger.Log(Level.Debug, LoggingTokens.GetRedirectToken(mediaRecord), "[CalculatePromptDuration] - Retrieve Prompt Time to complete: [{0} miliseconds]", stopwatch.ElapsedMilliseconds.ToString());
                // Restarting here means the final debug log measures only the duration
                // calculation, not the prompt loading.
                stopwatch.Restart();

                // Convert.ToInt32 on a double rounds half to even: 12.5 s gives 12 and 13.5 s
                // gives 14, while 12.4 s gives 12.
                promptDuration = Convert.ToInt32(promptHelper.CalculatePromptTimeout(promptMembers).TotalSeconds);


                // Stored as a string so later workflow steps can read the duration of the prompt
                // just measured.
                mediaRecord.UpdateVariableData("<<LastWavePlayedDuration>>", promptDuration.ToString(),
                    false);
            }

            // When promptId is empty this log covers the whole call, and the result is 0.
            stopwatch.Stop();
            Logger.Log(Level.Debug, LoggingTokens.GetRedirectToken(mediaRecord), "[CalculatePromptDuration] - Time to complete: [{0} miliseconds]", stopwatch.ElapsedMilliseconds.ToString());
            return promptDuration;
        }

        public Task ValidateActiveConversation(IMediaRecord mediaRecord, TimeSpan timeout)
        {
            // Completes at once with a null result, without looking at the record or the timeout.
            return Task.FromResult<object>(null);
        }

        public void Route(IMediaRecord mediaRecord, Guid? queue, TimeSpan timeout)
        {

        }

        /// <summary>
        /// The call may be answered on a substituted leg. An alarm keyed by that leg's destination
        /// URI is cleared on success and raised on failure.
        /// </summary>
        public virtual void Answer(IMediaRecord mediaRecord, TimeSpan actionTimeout)
        {
            var callSession = CheckAndGetCallSession(mediaRecord);

            try
            {

                // During an enhanced transfer, the active IVR leg is answered instead of the
                // inactive consult leg.
                callSession = GetIVRCallLegIfExists(callSession);

                callSession.VoiceConversationSession.Answer();

                //Clear the alarm
                mAlarmProvider.ClearAlarm(AlarmIdentifiers.VwmEndpointNotAnswering,
                    callSession.VoiceConversationSession.ToUri);
            }
            catch (Exception ex)
            {
                // The alarm uses the session as it stands when the failure occurs, which may
                // already be the substituted leg. The exception thrown afterwards carries only a
                // fixed message.
                mAlarmProvider.RaiseAlarm(AlarmIdentifiers.VwmEndpointNotAnswering, callSession.VoiceConversationSession.ToUri);
                throw new Exception("Failed to AnswerCall");
            }
        }

        /// <summary>
        /// This method checks to see if this ICallSession (CallLeg) used to poll the endpoint (i.e. to be intercepted) is not linked to the 
        /// inactive Consult Call under an enhanced transfer
        /// </summary>
        /// <param name="callSession"></param>
        /// <returns></returns>
        protected IAcdConversation GetIVRCallLegIfExists(IAcdConversation callSession)
        {
            try
            {
                // All three must hold: a RequestReason tag, that tag equal to "EnhanceTransfer",
                // and a non-empty other-party call id.
                var checkForActiveConversation = callSession.VoiceConversationSession.Tags.ContainsKey("RequestReason") &&
                                                 callSession.VoiceConversationSession.Tags["RequestReason"].Equals("EnhanceTransfer") &&
                                                 String.IsNullOrEmpty(callSession.VoiceConversationSession.OtherPartyCallId) == false;

                if (checkForActiveConversation)
                {
                    // The switch happens only if some configured endpoint has a line URI equal to
                    // this session's destination URI.
                    var endpoints = mConfigProvider.EntityCache.GetDevices<jaltaRen.Configuration.BusinessObjects.OCS.Endpoint>(
                        ep => ep.LineUri == callSession.VoiceConversationSession.ToUri);

                    if (endpoints != null && endpoints.Count() > 0)
                    {
                        // The other-party call id is used to find the conversation that holds the
                        // active leg.
                        var activeConversation = mConversationMgr.GetConversation(
                            callSession.VoiceConversationSession.OtherPartyCallId,
                            false);

                        if (activeConversation != null && activeConversation.VoiceConversationSession != null)
                        {
                            Logger.Log(Level.Debug, "GetIVRCallLegIfExists - Found CallID " +
                                                    activeConversation.VoiceConversationSession.CallId + " representing the CallLeg to IVR Endpoint " +
                                                    callSession.VoiceConversationSession.ToUri + " on Inactive CallSession with CallID " +
                                                    callSession.VoiceConversationSession.CallId);
                            return activeConversation;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any lookup failure is logged and falls through, so callers always get a session
                // back: the original one.
                Logger.Log(ex);
            }

            return callSession;
        }

        /// <summary>
        /// A missing session or voice session makes this a no-op. Every exception is logged and
        /// none is rethrown, so hang-up never fails the caller.
        /// </summary>
        public virtual void HangUp(IMediaRecord mediaRecord, int actionTimeout)
        {
            try
            {
                var callSession = GetCallSession(mediaRecord);

                if (callSession == null || callSession.VoiceConversationSession == null)
                {
                    return;
                }

                var workflowType = mediaRecord.GetVariableData<WorkflowType>("<<WorkflowType>>");

                // The linked leg is hung up as well for listen/barge/whisper and
                // listen-application workflows, and for dial-out-of-queue destinations.
                var shouldHangupLinkedLeg =
                    workflowType == WorkflowType.ListenBargeWhisper
                    || workflowType == WorkflowType.ListenApplication
                    || IsDialOutOfQueue(callSession.VoiceConversationSession.ToUri);

                callSession.VoiceConversationSession.Hangup(true, shouldHangupLinkedLeg);
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }

        protected bool IsDialOutOfQueue(string destination)
        {
            // A case-sensitive substring test of the destination against a fixed marker. A null
            // destination throws, which HangUp catches and logs.
            return destination.Contains("9999999999 XML public");
        }


        public void AddTag(IMediaRecord mediaRecord, string key, string value, bool allowUpdatingValue = true)
        {
            // Resolves the session from the record; a record with no session adds nothing.
            var callSession = GetCallSession(mediaRecord);
            AddTag(callSession, key, value, allowUpdatingValue);
        }

        /// <summary>
        /// Adds the tag when it is missing. When it exists, the value is replaced only if
        /// allowUpdatingValue is true: with "RequestReason" = "X", passing "Y" and false leaves
        /// "X".
        /// </summary>
        public void AddTag(IAcdConversation callSession, string key, string value, bool allowUpdatingValue = true)
        {
            if (callSession != null && callSession.VoiceConversationSession != null)
            {
                if (!callSession.VoiceConversationSession.Tags.ContainsKey(key))
                {
                    // The result of TryAdd is ignored. If another thread adds the key first, this
                    // value is dropped.
                    callSession.VoiceConversationSession.Tags.TryAdd(key, value);
                    return;
                }

                if (allowUpdatingValue)
                {
                    string existingValue;
                    callSession.VoiceConversationSession.Tags.TryGetValue(key, out existingValue);
                    // The replace succeeds only if the stored value still equals the one just
                    // read. A change made in between wins, and this update is skipped without
                    // notice.
                    callSession.VoiceConversationSession.Tags.TryUpdate(key, value, existingValue);
                }
            }
        }

        public void AddTag(string callId, string key, string value, bool allowUpdatingValue = true)
        {
            // Same rules as the session overload, with the session found by call id.
            AddTag(GetCallSession(callId), key, value, allowUpdatingValue);
        }

        public string GetTagValue(IMediaRecord mediaRecord, string key)
        {
            // An empty string comes back when the session, voice session or tag is missing.
            string value = "";
            var callSession = GetCallSession(mediaRecord);

            if (callSession != null && callSession.VoiceConversationSession != null && callSession.VoiceConversationSession.Tags.ContainsKey(key))
            {
                callSession.VoiceConversationSession.Tags.TryGetValue(key, out value);
            }
            return value;
        }

        /// <summary>
        /// True when the record's call carries the tag with a value, which comes back in value.
        /// </summary>
        public bool GetTagData(IMediaRecord mediaRecord, string key, out string value)
        {
            // A tag stored with an empty value counts as absent and returns false.
            value = GetTagValue(mediaRecord, key);
            return !string.IsNullOrEmpty(value);
        }

        public void RemoveTag(IMediaRecord mediaRecord, string key)
        {
            var callSession = GetCallSession(mediaRecord);

            // Removing a tag that is missing, or from a call without a session, does nothing.
            if (callSession != null && callSession.VoiceConversationSession != null && callSession.VoiceConversationSession.Tags.ContainsKey(key))
            {
                string removeValue;
                callSession.VoiceConversationSession.Tags.TryRemove(key, out removeValue);
            }
        }

        /// <summary>
        /// transfer the call of a media record to destination
        /// </summary>
        /// <param name="mediaRecord"></param>
        /// <param name="transferType"></param>
        /// <param name="destination"></param>
        /// <param name="campOnBusy"></param>
        /// <param name="isInterflow"></param>
        /// <param name="actionTimeout"></param>
        /// <param name="maintainPriority"></param>
        /// <param name="clearExportChannels"></param>
        /// <param name="isFromIvr"></param>
        /// <param name="retryPollyEnabled"></param>
        public virtual async Task Transfer(IMediaRecord mediaRecord, TransferTypes transferType, string destination, bool campOnBusy, bool isInterflow, int actionTimeout, bool maintainPriority, bool clearExportChannels = false, bool isFromIvr = false, bool retryPollyEnabled = false)
        {
            var callId = mediaRecord.GetVariableData<string>("<<CallID>>");
            // Each transfer gets a fresh GUID as the destination call id. Later arguments are
            // passed by position, so clearExportChannels is the last one forwarded.
            await Transfer(callId, transferType, destination, Guid.NewGuid().ToString(), campOnBusy, isInterflow, actionTimeout, maintainPriority, clearExportChannels);
        }

        /// <summary>
        /// transfer a call specified by a call-id to destination
        /// </summary>
        /// <param name="callId"></param>
        /// <param name="transferType"></param>
        /// <param name="destination"></param>
        /// <param name="clearExportChannels"></param>
        /// <param name="destinationCallId">Destination call-id is compulsory.</param>
        /// <param name="campOnBusy"></param>
        /// <param name="isInterflow"></param>
        /// <param name="actionTimeout"></param>
        /// <param name="maintainPriority"></param>
        public virtual async Task Transfer(string callId, TransferTypes transferType, string destination, string destinationCallId, bool campOnBusy, bool isInterflow, int actionTimeout, bool maintainPriority, bool clearExportChannels = false)
        {
            // The session is looked up by call id. Its media record supplies the ringtone and, for
            // interflow, the redirect variable.
            var callSession = GetCallSession(callId);

            if (isInterflow)
            {
                // Interflow saves the current destination URI into <<Redirect>> before it is
                // replaced below.
                callSession.MediaRecord.UpdateVariableData("<<Redirect>>", callSession.VoiceConversationSession.ToUri, false);
            }

            var ringtonePath = GetRingtonePath(callSession.MediaRecord);
            // The session's stored ringtone path and the timeout are passed along with the
            // destination and destination call id.
            await callSession.VoiceConversationSession.Transfer(
                destination, destinationCallId, transferType,
                ringtonePath, actionTimeout);
            // ToUri is updated only after the transfer completes, so hang-up and leg lookups then
            // see the new device. If the transfer throws, the old URI stays.
            callSession.VoiceConversationSession.ToUri = FSHelper.GetDeviceNumber(destination);
        }

        public virtual void CancelBridge(IMediaRecord mediaRecord)
        {
            // Cancels the bridge on the record's own session, with no linked-leg lookup.
            var callSession = GetCallSession(mediaRecord);
            callSession.VoiceConversationSession.CancelBridge();
        }

        #region Record/Monitoring

        /// <summary>
        /// The recording goes to the dial-out-of-queue linked leg when one is flagged and named;
        /// otherwise the record's own session is used.
        /// </summary>
        public void StartRecordingAudioFile(IMediaRecord mediaRecord, string filename)
        {
            var callSession = CheckAndGetCallSession(mediaRecord);

            try
            {
                // The tuple holds the linked call id (Item1) and a flag (Item2). Both must be set
                // before a switch is tried.
                if (callSession.VoiceConversationSession.DialOutOfQueueLinkedLeg.Item2
                    && !string.IsNullOrEmpty(callSession.VoiceConversationSession.DialOutOfQueueLinkedLeg.Item1))
                {
                    //Use the linked leg established to IVR so the resource is allocated to the right leg.
                    var linkedCallSession = CheckAndGetCallSession(
                        callSession.VoiceConversationSession.DialOutOfQueueLinkedLeg.Item1);

                    // If the linked session cannot be resolved with a voice session, recording
                    // stays on the original leg.
                    if (linkedCallSession != null && linkedCallSession.VoiceConversationSession != null)
                    {
                        Logger.Log(Level.Debug,
                            "StartRecordingAudioFile - Found DialOutOfQueueLinkedLeg (ActiveLeg): [{0}] on CallLeg: [{1}]", linkedCallSession.ConversationId,
                            callSession.ConversationId);
                        callSession = linkedCallSession;
                    }
                }

                callSession.VoiceConversationSession.StartAudioRecording(filename);
            }
            catch (Exception ex)
            {
                // Any failure here becomes a MediaProviderFailureException carrying the session's
                // two URIs. The original exception is not attached.
                throw new MediaProviderFailureException(string.Format("Failed to Start Recording - Ani: [{0}] CallId: [{1}]",
                    callSession.VoiceConversationSession.ToUri, callSession.VoiceConversationSession.FromUri));
            }
        }

        public void StopRecordingAudioFile(IMediaRecord mediaRecord)
        {
            // Uses the same leg choice as StartRecordingAudioFile, so stopping targets the leg
            // that started recording.
            var callSession = CheckAndGetCallSession(mediaRecord);

            try
            {
                if (callSession.VoiceConversationSession.DialOutOfQueueLinkedLeg.Item2
                    && !string.IsNullOrEmpty(callSession.VoiceConversationSession.DialOutOfQueueLinkedLeg.Item1))
                {
                    //Use the linked leg established to IVR so the resource is allocated to the right leg.
                    var linkedCallSession = CheckAndGetCallSession(
                        callSession.VoiceConversationSession.DialOutOfQueueLinkedLeg.Item1);

                    if (linkedCallSession != null && linkedCallSession.VoiceConversationSession != null)
                    {
                        Logger.Log(Level.Debug,
                            "StopRecordingAudioFile - Found DialOutOfQueueLinkedLeg (ActiveLeg): [{0}] on CallLeg: [{1}]", linkedCallSession.ConversationId,
                            callSession.ConversationId);
                        callSession = linkedCallSession;
                    }
                }

                callSession.VoiceConversationSession.StopAudioRecording();
            }
            catch (Exception ex)
            {
                // Stop failures are reported the same way as start failures.
                throw new MediaProviderFailureException(string.Format("Failed to Stop Recording - Ani: [{0}] CallId: [{1}]",
                    callSession.VoiceConversationSession.ToUri, callSession.VoiceConversationSession.FromUri));
            }
        }

        public void DeleteAudioFile(IMediaRecord mediaRecord)
        {
            var callSession = CheckAndGetCallSession(mediaRecord);
            // Blocks on the asynchronous delete. Failures surface wrapped in an
            // AggregateException. There is no linked-leg redirect here, unlike start and stop.
            callSession.VoiceConversationSession.DeleteAudioRecording().Wait();
        }

        public void SwapPrompt(IMediaRecord mediaRecord, Guid sourcePromptId, Guid targetPromptId)
        {
            // The prompt helper is built for the record's language, and the swap is done by the
            // swapper built on it.
            var language = (Languages)mediaRecord.GetVariableData<int>("<<Language>>");

            var promptHelper = mPromptPlayerFactory.PromptHelper(mediaRecord, language, mTextToSpeechProvider, mRealtimeProvider, mConfigProvider);
            var promptSwapper = mPromptPlayerFactory.PromptSwapper(promptHelper);
            promptSwapper.SwapPrompt(sourcePromptId, targetPromptId);
        }
        #endregion


        public virtual void PressDTMF(IMediaRecord mediaRecord, string dtmf)
        {
            var callSession = CheckAndGetCallSession(mediaRecord);
            // The DTMF string is sent unchanged on the record's own session.
            callSession.VoiceConversationSession.SendTone(dtmf);

        }


        public async virtual Task MakeCall(IMediaRecord mediaRecord, string destination, bool isExternal, int timeout,
            string callerName, string callerNumber, bool waitForAnswer, List<string> variablesToExport, bool retryPollyEnabled = false)
        {
            var callSession = CheckAndGetCallSession(mediaRecord);
            var callOriginateOptions = new CallOriginateOptions();
            // A non-empty callback reference id is sent as the callback-request SIP header on the
            // originate options and is also kept in the session's custom headers.
            var id = mediaRecord.GetVariableData<Guid>("<<CallbackReferenceId>>");

            if (id != Guid.Empty)
            {
                callOriginateOptions.SipHeaders.Add("X-Elderix-CallBackRequestId", id.ToString());
                callSession.VoiceConversationSession.CustomHeaders.Add("X-Elderix-CallBackRequestId", id.ToString());
            }
            //WaitForAnswer and timeout is not used now
            await callSession.VoiceConversationSession.EstablishOutbound(destination, callOriginateOptions);
            // The state becomes Outbound only after the outbound call is set up. If setup throws,
            // the state is left unchanged.
            callSession.State = AcdConversationState.Outbound;
        }
    }
}
