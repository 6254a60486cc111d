/*
 * Abstract base for asynchronous requests. It forces each subclass to name its controller and
 * supplies defaults for any omitted IDs: a new Guid for the command ID and a new DeviceID for the
 * device. All constructors end in the two-argument one, which passes both values to
 * TelephonyRequest.
 */
using System;

namespace jaltaRen.Ivr.Common
{
    /// <summary>
    /// Base class used to send messages from through the dispatcher 
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    [Serializable]
    public abstract class TelephonyRequestAsync : TelephonyRequest
    {
        #region Data Members

        #endregion Data Members
        #region Properties

        /// <summary>
        /// Re-declared abstract so every concrete async request must supply its own controller
        /// name.
        /// </summary>
        public abstract override string ControllerID
        {
            get;
        }

        #endregion Properties
        #region Constructors

        /// <summary>
        /// Default Constructor
        /// </summary>
        public TelephonyRequestAsync()
            : this(Guid.NewGuid(), new IQInterfaces.DeviceID())
        {
        }

        /// <summary>
        /// Generates a fresh command ID for each request built this way.
        /// </summary>
        public TelephonyRequestAsync(jaltaRen.IQInterfaces.IDeviceID deviceID)
            : this (Guid.NewGuid(), deviceID)
        {
        }

        /// <summary>
        /// Keeps the caller's command ID but creates a new DeviceID in place of a missing device.
        /// </summary>
        public TelephonyRequestAsync(Guid commandID)
            : this(commandID, new IQInterfaces.DeviceID())
        {
        }

        public TelephonyRequestAsync(Guid commandID, jaltaRen.IQInterfaces.IDeviceID deviceID)
            : base(commandID, deviceID)
        {
        }

        #endregion Constructors
    }
}
