namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.DeviceControl
{
    using jaltaRen.Application.Data.RealTime;
    using jaltaRen.RTClient;
    using jaltaRen.RTStream;

    /// <summary>
    /// The employee remove dnd device control command for all agents.
    /// </summary>
    public class EmployeeRemoveDndAllAgentsDeviceControlCommand : EmployeeDeviceControlCommand
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EmployeeRemoveDndAllAgentsDeviceControlCommand"/> class.
        /// </summary>
        /// <param name="employeeID">
        /// The employee id.
        /// </param>
        public EmployeeRemoveDndAllAgentsDeviceControlCommand(System.Guid employeeID) : base(employeeID, MediaFamilyTypes.Voice)
        {
        }

        /// <summary>
        /// Executes this instance.
        /// </summary>
        public override void Execute()
        {
            DeviceCtrlHandler deviceCtrl = RealTimeFactory.GetDeviceControlClient();
            // Clears DND for the employee id; the media family is not sent.
            deviceCtrl.EmployeeRemDND(this.mEmployeeID);
        }
    }
}
