/*
 * Asks the adaptor to split the conference call identified by CallID at the target device. It
 * passes the device's PBX handle, DN and monitor handle.
 */
using System;
using jaltaRen.Interfaces.MiTAI;

namespace jaltaRen.MiTAI.MiTAIEngineLib.Commands
{
    public class SplitConferenceCallCommand : CallControlCommand
    {
        public SplitConferenceCallCommand(Delegate completionCallback, Guid clientCommandTag, uint callID, MitaiDevice device, MiTAIEngine engine)
            : base(completionCallback, clientCommandTag, callID, device, engine)
        {
        }

        /// <summary>
        /// Adds no checks beyond those of CallControlCommand.
        /// </summary>
        protected override MiTAIEngine.MiTAIReturn PerformSpecificCallControlValidation()
        {
            return null;
        }

        protected override MITAI_RETURN_CODE ExecuteInternal()
        {
            return Adaptor.PF_SXSplitConferenceCall(TargetDevice.Pbx.PbxHandle, TargetDevice.DN, TargetDevice.MonitorHandle, CallID);
        }
    }
}
