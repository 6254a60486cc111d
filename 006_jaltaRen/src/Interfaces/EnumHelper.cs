/*
 * Adds extension methods that group related enum values, so callers can test a hold state or a
 * call-forward cause with one call.
 */
using Elderix.PlatformGateway.Messaging;

namespace jaltaRen.Interfaces
{
    public static class EnumHelper
    {
        /// <summary>
        /// Counts both held states as on hold, the ordinary one and the outbound one.
        /// </summary>
        public static bool IsOnHold(this InboxItemState state)
        {
            return state == InboxItemState.OnHold || state == InboxItemState.OutboundOnHold;
        }

        public static bool IsCallForward(this EventCause eventCause)
        {
            // Only the four forward causes listed return true, and every other cause returns
            // false.
            switch (eventCause)
            {
                case EventCause.callForward:
                case EventCause.callForwardBusy:
                case EventCause.callForwardNoAnswer:
                case EventCause.callForwardImmediate:
                    return true;
                default:
                    return false;
            }
        }
    }
}
