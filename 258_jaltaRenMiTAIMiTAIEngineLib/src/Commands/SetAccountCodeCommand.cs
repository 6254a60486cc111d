using System;
using jaltaRen.Interfaces.MiTAI;

namespace jaltaRen.MiTAI.MiTAIEngineLib.Commands
{
    /// <summary>
    /// Sets the account code on the active call of a device.
    /// </summary>
    public class SetAccountCodeCommand : MitaiCommand
    {
        public SetAccountCodeCommand(Delegate completionCallback, Guid clientCommandTag, MitaiDevice device, string accountCode,
                                  MiTAIEngine engine)
            : base(completionCallback, clientCommandTag, engine)
        {
            TargetDevice = device;
            AccountCode = accountCode;
        }

        public string AccountCode { get; private set; }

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
            return Adaptor.PF_SXSetAccountCode(TargetDevice.Pbx.PbxHandle, TargetDevice.DN,
                TargetDevice.MonitorHandle, AccountCode);
        }
    }
}
