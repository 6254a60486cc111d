/*
 * Carries an e-mail party's data (recipient and sender addresses and names, plus the subject) on
 * top of the shared device data in BaseDevice. Clone builds a new EmailDevice that holds the same
 * strings and a separate copy of the call reference, so the copy's reference object can change
 * without touching the source's.
 */
namespace jaltaRen.CallControl.Events
{
    public class EmailDevice : BaseDevice
    {
        #region Private Instance Variables
        protected string m_toAddress;
        protected string m_fromAddress;
        protected string m_toName;
        protected string m_fromName;
        protected string m_subject;
        #endregion
        #region Public Properties

        public string ToAddress
        {
            get { return m_toAddress; }
            set { m_toAddress = value; }
        }

        public string FromAddress
        {
            get { return m_fromAddress; }
            set { m_fromAddress = value; }
        }

        public string ToName
        {
            get { return m_toName; }
            set { m_toName = value; }
        }

        public string FromName
        {
            get { return m_fromName; }
            set { m_fromName = value; }
        }

        public string Subject
        {
            get { return m_subject; }
            set { m_subject = value; }
        }

        #endregion
        #region Constructors
        public EmailDevice()
        {

        }

        /// <summary>
        /// Fills only the five e-mail fields. Dn, Name and the call reference stay null, and
        /// DeviceDomain keeps its default value because neither constructor sets it.
        /// </summary>
        public EmailDevice(string toAddr, string toName, string fromAddr, string fromName, string subject)
        {
            m_toAddress = toAddr;
            m_toName = toName;
            m_fromAddress = fromAddr;
            m_fromName = fromName;
            m_subject = subject;
        }
        #endregion
        #region Public Methods

        /// <summary>
        /// Dn is assigned before Name in the initializer, so the Name setter compares against the
        /// copied Dn and clears a Name equal to it. Such a Name can come back empty even when the
        /// source stored it.
        /// </summary>
        public override BaseDevice Clone()
        {
            // The five e-mail fields and the base device data (Dn, Name, domain, dialed digits,
            // advisory message) are copied; the reference ID gets its own copy after them.
            EmailDevice emailDevice = new EmailDevice()
            {
                m_toAddress = this.m_toAddress,
                m_toName = this.m_toName,
                m_fromAddress = this.m_fromAddress,
                m_fromName = this.m_fromName,
                m_subject = this.m_subject,
                AdvisoryMessage = m_advisoryMessage,
                DeviceDomain = m_deviceDomain,
                DialedDigits = m_dialedDigits,
                Dn = m_dn,
                Name = m_name
            };

            // A source with no reference leaves the copy's reference null, because calling Clone
            // on null would throw.
            if (m_callReferenceID != null)
            {
                emailDevice.CallReferenceID = m_callReferenceID.Clone();
            }

            return emailDevice;
        }
        #endregion
    }
}
