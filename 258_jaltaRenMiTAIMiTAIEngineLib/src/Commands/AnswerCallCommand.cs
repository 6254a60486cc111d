/*
 * Answers a ringing call on a monitored device through the adaptor. Validation checks first that
 * the device exists and then that it is monitored. Unlike the agent commands, it does not check
 * whether the PBX is connected.
 */
using System;
using System.Xml.Serialization;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Interfaces.MiTAI;

namespace jaltaRen.MiTAI.MiTAIEngineLib.Commands
{
    /// <summary>
    /// Answers a ringing call. No CallID parameter is required because PF_SXAnswerCall will default to the first ringing
    /// device.
    /// </summary>
    public class AnswerCallCommand : MitaiCommand
    {
        public AnswerCallCommand(Delegate completionCallback, Guid clientCommandTag,
            MitaiDevice targetDevice, MiTAIEngine engine)
            : base(completionCallback, clientCommandTag, engine)
        {
            TargetDevice = targetDevice;
        }

        protected override MiTAIEngine.MiTAIReturn PerformValidationInternal()
        {
            if (TargetDevice == null)
                return GenerateInvalidDeviceReturn();

            if (!TargetDevice.IsMonitored)
                return GenerateDeviceNotMonitoredResponse();

            //We are ok 
            return null;
        }

        protected override MITAI_RETURN_CODE ExecuteInternal()
        {
            // Sends only the PBX handle, device DN and monitor handle, so the adaptor decides
            // which call is answered.
            return Adaptor.PF_SXAnswerCall(TargetDevice.Pbx.PbxHandle, TargetDevice.DN, TargetDevice.MonitorHandle);
        }

        public override string ToString()
        {
            return string.Format("{0} on {1}", base.ToString(), GetDeviceDescription(TargetDevice));
        }
    }
}
