namespace jaltaRen.CallControl.Events
{
    /// <summary>
    /// Event generated when a calling party stops waiting for a group call after being answered by a device in the group.
    /// </summary>
    public class GroupCallAnsweredEvent : GroupEvent
    {
        /// <summary>
        /// Sets both the answered event type and the matching cause.
        /// </summary>
        public GroupCallAnsweredEvent()
        {
            this.EventType = jaltaRen.CallControl.Events.EventType.CallAnswered;
            Cause = GroupEventCause.CallAnswered;
        }

        /// <summary>
        /// Property to get or set the CallingDevice.
        /// </summary>
        public BaseDevice CallingDevice { get; set; }

        /// <summary>
        /// Property to get or set the GroupMemberDevice.
        /// </summary>
        public BaseDevice GroupMemberDevice { get; set; }
        public override string ToString()
        {
            // This repeats the base output, which already includes the cause.
            return base.ToString() + cLogEventCause + Cause.ToString() + "]";
        }
    }
}
