namespace jaltaRen.CallControl.Events
{
    /// <summary>
    /// Raised when the wrap-up work timer runs out. It carries only a cause.
    /// </summary>
    public class WorkTimerExpiredEvent : CallEvent
    {
        /// <summary>
        /// Instantiates a new WorkTimerExpiredEvent
        /// </summary>
        public WorkTimerExpiredEvent()
        {
            // Stamps the timer-expired event type.
            this.EventType = jaltaRen.CallControl.Events.EventType.WorkTimerExpiredEvent;
        }

        /// <summary>
        /// Property to get or set the WorkTimerExpired Event Cause.
        /// </summary>
        public WorkTimerExpiredCause EventCause
        {
            get { return m_eventCause; }
            set { m_eventCause = value; }
        }

        protected WorkTimerExpiredCause m_eventCause;

        public override string ToString()
        {
            // Appends the expiry cause to the log text.
            return base.ToString() + cLogEventCause + EventCause.ToString() + "]";
        }
    }
}
