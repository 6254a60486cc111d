/*
 * Exposes a call-held event. Call ID, cause, state and line read through to the wrapped client
 * arguments, and common call data comes from the CallEventArgs base. No device objects are built.
 */
using EventState = jaltaRen.CallControl.Events.EventState;
using CallHeldEventCause = jaltaRen.CallControl.Events.CallHeldCause;
namespace jaltaRen.CallControl.Toolkit
{
    public class CallHeldEventArgs : CallEventArgs
    {
        private readonly jaltaRen.Client.CallControl.CallHeldEventArgs eventArgs;

        public string CallID
        {
            get
            {
                return eventArgs.CallID.ID;
            }
        }

        public CallHeldEventCause EventCause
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

        public string Line
        {
            get
            {
                return eventArgs.Line;
            }
        }

        internal CallHeldEventArgs(jaltaRen.Client.CallControl.CallHeldEventArgs eventArgs)
            : base(eventArgs)
        {
            // Only the reference is stored; each getter reads from it at call time.
            this.eventArgs = eventArgs;
        }
    }
}
