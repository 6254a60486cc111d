/*
 * Presents a read-only view of a device record from the events layer, each property reading one
 * field of the wrapped record when it is called. The call event classes build one of these for
 * each device they report.
 */
using DeviceDomain = jaltaRen.CallControl.Events.DeviceDomain;
namespace jaltaRen.CallControl.Toolkit
{
    public class BaseDevice
    {
        private readonly jaltaRen.CallControl.Events.BaseDevice baseDevice;

        public DeviceDomain DeviceDomain
        {
            get
            {
                return baseDevice.DeviceDomain;
            }
        }

        public string DeviceNumber
        {
            get
            {
                return baseDevice.Dn;
            }
        }

        public string Name
        {
            get
            {
                return baseDevice.Name;
            }
        }

        public string DialedDigits
        {
            get
            {
                return baseDevice.DialedDigits;
            }
        }

        public string AdvisoryMessage
        {
            get
            {
                return baseDevice.AdvisoryMessage;
            }
        }

        public string CallReferenceID
        {
            get
            {
                return baseDevice.CallReferenceID.ID;
            }
        }

        internal BaseDevice(jaltaRen.CallControl.Events.BaseDevice baseDevice)
        {
            // A null record is replaced by a fresh default one, so the getters never dereference
            // null at this level. What they return in that case is whatever the default record
            // holds.
            this.baseDevice = baseDevice ?? new jaltaRen.CallControl.Events.BaseDevice();
        }
    }
}
