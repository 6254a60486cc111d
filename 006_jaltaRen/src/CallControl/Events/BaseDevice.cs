using System;

namespace jaltaRen.CallControl.Events
{
    /// <summary>
    /// Base of every endpoint type; subclasses fix DeviceDomain in their constructors and override
    /// Clone to copy their own fields.
    /// </summary>
    public class BaseDevice
    {
        #region Private Instance Variables
        protected DeviceDomain m_deviceDomain;
        protected string m_dn;
        protected string m_name;
        protected string m_dialedDigits;
        protected string m_advisoryMessage;
        protected CallReferenceID m_callReferenceID;
        #endregion
        #region Public Properties

        public string Dn
        {
            get { return m_dn; }
            set { m_dn = value; }
        }

        public DeviceDomain DeviceDomain
        {
            get { return m_deviceDomain; }
            set { m_deviceDomain = value; }
        }
        
        public string Name
        {
            get { return m_name; }
            // Set Dn before Name. If the name is assigned first, a name equal to the later Dn is
            // kept.
            set 
            { 
                m_name = value;
                //if it's in case such as for IP agent who logs in via phone,
                //the device name may populated to be same as agent DN
                //in which case, we remove it so there won't be duplicates of named/nameless devices in agent states queries
                if (!string.IsNullOrEmpty(value) && value.Equals(Dn))
                {
                    // A name equal to the DN is cleared to empty, e.g. Dn "4001" with Name "4001"
                    // leaves Name "".
                    m_name = String.Empty;
                }
            }
        }
        
        public string DialedDigits
        {
            get { return m_dialedDigits; }
            set { m_dialedDigits = value; }
        }

        public string AdvisoryMessage
        {
            get { return m_advisoryMessage; }
            set { m_advisoryMessage = value; }
        }

        public CallReferenceID CallReferenceID
        {
            get { return m_callReferenceID; }
            set { m_callReferenceID = value; }
        }

        #endregion
        #region Public Methods
        /// <summary>
        /// The reference ID gets its own copy; the strings are shared references. Name is
        /// copied as stored, so a cloned BaseDevice keeps the same Name.
        /// </summary>
        public virtual BaseDevice Clone()
        {
            BaseDevice baseDevice = new BaseDevice();

            if (m_callReferenceID != null)
            {
                baseDevice.CallReferenceID = m_callReferenceID.Clone();
            }
            baseDevice.DeviceDomain = m_deviceDomain;
            baseDevice.Dn = m_dn;
            baseDevice.m_name = m_name;
            baseDevice.DialedDigits = m_dialedDigits;
            baseDevice.AdvisoryMessage = m_advisoryMessage;
            return baseDevice;
        }

        #endregion
    }
}
