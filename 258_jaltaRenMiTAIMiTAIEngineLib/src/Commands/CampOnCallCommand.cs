using System;
using System.Xml.Serialization;
using jaltaRen.Interfaces.MiTAI;

namespace jaltaRen.MiTAI.MiTAIEngineLib.Commands
{
    /// <summary>
    /// Sends a request to camp an alerting call to another extension. The camped call is placed into a ringing at the destination and 
    /// the device is reinitialized after an interval of no attempt to answer the call. 
    /// </summary>
    public class CampOnCallCommand : CallControlCommand
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CampOnCallCommand"/> class.
        /// </summary>
        /// <param name="completionCallback">The delegate to call when this command is complete.</param>
        /// <param name="clientCommandTag">The client-side command tag.</param>
        /// <param name="callID">The ID of the call to camp.</param>
        /// <param name="device">The device on which to perform the action.</param>
        /// <param name="engine">Engine object</param>
        public CampOnCallCommand(Delegate completionCallback, Guid clientCommandTag, uint callID, MitaiDevice device,
            MiTAIEngine engine)
            : base(completionCallback, clientCommandTag, callID, device, engine)
        {
        }

        protected override MiTAIEngine.MiTAIReturn PerformSpecificCallControlValidation()
        {
            return null;
        }

        /// <summary>
        /// The call ID given here must be that of the alerting call to be camped.
        /// </summary>
        protected override MITAI_RETURN_CODE ExecuteInternal()
        {
            return Adaptor.PF_SXCamponCall(TargetDevice.Pbx.PbxHandle, TargetDevice.DN, TargetDevice.MonitorHandle,
                CallID);
        }
    }
}
