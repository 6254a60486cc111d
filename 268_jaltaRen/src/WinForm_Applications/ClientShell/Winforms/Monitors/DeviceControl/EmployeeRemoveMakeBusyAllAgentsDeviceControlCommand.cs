namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.DeviceControl
{
    using jaltaRen.Application.Data.RealTime;
    using jaltaRen.RTStream;

    /// <summary>
    /// The employee remove make busy device control command for all agents.
    /// </summary>
    public class EmployeeRemoveMakeBusyAllAgentsDeviceControlCommand : EmployeeDeviceControlCommand
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EmployeeRemoveMakeBusyAllAgentsDeviceControlCommand"/> class.
        /// </summary>
        /// <param name="employeeID">
        /// The employee id.
        /// </param>
        public EmployeeRemoveMakeBusyAllAgentsDeviceControlCommand(System.Guid employeeID) : base(employeeID, MediaFamilyTypes.Voice)
        {
        }

        /// <summary>
        /// Executes this instance.
        /// </summary>
        public override void Execute()
        {
            // Same request as the single-media remove; only the employee id is sent.
            RealTimeFactory.GetDeviceControlClient().EmployeeRemMKB(this.mEmployeeID);
        }
    }
}
