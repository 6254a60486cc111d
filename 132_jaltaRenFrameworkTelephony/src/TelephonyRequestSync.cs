/*
 * Abstract subclass of TelephonyRequest that adds no state. It re-declares ControllerID as
 * abstract so each concrete request must supply it, and mirrors the base's four constructors.
 */
using System;

namespace jaltaRen.Framework.Telephony
{
    public abstract class TelephonyRequestSync : TelephonyRequest
    {
        #region Properties

        public abstract override string ControllerID
        {
            get;
        }

        #endregion Properties

        #region Constructor

        /// <summary>
        /// A missing command ID becomes Guid.NewGuid() and a missing device becomes a new DeviceID,
        /// the same defaults TelephonyRequest applies.
        /// </summary>
        public TelephonyRequestSync()
            : this(Guid.NewGuid(), new jaltaRen.IQInterfaces.DeviceID()) { }
        public TelephonyRequestSync(jaltaRen.IQInterfaces.IDeviceID deviceID)
            : this(Guid.NewGuid(), deviceID) { }
        public TelephonyRequestSync(Guid commandID)
            : this(commandID, new jaltaRen.IQInterfaces.DeviceID()) { }
        public TelephonyRequestSync(Guid commandID, jaltaRen.IQInterfaces.IDeviceID deviceID)
            : base(commandID, deviceID) { }
        #endregion Constructor
    }
}
