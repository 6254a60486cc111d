/*
 * Group event that the constructor tags with the CallIsWaiting type and CallWaiting cause,
 * carrying the waiting device.
 */
namespace jaltaRen.CallControl.Events
{
    public class GroupCallIsWaitingEvent : GroupEvent
    {
        public GroupCallIsWaitingEvent()
        {
            // By this point the GroupEvent base constructor has already set EventClass to
            // CallEvent.
            this.EventType = jaltaRen.CallControl.Events.EventType.CallIsWaiting;
            Cause = GroupEventCause.CallWaiting;
        }

        /// <summary>
        /// Property which gets or sets the GroupWaitingDevice.
        /// </summary>
        public BaseDevice GroupWaitingDevice { get; set; }
        public override string ToString()
        {
            return base.ToString() + cLogEventCause + Cause.ToString() + "]";
        }
    }
}
