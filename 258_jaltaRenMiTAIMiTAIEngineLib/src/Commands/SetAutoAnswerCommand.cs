using System;
using jaltaRen.Interfaces.MiTAI;

namespace jaltaRen.MiTAI.MiTAIEngineLib.Commands
{
    /// <summary>
    /// Turns auto answer on for a device.
    /// </summary>
    public class SetAutoAnswerCommand : MitaiCommand
    {
        public SetAutoAnswerCommand(Delegate completionCallback, Guid clientCommandTag, MitaiDevice device, MiTAIEngine engine)
            : base(completionCallback, clientCommandTag, engine)
        {
            TargetDevice = device;
        }

        public override string ToString()
        {
            return string.Format("{0} for {1}", base.ToString(), GetDeviceDescription(TargetDevice));
        }

        protected override MiTAIEngine.MiTAIReturn PerformValidationInternal()
        {
            if (TargetDevice == null)
            {
                return GenerateInvalidDeviceReturn();
            }
            if (IsDevicePbxDisconnected(TargetDevice))
            {
                return GenerateUnconnectedPbxReturn(TargetDevice.Pbx);
            }
            return null;
        }

        protected override MITAI_RETURN_CODE ExecuteInternal()
        {
            return Adaptor.PF_SXSetAutoAnswer(TargetDevice.Pbx.PbxHandle, TargetDevice.DN, TargetDevice.MonitorHandle);
        }
    }
}
