/*
 * Group event that the constructor tags with the CallWaitingPartyDisconnected type and cause,
 * carrying the group's waiting device.
 */
namespace jaltaRen.CallControl.Events
{
    public class GroupCallWaitingPartyDisconnectedEvent : GroupEvent
    {
        public GroupCallWaitingPartyDisconnectedEvent()
        {
            // Both values are fixed here, and the GroupEvent base constructor has already set
            // EventClass to CallEvent.
            this.EventType = jaltaRen.CallControl.Events.EventType.CallWaitingPartyDisconnected;
            Cause = GroupEventCause.CallWaitingPartyDisconnected;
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
