namespace jaltaRen.CallControl.Events
{
    /// <summary>
    /// Raised when a call is queued. The waiting device is held as a BaseDevice.
    /// </summary>
    public class CallQueuedEvent : CallEvent
    {
        /// <summary>
        /// Instantiates a new CallQueuedEvent
        /// </summary>
        public CallQueuedEvent()
        {
            // Stamps the queued event type.
            this.EventType = jaltaRen.CallControl.Events.EventType.CallQueuedEvent;
        }

        /// <summary>
        ///  Property to get or set the Call Queued Event Cause
        /// </summary>
        public CallQueuedCause EventCause
        {
            get { return m_eventCause; }
            set { m_eventCause = value; }
        }

        /// <summary>
        /// This is null until it is set. The same name in CallOriginatedEvent is a string.
        /// </summary>
        public BaseDevice WaitingDevice
        {
            get { return m_waitingDevice; }
            set { m_waitingDevice = value; }
        }

        protected CallQueuedCause m_eventCause;
        protected BaseDevice m_waitingDevice;

        public override string ToString()
        {
            // Appends the queued cause to the log text.
            return base.ToString() + cLogEventCause + EventCause.ToString() + "]";
        }
    }
}
