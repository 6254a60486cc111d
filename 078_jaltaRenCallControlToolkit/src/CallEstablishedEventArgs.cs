/*
 * Exposes a call-established event. Call ID, cause, state and line read through to the wrapped
 * client arguments. The connected and controller devices are wrapped once at construction, and
 * shared call data comes from CallEventArgs.
 */
using EventState = jaltaRen.CallControl.Events.EventState;
using CallEstablishedEventCause = jaltaRen.CallControl.Events.CallEstablishedCause;
namespace jaltaRen.CallControl.Toolkit
{

    public class CallEstablishedEventArgs : CallEventArgs
    {
        private readonly jaltaRen.Client.CallControl.CallEstablishedEventArgs eventArgs;

        public string CallID
        {
            get
            {
                return eventArgs.CallID.ID;
            }
        }

        public BaseDevice ConnectedDevice { get; private set; }
        public BaseDevice ControllerDevice { get; private set; }

        public CallEstablishedEventCause EventCause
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

        public CallEstablishedEventArgs(jaltaRen.Client.CallControl.CallEstablishedEventArgs eventArgs) : base(eventArgs)
        {
            this.eventArgs = eventArgs;
            // Both wrappers tolerate a null source by falling back to a default record, so neither
            // property is ever null.
            this.ConnectedDevice = new BaseDevice(eventArgs.ConnectedDevice);
            this.ControllerDevice = new BaseDevice(eventArgs.ControllerDevice);
        }
    }
}
