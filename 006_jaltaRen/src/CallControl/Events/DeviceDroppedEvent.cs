namespace jaltaRen.CallControl.Events
{
    /// <summary>
    /// Raised when a device leaves a call, carrying the dropped device and the work-timer state.
    /// </summary>
    public class DeviceDroppedEvent : CallEvent
    {
        /// <summary>
        /// Instantiates a new DeviceDroppedEvent
        /// </summary>
        public DeviceDroppedEvent()
        {
            // Stamps the dropped event type.
            this.EventType = jaltaRen.CallControl.Events.EventType.DeviceDroppedEvent;
        }

        /// <summary>
        /// Property to get or set the Device Dropped Event Cause
        /// </summary>
        public DeviceDroppedCause EventCause
        {
            get { return m_eventCause; }
            set { m_eventCause = value; }
        }

        /// <summary>
        /// Property to get or set the Dropped Device
        /// </summary>
        public BaseDevice DroppedDevice
        {
            // This can be null when the device that left was not set.
            get { return m_droppedDevice; }
            set { m_droppedDevice = value; }
        }

        /// <summary>
        ///  Property to get or set a boolean to determine whether Work Timer state is active or not
        /// </summary>
        public bool IsWorkTimerActive
        {
            // This defaults to false, which means no wrap-up is running.
            get { return m_isWorkTimerActive; }
            set { m_isWorkTimerActive = value; }
        }

        protected DeviceDroppedCause m_eventCause;
        protected BaseDevice m_droppedDevice;
        protected bool m_isWorkTimerActive;

        public override string ToString()
        {
            // Appends the drop cause to the log text.
            return base.ToString() + cLogEventCause + EventCause.ToString() + "]";
        }
    }
}
