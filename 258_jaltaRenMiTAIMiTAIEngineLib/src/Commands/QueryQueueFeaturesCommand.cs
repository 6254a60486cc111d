using System;
using jaltaRen.Interfaces.MiTAI;

namespace jaltaRen.MiTAI.MiTAIEngineLib.Commands
{
    /// <summary>
    /// Reads a queue's do not disturb state and returns it as a DeviceFeatureStateReturn.
    /// </summary>
    public class QueryQueueFeaturesCommand : MitaiCommand
    {
        private int isDnd;

        public QueryQueueFeaturesCommand(Delegate completionCallback, Guid clientCommandTag, MitaiDevice queue, MiTAIEngine engine)
            : base(completionCallback, clientCommandTag, engine)
        {
            TargetDevice = queue;
        }

        public override string ToString()
        {
            return string.Format("{0} on {1}", base.ToString(), GetDeviceDescription(TargetDevice));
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
            return Adaptor.PF_SXQueryDND(TargetDevice.Pbx.PbxHandle, TargetDevice.DN, TargetDevice.MonitorHandle, ref isDnd);
        }

        protected override void GenerateCommandReturn(MITAI_RETURN_CODE returnCode)
        {
            CommandReturn = new MiTAIEngine.DeviceFeatureStateReturn(ClientCommandTag, (int)returnCode, isDnd != 0);
        }
    }
}
