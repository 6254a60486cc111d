namespace jaltaRen.CallControl.Events
{
    /// <summary>
    /// Raised when a call attempt fails. CalledDevice is the target that could not be reached.
    /// </summary>
    public class CallFailedEvent : CallEvent
    {
        /// <summary>
        /// Instantiates a new CallFaildEvent
        /// </summary>
        public CallFailedEvent()
        {
            // Stamps the failed event type.
            this.EventType = jaltaRen.CallControl.Events.EventType.CallFailedEvent;
        }

        /// <summary>
        ///  Property to get or set the Call Failed Cause
        /// </summary>
        public CallFailedCause EventCause
        {
            get { return m_eventCause; }
            set { m_eventCause = value; }
        }

        /// <summary>
        /// Property to get or set the called device
        /// </summary>
        public BaseDevice CalledDevice
        {
            // This can be null when the target was never resolved to a device.
            get { return m_calledDevice; }
            set { m_calledDevice = value; }
        }

        protected CallFailedCause m_eventCause;
        protected BaseDevice m_calledDevice;

        public override string ToString()
        {
            // Appends the failure cause to the log text.
            return base.ToString() + cLogEventCause + EventCause.ToString() + "]";
        }
    }
}
