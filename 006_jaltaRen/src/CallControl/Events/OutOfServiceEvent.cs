namespace jaltaRen.CallControl.Events
{
    /// <summary>
    /// Raised when a device goes out of service. Its cause type is OutServiceCause.
    /// </summary>
    public class OutOfServiceEvent : CallEvent
    {
        /// <summary>
        /// Instantiates a new OutOfServiceEvent
        /// </summary>
        public OutOfServiceEvent()
        {
            // Stamps the out-of-service event type.
            this.EventType = jaltaRen.CallControl.Events.EventType.OutOfServiceEvent;
        }

        /// <summary>
        /// Property to get or set OutOfService Event Cause
        /// </summary>
        public OutServiceCause EventCause
        {
            get { return m_eventCause; }
            set { m_eventCause = value; }
        }

        protected OutServiceCause m_eventCause;

        public override string ToString()
        {
            // Appends the out-of-service cause to the log text.
            return base.ToString() + cLogEventCause + EventCause.ToString() + "]";
        }
    }
}
