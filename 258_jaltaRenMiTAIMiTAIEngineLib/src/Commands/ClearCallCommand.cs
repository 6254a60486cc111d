using System;
using jaltaRen.Interfaces.MiTAI;

namespace jaltaRen.MiTAI.MiTAIEngineLib.Commands
{
    /// <summary>
    /// Clears the call at a device without a call ID, so the switch picks the call.
    /// </summary>
    public class ClearCallCommand : MitaiCommand
    {
        public ClearCallCommand(Delegate completionCallback, Guid clientCommandTag,
            MitaiDevice device, MiTAIEngine engine)
            : base(completionCallback, clientCommandTag, engine)
        {
            TargetDevice = device;
        }

        protected override MiTAIEngine.MiTAIReturn PerformValidationInternal()
        {
            // Ensure that the device is valid
            if (TargetDevice == null)
                return GenerateInvalidDeviceReturn();

            // if Generate Invalid device  return is not there then IsMonitored is checked 
            // IsMonitored is true then only Command can executed 
            if (!TargetDevice.IsMonitored)
                return GenerateDeviceNotMonitoredResponse();

            // IF Generate Invalid device and IS monitored is checked, then perform the validation accordingly.
            return null;
        }

        // Then execute command here
        // 1. check device is valid and IsMonitored then 
        // 2. trigger PF_SXClearCall
        protected override MITAI_RETURN_CODE ExecuteInternal()
        {
            return Adaptor.PF_SXClearCall(TargetDevice.Pbx.PbxHandle, TargetDevice.DN, TargetDevice.MonitorHandle);
        }

        public override string ToString()
        {
            return string.Format("{0} on DN {1}", base.ToString(), GetDeviceDescription(TargetDevice));
        }
    }
}
