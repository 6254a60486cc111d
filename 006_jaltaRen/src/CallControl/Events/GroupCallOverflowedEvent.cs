namespace jaltaRen.CallControl.Events
{
    /// <summary>
    /// Raised when a group call overflows to another destination.
    /// </summary>
    public class GroupCallOverflowedEvent : GroupEvent
    {
        public GroupCallOverflowedEvent()
        {
            this.EventType = jaltaRen.CallControl.Events.EventType.CallOverflowed;
            // The cause is paired with the overflow event type.
            Cause = GroupEventCause.CallOverflowed;
        }

        /// <summary>
        /// Property to get or set the CallingDevice.
        /// </summary>
        public BaseDevice CallingDevice { get; set; }

        /// <summary>
        /// Property to get or set the destination device which is calling party's overflow destination.
        /// </summary>
        public BaseDevice GroupOverflowDevice { get; set; }

        public override string ToString()
        {
            // This repeats the base output.
            return base.ToString() + cLogEventCause + Cause.ToString() + "]";
        }
    }
}
