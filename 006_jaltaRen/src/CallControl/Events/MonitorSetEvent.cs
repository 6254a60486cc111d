namespace jaltaRen.CallControl.Events
{
    /// <summary>
    /// Raised when monitoring is set on a device. It carries only a cause.
    /// </summary>
    public class MonitorSetEvent : CallEvent
    {
        /// <summary>
        /// Instantiates a new MonitorSetEvent
        /// </summary>
        public MonitorSetEvent()
        {
            // Stamps the monitor-set event type.
            this.EventType = jaltaRen.CallControl.Events.EventType.MonitorSetEvent;
        }

        /// <summary>
        ///  Property to get or set the MonitorSetEvent Event Cause
        /// </summary>
        public MonitorSetCause EventCause
        {
            get { return m_eventCause; }
            set { m_eventCause = value; }
        }

        protected MonitorSetCause m_eventCause;

        public override string ToString()
        {
            // Appends the monitor cause to the log text.
            return base.ToString() + cLogEventCause + EventCause.ToString() + "]";
        }
    }
}
