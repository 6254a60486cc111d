/*
 * Starts monitoring for a single extension. A station monitor is opened first and, once it
 * succeeds or is already in place, a feature monitor follows, with a pause between them while the
 * PBX is in failover. Any other outcome removes a station monitor whose handle is held. The whole
 * sequence runs under the device's monitor lock.
 */
using jaltaRen.Interfaces.MiTAI;
using jaltaRen.MiTAI.MiTAIEngineLib.Commands;
using System.Threading;

namespace jaltaRen.MiTAI.MiTAIEngineLib
{
    public class MitaiExtnDevice : MitaiDevice
    {
        public MitaiExtnDevice(string dn, MitaiPbxConnection pbx) : base(dn, pbx)
        {
        }

        public override MITAI_RETURN_CODE StartMonitor()
        {
            MITAI_RETURN_CODE retVal;
            // If another caller holds the monitor lock, nothing is sent to the PBX and
            // PF_MITAI_COULD_NOT_LOCK is returned.
            if (!TryGetMonitorLock())
            {
                return MITAI_RETURN_CODE.PF_MITAI_COULD_NOT_LOCK;
            }
            try
            {
                retVal = SetExtensionDeviceAndFeatureMonitors();
                switch (retVal)
                {
                    case MITAI_RETURN_CODE.SX_OK:
                        break;
                    case MITAI_RETURN_CODE.SXERR_DEVICE_ALREADY_MONITORED:
                        break;
                    // Reached for station-monitor failures and for feature-monitor failures passed
                    // up by SetExtensionDeviceAndFeatureMonitors; a nonzero MonitorHandle means a
                    // station monitor handle is held, so it is removed rather than leaving the
                    // device half monitored.
                    default:
                        {
                            if (MonitorHandle != 0)
                            {
                                RemoveMonitorCommand removeMonitorCommand = new RemoveMonitorCommand(null,
                                                                                                        System.Guid.NewGuid(),
                                                                                                        this,
                                                                                                        null,
                                                                                                        null, null);
                                removeMonitorCommand.Execute();
                            }
                            break;
                        }
                }
            }
            finally
            {
                ReleaseMonitorLock();
            }
            return retVal;
        }

        private MITAI_RETURN_CODE SetExtensionDeviceAndFeatureMonitors()
        {
            MITAI_RETURN_CODE retVal = SetDeviceMonitor();
            switch (retVal)
            {
                case MITAI_RETURN_CODE.SX_OK:
                case MITAI_RETURN_CODE.SXERR_DEVICE_ALREADY_MONITORED:
                    DelayForResiliencyBug();
                    MITAI_RETURN_CODE featureRetVal = SetFeatureMonitor();
                    // A failed feature monitor replaces the station result, so the caller sees its
                    // code even though the station monitor was set.
                    if (featureRetVal != MITAI_RETURN_CODE.SX_OK)
                    {
                        return featureRetVal;
                    }
                    break;
            }
            return retVal;
        }

        private MITAI_RETURN_CODE SetDeviceMonitor()
        {
            uint tempMonitorHandle = 0;
            MITAI_RETURN_CODE retVal = Adaptor.PF_SXStartStationMonitor(Pbx.PbxHandle, DN, ref tempMonitorHandle);
            if (retVal == MITAI_RETURN_CODE.SX_OK || retVal == MITAI_RETURN_CODE.SXERR_DEVICE_ALREADY_MONITORED)
            {
                // A zero handle on success leaves any existing MonitorHandle in place.
                if (tempMonitorHandle != 0)
                {
                    MonitorHandle = tempMonitorHandle;
                }
            }
            else
            {
                // On failure the handle, possibly zero, is kept as questionable so the device
                // manager can still route events that arrive on it.
                QuestionableMonitorHandle = tempMonitorHandle;
            }
            return retVal;
        }

        protected virtual void DelayForResiliencyBug()
        {
            // While in failover, an artificial delay is added before the feature monitor is set.
            if (Pbx.IsInFailover)
            {
                // Blocks the calling thread, which holds the monitor lock, for 1000 ms.
                Thread.Sleep(1000);
            }
        }
   }
}
