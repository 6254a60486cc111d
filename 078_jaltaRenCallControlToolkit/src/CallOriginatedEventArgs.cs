/*
 * Exposes a call-originated event. Call ID, cause, state and line read through to the wrapped
 * client arguments, and shared call data comes from the CallEventArgs base. No device wrappers are
 * created.
 */
using EventState = jaltaRen.CallControl.Events.EventState;
using CallOriginatedEventCause = jaltaRen.CallControl.Events.CallOriginatedCause;
namespace jaltaRen.CallControl.Toolkit
{
    public class CallOriginatedEventArgs : CallEventArgs
    {
        private readonly jaltaRen.Client.CallControl.CallOriginatedEventArgs eventArgs;

        internal CallOriginatedEventArgs(jaltaRen.Client.CallControl.CallOriginatedEventArgs eventArgs) : base(eventArgs)
        {
            // The same object was also handed to the base constructor, so both levels read one
            // source.
            this.eventArgs = eventArgs;
        }

        public string CallID
        {
            get
            {
                return eventArgs.CallID.ID;
            }
        }

        public CallOriginatedEventCause EventCause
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
    }
}
