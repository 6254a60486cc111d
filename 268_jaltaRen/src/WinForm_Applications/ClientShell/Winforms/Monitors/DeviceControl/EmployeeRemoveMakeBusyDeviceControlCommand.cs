namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.DeviceControl
{
    using jaltaRen.Application.Data.RealTime;
    using jaltaRen.RTStream;

    /// <summary>
    /// The employee remove make busy device control command.
    /// </summary>
    public class EmployeeRemoveMakeBusyDeviceControlCommand : EmployeeDeviceControlCommand
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EmployeeRemoveMakeBusyDeviceControlCommand"/> class.
        /// </summary>
        /// <param name="employeeID">
        /// The employee id.
        /// </param>
        /// <param name="mediaType">
        /// The media type.
        /// </param>
        public EmployeeRemoveMakeBusyDeviceControlCommand(System.Guid employeeID, MediaFamilyTypes mediaType) : base(employeeID, mediaType)
        {
        }

        /// <summary>
        /// Executes this instance.
        /// </summary>
        public override void Execute()
        {
            // Clears make-busy for the employee; the media type is not sent.
            RealTimeFactory.GetDeviceControlClient().EmployeeRemMKB(this.mEmployeeID);
        }
    }
}
