/*
 * Abstract data-contract base for audit requests that adds nothing beyond passing the device ID to
 * the synchronous request base.
 */
using jaltaRen.IQInterfaces;

namespace jaltaRen.Ivr.Common.Messages.Audit
{
    [System.Runtime.Serialization.DataContract]
    public abstract class AuditorRequestBase : TelephonyRequestSync
    {
        #region Constructor

        public AuditorRequestBase(IDeviceID deviceId)
            : base(deviceId)
        {

        }

        #endregion Constructor
    }
}
