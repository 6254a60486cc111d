namespace jaltaRen.CallControl.Events
{
    /// <summary>
    /// An Event class to model KeyDigitDetectedEvent events from CCX.
    /// </summary>
    public class DTMFEvent : BaseCallControlEvent
    {
        /// <summary>
        /// Property to get or set the digit value to be based in the DTMFEvent.
        /// </summary>
        public char Digit
        {
            // Holds a single char, so each key press needs its own event.
            get { return m_digit; }
            set { m_digit = value; }
        }
        protected char m_digit;

        /// <summary>
        /// Property to get or set the phone id to be based in the DTMFEvent.
        /// </summary>
        public int PhoneID
        {
            // This is a numeric id, not a device string.
            get { return m_phoneid; }
            set { m_phoneid = value; }
        }
        protected int m_phoneid;
    }
}
