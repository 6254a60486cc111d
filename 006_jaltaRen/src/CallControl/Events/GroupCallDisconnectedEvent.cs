namespace jaltaRen.CallControl.Events
{
    /// <summary>
    /// Event generated when a calling party disconnects a group call.
    /// </summary>
    public class GroupCallDisconnectedEvent : GroupEvent
    {
        /// <summary>
        /// Sets both the disconnected event type and the matching cause.
        /// </summary>
        public GroupCallDisconnectedEvent()
        {
            this.EventType = jaltaRen.CallControl.Events.EventType.CallDisconnected;
            Cause = GroupEventCause.CallDisconnected;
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
            // This repeats the base output.
            return base.ToString() + cLogEventCause + Cause.ToString() + "]";
        }
    }
}
