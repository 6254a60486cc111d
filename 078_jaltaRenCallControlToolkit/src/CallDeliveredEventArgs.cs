/*
 * Exposes a call-delivered event. Call ID, dialed digits, cause, state and line read through to
 * the wrapped client arguments. The original destination and the ringing party are wrapped once as
 * BaseDevice objects, and common call data comes from the CallEventArgs base.
 */
using EventState = jaltaRen.CallControl.Events.EventState;
using CallDeliveredEventCause = jaltaRen.CallControl.Events.CallDeliveredCause;
namespace jaltaRen.CallControl.Toolkit
{
    public class CallDeliveredEventArgs : CallEventArgs
    {
        private readonly jaltaRen.Client.CallControl.CallDeliveredEventArgs eventArgs;

        public BaseDevice OriginalDestination { get; private set; }
        public BaseDevice RingingParty { get; private set; }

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

        public CallDeliveredEventCause EventCause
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

        public CallDeliveredEventArgs(jaltaRen.Client.CallControl.CallDeliveredEventArgs eventArgs)
            : base(eventArgs)
        {
            this.eventArgs = eventArgs;
            // BaseDevice swaps a null source for a default record. So OriginalDestination and
            // RingingParty are never null, even when the event omits a party.
            this.OriginalDestination = new BaseDevice(eventArgs.OriginalDestination);
            this.RingingParty = new BaseDevice(eventArgs.RingingParty);
        }
    }
}
