using System;

namespace jaltaRen.Framework.Telephony
{
    /// <summary>
    /// A request whose result comes back later as a separate response event, matched by CommandID.
    /// Concrete types must name their controller.
    /// </summary>
    public abstract class TelephonyRequestAsync : TelephonyRequest
    {
        #region Properties

        public abstract override string ControllerID
        {
            get;
        }

        #endregion Properties

        #region Constructor

        /// <summary>
        /// Empty constructor
        /// </summary>
        public TelephonyRequestAsync()
            : this(Guid.NewGuid(), new jaltaRen.IQInterfaces.DeviceID()) { }

        /// <summary>
        /// Used if the device ID and new commandID is being used.
        /// </summary>
        /// <param name="deviceID"></param>
        public TelephonyRequestAsync(jaltaRen.IQInterfaces.IDeviceID deviceID)
            : this(Guid.NewGuid(), deviceID) { }

        /// <summary>
        /// Used to specify the command (commandID) and generates a new device object
        /// </summary>
        /// <param name="commandID"></param>
        public TelephonyRequestAsync(Guid commandID)
            : this(commandID, new jaltaRen.IQInterfaces.DeviceID()) { }

        /// <summary>
        /// Used to specifiy the command (commandID) to be generating.
        /// </summary>
        /// <param name="commandID">unique ID of the command generated</param>
        /// <param name="deviceID">unique device identification object</param>
        public TelephonyRequestAsync(Guid commandID, jaltaRen.IQInterfaces.IDeviceID deviceID)
            : base(commandID, deviceID) { }
        #endregion Constructor
    }
}
