/*
 * Wraps one UniMRCP recognizer channel: it builds DEFINE-GRAMMAR, RECOGNIZE, STOP and
 * START-INPUT-TIMERS messages, and turns the server's responses and events into channel state
 * changes, signalled wait handles and caller callbacks. A caller sends a message and then waits on
 * the matching handle, such as GrammarDefined, RecognizeInProgress or RecognizeCompleted, while
 * GeneralFailure and RecognizeFailure are signalled on error paths. Audio flows only between a
 * RECOGNIZE IN-PROGRESS response and a RECOGNITION-COMPLETE event or STOP response, because those
 * are the points where the shared Termination's streaming flag is switched on and off. ResetState
 * clears handles left signalled and returns the channel to READY.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;

using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using Elderix.Routing.Workflow.Common.MRCP;

using Elderix.MRCP.Properties;
namespace Elderix.MRCP.SpeechRecognition
{
    public class Channel : UniMRCPRecognizerChannel
    {
        #region Data Members
        private bool mDisposed;
        private Termination mAudioTermination;
        private Action<String, List<SpeechInterpretation>> mSpeechDetectedCallback;
        private Action<String, String> mGrammarDefinedCallback;
        private Action<String> mStartOfInputCallback;
        #region Synchronization
        /// <summary>
        /// Most handles auto-reset, so a single waiter consumes each signal, while RecognizeStopped
        /// and ChannelReady are manual-reset and stay signalled until reset explicitly.
        /// </summary>
        public EventWaitHandle GrammarDefined = new EventWaitHandle(false, EventResetMode.AutoReset);
        public EventWaitHandle RecognizeInProgress = new EventWaitHandle(false, EventResetMode.AutoReset);
        public EventWaitHandle RecognizeStartOfInput = new EventWaitHandle(false, EventResetMode.AutoReset);
        public EventWaitHandle RecognizeCompleted = new EventWaitHandle(false, EventResetMode.AutoReset);
        public EventWaitHandle RecognizeStopped = new EventWaitHandle(false, EventResetMode.ManualReset);
        public EventWaitHandle RecognizeFailure = new EventWaitHandle(false, EventResetMode.AutoReset);
        public EventWaitHandle GeneralFailure = new EventWaitHandle(false, EventResetMode.AutoReset);
        public EventWaitHandle ChannelReady = new EventWaitHandle(false, EventResetMode.ManualReset);
        #endregion
        #endregion

        /// <summary>
        /// Starts CLOSED with streaming off, and the channel only becomes READY when OnAdd reports
        /// a successful add. The session and termination are cast to their UniMRCP base types, so
        /// they must derive from them or the cast throws.
        /// </summary>
        public Channel(MRCPSession sess, Termination term, Action<String, String> GrammarDefinedCallback,
            Action<String, List<SpeechInterpretation>> SpeechDetectedCallback, Action<String> StartOfInputDetectedCallback)
            : base((UniMRCPClientSession) sess, (UniMRCPAudioTermination) term)
        {
            Session = sess;
            mAudioTermination = term;
            mSpeechDetectedCallback = SpeechDetectedCallback;
            mGrammarDefinedCallback = GrammarDefinedCallback;
            mStartOfInputCallback = StartOfInputDetectedCallback;

            mAudioTermination.SetStreaming(false);
            SetChannelState(SpeechChannelStates.SPEECH_CHANNEL_CLOSED);
        }

        /// <summary>
        /// Marks the channel CLOSED first so CanProcessRequest turns false, and mDisposed is set in
        /// finally even if a handle or the base disposal throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                SetChannelState(SpeechChannelStates.SPEECH_CHANNEL_CLOSED);
                GrammarDefined.Dispose();
                RecognizeInProgress.Dispose();
                RecognizeStartOfInput.Dispose();
                RecognizeCompleted.Dispose();
                RecognizeStopped.Dispose();
                RecognizeFailure.Dispose();
                GeneralFailure.Dispose();
                base.Dispose(disposing);
            }
            finally
            {
                mDisposed = true;
            }
        }

        #region Properties
        public MRCPSession Session { get; private set; }
        public SpeechChannelStates State { get; private set; }
        /// <summary>
        /// True only while the session exists and is not disposing, this channel is not disposed,
        /// and its state is anything but CLOSED, so an ERROR state still counts as able to process.
        /// </summary>
        public bool CanProcessRequest
        {
            get
            {
                return Session != null && !Session.Disposing && mDisposed == false && State != SpeechChannelStates.SPEECH_CHANNEL_CLOSED;
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Clearing every request handle matters because a manual-reset handle such as
        /// RecognizeStopped would otherwise stay signalled and satisfy the next wait at once, and
        /// an auto-reset one could still hold a signal nobody consumed. ChannelReady is not touched
        /// here.
        /// </summary>
        public void ResetState()
        {
            // Reset state of the channel, including all the timing events
            GrammarDefined.Reset();
            RecognizeInProgress.Reset();
            RecognizeStartOfInput.Reset();
            RecognizeCompleted.Reset();
            RecognizeStopped.Reset();
            RecognizeFailure.Reset();
            GeneralFailure.Reset();

            // Reset stream flags to ensure that Streaming returns false and IT IS OFF      
            mAudioTermination.SetStreaming(false);

            // Leaves the channel READY whatever its previous state was, including ERROR or CLOSED.
            SetChannelState(SpeechChannelStates.SPEECH_CHANNEL_READY);
        }
        #endregion

        #region Helper Functions.
        public Token LoggingToken { get; set; }
        public void Log(Exception exception)
        {
            try { Logger.Log(LoggingToken, exception); }
            catch (Exception exp) { Logger.Log(exp); }
        }
        /// <summary>
        /// Builds the format as "MRCP - " plus messageFormat plus a tab and "(Thread N)", and
        /// passes messageParams separately so placeholders keep their indexes. For example, on
        /// managed thread 7 "RECOGNIZE STOPPED" is logged as "MRCP - RECOGNIZE STOPPED\t(Thread
        /// 7)". Failures inside logging are caught and logged without the token.
        /// </summary>
        public void Log(Level level, String messageFormat, params object[] messageParams)
        {
            try
            {
                StringBuilder sb = new StringBuilder(messageFormat);
                sb.Insert(0, string.Format("MRCP - "));
                sb.Append(string.Format("\t(Thread {0})", Thread.CurrentThread.ManagedThreadId));
                Logger.Log(level, LoggingToken, sb.ToString(), messageParams);
            }
            catch (Exception exp) { Logger.Log(exp); }
        }
        #endregion

        #region Request Messages.
        /// <summary>
        /// The grammar text becomes the body and contentId the Content-Id, which a later RECOGNIZE
        /// can reference through a session: URI. The content type comes from the
        /// RecognizerUriContentType setting.
        /// </summary>
        public UniMRCPRecognizerMessage CreateDefineGrammarMessage(String contentId, String grammar)
        {
            Log(Level.Verbose, "Creating a grammar message - [{0}]", grammar);

            UniMRCPRecognizerMessage message = CreateMessage(UniMRCPRecognizerMethod.RECOGNIZER_DEFINE_GRAMMAR);
            message.content_type = Settings.Default.RecognizerUriContentType;
            message.content_id = contentId;
            message.SetBody(grammar);
            return message;
        }

        /// <summary>
        /// Builds a RECOGNIZE that points at a previously defined grammar instead of carrying one:
        /// sessionId "menu" becomes the body "session:menu".
        /// </summary>
        public UniMRCPRecognizerMessage CreateRecognizeMessage(String sessionId, double confidenceThreshold, int noInputTimeout, int recognitionTimeout,
            int speechCompletionTimeout, String language, Boolean startInputTimers, String loggingTag)
        {
            return CreateRecognizeWithGrammarMessage(String.Format("session:{0}", sessionId), confidenceThreshold, noInputTimeout,
                recognitionTimeout, speechCompletionTimeout, language, startInputTimers, loggingTag);
        }

        /// <summary>
        /// Convert.ToUInt32 throws OverflowException for negative timeouts, so every timeout must
        /// be zero or more. The confidence is narrowed to float and speed-vs-accuracy is fixed at
        /// 0.5. The request does not cancel queued requests, and it clears the DTMF buffer.
        /// </summary>
        public UniMRCPRecognizerMessage CreateRecognizeWithGrammarMessage(String grammar, double confidenceThreshold, int noInputTimeout,
            int recognitionTimeout, int speechCompletionTimeout, String language, Boolean startInputTimers, String loggingTag)
        {
            UniMRCPRecognizerMessage message = CreateMessage(UniMRCPRecognizerMethod.RECOGNIZER_RECOGNIZE);
            message.content_type = Settings.Default.RecognizerUriContentType;
            message.SetBody(grammar);
            message.cancel_if_queue = false;
            message.clear_dtmf_buffer = true;
            message.confidence_threshold = (float) confidenceThreshold;
            message.logging_tag = loggingTag;
            message.no_input_timeout = Convert.ToUInt32(noInputTimeout);
            message.recognition_timeout = Convert.ToUInt32(recognitionTimeout);
            message.speech_complete_timeout = Convert.ToUInt32(speechCompletionTimeout);
            message.speech_language = language;
            message.speed_vs_accuracy = 0.5f;
            message.start_input_timers = startInputTimers;
            return message;
        }

        public UniMRCPRecognizerMessage CreateStopRecognitionMessage()
        {
            UniMRCPRecognizerMessage message = CreateMessage(UniMRCPRecognizerMethod.RECOGNIZER_STOP);
            return message;
        }

        public UniMRCPRecognizerMessage CreateStartInputTimersMessage()
        {
            UniMRCPRecognizerMessage message = CreateMessage(UniMRCPRecognizerMethod.RECOGNIZER_START_INPUT_TIMERS);
            return message;
        }
        #endregion

        #region State Management.
        /// <summary>
        /// Every failure path also switches audio streaming off, so no frames are sent after an
        /// error. It always returns false, so handlers can return its result directly.
        /// </summary>
        private Boolean Fail(String msg, Boolean doNotRemoveChannel = false)
        {
            mAudioTermination.SetStreaming(false);
            Log(Level.Error, "{0} - {1}", this, msg);
            return false;
        }

        private void SetChannelState(SpeechChannelStates state)
        {
            State = state;
        }
        #endregion

        #region Events Happened on Channel Side
        /// <summary>
        /// Maps the completion cause to what the callback receives. Success passes the parsed NLSML
        /// results, NoMatch a single NOMATCH entry with confidence 0, and Timeout an empty list,
        /// while any other cause skips the callback. The result is parsed before the cause is
        /// checked, so if parsing throws, no callback fires for any cause and the error is logged.
        /// </summary>
        private void RaiseSpeechDetectedEvent(RecogCompletionCause cause, String sessionId, String nlsmlResult)
        {
            try
            {
                Boolean successful = true;
                List<SpeechInterpretation> speechInterpretations = null;
                List<SpeechInterpretation> parsedResult = MRCPHelper.ParseRecognitionResult(nlsmlResult);

                if (cause == RecogCompletionCause.Success)
                {
                    speechInterpretations = parsedResult;
                }
                else if (cause == RecogCompletionCause.NoMatch)
                {
                    speechInterpretations = new List<SpeechInterpretation>();
                    // Event NO_MATCH so want to convert to the default "block" behaviour by injecting NOMATCH as result
                    speechInterpretations.Add(new SpeechInterpretation { Input = "NOMATCH", Confidence = 0 });
                }
                else if (cause == RecogCompletionCause.Timeout)
                {
                    speechInterpretations = new List<SpeechInterpretation>();
                }
                else
                {
                    successful = false;
                }

                if (successful && mSpeechDetectedCallback != null)
                {
                    mSpeechDetectedCallback(sessionId, speechInterpretations);
                }
            }
            catch (Exception exp)
            {
                Log(Level.Error, "Unable to raise SpeechDetected Event");
                Log(exp);
            }
        }

        private void RaiseStartOfInputEvent(String sessionId)
        {
            try
            {
                if (mStartOfInputCallback != null)
                {
                    mStartOfInputCallback(sessionId);
                }
            }
            catch (Exception exp)
            {
                Log(Level.Error, "Unable to raise StartOfInput Event");
                Log(exp);
            }
        }

        /// <summary>
        /// Unlike the other raise helpers this one has no catch of its own, so an exception from
        /// the callback reaches OnMessageReceive's handler.
        /// </summary>
        private void RaiseGrammarDefinedEvent(String sessionId, String grammar)
        {
            if (mGrammarDefinedCallback != null)
                mGrammarDefinedCallback(sessionId, grammar);
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// On success it moves the channel to READY and signals ChannelReady for whoever waits on
        /// the add. On failure the state stays unchanged and false is returned, and exceptions are
        /// logged and reported as true.
        /// </summary>
        public override Boolean OnAdd(UniMRCPSigStatusCode status)
        {
            try
            {
                if (status != UniMRCPSigStatusCode.SUCCESS)
                {
                    Log(Level.Error, "Channel creation Session [{0}]", Session.ToString());
                    return Fail(String.Format("{0} - Failed to add channel: {1}", this, status), doNotRemoveChannel: true);
                }

                Log(Level.Verbose, "{0} - Channel is Added", this);
                SetChannelState(SpeechChannelStates.SPEECH_CHANNEL_READY);
                ChannelReady.Set();
            }
            catch (Exception err)
            {
                Log(Level.Error, "{0} - OnAdd error. Exception Message [{1}]", this, err.Message);
            }

            return true;
        }

        /// <summary>
        /// A successful remove closes the channel, which makes CanProcessRequest false.
        /// </summary>
        public override Boolean OnRemove(UniMRCPSigStatusCode status)
        {
            try
            {
                if (status != UniMRCPSigStatusCode.SUCCESS)
                    return Fail(String.Format("{0} - Failed to remove channel: {1}", this, status), doNotRemoveChannel: true);

                Log(Level.Debug, "{0} - Channel is Removed", this);
                SetChannelState(SpeechChannelStates.SPEECH_CHANNEL_CLOSED);
            }
            catch (Exception err)
            {
                Log(Level.Error, "{0} - OnRemove error. Exception Message [{1}]", this, err.Message);
            }

            return true;
        }

        /// <summary>
        /// Signals GeneralFailure so a caller blocked on a request wakes up, but leaves the channel
        /// state as it was.
        /// </summary>
        public override Boolean OnTerminateEvent()
        {
            try
            {
                GeneralFailure.Set();
                Log(Level.Error, "{0} - Channel terminated unexpectedly.", this);
            }
            catch (Exception err)
            {
                Log(Level.Error, "{0} - OnTerminate error. Exception Message [{1}]", this, err.Message);
            }

            return true;
        }

        /// <summary>
        /// Dispatches first on message type, then on method or event. Handled outcomes return true,
        /// and each path that calls Fail returns false after signalling GeneralFailure. Exceptions
        /// are logged and still return true.
        /// </summary>
        public override Boolean OnMessageReceive(UniMRCPRecognizerMessage message)
        {
            try
            {
                if (message.GetMsgType() == UniMRCPMessageType.RESPONSE)
                {
                    Log(Level.Debug, "Recognizer RESPONSE received - Method [{0}] - Status [{1}] - Request State [{2}]",
                        message.GetMethodID(), message.GetStatusCode(), message.GetRequestState());

                    if (message.GetMethodID() == UniMRCPRecognizerMethod.RECOGNIZER_DEFINE_GRAMMAR)
                    {
                        // The grammar counts as loaded only when the response reports COMPLETE,
                        // and the callback receives the response body on both branches.
                        if (message.GetRequestState() == UniMRCPRequestState.STATE_COMPLETE)
                        {
                            GrammarDefined.Set();
                            SetChannelState(SpeechChannelStates.SPEECH_CHANNEL_READY);
                            Log(Level.Verbose, "DEFINE-GRAMMAR - Grammar loaded");
                            RaiseGrammarDefinedEvent(Session.CallId, message.GetBody());
                        }
                        else
                        {
                            // Any other state counts as failure, and the callback still fires
                            // before Fail.
                            GeneralFailure.Set();
                            SetChannelState(SpeechChannelStates.SPEECH_CHANNEL_ERROR);
                            RaiseGrammarDefinedEvent(Session.CallId, message.GetBody());
                            return Fail(String.Format("DEFINE-GRAMMAR - Unexpected state [{0}] status [{1}]",
                                message.GetRequestState(), message.GetStatusCode()));
                        }
                    }
                    else if (message.GetMethodID() == UniMRCPRecognizerMethod.RECOGNIZER_RECOGNIZE)
                    {
                        // IN-PROGRESS is the point where streaming is turned on, so the
                        // termination's stream starts supplying frames from here.
                        if (message.GetRequestState() == UniMRCPRequestState.STATE_INPROGRESS)
                        {
                            RecognizeInProgress.Set();
                            SetChannelState(SpeechChannelStates.SPEECH_CHANNEL_PROCESSING);
                            mAudioTermination.SetStreaming(true);
                            Log(Level.Verbose, "RECOGNIZE - Recognize IN-PROGRESS");
                        }
                        else if (message.GetRequestState() == UniMRCPRequestState.STATE_COMPLETE)
                        {
                            // A RECOGNIZE response that is already COMPLETE means the request
                            // finished without reaching IN-PROGRESS, so it is treated as failure.
                            // The cause is added to the message only when it is not
                            // RECOGNIZER_CAUSE_UNKNOWN.
                            GeneralFailure.Set();
                            SetChannelState(SpeechChannelStates.SPEECH_CHANNEL_ERROR);
                            return message.completion_cause == UniMRCPRecogCompletionCause.RECOGNIZER_CAUSE_UNKNOWN ?
                                Fail(String.Format("RECOGNIZE failed: Status[{0}] - (Expected state [INPROGRESS])", message.GetStatusCode())) :
                                Fail(String.Format("RECOGNIZE failed: Status[{0}] - Cause [{1}] - (Expected state [INPROGRESS])",
                                    message.GetStatusCode(), message.completion_cause));
                        }
                        else if (message.GetRequestState() == UniMRCPRequestState.STATE_PENDING)
                        {
                            // Request is queued for processing after current request is completed
                            Log(Level.Warning, "RECOGNIZE PENDING");
                        }
                        else
                        {
                            // Unknown request states signal failure without changing the channel
                            // state.
                            GeneralFailure.Set();
                            return Fail(String.Format("RECOGNIZE failed. Unexpected State [{0}] - Completion Cause [{1}] - Reson[{2}]",
                                message.GetRequestState(), message.completion_cause, message.completion_reason));
                        }
                    }
                    else if (message.GetMethodID() == UniMRCPRecognizerMethod.RECOGNIZER_STOP)
                    {
                        // Just to cover yourself
                        if (mAudioTermination.Streaming)
                            mAudioTermination.SetStreaming(false);

                        // Streaming is already off here whatever the state. Only COMPLETE counts
                        // as stopped, and RecognizeStopped then stays signalled until ResetState
                        // clears it.
                        if (message.GetRequestState() == UniMRCPRequestState.STATE_COMPLETE)
                        {
                            RecognizeStopped.Set();
                            SetChannelState(SpeechChannelStates.SPEECH_CHANNEL_READY);
                            Log(Level.Verbose, "RECOGNIZE STOPPED");
                        }
                        else
                        {
                            GeneralFailure.Set();
                            SetChannelState(SpeechChannelStates.SPEECH_CHANNEL_ERROR);
                            return Fail(String.Format("RECOGNIZE unexpected STOP request state: {0}", message.GetRequestState()));
                        }
                    }
                    else if (message.GetMethodID() == UniMRCPRecognizerMethod.RECOGNIZER_START_INPUT_TIMERS)
                    {
                        // Needs both a COMPLETE state and a success status, and anything else is
                        // an error.
                        if (message.GetRequestState() == UniMRCPRequestState.STATE_COMPLETE && message.GetStatusCode() == UniMRCPStatusCode.CODE_SUCCESS)
                        {
                            Log(Level.Verbose, "RECOGNIZE - Input timers started");
                        }
                        else
                        {
                            GeneralFailure.Set();
                            SetChannelState(SpeechChannelStates.SPEECH_CHANNEL_ERROR);
                            return Fail(String.Format("RECOGNIZE - input timers failed to start, status code: {0}", message.GetStatusCode()));
                        }
                    }
                    else if (message.GetMethodID() == UniMRCPRecognizerMethod.NONE)
                    {
                        // A response with no method id is only logged.
                        Log(Level.Debug, "Not Supported/Implemented Method[{0}] State [{1}]", message.GetMethodID(), message.GetRequestState());
                    }
                    else
                    {
                        // Any other method id is treated as an error.
                        GeneralFailure.Set();
                        SetChannelState(SpeechChannelStates.SPEECH_CHANNEL_ERROR);
                        return Fail(String.Format("Unexpected Method. {0}", message.GetMethodID()));
                    }
                }
                else if (message.GetMsgType() == UniMRCPMessageType.EVENT)
                {
                    Log(Level.Debug, "Recognizer EVENT received - Event [{0}] Status [{1}] Request State [{2}]", message.GetEventID(), message.GetStatusCode(), message.GetRequestState());
                    if (message.GetEventID() == UniMRCPRecognizerEvent.RECOGNIZER_RECOGNITION_COMPLETE)
                    {
                        RecognizeInProgress.Reset(); // Should no longer wait for DTMF input
                        mAudioTermination.SetStreaming(false);
                        // The cause enum is turned into a three-digit code before mapping, so
                        // value 1 becomes "001" and 0 becomes "000". Streaming has already
                        // stopped, and the callback runs before RecognizeCompleted or
                        // RecognizeFailure is set, so waiters wake after results are delivered.
                        RecogCompletionCause cause = MRCPHelper.GetRecognitionCompletionCause(((int)message.completion_cause).ToString("000"));

                        RaiseSpeechDetectedEvent(cause, Session.CallId, message.GetBody());
                        // Success, NoMatch and Timeout are all normal completions that return the
                        // channel to READY. Other causes signal RecognizeFailure rather than
                        // GeneralFailure.
                        if (cause == RecogCompletionCause.Success || cause == RecogCompletionCause.NoMatch || cause == RecogCompletionCause.Timeout)
                        {
                            RecognizeCompleted.Set();
                            SetChannelState(SpeechChannelStates.SPEECH_CHANNEL_READY);
                            Log(Level.Verbose, "RECOGNIZE complete - [{0}] - Result [{1}]", cause, message.GetBody());
                        }
                        else
                        {
                            RecognizeFailure.Set();
                            SetChannelState(SpeechChannelStates.SPEECH_CHANNEL_ERROR);
                            Log(Level.Verbose, "RECOGNIZE complete: Cause [{0}] - Reason[{1}] - Body[{2}]", message.completion_cause, message.completion_reason, message.GetBody());
                        }
                    }
                    else if (message.GetEventID() == UniMRCPRecognizerEvent.RECOGNIZER_START_OF_INPUT_EVENT)
                    {
                        // The callback fires before RecognizeStartOfInput is set, and the channel
                        // state does not change.
                        RaiseStartOfInputEvent(Session.CallId);
                        RecognizeStartOfInput.Set();
                        Log(Level.Verbose, "START-OF-INPUT detected: Cause [{0}] - Reason[{1}]", message.completion_cause, message.completion_reason);
                    }
                    else
                    {
                        // Any event other than the two above is an error.
                        GeneralFailure.Set();
                        SetChannelState(SpeechChannelStates.SPEECH_CHANNEL_ERROR);
                        return Fail(string.Format("Unexpected Event detected: Cause [{0}] - Reason[{1}]",
                            message.completion_cause, message.completion_reason));
                    }
                }
                else if (message.GetMsgType() == UniMRCPMessageType.REQUEST)
                {
                    // Requests and messages of other types are only logged and return true.
                    Log(Level.Verbose, "Recognizer REQUEST received - Event [{0}] Status [{1}] Request State [{2}]", message.GetEventID(), message.GetStatusCode(), message.GetRequestState());
                }
                else
                {
                    Log(Level.Verbose, "Recognizer Unknown message received - Message Type [{0}] Status [{1}] Request State [{2}] Body[{3}]", message.GetMsgType(), message.GetStatusCode(), message.GetRequestState(), message.GetBody());
                }
            }
            catch (Exception err)
            {
                Log(Level.Error, "{0} - OnMessageReceived error. Exception Message [{1}]", this, err.Message);
            }

            return true;
        }
        #endregion
    }
}
