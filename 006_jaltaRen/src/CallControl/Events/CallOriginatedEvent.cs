namespace jaltaRen.CallControl.Events
{
    /// <summary>
    /// Raised when a call is started. WaitingDevice is a plain string.
    /// </summary>
    public class CallOriginatedEvent : CallEvent
    {
        /// <summary>
        /// Instantiates a new CallOriginateEvent
        /// </summary>
        public CallOriginatedEvent()
        {
            this.EventType = jaltaRen.CallControl.Events.EventType.CallOriginatedEvent;
            // WaitingDevice starts empty rather than null.
            WaitingDevice = string.Empty;
        }

        /// <summary>
        /// Property to get or set the Call Origianted Event Cause
        /// </summary>
        public CallOriginatedCause EventCause
        {
            get { return m_eventCause; }
            set { m_eventCause = value; }
        }

        /// <summary>
        /// This is a string here, while CallQueuedEvent uses a BaseDevice for the same name.
        /// </summary>
        public string WaitingDevice;
        protected CallOriginatedCause m_eventCause;
        public override string ToString()
        {
            // Appends the originated cause to the log text.
            return base.ToString() + cLogEventCause + EventCause.ToString() + "]";
        }
    }
}
