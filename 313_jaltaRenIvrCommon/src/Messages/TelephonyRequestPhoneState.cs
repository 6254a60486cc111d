/*
 * Synchronous phone state query for one device under LineControl. Its only content is the device
 * ID passed to the base.
 */
using jaltaRen.IQInterfaces;

namespace jaltaRen.Ivr.Common.Messages
{
    [System.Runtime.Serialization.DataContract]
    [System.Serializable]
    public class TelephonyRequestPhoneState : TelephonyRequestSync
    {
        #region Properties

        public override string ControllerID
        {
            get
            {
                return "LineControl";
            }
        }

        #endregion Properties

        #region Constructor

        public TelephonyRequestPhoneState(IDeviceID deviceID)
            : base(deviceID)
        {
        }

        #endregion Constructor

        #region Overrides

        /// <summary>
        /// Returns the fixed type name without any device details.
        /// </summary>
        public override string ToString()
        {
            return "TelephonyRequestPhoneState";
        }

        #endregion
    }
}
