using System;
using System.Xml.Serialization;
using jaltaRen.Interfaces.MiTAI;

namespace jaltaRen.MiTAI.MiTAIEngineLib.Commands
{
    /// <summary>
    /// Command to request coaching of a call on a device.
    /// </summary>
    public class CoachCallCommand : CallControlCommand
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CoachCallCommand"/> class.
        /// </summary>
        /// <param name="completionCallback">The delegate to call when this command is complete.</param>
        /// <param name="clientCommandTag">The client-side command tag.</param>
        /// <param name="callID">The ID of the call.</param>
        /// <param name="device">The device on which to perform the action.</param>
        /// <param name="mode">The coaching mode (0 or 1).</param>
        /// <param name="engine">Engine object</param>
        public CoachCallCommand(Delegate completionCallback, Guid clientCommandTag, uint callID, MitaiDevice device,
            int mode, MiTAIEngine engine)
            : base(completionCallback, clientCommandTag, callID, device, engine)
        {
            Mode = mode;
        }

        /// <summary>
        /// Gets or sets the mode.
        /// </summary>
        /// <value>The mode.</value>
        public int Mode { get; set; }

        //Derived classes must implement this
        protected override MiTAIEngine.MiTAIReturn PerformSpecificCallControlValidation()
        {
            // Only modes 0 and 1 are accepted.
            if (Mode < 0 || Mode > 1)
            {
                return GenerateInvalidCoachMode();
            }

            return null;
        }

        protected override MITAI_RETURN_CODE ExecuteInternal()
        {
            // The call ID is validated but not passed on. The switch acts on the monitor handle
            // and the mode.
            return Adaptor.PF_SXCoachCall(TargetDevice.Pbx.PbxHandle, TargetDevice.MonitorHandle, Mode);
        }

        /// <summary>
        /// Returns a <see cref="System.String"/> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String"/> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            return string.Format("{0}, Mode {1}", base.ToString(), Mode);
        }
    }
}
