/*
 * Holds ANI device data: a trunk number, a trunk name and a DN-complete flag on top of
 * BaseDevice's shared fields, and the constructor sets DeviceDomain to ANI. Clone builds the copy
 * through the property setters and gives it its own CallReferenceID.
 */
namespace jaltaRen.CallControl.Events
{
    public class ANIDevice : BaseDevice
    {
        #region Private Instance Variables
        
        protected string m_trunkNumber;
        protected string m_trunkName;
        protected bool m_isDNComplete;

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

        public bool IsDNComplete
        {
            get { return m_isDNComplete; }
            set { m_isDNComplete = value; }
        }

        #endregion
        #region Constructors

        public ANIDevice()
        {
            DeviceDomain = jaltaRen.CallControl.Events.DeviceDomain.ANI;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Dn is assigned before Name in the initializer, so the Name setter checks against the
        /// copied Dn and clears a Name equal to it. The source's DeviceDomain also replaces the ANI
        /// value the constructor set.
        /// </summary>
        public override BaseDevice Clone()
        {
            ANIDevice aniDevice = new ANIDevice()
            {
                AdvisoryMessage = m_advisoryMessage,
                DeviceDomain = m_deviceDomain,
                DialedDigits = m_dialedDigits,
                Dn = m_dn,
                IsDNComplete = m_isDNComplete,
                Name = m_name,
                TrunkName = m_trunkName,
                TrunkNumber = m_trunkNumber
            };

            if (m_callReferenceID != null)
            {
                aniDevice.CallReferenceID = m_callReferenceID.Clone();
            }

            return aniDevice;
        }

        #endregion
    }
}
