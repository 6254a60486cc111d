using System;
using jaltaRen.Interfaces.MiTAI;

namespace jaltaRen.MiTAI.MiTAIEngineLib.Commands
{
    /// <summary>
    /// Leaves a call me back request on the called device.
    /// </summary>
    public class SetCallMeBackCommand : CallControlCommand
    {
        public SetCallMeBackCommand(Delegate completionCallback, Guid clientCommandTag, uint callID, MitaiDevice device,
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
            return Adaptor.PF_SXSetCallMeBack(TargetDevice.Pbx.PbxHandle, TargetDevice.DN, TargetDevice.MonitorHandle, CallID);
        }
    }
}
