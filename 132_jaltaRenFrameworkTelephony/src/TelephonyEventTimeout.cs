using System;

namespace jaltaRen.Framework.Telephony
{
    /// <summary>
    /// A response with no error and no payload, raised when waiting on a node times out. The node's
    /// ID is used as the command ID.
    /// </summary>
    public class TelephonyEventTimeout : TelephonyResponse
    {
        #region Properites

        public override string ControllerID
        {
            get { return TelephonyEnums.UNDEFINED_CONTROLLER; }
        }
        #endregion Properties

        #region Constructor

        /// <summary>
        /// There is not error and this is meant to have no response object.
        /// </summary>
        /// <param name="nodeID">Node associated to the timeout</param>
        /// <param name="deviceID">Device ID generating the timeout</param>
        public TelephonyEventTimeout(Guid nodeID, jaltaRen.IQInterfaces.IDeviceID deviceID)
            : base(nodeID, deviceID) { }
        #endregion Constructor
    }
}
