using System.Linq;

namespace jaltaRen.CallControl.Events
{
    /// <summary>
    /// Raised when a call is delivered to a device, carrying the called device, the original target
    /// and the dialed digits.
    /// </summary>
    public class CallDeliveredEvent : CallEvent
    {
        /// <summary>
        /// Instantiates a new CallDeliveredEvent 
        /// </summary>
        public CallDeliveredEvent()
        {
            this.EventType = jaltaRen.CallControl.Events.EventType.CallDeliveredEvent;
        }

        /// <summary>
        /// Property to get or set the Call Delivered Event Cause
        /// </summary>
        public CallDeliveredCause EventCause
        {
            get { return m_eventCause; }
            set { m_eventCause = value; }
        }

        /// <summary>
        /// Property to get or set the device that is being called.
        /// </summary>
        public BaseDevice CalledDevice
        {
            // The called device can differ from OriginalDestinationDevice when the call was
            // redirected.
            get { return m_calledDevice; }
            set { m_calledDevice = value; }
        }

        /// <summary>
        ///  Property to get or set the original destination device.
        /// </summary>
        public BaseDevice OriginalDestinationDevice
        {
            get { return m_originalDestinationDevice; }
            set { m_originalDestinationDevice = value; }
        }

        /// <summary>
        /// Propert to get or set the dialed digits received from the source device.
        /// </summary>
        public string DialedDigits
        {
            // The digits are kept as a string so that leading zeros and symbols stay as they were
            // dialed.
            get { return m_dialedDigits; }
            set { m_dialedDigits = value; }
        }

        protected CallDeliveredCause m_eventCause;
        protected BaseDevice m_calledDevice;
        protected BaseDevice m_originalDestinationDevice;
        protected string m_dialedDigits;
        public override string ToString()
        {
            // Appends the delivered cause to the log text.
            return base.ToString() + cLogEventCause + EventCause.ToString() + "]";
        }
    }
}
