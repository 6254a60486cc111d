namespace jaltaRen.CallControl.Events
{
    /// <summary>
    /// Raised when a device returns to service. It carries only a cause.
    /// </summary>
    public class InServiceEvent : CallEvent
    {
        /// <summary>
        /// Instantiates a new InServiceEvent
        /// </summary>
        public InServiceEvent()
        {
            // Stamps the in-service event type.
            this.EventType = jaltaRen.CallControl.Events.EventType.InServiceEvent;
        }

        /// <summary>
        /// Property to get or set the InService Event Cause
        /// </summary>
        public InServiceCause EventCause
        {
            get { return m_eventCause; }
            set { m_eventCause = value; }
        }

        protected InServiceCause m_eventCause;

        public override string ToString()
        {
            // Appends the in-service cause to the log text.
            return base.ToString() + cLogEventCause + EventCause.ToString() + "]";
        }
    }
}
