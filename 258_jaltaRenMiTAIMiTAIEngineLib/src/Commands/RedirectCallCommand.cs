using System;
using jaltaRen.Interfaces.MiTAI;

namespace jaltaRen.MiTAI.MiTAIEngineLib.Commands
{
    /// <summary>
    /// Redirects a ringing or active call on the device to another DN.
    /// </summary>
    public class RedirectCallCommand : CallControlCommand
    {
        public RedirectCallCommand(Delegate completionCallback, Guid clientCommandTag, uint callID, string destinationDN,
                                   MitaiDevice device, MiTAIEngine engine)
            : base(completionCallback, clientCommandTag, callID, device, engine)
        {
            DestinationDN = destinationDN;
        }

        public string DestinationDN { get; private set; }

        protected override MiTAIEngine.MiTAIReturn PerformSpecificCallControlValidation()
        {
            return null;
        }

        protected override MITAI_RETURN_CODE ExecuteInternal()
        {
            return Adaptor.PF_SXRedirectCall(TargetDevice.Pbx.PbxHandle, TargetDevice.DN, TargetDevice.MonitorHandle,
                CallID, DestinationDN);
        }
    }
}
