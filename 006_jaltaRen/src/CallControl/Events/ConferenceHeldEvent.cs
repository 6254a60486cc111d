namespace jaltaRen.CallControl.Events
{
    /// <summary>
    /// Raised when a conference is put on hold. HoldingDevice is the device that placed the hold.
    /// </summary>
    public class ConferenceHeldEvent : CallEvent
    {
        /// <summary>
        /// Instantiates a new ConferenceHeldEvent
        /// </summary>
        public ConferenceHeldEvent()
        {
            // Stamps the conference-held event type.
            this.EventType = jaltaRen.CallControl.Events.EventType.ConferenceHeldEvent;
        }

        /// <summary>
        /// Property to get or set the Conference Held Event Cause
        /// </summary>
        public ConferenceHeldCause EventCause
        {
            get { return m_eventCause; }
            set { m_eventCause = value; }
        }

        /// <summary>
        ///  Property to get or set the Holding Device
        /// </summary>
        public BaseDevice HoldingDevice
        {
            // This can be null when the device that placed the hold was not set.
            get { return m_holdingDevice; }
            set { m_holdingDevice = value; }
        }


        protected ConferenceHeldCause m_eventCause;
        protected BaseDevice m_holdingDevice;
        public override string ToString()
        {
            // Appends the conference-hold cause to the log text.
            return base.ToString() + cLogEventCause + EventCause.ToString() + "]";
        }
       
    }
}
