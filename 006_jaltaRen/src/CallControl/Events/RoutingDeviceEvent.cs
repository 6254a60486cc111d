namespace jaltaRen.CallControl.Events
{
    /// <summary>
    /// Raised for a routing step, carrying the routing device, the caller and a device that is
    /// either the source or the destination.
    /// </summary>
    public class RoutingDeviceEvent : CallEvent
    {
        /// <summary>
        /// Instantiates a new RoutingDeviceEvent
        /// </summary>
        public RoutingDeviceEvent()
        {
            // Stamps the routing event type.
            this.EventType = jaltaRen.CallControl.Events.EventType.RoutingDeviceEvent;
        }

        /// <summary>
        /// Property to get or set the RoutingDevice Event Cause
        /// </summary>
        public RoutingDeviceCause EventCause
        {
            get { return m_eventCause; }
            set { m_eventCause = value; }
        }

        /// <summary>
        /// Property to get or set Routing Device Device
        /// </summary>
        public BaseDevice RoutingDeviceDevice
        {
            get { return m_routingDeviceDevice; }
            set { m_routingDeviceDevice = value; }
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
        /// Property to get or set the SourceOrDestination Device
        /// </summary>
        public BaseDevice SourceOrDestinationDevice
        {
            // This one field can hold either the source or the destination. Read the cause to know
            // which.
            get { return m_SourceOrDestinationDevice; }
            set { m_SourceOrDestinationDevice = value; }
        }

        protected RoutingDeviceCause m_eventCause;
        protected BaseDevice m_routingDeviceDevice;
        protected BaseDevice m_callingDevice;
        /// <summary>
        /// All three device fields start as null.
        /// </summary>
        protected BaseDevice m_SourceOrDestinationDevice;

        public override string ToString()
        {
            // Appends the routing cause to the log text.
            return base.ToString() + cLogEventCause + EventCause.ToString() + "]";
        }

    }
}
