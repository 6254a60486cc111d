namespace jaltaRen.CallControl.Events
{
    /// <summary>
    /// Raised when a call is put on hold. The devices here are plain strings, not BaseDevice
    /// objects.
    /// </summary>
    public class CallHeldEvent : CallEvent
    {
        /// <summary>
        /// Instantiates a new CallHeldEvent
        /// </summary>
        public CallHeldEvent()
        {
            this.EventType = jaltaRen.CallControl.Events.EventType.CallHeldEvent;
            // Both device strings start empty rather than null, so reading them without a null
            // check is safe.
            HeldDevice = HoldingDevice = string.Empty;
        }

        /// <summary>
        /// Property to get or set the Call Held Event Cause
        /// </summary>
        public CallHeldCause EventCause
        {
            get { return m_eventCause; }
            set { m_eventCause = value; }
        }

        public string HeldDevice;
        public string HoldingDevice;

        protected CallHeldCause m_eventCause;
        public override string ToString()
        {
            // Appends the hold cause to the log text.
            return base.ToString() + cLogEventCause + EventCause.ToString() + "]";
        }

    }
}
