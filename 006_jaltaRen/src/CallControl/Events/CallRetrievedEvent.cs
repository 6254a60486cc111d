namespace jaltaRen.CallControl.Events
{
    /// <summary>
    /// Raised when a held call is taken off hold.
    /// </summary>
    public class CallRetrievedEvent : CallEvent
    {
        /// <summary>
        /// Instantiates a new CallRetreivedEvent
        /// </summary>
        public CallRetrievedEvent()
        {
            // Stamps the retrieved event type.
            this.EventType = jaltaRen.CallControl.Events.EventType.CallRetrievedEvent;
        }

        /// <summary>
        /// Property to get or set the Call Retreived Event Cause
        /// </summary>
        public CallRetreivedCause EventCause
        {
            // The cause type name is spelled CallRetreivedCause. Use it as it stands.
            get { return m_eventCause; }
            set { m_eventCause = value; }
        }

        /// <summary>
        /// Property to get or set the Connected Device
        /// </summary>
        public BaseDevice ConnectedDevice
        {
            get { return m_connectedDevice; }
            set { m_connectedDevice = value; }
        }

        /// <summary>
        /// Property to get or set the agent group for the call.
        /// </summary>
        public BaseDevice AcdAgentGroup
        {
            get { return m_acdAgentGroup; }
            set { m_acdAgentGroup = value; }
        }

        protected CallRetreivedCause m_eventCause;
        protected BaseDevice m_connectedDevice;
        /// <summary>
        /// This field is private, unlike the other fields, so subclasses must go through
        /// AcdAgentGroup.
        /// </summary>
        private BaseDevice m_acdAgentGroup;
        public override string ToString()
        {
            // Appends the retrieve cause to the log text.
            return base.ToString() + cLogEventCause + EventCause.ToString() + "]";
        }
    }
}
