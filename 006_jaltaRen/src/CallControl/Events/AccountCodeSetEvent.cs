namespace jaltaRen.CallControl.Events
{
    /// <summary>
    /// Raised when an account code is set on a call, carrying the code and whether it was verified.
    /// </summary>
    public class AccountCodeSetEvent : CallEvent
    {
        /// <summary>
        /// Instantiates a new AccountCodeSetEvent
        /// </summary>
        public AccountCodeSetEvent()
        {
            // Every constructor stamps its own EventType, so listeners can switch on the type
            // without a type check.
            this.EventType = jaltaRen.CallControl.Events.EventType.AccountCodeSetEvent;
        }

        /// <summary>
        /// Property to get or set the AccountCodeSetEvent event cause
        /// </summary>
        public AccountCodeSetCause EventCause
        {
            get { return m_eventCause; }
            set { m_eventCause = value; }
        }

        /// <summary>
        ///  Property to get or set the Account Code string
        /// </summary>
        public string AccountCode
        {
            get { return m_accountCode; }
            set { m_accountCode = value; }
        }

        /// <summary>
        ///  Property to get or set the Account Code Verified status
        /// </summary>
        public bool AccountCodeVerified
        {
            get { return m_accountCodeVerified; }
            set { m_accountCodeVerified = value; }
        }

        /// <summary>
        /// Protected backing fields let subclasses read or change the values without going through
        /// the properties.
        /// </summary>
        protected AccountCodeSetCause m_eventCause;
        protected string m_accountCode;
        protected bool m_accountCodeVerified;
        public override string ToString()
        {
            // The log text is the base text followed by the cause and a closing bracket, so the
            // cause always comes last.
            return base.ToString() + cLogEventCause + EventCause.ToString() + "]";
        }
    }
}
