using System;
using System.Xml.Serialization;
using jaltaRen.Interfaces.MiTAI;

namespace jaltaRen.MiTAI.MiTAIEngineLib.Commands
{
    /// <summary>
    /// Drops the consultation leg started from the call CallID and returns to that call.
    /// </summary>
    public class CancelConsultationCallCommand : CallControlCommand
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CancelConsultationCallCommand"/> class.
        /// </summary>
        /// <param name="completionCallback">The delegate to call when this command is complete.</param>
        /// <param name="clientCommandTag">The client-side command tag.</param>
        /// <param name="callID">The ID of the original call.</param>
        /// <param name="device">The device on which to perform the action.</param>
        /// <param name="engine">Engine object</param>
        public CancelConsultationCallCommand(Delegate completionCallback, Guid clientCommandTag,
            uint callID, MitaiDevice device, MiTAIEngine engine)
            : base(completionCallback, clientCommandTag, callID, device, engine)
        {
        }

        //Derived classes must implement this
        protected override MiTAIEngine.MiTAIReturn PerformSpecificCallControlValidation()
        {
            // No extra checks beyond the base call-control validation.
            return null;
        }

        protected override MITAI_RETURN_CODE ExecuteInternal()
        {
            return Adaptor.PF_SXCancelConsCall(TargetDevice.Pbx.PbxHandle, TargetDevice.DN,
                TargetDevice.MonitorHandle, CallID);
        }
    }
}
