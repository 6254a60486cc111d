namespace jaltaRen.CallControl.Events
{
    /// <summary>
    /// Raised when a call arrives, carrying the caller, the original destination, the dialed digits
    /// and group details.
    /// </summary>
    public class CallReceivedEvent : CallEvent
    {
        /// <summary>
        /// Instantiates at new CallReceivedEvent
        /// </summary>
        public CallReceivedEvent()
        {
            // Stamps the received event type.
            this.EventType = jaltaRen.CallControl.Events.EventType.CallReceivedEvent;
        }

        /// <summary>
        /// Property to get or set the Call Received Event Cause
        /// </summary>
        public CallReceivedCause EventCause
        {
            get { return m_eventCause; }
            set { m_eventCause = value; }
        }

        /// <summary>
        /// Property to get or set the Calling Device
        /// </summary>
        public BaseDevice CallingDevice
        {
            get { return m_callingDevice; }
            set { m_callingDevice = value; }
        }

        /// <summary>
        /// Property to get or set the Origianl Destinaation Device
        /// </summary>
        public BaseDevice OriginalDestinationDevice
        {
            // Holds the first target, which can differ from the device now receiving the call.
            get { return m_originalDestinationDevice; }
            set { m_originalDestinationDevice = value; }
        }

        /// <summary>
        /// Property to get or set the Dialed Digits
        /// </summary>
        public string DialedDigits
        {
            get { return m_dialedDigits; }
            set { m_dialedDigits = value; }
        }

        /// <summary>
        /// Property to get or set the agent group for the call.
        /// </summary>
        public BaseDevice AcdAgentGroup
        {
            // AcdAgentGroup and GroupDevice are set independently. Neither one fills the other.
            get { return m_acdAgentGroup; }
            set { m_acdAgentGroup = value; }
        }

        /// <summary>
        /// The Group Device for this CallReceivedEvent.
        /// </summary>
        public BaseDevice GroupDevice { get; set; }

        protected CallReceivedCause m_eventCause;
        protected BaseDevice m_callingDevice;
        protected BaseDevice m_originalDestinationDevice;
        protected string m_dialedDigits;
        /// <summary>
        /// Protected so that subclasses can set the group directly.
        /// </summary>
        protected BaseDevice m_acdAgentGroup;
        public override string ToString()
        {
            // Appends the receive cause to the log text.
            return base.ToString() + cLogEventCause + EventCause.ToString() + "]";
        }
    }
}
