/*
 * Serializable base for outgoing telephony commands. Each constructor not given a command ID
 * creates a fresh one with Guid.NewGuid(), and all chain to the TelephonyEvent constructor taking
 * command and device.
 */
using System;

namespace jaltaRen.Framework.Telephony
{
    [Serializable]
    public abstract class TelephonyRequest : TelephonyEvent
    {
        #region Constructor

        public TelephonyRequest()
            : this(Guid.NewGuid(), new jaltaRen.IQInterfaces.DeviceID()) { }
        public TelephonyRequest(jaltaRen.IQInterfaces.IDeviceID deviceID)
            : this(Guid.NewGuid(), deviceID) { }
        public TelephonyRequest(Guid commandID)
            : this(commandID, new jaltaRen.IQInterfaces.DeviceID()) { }
        public TelephonyRequest(Guid commandID, jaltaRen.IQInterfaces.IDeviceID deviceID)
            : base(commandID, deviceID) { }

        #endregion Constructor
    }
}
