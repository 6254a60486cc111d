/*
 * Adds a trunk number, a trunk name and a calling line category to BaseDevice's fields. The
 * constructor sets DeviceDomain to External, and Clone copies every field into a new
 * ExternalDevice with its own CallReferenceID.
 */
namespace jaltaRen.CallControl.Events
{
    public class ExternalDevice : BaseDevice
    {
        #region Private Instance Variables
        
        protected string m_trunkNumber ;
		protected string m_trunkName ;
        protected CallingLineCategory m_callingLineCategory;
        #endregion
        #region Public Properties


        public string TrunkNumber
		{
			get { return m_trunkNumber; }
			set { m_trunkNumber = value; }
		}

		public string TrunkName
		{
			get { return m_trunkName; }
			set { m_trunkName = value; }
        }

        public CallingLineCategory CallingLineCategory
        {
            get { return m_callingLineCategory; }
            set { m_callingLineCategory = value; }
        }

        #endregion
        #region Constructors

        public ExternalDevice()
        {
            DeviceDomain = jaltaRen.CallControl.Events.DeviceDomain.External;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// CallingLineCategory is assigned as it is rather than cloned, and the source's
        /// DeviceDomain replaces the constructor's External. Name is set after Dn, so a Name equal
        /// to Dn comes out empty.
        /// </summary>
        public override BaseDevice Clone()
        {
            ExternalDevice externalDevice = new ExternalDevice()
            {
                AdvisoryMessage = m_advisoryMessage,
                CallingLineCategory = m_callingLineCategory,
                DeviceDomain = m_deviceDomain,
                DialedDigits = m_dialedDigits,
                Dn = m_dn,
                Name = m_name,
                TrunkNumber = m_trunkNumber,
                TrunkName = m_trunkName
            };

            if (m_callReferenceID != null)
            {
                externalDevice.CallReferenceID = m_callReferenceID.Clone();
            }

            return externalDevice;
        }
        #endregion

    }
}
