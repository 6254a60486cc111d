/*
 * Exposes a call-cleared event from the client layer. Cause, event state, line, call ID and the
 * work-timer flag are read from the wrapped arguments on every access rather than cached. Device
 * number, time and sequence data come from the CallEventArgs base, which is given the same object.
 */
using EventState = jaltaRen.CallControl.Events.EventState;
using CallClearedEventCause = jaltaRen.CallControl.Events.CallClearedCause;
namespace jaltaRen.CallControl.Toolkit
{
    public class CallClearedEventArgs : CallEventArgs
    {
        private readonly jaltaRen.Client.CallControl.CallClearedEventArgs eventArgs;

        public string CallID
        {
            get
            {
                // The call ID is exposed as the ID string of the wrapped call reference, so that
                // reference must be present.
                return eventArgs.CallID.ID;
            }
        }

        public CallClearedEventCause EventCause
        {
            get
            {
                return eventArgs.Cause;
            }
        }

        public EventState EventState
        {
            get
            {
                return eventArgs.EventState;
            }
        }

        public bool IsWorkTimerActive
        {
            get
            {
                return eventArgs.IsWorkTimerActive;
            }
        }

        public string Line
        {
            get
            {
                return eventArgs.Line;
            }
        }

        public CallClearedEventArgs(jaltaRen.Client.CallControl.CallClearedEventArgs eventArgs) : base(eventArgs)
        {
            this.eventArgs = eventArgs;
        }
    }
}
