namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.DeviceControl
{
    using jaltaRen.Application.Data.RealTime;
    using jaltaRen.RTStream;

    /// <summary>
    /// Represents the employee set make busy device control command for all agents.
    /// </summary>
    public class EmployeeSetMakeBusyAllAgentsDeviceControlCommand : EmployeeDeviceControlCommand
    {
        /// <summary>
        /// The make busy code id.
        /// </summary>
        protected System.Guid mMakeBusyCodeId;

        /// <summary>
        /// Initializes a new instance of the <see cref="EmployeeSetMakeBusyAllAgentsDeviceControlCommand"/> class.
        /// </summary>
        /// <param name="employeeID">
        /// The employee id.
        /// </param>
        /// <param name="makeBusyCodeId">
        /// The make busy code id.
        /// </param>
        public EmployeeSetMakeBusyAllAgentsDeviceControlCommand(System.Guid employeeID, System.Guid makeBusyCodeId) : base(employeeID, MediaFamilyTypes.Voice)
        {
            // Voice is fixed as the media family; the code goes to the employee-level call in
            // Execute.
            this.mMakeBusyCodeId = makeBusyCodeId;
        }

        /// <summary>
        /// Executes this instance.
        /// </summary>
        public override void Execute()
        {
            // Same request as the single-media make-busy command; only the employee id and code
            // are sent.
            RealTimeFactory.GetDeviceControlClient().EmployeeSetMKB(this.mEmployeeID, this.mMakeBusyCodeId.ToString());
        }
    }
}
