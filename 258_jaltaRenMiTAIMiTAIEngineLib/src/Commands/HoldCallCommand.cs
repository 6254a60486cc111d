/*
 * Puts the call identified by CallID on hold at the target device through the adaptor.
 */
using System;
using System.Xml.Serialization;
using jaltaRen.Interfaces.MiTAI;

namespace jaltaRen.MiTAI.MiTAIEngineLib.Commands
{
    /// <summary>
    /// Places a call on hold at the PBX.
    /// </summary>
    public class HoldCallCommand : CallControlCommand
    {
        public HoldCallCommand(Delegate completionCallback, Guid clientCommandTag, uint callID, MitaiDevice device,
                               MiTAIEngine engine)
            : base(completionCallback, clientCommandTag, callID, device, engine)
        {
        }

        //Derived classes must implement this
        protected override MiTAIEngine.MiTAIReturn PerformSpecificCallControlValidation()
        {
            // Adds no checks to CallControlCommand's, which already require an existing, monitored
            // device, a nonzero CallID and a connected PBX. A null here means validation passed.
            return null;
        }

        protected override MITAI_RETURN_CODE ExecuteInternal()
        {
            return Adaptor.PF_SXHoldCall(TargetDevice.Pbx.PbxHandle, TargetDevice.DN, TargetDevice.MonitorHandle,
                CallID);
        }
    }
}
