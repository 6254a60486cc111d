namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.DeviceControl
{
    using jaltaRen.Application.Data.RealTime;
    using jaltaRen.RTStream;

    /// <summary>
    /// Represents the employee cancel reseize timer device control command.
    /// </summary>
    public class EmployeeCancelReseizeTimerDeviceControlCommand : EmployeeDeviceControlCommand
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EmployeeCancelReseizeTimerDeviceControlCommand"/> class.
        /// </summary>
        /// <param name="employeeID">
        /// The employee id.
        /// </param>
        /// <param name="mediaType">
        /// The media type.
        /// </param>
        public EmployeeCancelReseizeTimerDeviceControlCommand(System.Guid employeeID, MediaFamilyTypes mediaType) : base(employeeID, mediaType)
        {
        }

        /// <summary>
        /// Executes this instance.
        /// </summary>
        public override void Execute()
        {
            // Only the employee id is sent; the media type given at construction is not used.
            RealTimeFactory.GetDeviceControlClient().EmployeeCancelReseizeTimer(this.mEmployeeID);
        }
    }
}
