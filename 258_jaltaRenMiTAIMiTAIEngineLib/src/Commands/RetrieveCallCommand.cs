using System;
using jaltaRen.Interfaces.MiTAI;

namespace jaltaRen.MiTAI.MiTAIEngineLib.Commands
{
    /// <summary>
    /// Takes a held call on the device off hold.
    /// </summary>
    public class RetrieveCallCommand : CallControlCommand
    {
        public RetrieveCallCommand(Delegate completionCallback, Guid clientCommandTag, uint callID, MitaiDevice device,
                               MiTAIEngine engine)
            : base(completionCallback, clientCommandTag, callID, device, engine)
        {
        }

        protected override MiTAIEngine.MiTAIReturn PerformSpecificCallControlValidation()
        {
            return null;
        }

        protected override MITAI_RETURN_CODE ExecuteInternal()
        {
            return Adaptor.PF_SXRetrieveCall(TargetDevice.Pbx.PbxHandle, TargetDevice.DN, TargetDevice.MonitorHandle, CallID, TargetDevice.DN);
        }
    }
}
