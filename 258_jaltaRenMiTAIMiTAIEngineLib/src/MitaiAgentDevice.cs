/*
 * Starts an agent monitor on the PBX under the device's monitor lock. The returned handle is kept
 * as MonitorHandle only when the adaptor reports success or an existing monitor.
 */
namespace jaltaRen.MiTAI.MiTAIEngineLib
{
    public class MitaiAgentDevice : MitaiDevice
    {
        public MitaiAgentDevice(string dn, MitaiPbxConnection pbx) : base(dn, pbx) { }


        public override Interfaces.MiTAI.MITAI_RETURN_CODE StartMonitor()
        {
            Interfaces.MiTAI.MITAI_RETURN_CODE result;

            if (!TryGetMonitorLock())
                return Interfaces.MiTAI.MITAI_RETURN_CODE.PF_MITAI_COULD_NOT_LOCK;

            try
            {
                uint mh = 0;
                result = Adaptor.PF_SXStartAgentMonitor(Pbx.PbxHandle, DN, ref mh);

                // On any other code the handle goes to QuestionableMonitorHandle, so IsMonitored
                // reflects only accepted handles.
                if (result == Interfaces.MiTAI.MITAI_RETURN_CODE.SX_OK || result == Interfaces.MiTAI.MITAI_RETURN_CODE.SXERR_DEVICE_ALREADY_MONITORED)
                {
                    MonitorHandle = mh;
                }
                else
                {
                    QuestionableMonitorHandle = mh;
                }

            }
            finally
            {
                ReleaseMonitorLock();
            }

            return result;
        }
    }
}
