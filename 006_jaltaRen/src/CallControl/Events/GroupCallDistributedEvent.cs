using System;

namespace jaltaRen.CallControl.Events
{
    /// <summary>
    /// Raised when a group hands a call to one of its members.
    /// </summary>
    public class GroupCallDistributedEvent : GroupEvent
    {
        /// <summary>
        /// Instantiates a new GroupCallDistributedEvent
        /// </summary>
        public GroupCallDistributedEvent() 
        {
            this.EventType = jaltaRen.CallControl.Events.EventType.CallDistributed;
            // This sets Cause to match the event type, so the two always agree when the object is
            // created.
            Cause = GroupEventCause.CallDistributed;
        }

        /// <summary>
        /// Property to get or set the CallingDevice.
        /// </summary>
        public BaseDevice CallingDevice { get; set; }

        /// <summary>
        /// Property to get or set the GroupMemberDevice.
        /// </summary>
        public BaseDevice GroupMemberDevice { get; set; }

        /// <summary>
        /// Property to get or set the Original Offered time for distributed call.
        /// </summary>
        public DateTime OriginalOfferedTime { get; set; }

        public override string ToString()
        {
            // This repeats the base output, which already includes the cause.
            return base.ToString() + cLogEventCause + Cause.ToString() + "]";
        }
    }
}
