namespace jaltaRen.CallControl.Events
{
    /// <summary>
    /// Abstract base for group events. Subclasses set both EventType and Cause in their
    /// constructors.
    /// </summary>
    public abstract class GroupEvent : CallEvent
    {
        /// <summary>
        /// Instantiates a new GroupEvent
        /// </summary>
        public GroupEvent()
        {
            // Group events are classed as call events, so they reach the same listeners as call
            // events.
            this.EventClass = jaltaRen.CallControl.Events.EventClass.CallEvent;
        }

        /// <summary>
        /// Property to get or set the EventState, either True or False.
        /// </summary>
        public EventState State { get; set; }

        /// <summary>
        /// Property to get or set the cause associated with this group event.
        /// </summary>
        public GroupEventCause Cause { get; set; }

        public override string ToString()
        {
            // Uses Cause rather than EventCause, because group events have no EventCause.
            return base.ToString() + cLogEventCause + Cause.ToString() + "]";
        }
    }
}
