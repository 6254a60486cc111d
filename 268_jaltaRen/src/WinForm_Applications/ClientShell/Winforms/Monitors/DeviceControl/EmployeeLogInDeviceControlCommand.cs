namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.DeviceControl
{
    using jaltaRen.RTStream;
    using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.AsyncCommandsWithResult;
    using jaltaRen.WinForms.Monitors;

    /// <summary>
    /// Represents the employee log in device control command.
    /// </summary>
    public class EmployeeLogInDeviceControlCommand : EmployeeDeviceControlCommand
    {
        /// <summary>
        /// The agent id.
        /// </summary>
        protected System.Guid m_agentID;

        /// <summary>
        /// The extension.
        /// </summary>
        protected string m_extension;

        /// <summary>
        /// Gets or sets the monitor.
        /// </summary>
        /// <value>
        /// The monitor.
        /// </value>
        protected MonitorBase Monitor { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="EmployeeLogInDeviceControlCommand"/> class.
        /// </summary>
        /// <param name="employeeID">
        /// The employee id.
        /// </param>
        /// <param name="agentID">
        /// The agent id.
        /// </param>
        /// <param name="extension">
        /// The extension.
        /// </param>
        /// <param name="monitor">
        /// The monitor.
        /// </param>
        public EmployeeLogInDeviceControlCommand(System.Guid employeeID, System.Guid agentID, string extension, MonitorBase monitor) : base(employeeID, MediaFamilyTypes.Voice)
        {
            this.m_agentID = agentID;
            this.m_extension = extension;
            this.Monitor = monitor;
        }

        /// <summary>
        /// Executes this instance.
        /// </summary>
        public override void Execute()
        {
            // The login itself runs through the async command below; this object only carries the
            // target, the client call and the ids.
            EmployeeLoginMethodObject methodObject = new EmployeeLoginMethodObject
            {
                Receiver = this.Monitor,
                ExecutingFunction = Application.Data.RealTime.RealTimeFactory.GetDeviceControlClient().EmployeeLogin,
                AgentId = this.m_agentID,
                Extension = this.m_extension,
                EmployeeID = this.mEmployeeID
            };

            AsyncEmployeeLoginWithResult asynccommand = new AsyncEmployeeLoginWithResult(methodObject);
            // Only agents that need a PIN get the profile PIN and a bad-password fallback; the
            // others log in with a null PIN.
            if (DeviceControl.ShouldUseLoginPin(this.m_agentID))
            {
                string pin = DeviceControl.GetLoginPinFromProfile();
                // Attach the handler before starting the login so a rejected PIN is not missed.
                asynccommand.BadPassword += new InvalidPasswordHandler(BadPasswordHandler);
                asynccommand.LoginWithProfilePIN(pin);
            }
            else
            {
                // A null PIN means a login without a PIN, so no bad-password handler is attached.
                asynccommand.LoginWithProfilePIN(null);
            }
        }

        /// <summary>
        /// Bads the password handler.
        /// </summary>
        /// <param name="command">
        /// The command.
        /// </param>
        private static void BadPasswordHandler(AsyncLoginWithResult command)
        {
            // A rejected profile PIN falls back to the login path that does not use the stored
            // PIN.
            command.LoginWithNoProfilePIN();
        }
    }
}
