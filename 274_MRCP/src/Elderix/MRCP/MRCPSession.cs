using jaltaRen.Framework.Common.Logging;
using System;
using System.Threading;

namespace Elderix.MRCP
{
    public class MRCPSession : UniMRCPClientSession
    {
        public string CallId;
        public UniMRCPSigStatusCode State { get; set; }
        /// <summary>
        /// Set by code outside this class; nothing shown here reads it.
        /// </summary>
        public bool Disposing {  get; set; }

        public MRCPSession(UniMRCPClient client, string profile, string callId)
            : base(client, profile)
        {
            this.CallId = callId; }

        /// <summary>
        /// Has this MRCP session been terminated unexpectedly?
        /// </summary>
        public bool IsTerminated { get; private set; }

        /// <summary>
        /// When a session is unexpectedly terminated, set this EventWaitHandle so the Recogniser/Synthesiser session in Dist MRCP client
        /// can act accordingly.
        /// </summary>
        public EventWaitHandle TerminatedUnexpectedly = new EventWaitHandle (false, EventResetMode.AutoReset);

        /// <summary>
        /// Token passed to the logger so entries can be tied to this session; may be left unset.
        /// </summary>
        public Token LoggingToken { get; set; }
        /// <summary>
        /// Logging must never throw into the signalling callbacks, so any failure is retried once
        /// without the token.
        /// </summary>
        public void Log(Exception exception)
        {
            try { Logger.Log(LoggingToken, exception); }
            catch (Exception ex) { Logger.Log(ex); }
        }

        public void Log(Level level, string messageFormat, params object[] messageParams)
        {
            try { Logger.Log(level, LoggingToken, messageFormat, messageParams); }
            catch (Exception ex) { Logger.Log(ex); }
        }

        public override string ToString()
        {
            return string.Format("Call Id {0} IsTerminated {1}", CallId, IsTerminated);
        }

        /// <summary>
        /// Event handler for Signaling events status updates. this callback indicates events other than
        /// completion of the session termination process.
        /// </summary>
        public override bool OnUpdate(UniMRCPSigStatusCode status)
        {
            // ToString is used as the message prefix so each entry carries the call id and
            // terminated flag.
            Log(Level.Trace, "{0} - Session updated with code {1}", this, status);
            State = status;
            return base.OnUpdate(status);
        }
        /// <summary>
        /// Event handler for Signaling events indicating that the session was terminated in a normal manner.
        /// </summary>
        /// <param name="status"></param>
        /// <returns></returns>
        public override bool OnTerminate(UniMRCPSigStatusCode status)
        {
            Log(Level.Trace, "{0} - Session terminated with code {1}", this, status);
            State = status;
            // The base result is ignored; this handler always reports the event as handled.
            base.OnTerminate(status);
            return true;
        }

        /// <summary>
        /// Event handler for Signaling event indicating that the session was terminated outside of normal behaviour
        /// </summary>
        public override bool OnTerminateEvent()
        {
            Log(Level.Alert, "{0} - Session terminated unexpectedly", this);
            // AutoReset means one waiting thread is released per Set and the handle then resets,
            // so only one waiter sees each unexpected termination.
            TerminatedUnexpectedly.Set();   // signal to TTS/ASRSession this has happened.
            // Set after the handle is signalled, so a waiter woken by it may still read
            // IsTerminated as false for a moment.
            IsTerminated = true;
            base.OnTerminateEvent();
            return true;
        }
    }
}
