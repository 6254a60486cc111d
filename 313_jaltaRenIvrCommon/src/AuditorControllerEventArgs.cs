/*
 * Event data for one device, holding a flag that says whether its auditor should be disabled; only
 * the constructor sets both values.
 */
using System;
using jaltaRen.Ivr.Common.DataContracts;
namespace jaltaRen.Ivr.Common
{
    public class AuditorControllerEventArgs : EventArgs
    {
        public bool DisableAuditor { get; private set; }
        public IQInterfaces.IDeviceID deviceID { get; private set; }
        public AuditorControllerEventArgs(IQInterfaces.IDeviceID deviceID, bool disableAuditor)
        {
            this.deviceID = deviceID;
            DisableAuditor = disableAuditor;
        }
    }
}
