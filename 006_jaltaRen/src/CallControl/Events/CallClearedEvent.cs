namespace jaltaRen.CallControl.Events
{
    /// <summary>
    /// Raised when a call is cleared. Its values are public fields, not properties, unlike most of
    /// these events.
    /// </summary>
    public class CallClearedEvent : CallEvent
    {
        /// <summary>
        /// Instantiates a new CallClearedEvent
        /// </summary>
        public CallClearedEvent()
        {
            // Stamps the event type, which consumers use to route the event.
            this.EventType = jaltaRen.CallControl.Events.EventType.CallClearedEvent;
        }

        /// <summary>
        /// The Cause of the Call Cleared event
        /// </summary>
        public CallClearedCause EventCause;

        /// <summary>
        /// Identifies whether or not the the active call is in Wrap Up
        /// </summary>
        public bool IsWorkTimerActive;

        /// <summary>
        /// Determines if the incoming event was caused by proactive notification of a call answered by another member of the group.
        /// </summary>
        public bool CallAnsweredByAnotherGrpMember;

        /// <summary>
        /// Appends the clear cause to the base log text.
        /// </summary>
        public override string ToString()
        {
            return base.ToString() + cLogEventCause + EventCause.ToString() + "]";
        }
    }
}
