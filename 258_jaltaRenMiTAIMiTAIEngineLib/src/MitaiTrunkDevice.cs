/*
 * Monitors a trunk by opening a trunk monitor, which takes the DN as a number, then a feature
 * monitor once that succeeds or is already in place. All of it runs under the device's monitor
 * lock.
 */
using jaltaRen.Interfaces.MiTAI;

namespace jaltaRen.MiTAI.MiTAIEngineLib
{
    public class MitaiTrunkDevice : MitaiDevice
    {
        public MitaiTrunkDevice(string dn, MitaiPbxConnection pbx) : base(dn, pbx)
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
                uint dn = GetDnAsUint();
                retVal = Adaptor.PF_SXStartTrunkMonitor(Pbx.PbxHandle, dn, ref tempMonitorHandle);
                if (retVal == MITAI_RETURN_CODE.SX_OK || retVal == MITAI_RETURN_CODE.SXERR_DEVICE_ALREADY_MONITORED)
                {
                    MonitorHandle = tempMonitorHandle;

                    SetFeatureMonitor();
                }
                else
                {
                    QuestionableMonitorHandle = tempMonitorHandle;
                }
            }
            finally
            {
                ReleaseMonitorLock();
            }
            return retVal;
        }

        private uint GetDnAsUint()
        {
            uint dn;
            // A DN that is not a valid unsigned 32-bit number, such as "12a", "-5" or
            // "4294967296", throws MitaiException. The throw happens inside StartMonitor's try
            // block, so the monitor lock is still released.
            if (!uint.TryParse(DN, out dn))
            {
                throw new MitaiException("Invalid DN", MITAI_RETURN_CODE.PF_SXERR_INVALID_INTERNAL_DEVICE);
            }
            return dn;
        }
    }
}
