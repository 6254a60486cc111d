/*
 * Represents one line appearance on a parent (prime) device. It is monitored through a line
 * monitor opened on the parent's DN and identified by the key "primeDN-lineDN", the same form the
 * device manager builds to look it up.
 */
using jaltaRen.Interfaces.MiTAI;

namespace jaltaRen.MiTAI.MiTAIEngineLib
{
    public class MitaiLineAppearanceDevice : MitaiDevice
    {
        private MitaiDevice parentDevice;

        public MitaiLineAppearanceDevice(string dn, MitaiPbxConnection pbx, MitaiDevice parentDevice) : base(dn, pbx)
        {
            ParentDevice = parentDevice;
        }

        public MitaiDevice ParentDevice
        {
            get { return parentDevice; }
            set { parentDevice = value; }
        }

        public string PrimeDN
        {
            get
            {
                // With no parent the prime DN is empty, so Key becomes "-" followed by the line
                // DN, e.g. "-2001".
                if (ParentDevice != null)
                {
                    return ParentDevice.DN;
                }
                return string.Empty;
            }
        }

        public override MITAI_RETURN_CODE StartMonitor()
        {
            if (ParentDevice == null)
            {
                // Returned before the monitor lock is taken, since the line monitor call needs the
                // parent's DN.
                return MITAI_RETURN_CODE.PF_SXERR_INVALID_INTERNAL_DEVICE;
            }
            MITAI_RETURN_CODE retVal;
            if (!TryGetMonitorLock())
            {
                return MITAI_RETURN_CODE.PF_MITAI_COULD_NOT_LOCK;
            }
            try
            {
                uint tempMonitorHandle = 0;
                retVal = Adaptor.PF_SXStartLineMonitor(Pbx.PbxHandle, ParentDevice.DN, ref tempMonitorHandle, DN);
                if (retVal == MITAI_RETURN_CODE.SX_OK || retVal == MITAI_RETURN_CODE.SXERR_DEVICE_ALREADY_MONITORED)
                {
                    MonitorHandle = tempMonitorHandle;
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

        public override string Key
        {
            get { return string.Format("{0}-{1}", PrimeDN, DN); }
        }

        protected override void PerformSecondaryCleanup()
        {
            // When the line and its parent hold the same monitor handle, the parent's handle is
            // zeroed as well, so the parent stops reporting that handle as its own.
            if (ParentDevice != null && MonitorHandle == ParentDevice.MonitorHandle)
            {
                ParentDevice.MonitorHandle = 0;
            }
        }

        protected override string PrintFormattedDn
        {
            get
            {
                if (Pbx == null)
                {
                    return Key;
                }
                // Prefixes the key with the PBX's MediaID, e.g. MediaID M1 and key 1000-2001 give
                // "M1-1000-2001".
                return string.Format("{0}-{1}", Pbx.MediaID, Key);
            }
        }
    }
}
