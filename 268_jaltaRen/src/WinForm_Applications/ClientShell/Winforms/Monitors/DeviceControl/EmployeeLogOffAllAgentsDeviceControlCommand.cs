namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.DeviceControl
{
    using System.Linq;

    using jaltaRen.Application.Data.RealTime;
    using jaltaRen.Lookup;
    using jaltaRen.Realtime;
    using jaltaRen.RTStream;

    /// <summary>
    /// Represents the employee log off device control command for all agents.
    /// </summary>
    public class EmployeeLogOffAllAgentsDeviceControlCommand : EmployeeDeviceControlCommand
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EmployeeLogOffAllAgentsDeviceControlCommand"/> class.
        /// </summary>
        /// <param name="employeeID">
        /// The employee id.
        /// </param>
        public EmployeeLogOffAllAgentsDeviceControlCommand(System.Guid employeeID)
            : base(employeeID, MediaFamilyTypes.Voice)
        {
        }

        /// <summary>
        /// Executes this instance.
        /// </summary>
        public override void Execute()
        {
            // Passing false to the helper here, where the login form passes true, selects which
            // associated agents are returned.
            var agents = DeviceConfigurationHelper.GetAllAssociatedAgentsForDevice(DeviceTypes.Employee, this.mEmployeeID, false);

            // An employee with no associated agents sends nothing.
            if (agents.Any())
            {
                // Each agent is logged out on its own with a null second argument, so one employee
                // can cause several requests.
                agents.ForEach(a => RealTimeFactory.GetDeviceControlClient().AgentLogout(a.Pkey, null));
            }
        }
    }
}
