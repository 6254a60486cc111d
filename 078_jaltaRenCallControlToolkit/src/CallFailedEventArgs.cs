/*
 * Exposes a call-failed event. Call ID, cause, state and line are read from the wrapped client
 * arguments on each access. The called device is wrapped once as a BaseDevice, and shared call
 * data comes from the CallEventArgs base.
 */
using EventState = jaltaRen.CallControl.Events.EventState;
using CallFailedEventCause = jaltaRen.CallControl.Events.CallFailedCause;
namespace jaltaRen.CallControl.Toolkit
{

    public class CallFailedEventArgs : CallEventArgs
    {
        private readonly jaltaRen.Client.CallControl.CallFailedEventArgs eventArgs;

        public BaseDevice CalledDevice { get; private set; }

        public string CallID
        {
            get
            {
                return eventArgs.CallID.ID;
            }
        }

        public CallFailedEventCause EventCause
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

        public CallFailedEventArgs(jaltaRen.Client.CallControl.CallFailedEventArgs eventArgs) : base(eventArgs)
        {
            this.eventArgs = eventArgs;
            // A null CalledDevice becomes a BaseDevice over a default record, so this property is
            // never null.
            this.CalledDevice = new BaseDevice(eventArgs.CalledDevice);
        }
    }
}
