namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.DeviceControl
{
    using jaltaRen.Application.Data.RealTime;

    /// <summary>
    /// Represents the external agent cancel re seize timer device control command.
    /// </summary>
    public class ExternalAgentCancelReseizeTimerDeviceControlCommand : AgentDeviceControlCommand
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ExternalAgentCancelReseizeTimerDeviceControlCommand"/> class.
        /// </summary>
        /// <param name="aDeviceId">
        /// A device id.
        /// </param>
        public ExternalAgentCancelReseizeTimerDeviceControlCommand(System.Guid aDeviceId)
            : base(aDeviceId, string.Empty)
        {
        }

        /// <summary>
        /// Executes this instance.
        /// </summary>
        public override void Execute()
        {
            // The id goes to the timer call as given; the empty string passed to the base
            // constructor plays no part here.
            RealTimeFactory.GetDeviceControlClient().AgentCancelReseizeTimer(this.mDeviceId);
        }
    }
}
