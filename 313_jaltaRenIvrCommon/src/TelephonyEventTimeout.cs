/*
 * Timeout response for a device on a node; it passes both ids to TelephonyResponse and reports the
 * fixed controller id "UndefControl".
 */
using System;

namespace jaltaRen.Ivr.Common
{
    [Serializable]
    public class TelephonyEventTimeout : TelephonyResponse
    {
        public override string ControllerID
        {
            get
            {
                return "UndefControl";
            }
        }

        public TelephonyEventTimeout(Guid nodeID, jaltaRen.IQInterfaces.IDeviceID deviceID) : base(nodeID, deviceID) { }
    }
}
