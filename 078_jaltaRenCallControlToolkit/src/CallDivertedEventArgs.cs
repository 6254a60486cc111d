/*
 * Exposes a call-diverted event. Call ID, cause, state and line are read from the wrapped client
 * arguments on each access. The new destination is wrapped once as a BaseDevice.
 */
using EventState = jaltaRen.CallControl.Events.EventState;
using CallDivertedEventCause = jaltaRen.CallControl.Events.CallDivertedCause;
namespace jaltaRen.CallControl.Toolkit
{
    public class CallDivertedEventArgs : CallEventArgs
    {
        private readonly jaltaRen.Client.CallControl.CallDivertedEventArgs eventArgs;

        public BaseDevice NewDestination { get; private set; }

        public string CallID
        {
            get
            {
                return eventArgs.CallID.ID;
            }
        }

        public CallDivertedEventCause EventCause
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

        internal CallDivertedEventArgs(jaltaRen.Client.CallControl.CallDivertedEventArgs eventArgs) : base(eventArgs)
        {
            this.eventArgs = eventArgs;
            // This is never null: a missing destination becomes a BaseDevice over a default
            // record.
            this.NewDestination = new BaseDevice(eventArgs.NewDestination);
        }
    }
}
