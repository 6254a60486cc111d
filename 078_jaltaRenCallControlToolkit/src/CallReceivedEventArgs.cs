/*
 * Exposes a call-received event. Call ID, dialed digits, cause, state and line are read from the
 * wrapped client arguments on each access. The ACD agent group, calling device and original
 * destination are wrapped once as BaseDevice objects.
 */
using EventState = jaltaRen.CallControl.Events.EventState;
using CallReceivedEventCause = jaltaRen.CallControl.Events.CallReceivedCause;
namespace jaltaRen.CallControl.Toolkit
{
    public class CallReceivedEventArgs : CallEventArgs
    {
        private readonly jaltaRen.Client.CallControl.CallReceivedEventArgs eventArgs;

        public BaseDevice ACDAgentGroup { get; private set; }
        public BaseDevice CallingDevice { get; private set; }
        public BaseDevice OriginalDestination { get; private set; }

        public string CallID
        {
            get
            {
                return eventArgs.CallID.ID;
            }
        }

        public string DialedDigits
        {
            get
            {
                return eventArgs.DialedDigits;
            }
        }

        public CallReceivedEventCause EventCause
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

        public CallReceivedEventArgs(jaltaRen.Client.CallControl.CallReceivedEventArgs eventArgs) : base(eventArgs)
        {
            this.eventArgs = eventArgs;
            // Each wrapper falls back to a default record when its source is null, so none of
            // these three properties is null.
            this.ACDAgentGroup = new BaseDevice(eventArgs.ACDAgentGroup);
            this.CallingDevice = new BaseDevice(eventArgs.CallingDevice);
            // The source property is named OriginalDest; it is exposed here under the longer name.
            this.OriginalDestination = new BaseDevice(eventArgs.OriginalDest);
        }
    }
}
