/*
 * Sets do-not-disturb on a device through the adaptor's path DND call, passing the device's PBX
 * handle, DN and current monitor handle.
 */
using System;
using jaltaRen.Interfaces.MiTAI;

namespace jaltaRen.MiTAI.MiTAIEngineLib.Commands
{
    public class SetQueueDndCommand : MitaiCommand
    {
        public SetQueueDndCommand(Delegate completionCallback, Guid clientCommandTag, MitaiDevice targetDevice, MiTAIEngine engine)
            : base(completionCallback, clientCommandTag, engine)
        {
            TargetDevice = targetDevice;
        }

        public override string ToString()
        {
            // NullDevice is printed when no device was given.
            return string.Format("{0} for {1}", base.ToString(), TargetDevice ?? NullDevice);
        }

        /// <summary>
        /// Requires only a device and a connected PBX. Whether the device is monitored is not
        /// checked, so its MonitorHandle is passed as it stands.
        /// </summary>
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
            return Adaptor.PF_SXPathSetDND(TargetDevice.Pbx.PbxHandle, TargetDevice.DN, TargetDevice.MonitorHandle);
        }
    }
}
