/*
 * Exposes a call-transferred event. Only call ID, state and line are read through to the wrapped
 * client arguments; there is no cause property and no device wrapper. Shared call data comes from
 * the CallEventArgs base.
 */
using EventState = jaltaRen.CallControl.Events.EventState;
namespace jaltaRen.CallControl.Toolkit
{

    public class CallTransferredEventArgs : CallEventArgs
    {
        private readonly jaltaRen.Client.CallControl.CallTransferredEventArgs eventArgs;

        public string CallID
        {
            get
            {
                return eventArgs.CallID.ID;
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

        public CallTransferredEventArgs(jaltaRen.Client.CallControl.CallTransferredEventArgs eventArgs) : base(eventArgs)
        {
            this.eventArgs = eventArgs;
        }
    }
}
