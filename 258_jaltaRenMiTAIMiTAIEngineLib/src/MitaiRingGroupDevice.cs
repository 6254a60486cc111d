/*
 * Monitors a ring group through a station monitor on its DN, taken under the device's monitor
 * lock, and adds a feature monitor when the station monitor is set or already exists.
 */
using jaltaRen.Interfaces.MiTAI;

namespace jaltaRen.MiTAI.MiTAIEngineLib
{
    public class MitaiRingGroupDevice : MitaiDevice
    {
        public MitaiRingGroupDevice(string dn, MitaiPbxConnection pbx) : base(dn, pbx)
        {
        }

        public override MITAI_RETURN_CODE StartMonitor()
        {
            MITAI_RETURN_CODE retVal;
            if (!TryGetMonitorLock())
            {
                return MITAI_RETURN_CODE.PF_MITAI_COULD_NOT_LOCK;
            }
            try
            {
                uint tempMonitorHandle = 0;
                retVal = Adaptor.PF_SXStartStationMonitor(Pbx.PbxHandle, DN, ref tempMonitorHandle);
                if (retVal == MITAI_RETURN_CODE.SX_OK || retVal == MITAI_RETURN_CODE.SXERR_DEVICE_ALREADY_MONITORED)
                {
                    MonitorHandle = tempMonitorHandle;

                    // The feature monitor's return value is not used, so only the station monitor
                    // result is returned.
                    SetFeatureMonitor();
                }
                else
                {
                    // A failed call's handle is stored as questionable, letting the device manager
                    // map it to this device.
                    QuestionableMonitorHandle = tempMonitorHandle;
                }
            }
            finally
            {
                ReleaseMonitorLock();
            }
            return retVal;
        }        
    }
}
