using System;
using jaltaRen.Interfaces.MiTAI;

namespace jaltaRen.MiTAI.MiTAIEngineLib.Commands
{
    /// <summary>
    /// Command to request coaching of all calls on a device.
    /// </summary>
    public class CoachAllCommand : CallControlCommand
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CoachAllCommand"/> class.
        /// </summary>
        /// <param name="completionCallback">The delegate to call when this command is complete.</param>
        /// <param name="clientCommandTag">The client-side command tag.</param>
        /// <param name="callID">The ID of the call.</param>
        /// <param name="device">The device on which to perform the action.</param>
        /// <param name="mode">The coaching mode (0 or 1).</param>
        /// <param name="engine">Engine object</param>
        public CoachAllCommand(Delegate completionCallback, Guid clientCommandTag, uint callID, MitaiDevice device,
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
            // Only modes 0 and 1 are accepted, and anything else is rejected before the switch is
            // called.
            if (Mode < 0 || Mode > 1)
            {
                return GenerateInvalidCoachMode();
            }

            return null;
        }

        protected override MITAI_RETURN_CODE ExecuteInternal()
        {
            // The call ID is validated by the base class but not sent. Only the monitor handle and
            // the mode reach the switch.
            return Adaptor.PF_SXCoachAll(TargetDevice.Pbx.PbxHandle, TargetDevice.MonitorHandle, Mode);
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
