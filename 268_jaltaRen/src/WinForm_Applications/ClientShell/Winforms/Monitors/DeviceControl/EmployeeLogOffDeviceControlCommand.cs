namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.DeviceControl
{
    using jaltaRen.Application.Data.RealTime;
    using jaltaRen.RTStream;

    /// <summary>
    /// Represents the employee log off device control command.
    /// </summary>
    public class EmployeeLogOffDeviceControlCommand : EmployeeDeviceControlCommand
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EmployeeLogOffDeviceControlCommand"/> class.
        /// </summary>
        /// <param name="employeeID">
        /// The employee id.
        /// </param>
        /// <param name="mediaType">
        /// The media type.
        /// </param>
        public EmployeeLogOffDeviceControlCommand(System.Guid employeeID, MediaFamilyTypes mediaType) : base(employeeID, mediaType)
        {
        }

        /// <summary>
        /// Executes this instance.
        /// </summary>
        public override void Execute()
        {
            // Logs out the whole employee; the media type given at construction is not sent.
            RealTimeFactory.GetDeviceControlClient().EmployeeLogout(this.mEmployeeID);
        }
    }
}
