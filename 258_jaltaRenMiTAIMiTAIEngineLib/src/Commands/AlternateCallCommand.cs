using System;
using System.Xml.Serialization;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Interfaces.MiTAI;

namespace jaltaRen.MiTAI.MiTAIEngineLib.Commands
{
    /// <summary>
    /// Command to request that a call be alternated to the other call on hold on the same device. In MiTAI speak,
    /// 'alternated' means that this device has placed a call on hold and retrieved the other held call. The host
    /// device (the device with the held calls) must be monitored.
    /// </summary>
    public class AlternateCallCommand : CallControlCommand
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AlternateCallCommand"/> class.
        /// </summary>
        /// <param name="completionCallback">The delegate to call when this command is complete.</param>
        /// <param name="clientCommandTag">The client-side command tag.</param>
        /// <param name="callID">The ID of the inactive call.</param>
        /// <param name="device">The device on which to perform the action.</param>
        /// <param name="engine">Engine object</param>
        public AlternateCallCommand(Delegate completionCallback, Guid clientCommandTag, uint callID, MitaiDevice device,
            MiTAIEngine engine)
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
            // The switch request uses the device DN, its monitor handle and the call ID.
            return Adaptor.PF_SXAlternateCall(TargetDevice.Pbx.PbxHandle, TargetDevice.DN, TargetDevice.MonitorHandle,
                CallID);
        }
    }
}
