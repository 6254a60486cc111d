/*
 * Conferences the call identified by CallID on the target device through the adaptor.
 */
using System;
using System.Xml.Serialization;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Interfaces.MiTAI;

namespace jaltaRen.MiTAI.MiTAIEngineLib.Commands
{
    public class ConferenceCallCommand : CallControlCommand
    {
        public ConferenceCallCommand(Delegate completionCallback, Guid clientCommandTag, uint callID, MitaiDevice device,
            MiTAIEngine engine)
            : base(completionCallback, clientCommandTag, callID, device, engine)
        {
        }

        //Derived classes must implement this
        protected override MiTAIEngine.MiTAIReturn PerformSpecificCallControlValidation()
        {
            // Adds no checks to CallControlCommand's, which already require an existing, monitored
            // device, a nonzero CallID and a connected PBX.
            return null;
        }

        protected override MITAI_RETURN_CODE ExecuteInternal()
        {
            // Returns the adaptor's code unchanged.
            return Adaptor.PF_SXConferenceCall(TargetDevice.Pbx.PbxHandle, TargetDevice.DN,
                TargetDevice.MonitorHandle, CallID);
        }
    }
}
