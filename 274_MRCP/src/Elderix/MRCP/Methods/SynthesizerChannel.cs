/*
 * Wraps a UniMRCP synthesizer channel. It builds SPEAK, STOP, PAUSE and RESUME requests, and it
 * turns the server's responses and events into a SpeechChannelStates value plus signalled wait
 * handles that callers block on. The channel starts CLOSED and becomes READY when OnAdd reports
 * success. It moves to PROCESSING when a SPEAK response says IN-PROGRESS, and to DONE on
 * SPEAK-COMPLETE or a completed STOP. Alongside each change it turns streaming on or off on the
 * Termination's shared StreamTx. ResetState is meant to run between requests to clear leftover
 * signals and return to READY.
 */
using System;
using System.Linq;
using System.Text;
using jaltaRen.Framework.Common.Logging;

using System.Xml;
using System.Threading;

namespace Elderix.MRCP.Methods
{
    public class SynthesizerChannel : UniMRCPSynthesizerChannel
    {
        private bool mDisposed = false;
        private Termination mTermination;
        public MRCPSession Session { get; private set; }
        public SpeechChannelStates State { get; private set; }
        public bool CanProcessRequest
        {
            // True only while a session exists and is not disposing, mDisposed is false and the
            // state is anything but CLOSED; ERROR and DONE still count as able to process.
            get { return Session != null && !Session.Disposing && !mDisposed && State != SpeechChannelStates.SPEECH_CHANNEL_CLOSED; }
        }

        /// <summary>
        /// Started, Completed, Error and StopError are AutoReset: one Set releases a single waiting
        /// thread and then clears itself, so a second waiter on the same signal keeps blocking.
        /// </summary>
        public EventWaitHandle PlaybackStarted = new EventWaitHandle(false, EventResetMode.AutoReset);
        public EventWaitHandle PlaybackCompleted = new EventWaitHandle(false, EventResetMode.AutoReset);
        public EventWaitHandle PlaybackError = new EventWaitHandle(false, EventResetMode.AutoReset);
        /// <summary>
        /// ManualReset, so it stays signalled for every waiter until ResetState clears it.
        /// </summary>
        public EventWaitHandle PlaybackStopped = new EventWaitHandle(false, EventResetMode.ManualReset);
        
        public EventWaitHandle StopError = new EventWaitHandle(false, EventResetMode.AutoReset);

        /// <summary>
        /// ManualReset, so one unexpected message type keeps it signalled until ResetState.
        /// </summary>
        public EventWaitHandle GeneralError = new EventWaitHandle(false, EventResetMode.ManualReset);

        /// <summary>
        /// Set by a successful OnAdd; ResetState does not clear it, so once set it stays signalled
        /// until the channel is disposed.
        /// </summary>
        public EventWaitHandle ChannelReady = new EventWaitHandle(false, EventResetMode.ManualReset);
        #region Constructor

        public SynthesizerChannel(MRCPSession sess, Termination term)
            : base(sess, term)
        {
            mTermination = term;
            Session = sess;
            // Starts CLOSED; OnAdd moves it to READY once the add reports success.
            SetChannelState(SpeechChannelStates.SPEECH_CHANNEL_CLOSED);
        }

        #endregion

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            // State goes to CLOSED first, so CanProcessRequest already reports false before the
            // wait handles are disposed.
            SetChannelState(SpeechChannelStates.SPEECH_CHANNEL_CLOSED);

            PlaybackStarted.Dispose();
            PlaybackCompleted.Dispose();
            PlaybackError.Dispose();
            PlaybackStopped.Dispose();

            StopError.Dispose();

            GeneralError.Dispose();

            ChannelReady.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Clears every wait handle except ChannelReady, turns streaming off and returns to READY
        /// for the next request. It goes through mTermination.mStream directly, so both must be
        /// non-null, unlike Termination.SetStreaming, which checks.
        /// </summary>
        public void ResetState()
        {
            PlaybackStarted.Reset();
            PlaybackCompleted.Reset();
            PlaybackError.Reset();
            PlaybackStopped.Reset();

            StopError.Reset();
            
            GeneralError.Reset();

            mTermination.mStream.SetStreaming(false);
            SetChannelState(SpeechChannelStates.SPEECH_CHANNEL_READY);
        }

