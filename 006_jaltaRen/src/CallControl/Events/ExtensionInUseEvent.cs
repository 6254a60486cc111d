namespace jaltaRen.CallControl.Events
{
    /// <summary>
    /// Raised when an extension is taken into use. UsingDevice is the device occupying it.
    /// </summary>
    public class ExtensionInUseEvent : CallEvent
    {
        /// <summary>
        /// Instantiates a new ExtensionInUseEvent
        /// </summary>
        public ExtensionInUseEvent()
        {
            // Stamps the extension-in-use event type.
            this.EventType = jaltaRen.CallControl.Events.EventType.ExtensionInUseEvent;
        }

        /// <summary>
        ///  Property to get or set the Extension In Use Cause
        /// </summary>
        public ExtensionInUseCause EventCause
        {
            get { return m_eventCause; }
            set { m_eventCause = value; }
        }

        /// <summary>
        ///  Property to get or set the Using Device
        /// </summary>
        public BaseDevice UsingDevice
        {
            // This is null until it is set.
            get { return m_usingDevice; }
            set { m_usingDevice = value; }
        }

        protected ExtensionInUseCause m_eventCause;
        protected BaseDevice m_usingDevice;

        public override string ToString()
        {
            // Appends the in-use cause to the log text.
            return base.ToString() + cLogEventCause + EventCause.ToString() + "]";
        }
    }
}
