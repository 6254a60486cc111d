using System;
using System.Xml.Serialization;
using jaltaRen.Interfaces.MiTAI;

namespace jaltaRen.MiTAI.MiTAIEngineLib.Commands
{
    /// <summary>
    /// Cancels the reseize timer on a monitored extension.
    /// </summary>
    public class CancelReseizeTimerCommand : MitaiCommand
    {
        public CancelReseizeTimerCommand(Delegate completionCallback, Guid clientCommandTag, MitaiDevice extension,
            MiTAIEngine engine)
            : base(completionCallback, clientCommandTag, engine)
        {
            TargetDevice = extension;
        }

        /// <summary>
        /// Returns a <see cref="System.String"/> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String"/> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            return string.Format("{0} for {1}", base.ToString(), GetDeviceDescription(TargetDevice));
        }

        protected override MiTAIEngine.MiTAIReturn PerformValidationInternal()
        {
            //Ensure that the device is valid
            if (TargetDevice == null)
                return GenerateInvalidDeviceReturn();

            //Ensure that diconnected PBX don'tprocess commands
            if (TargetDevice.Pbx == null || !TargetDevice.Pbx.IsConnected)
                return GenerateUnconnectedPbxReturn(TargetDevice.Pbx);

            //Check if the device is monitored
            if (!TargetDevice.IsMonitored)
                return GenerateDeviceNotMonitoredResponse();

            //Validation passed
            return null;
        }

        protected override MITAI_RETURN_CODE ExecuteInternal()
        {
            // The third argument is always zero.
            return Adaptor.PF_SXCancelReseizeTimer(TargetDevice.Pbx.PbxHandle, TargetDevice.DN, 0);
        }
    }
}
