namespace jaltaRen.CallControl.Events
{
    /// <summary>
    /// Raised when a call is answered, carrying the answering device and the device controlling the
    /// call.
    /// </summary>
    public class CallEstablishedEvent : CallEvent
    {
        /// <summary>
        /// Instantiates a new CallEstablished Event
        /// </summary>
        public CallEstablishedEvent()
        {
            this.EventType = jaltaRen.CallControl.Events.EventType.CallEstablishedEvent;
        }

        /// <summary>
        /// Property to get the Call Established Event Cause
        /// </summary>
        public CallEstablishedCause EventCause
        {
            get { return m_eventCause; }
            set { m_eventCause = value; }

        } 

        /// <summary>
        /// Property to get the Connected Device
        /// </summary>
        public BaseDevice ConnectedDevice
        {
            // The connected device is the party that answered.
            get { return m_connectedDevice; }
            set { m_connectedDevice = value; }
        }

        /// <summary>
        ///  Property to get or set the device controlling the call.
        /// </summary>
        public BaseDevice ControllerDevice
        {
            // The controller device can differ from ConnectedDevice, and either one may be null.
            get { return m_controllerDevice; }
            set { m_controllerDevice = value; }
        }


        protected CallEstablishedCause m_eventCause;
        protected BaseDevice m_connectedDevice;
        protected BaseDevice m_controllerDevice;
        public override string ToString()
        {
            // Appends the established cause to the log text.
            return base.ToString() + cLogEventCause + EventCause.ToString() + "]";
        }
    }
}
