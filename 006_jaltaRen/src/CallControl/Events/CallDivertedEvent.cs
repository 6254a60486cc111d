namespace jaltaRen.CallControl.Events
{
    /// <summary>
    /// Raised when a call is diverted away from a device. DestinationDevice holds the new target.
    /// </summary>
    public class CallDivertedEvent : CallEvent
    {
        /// <summary>
        /// Instantiates a new CallDivertedEvent
        /// </summary>
        public CallDivertedEvent()
        {
            // Stamps the diverted event type.
            this.EventType = jaltaRen.CallControl.Events.EventType.CallDivertedEvent;
        }
        /// <summary>
        /// Property to get or set the Call Diverted Event Cause
        /// </summary>
        public CallDivertedCause EventCause
        {
            get { return m_eventCause; }
            set { m_eventCause = value; }
        }

        /// <summary>
        /// Property to get or set the destination device that was the target of diverted call
        /// </summary>
        public BaseDevice DestinationDevice
        {
            // This is null unless it was set by whoever built the event.
            get { return m_destinationDevice; }
            set { m_destinationDevice = value; }
        }

        protected CallDivertedCause m_eventCause;
        protected BaseDevice m_destinationDevice;

        public override string ToString()
        {
            // Appends the divert cause to the log text.
            return base.ToString() + cLogEventCause + EventCause.ToString() + "]";
        }

    }
}
