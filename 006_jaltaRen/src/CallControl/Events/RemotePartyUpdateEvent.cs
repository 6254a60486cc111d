namespace jaltaRen.CallControl.Events
{
    /// <summary>
    /// Raised when the details of the remote party change. ConnectedDevice holds the updated party.
    /// </summary>
    public class RemotePartyUpdateEvent : CallEvent
    {
        /// <summary>
        /// Instantiates a new RemotePartyUpdateEvent
        /// </summary>
        public RemotePartyUpdateEvent()
        {
            // Stamps the remote-party-update event type.
            this.EventType = jaltaRen.CallControl.Events.EventType.RemotePartyUpdateEvent;
        }

        /// <summary>
        /// Property to get or set the RemotPartyUpdate Event Cause
        /// </summary>
        public RemotePartyUpdateCause EventCause
        {
            get { return m_eventCause; }
            set { m_eventCause = value; }
        }

        /// <summary>
        /// Property to get or set the Connected Device
        /// </summary>
        public BaseDevice ConnectedDevice
        {
            // This is null until it is set.
            get { return m_connectedDevice; }
            set { m_connectedDevice = value; }
        }

        protected RemotePartyUpdateCause m_eventCause;
        protected BaseDevice m_connectedDevice;

        public override string ToString()
        {
            // Appends the update cause to the log text.
            return base.ToString() + cLogEventCause + EventCause.ToString() + "]";
        }
    }
}
