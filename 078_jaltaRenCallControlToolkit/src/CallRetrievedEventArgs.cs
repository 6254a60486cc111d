/*
 * Exposes a call-retrieved event built from the client type CallRetreivedEventArgs and the cause
 * type CallRetreivedCause. Call ID, cause, state and line read through to the wrapped arguments,
 * and the connected device is wrapped once.
 */
using EventState = jaltaRen.CallControl.Events.EventState;
using CallRetrievedEventCause = jaltaRen.CallControl.Events.CallRetreivedCause;
namespace jaltaRen.CallControl.Toolkit
{

    public class CallRetrievedEventArgs : CallEventArgs
    {
        private readonly jaltaRen.Client.CallControl.CallRetreivedEventArgs eventArgs;

        public BaseDevice ConnectedDevice { get; private set; }

        public string CallID
        {
            get
            {
                return eventArgs.CallID.ID;
            }
        }

        public CallRetrievedEventCause EventCause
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

        public CallRetrievedEventArgs(jaltaRen.Client.CallControl.CallRetreivedEventArgs eventArgs) : base(eventArgs)
        {
            this.eventArgs = eventArgs;
            // A null ConnectedDevice becomes a BaseDevice over a default record, so this property
            // is never null.
            this.ConnectedDevice = new BaseDevice(eventArgs.ConnectedDevice);
        }
    }
}
