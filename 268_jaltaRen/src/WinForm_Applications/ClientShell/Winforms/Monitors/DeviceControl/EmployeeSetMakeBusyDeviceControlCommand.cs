namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.DeviceControl
{
    using jaltaRen.Application.Data.RealTime;
    using jaltaRen.RTStream;

    /// <summary>
    /// Represents the employee set make busy device control command.
    /// </summary>
    public class EmployeeSetMakeBusyDeviceControlCommand : EmployeeDeviceControlCommand
    {
        /// <summary>
        /// The make busy code id.
        /// </summary>
        protected System.Guid mMakeBusyCodeId;

        /// <summary>
        /// Initializes a new instance of the <see cref="EmployeeSetMakeBusyDeviceControlCommand"/> class.
        /// </summary>
        /// <param name="employeeID">
        /// The employee id.
        /// </param>
        /// <param name="mediaType">
        /// The media type.
        /// </param>
        /// <param name="makeBusyCodeId">
        /// The make busy code id.
        /// </param>
        public EmployeeSetMakeBusyDeviceControlCommand(System.Guid employeeID, MediaFamilyTypes mediaType, System.Guid makeBusyCodeId) : base(employeeID, mediaType)
        {
            // The code id is kept as a Guid and turned into a string only when sent.
            this.mMakeBusyCodeId = makeBusyCodeId;
        }

        /// <summary>
        /// Executes this instance.
        /// </summary>
        public override void Execute()
        {
            // Only the employee and the code are sent; the media type is not passed on.
            RealTimeFactory.GetDeviceControlClient().EmployeeSetMKB(this.mEmployeeID, this.mMakeBusyCodeId.ToString());
        }
    }
}