        #endregion


        #region Logging Tools

        public Token LoggingToken { get; set; }

        /// <summary>
        /// Logs under LoggingToken; if that logging throws, the new exception is logged without a
        /// token and nothing is rethrown.
        /// </summary>
        public void Log(Exception exception)
        {
            try
            {
                Logger.Log(LoggingToken, exception);
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }

        /// <summary>
        /// Decorates the format string, not the formatted text. With messageFormat "{0} - SPEAK
        /// IN-PROGRESS" on thread 7, the logger receives "MRCP - {0} - SPEAK IN-PROGRESS\t(Thread
        /// 7)" plus the original messageParams. The thread id is inserted as literal text, so the
        /// placeholders still line up with messageParams.
        /// </summary>
        public void Log(Level level, string messageFormat, params object[] messageParams)
        {
            try
            {
                StringBuilder logMessage = new StringBuilder(messageFormat);

                logMessage.Insert(0, string.Format("MRCP - "));
                logMessage.Append(string.Format("\t(Thread {0})", System.Threading.Thread.CurrentThread.ManagedThreadId));

                Logger.Log(level, LoggingToken, logMessage.ToString(), messageParams);
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }


        #endregion

        #region Private Helper Members

        /// <summary>
        /// Logs msg at ERROR and returns false, so a callback can report failure with a single
        /// return Fail(...).
        /// </summary>
        private bool Fail(string msg)
        {
            Log(Level.ERROR, msg);
            return false;
        }
        private void SetChannelState(SpeechChannelStates state)
        {
            State = state;
        }


        #endregion


        #region UniMRCPSynthesizerChannel Overrides

        /// <summary>
        /// A non-success status logs and returns false without changing state. On success the
        /// channel becomes READY and ChannelReady is signalled. An exception is logged but the
        /// method still returns true.
        /// </summary>
        public override bool OnAdd(UniMRCPSigStatusCode status)
        {
            try
            {
                if (status != UniMRCPSigStatusCode.SUCCESS)
                {
                    return Fail(string.Format("Failed to add channel: {0}", status));
                }

                Log(Level.DEBUG, "{0} - Channel is Added", this);

                SetChannelState(SpeechChannelStates.SPEECH_CHANNEL_READY);
                ChannelReady.Set();
            }
            catch (Exception ex)
            {
                Log(Level.ERROR, "{0} - OnAdd error. Exception Message [{1}]", this, ex.Message);
            }

            return true;
        }

        /// <summary>
        /// On success moves to CLOSED, which makes CanProcessRequest false; a failed status returns
        /// false and leaves the state as it was. No wait handle is signalled here.
        /// </summary>
        public override bool OnRemove(UniMRCPSigStatusCode status)
        {
            try
            {
                if (status != UniMRCPSigStatusCode.SUCCESS)
                {
                    return Fail(string.Format("Failed to remove channel: {0}", status));
                }

                Log(Level.INFO, "{0} - Channel is Removed", this);

                SetChannelState(SpeechChannelStates.SPEECH_CHANNEL_CLOSED);
            }
            catch (Exception ex)
            {
                Log(Level.ERROR, "{0} - OnRemove error. Exception Message [{1}]", this, ex.Message);
            }

            return true;
        }

        /// <summary>
        /// Only logs: state and wait handles are left unchanged, and true is returned on every
        /// path.
        /// </summary>
        public override bool OnTerminateEvent()
        {
            try
            {
                Log(Level.ERROR, "{0} - Channel terminated unexpectedly.", this);
                return true;
            }
            catch (Exception ex)
            {
                Log(Level.ERROR, "{0} - OnTerminate error. Exception Message [{1}]", this, ex.Message);
            }

            return true;
        }

        /// <summary>
        /// Dispatches on message type. RESPONSE handles SPEAK and STOP, while responses to other
        /// methods such as PAUSE or RESUME are only logged and fall through to return true. EVENT
        /// handles SPEAK-COMPLETE, and any other type signals GeneralError. False comes only from
        /// the Fail paths; an exception is logged with its details and still returns true.
        /// </summary>
        public override bool OnMessageReceive(UniMRCPSynthesizerMessage message)
        {
            try
            {
                if (message.GetMsgType() == UniMRCPMessageType.RESPONSE)
                {
                    Log(Level.INFO, "Synthesiser RESPONSE received - Method [{0}] - Status [{1}] - Request State [{2}]", message.GetMethodID(), message.GetStatusCode(), message.GetRequestState());
                    if (message.GetMethodID() == UniMRCPSynthesizerMethod.SYNTHESIZER_SPEAK)
                    {
                        // The server accepted SPEAK, so streaming is turned on before
                        // PlaybackStarted wakes a waiter.
                        if (message.GetRequestState() == UniMRCPRequestState.STATE_INPROGRESS)
                        {
                            mTermination.mStream.SetStreaming(true);
                            SetChannelState(SpeechChannelStates.SPEECH_CHANNEL_PROCESSING);

                            PlaybackStarted.Set();

                            Log(Level.INFO, "{0} - SPEAK IN-PROGRESS", this);

                            // CODE_SUCCESS_WITH_IGNORE still counts as started; it only adds a
                            // warning.
                            if (message.GetStatusCode() == UniMRCPStatusCode.CODE_SUCCESS_WITH_IGNORE)
                            {
                                Log(Level.WARNING, "{0} - Speech Server ignored one or more parameters for SPEAK", this);
                            }

                            return true;
                        }
                        else
                        {
                            // Any other request state on a SPEAK response, such as an immediate
                            // COMPLETE, is treated as a failure to start playback.
                            SetChannelState(SpeechChannelStates.SPEECH_CHANNEL_ERROR);
                            PlaybackError.Set();
                            return Fail(string.Format("Failed to start SPEAK processing. Channel Error.")); 
                        }
                    }
                    else if (message.GetMethodID() == UniMRCPSynthesizerMethod.SYNTHESIZER_STOP)
                    {
                        // Streaming is switched off for every STOP response, successful or not.
                        mTermination.mStream.SetStreaming(false);
                        if (message.GetRequestState() == UniMRCPRequestState.STATE_COMPLETE)
                        {
                            // PlaybackStopped is ManualReset, so every thread waiting for the stop
                            // is released.
                            PlaybackStopped.Set();
                            Log(Level.INFO, "{0} - SPEAK STOPPED", this);
                            SetChannelState(SpeechChannelStates.SPEECH_CHANNEL_DONE);
                        }
                        else
                        {
                            StopError.Set();
                            SetChannelState(SpeechChannelStates.SPEECH_CHANNEL_ERROR);
                            return Fail(string.Format("Unexpected STOP Response. Method {0}", message.GetMethodID()));
                        }
                    }
                }
                else if (message.GetMsgType() == UniMRCPMessageType.EVENT)
                {

                    Log(Level.INFO, "Synthesiser EVENT received - Event [{0}] Status [{1}] Request State [{2}]", message.GetEventID(), message.GetStatusCode(), message.GetRequestState());
                    // Only SPEAK-COMPLETE ends playback. Every other event, including speech
                    // markers, is logged and leaves playback running.
                    if (message.GetEventID() == UniMRCPSynthesizerEvent.SYNTHESIZER_SPEAK_COMPLETE)
                    {
                        // Streaming is switched off before PlaybackCompleted wakes a waiter.
                        mTermination.mStream.SetStreaming(false);
                        PlaybackCompleted.Set();
                        Log(Level.DEBUG, "SPEAK complete: {0} {1}", message.completion_cause, message.completion_reason);
                        SetChannelState(SpeechChannelStates.SPEECH_CHANNEL_DONE);
                        return true;
                    }
                    else
                    {
                        Log(Level.INFO, "{0} - Synthesizer event {1} during SPEAK", this, message.GetEventID());
                        return true;
                    }
                }
                else
                {
                    GeneralError.Set();
                    SetChannelState(SpeechChannelStates.SPEECH_CHANNEL_ERROR);
                    return Fail(string.Format("Unexpected MessageType {0}", message.GetMsgType())); 
                }
            }
            catch (Exception ex)
            {
                Log(Level.ERROR, "{0} - OnMessageReceived error. Exception Message [{1}]", this, ex.Message);
                Log(ex);
            }
            return true;
        }
        /// <summary>
        /// Picks content type and byte encoding by a plain substring test: text containing
        /// "&lt;speak" is sent as SSML, and everything else is sent as plain text in UTF-8. Voice,
        /// language and logging tag are copied onto the request unchanged. A null message throws
        /// here, since Contains is called on it.
        /// </summary>
        public UniMRCPSynthesizerMessage CreateSpeakMessage(string message, string voicename, string language, string loggingTag)
        {
            UniMRCPSynthesizerMessage speak_message = CreateMessage(UniMRCPSynthesizerMethod.SYNTHESIZER_SPEAK);
           
            if (message.Contains("<speak"))
            {
                speak_message.content_type = Properties.Settings.Default.SynthersizerSSMLContentType;
                var encoding = GetEncoding(message);
                // The SSML body uses the charset its XML declaration names, so the bytes match the
                // declaration; for example encoding="ISO-8859-1" yields one byte per character
                // where UTF-8 would use multi-byte sequences.
                var bytes = encoding.GetBytes(message);
                speak_message.SetBody(bytes);
            }
            else
            {
                speak_message.content_type = Properties.Settings.Default.SynthersizerTextContentType;
                byte[] bytes = Encoding.UTF8.GetBytes(message);
                speak_message.SetBody(bytes);
            }

            speak_message.logging_tag = loggingTag;
            speak_message.speech_language = language;
            speak_message.voice_name = voicename;

            return speak_message;
        }

        /// <summary>
        /// Returns UTF-8 unless the message parses as XML, begins with a declaration, and that
        /// declaration names an encoding .NET recognises. Parse errors and unknown names are logged
        /// and fall back to UTF-8 without throwing.
        /// </summary>
        private Encoding GetEncoding(string message)
        {
            var doc = new XmlDocument();
            // With no resolver, LoadXml does not fetch external DTDs or entities referenced by the
            // message.
            doc.XmlResolver = null;
            try
            {
                doc.LoadXml(message);
                if(doc.FirstChild.NodeType == XmlNodeType.XmlDeclaration)
                {
                    var declare = (XmlDeclaration)doc.FirstChild;
                    try
                    {
                        if (!string.IsNullOrWhiteSpace(declare.Encoding))
                        {
                            Encoding encoding;
                            // Encoding.GetEncoding throws ArgumentException for an unknown name
                            // rather than returning null; the inner catch turns that into a
                            // warning.
                            encoding = Encoding.GetEncoding(declare.Encoding);
                            if (encoding != null)
                                return encoding;
                        }
                    }
                    catch(Exception ex)
                    {
                        Log(Level.WARNING, "{0} - Unable to detect encoding in XML tag for SPEAK message. Using UTF-8 as default encoding. Exception: {1}", this, ex.Message);
                    }                    
                }
            }
            catch(Exception ex)
            {
                Log(Level.ERROR, "{0} - Unable to load XML from SPEAK message. Exception: {1}", this, ex.Message);
            }

            return Encoding.UTF8;
        }

        /// <summary>
        /// STOP, PAUSE and RESUME carry no body; of their responses, only STOP's is acted on in
        /// OnMessageReceive.
        /// </summary>
        public UniMRCPSynthesizerMessage CreateSpeakStopMessage()
        {
            return CreateMessage(UniMRCPSynthesizerMethod.SYNTHESIZER_STOP);
        }
        public UniMRCPSynthesizerMessage CreateSpeakPauseMessage()
        {
            return CreateMessage(UniMRCPSynthesizerMethod.SYNTHESIZER_PAUSE);
        }
        public UniMRCPSynthesizerMessage CreateSpeakResumeMessage()
        {
            return CreateMessage(UniMRCPSynthesizerMethod.SYNTHESIZER_RESUME);
        }
        #endregion
    }
}
