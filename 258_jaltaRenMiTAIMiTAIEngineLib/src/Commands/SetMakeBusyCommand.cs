using System;
using jaltaRen.Interfaces.MiTAI;

namespace jaltaRen.MiTAI.MiTAIEngineLib.Commands
{
    /// <summary>
    /// Puts an extension in make busy with a reason code.
    /// </summary>
    public class SetMakeBusyCommand : MitaiCommand
    {
        public SetMakeBusyCommand(Delegate completionCallback, Guid clientCommandTag, MitaiDevice device, int reasonCode,
                                  MiTAIEngine engine)
            : base(completionCallback, clientCommandTag, engine)
        {
            TargetDevice = device;
            ReasonCode = reasonCode;
        }

        public int ReasonCode { get; private set; }

        public override string ToString()
        {
            return string.Format("{0} for {1}, reason code {2}", base.ToString(), GetDeviceDescription(TargetDevice), ReasonCode);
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
            return Adaptor.PF_SXExtnSetMKBWithReasonCode(TargetDevice.Pbx.PbxHandle, TargetDevice.DN,
                TargetDevice.MonitorHandle, ReasonCode);
        }
    }
}
