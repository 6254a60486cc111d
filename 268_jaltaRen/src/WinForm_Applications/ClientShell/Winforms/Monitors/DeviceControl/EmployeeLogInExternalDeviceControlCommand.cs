/*
 * Logs an employee in through the external hot-desk login of the real-time device-control client,
 * always with an empty extension. Execute picks a path from DeviceControl.ShouldUseLoginPin: when
 * the agent needs a PIN, it first runs a blank-PIN test, and TestingBlankPIN continues from that
 * test's TestFinished event to build the login. Otherwise it logs in at once with a null PIN. Both
 * paths fill an EmployeeExternalLoginMethodObject from the same state (the monitor as receiver,
 * the agent id and the employee id) and hand it to AsyncEmployeeExternalLoginWithResult.
 */
namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.DeviceControl
{
    using jaltaRen.RTStream;
    using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.AsyncCommandsWithResult;
    using jaltaRen.WinForms.Monitors;

    /// <summary>
    /// Represents the employee log in external device control command.
    /// </summary>
    public class EmployeeLogInExternalDeviceControlCommand : EmployeeDeviceControlCommand
    {
        /// <summary>
        /// The agent id.
        /// </summary>
        protected System.Guid m_agentID;

        /// <summary>
        /// Gets or sets the monitor.
        /// </summary>
        /// <value>
        /// The monitor.
        /// </value>
        protected MonitorBase Monitor { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="EmployeeLogInExternalDeviceControlCommand"/> class.
        /// </summary>
        /// <param name="employeeID">
        /// The employee id.
        /// </param>
        /// <param name="agentID">
        /// The agent id.
        /// </param>
        /// <param name="monitor">
        /// The monitor.
        /// </param>
        public EmployeeLogInExternalDeviceControlCommand(System.Guid employeeID, System.Guid agentID, MonitorBase monitor) : base(employeeID, MediaFamilyTypes.Voice)
        {
            // Kept for both steps: Execute uses it to choose the PIN path, and each login request
            // carries it.
            this.m_agentID = agentID;
            this.Monitor = monitor;
        }

        /// <summary>
        /// Executes this instance.
        /// </summary>
        public override void Execute()
        {
            // A PIN-using agent is not logged in here. The login happens later in TestingBlankPIN,
            // once the blank-PIN test reports back.
            if (DeviceControl.ShouldUseLoginPin(this.m_agentID))
            {
                TestHotDeskBlankPINMethodObject testBlankPinmethodObject = new TestHotDeskBlankPINMethodObject
                {
                    Receiver = this.Monitor,
                    ExecutingFunction = Application.Data.RealTime.RealTimeFactory.GetDeviceControlClient().TestHotDeskBlankPin,
                    AgentId = this.m_agentID
                };
                AsyncTestHotDeskBlankPINResult command = new AsyncTestHotDeskBlankPINResult(testBlankPinmethodObject);
                // The handler is attached before Perform, so it is in place even if TestFinished
                // is raised during Perform itself.
                command.TestFinished += new TestFinishedHandler(this.TestingBlankPIN);
                command.Perform();
            }
            else
            {
                EmployeeExternalLoginMethodObject methodObject = new EmployeeExternalLoginMethodObject
                {
                    Receiver = this.Monitor,
                    ExecutingFunction = Application.Data.RealTime.RealTimeFactory.GetDeviceControlClient().ExternalHotDskUsrLogin,
                    AgentId = this.m_agentID,
                    Extension = string.Empty,
                    EmployeeID = this.mEmployeeID
                };

                AsyncEmployeeExternalLoginWithResult asynccommand = new AsyncEmployeeExternalLoginWithResult(methodObject);
                // A null PIN is passed because this agent is not set up to use a login PIN.
                asynccommand.LoginWithProfilePIN(null);
            }
        }

        /// <summary>
        /// Testings the blank PIN.
        /// </summary>
        /// <param name="command">
        /// The command.
        /// </param>
        private void TestingBlankPIN(AsyncTestHotDeskBlankPINResult command)
        {
            // TryBlankPin passes the test result into the login request, so that request knows
            // whether a blank PIN is being tried.
            EmployeeExternalLoginMethodObject methodObject = new EmployeeExternalLoginMethodObject
            {
                Receiver = this.Monitor,
                ExecutingFunction = Application.Data.RealTime.RealTimeFactory.GetDeviceControlClient().ExternalHotDskUsrLogin,
                AgentId = this.m_agentID,
                Extension = string.Empty,
                EmployeeID = this.mEmployeeID,
                TryBlankPin = command.blankPin
            };

            AsyncEmployeeExternalLoginWithResult asynccommand = new AsyncEmployeeExternalLoginWithResult(methodObject);
            // When the test reports true, the login sends a null PIN. When it reports false, the
            // PIN comes from the profile. Unlike the other login commands, no BadPassword handler
            // is attached here, so nothing retries without the profile PIN.
            if (command.blankPin)
            {
                asynccommand.LoginWithProfilePIN(null);
            }
            else
            {
                string pin = DeviceControl.GetLoginPinFromProfile();
                asynccommand.LoginWithProfilePIN(pin);
            }
        }
    }
}
