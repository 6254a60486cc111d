using System;
using jaltaRen.Interfaces.MiTAI;

namespace jaltaRen.MiTAI.MiTAIEngineLib.Commands
{
    /// <summary>
    /// Sends a callback message for the call.
    /// </summary>
    public class SendCallbackMessageCommand : CallControlCommand
    {
        public SendCallbackMessageCommand(Delegate completionCallback, Guid clientCommandTag, uint callID, MitaiDevice device,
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
            return Adaptor.PF_SXSendCallbackMessage(TargetDevice.Pbx.PbxHandle, TargetDevice.DN, TargetDevice.MonitorHandle, CallID);
        }
    }
}
