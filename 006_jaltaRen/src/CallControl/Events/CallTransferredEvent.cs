namespace jaltaRen.CallControl.Events
{
    /// <summary>
    /// Raised when a call is transferred. IsWorkTimerActive shows whether wrap-up timing is
    /// running.
    /// </summary>
    public class CallTransferredEvent : CallEvent
    {
        /// <summary>
        /// Instantiates a new CallTransferredEvent
        /// </summary>
        public CallTransferredEvent()
        {
            // Stamps the transferred event type.
            this.EventType = jaltaRen.CallControl.Events.EventType.CallTransferredEvent;
        }

        /// <summary>
        /// Property to get or set the Call Trasnferred Event Cause
        /// </summary>
        public CallTransferredEventCause EventCause
        {
            get { return m_eventCause; }
            set { m_eventCause = value; }
        }

        /// <summary>
        ///  Property to get or set a boolean to set the work timer as active
        /// </summary>
        public bool IsWorkTimerActive
        {
            // This defaults to false when it is not set.
            get { return m_isWorkTimerActive; }
            set { m_isWorkTimerActive = value; }
        }


        protected CallTransferredEventCause m_eventCause;
        protected bool m_isWorkTimerActive;
        public override string ToString()
        {
            // Appends the transfer cause to the log text.
            return base.ToString() + cLogEventCause + EventCause.ToString() + "]";
        }
    }
}
