/*
 * Adds no fields to BaseDevice. The constructor sets DeviceDomain to Internal, and Clone copies
 * the base fields into a new InternalDevice.
 */
namespace jaltaRen.CallControl.Events
{
    public class InternalDevice : BaseDevice
    {
        #region Constructors
        public InternalDevice()
        {
            DeviceDomain = jaltaRen.CallControl.Events.DeviceDomain.Internal;
        }
        #endregion
        #region Public Methods

        public override BaseDevice Clone()
        {
            InternalDevice internalDevice = new InternalDevice();

            internalDevice.AdvisoryMessage = m_advisoryMessage;
            if (m_callReferenceID != null)
            {
                internalDevice.CallReferenceID = m_callReferenceID.Clone();
            }
            // Overwrites the constructor's Internal with the source's domain, so a changed domain
            // carries over to the copy.
            internalDevice.DeviceDomain = m_deviceDomain;
            internalDevice.DialedDigits = m_dialedDigits;
            internalDevice.Dn = m_dn;
            // Dn is already set at this point, so the setter clears a Name equal to it.
            internalDevice.Name = m_name;

            return internalDevice;
        }
        #endregion
    }
}
