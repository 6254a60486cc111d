namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.DeviceControl
{
    using jaltaRen.Application.Data.RealTime;
    using jaltaRen.RTStream;

    /// <summary>
    /// Represents the employee remove dnd device control command.
    /// </summary>
    public class EmployeeRemoveDndDeviceControlCommand : EmployeeDeviceControlCommand
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EmployeeRemoveDndDeviceControlCommand"/> class.
        /// </summary>
        /// <param name="employeeID">
        /// The employee id.
        /// </param>
        /// <param name="mediaType">
        /// The media type.
        /// </param>
        public EmployeeRemoveDndDeviceControlCommand(System.Guid employeeID, MediaFamilyTypes mediaType) : base(employeeID, mediaType)
        {
        }

        /// <summary>
        /// Executes this instance.
        /// </summary>
        public override void Execute()
        {
            // Clears DND for the employee; the media type is not sent.
            RealTimeFactory.GetDeviceControlClient().EmployeeRemDND(this.mEmployeeID);
        }
    }
}
