namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.DeviceControl
{
    using System.Windows.Forms;

    using jaltaRen.Lookup;
    using jaltaRen.Realtime;
    using jaltaRen.RTStream;
    using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.AsyncCommandsWithResult;
    using jaltaRen.WinForms.Monitors;


    /// <summary>
    /// Log in by associated extension 
    /// </summary>
    public class EmployeeLogInByExtensionDeviceControlCommand : EmployeeDeviceControlCommand
    {
        /// <summary>
        /// Gets or sets the monitor.
        /// </summary>
        /// <value>
        /// The monitor.
        /// </value>
        protected MonitorBase Monitor { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="EmployeeLogInByExtensionDeviceControlCommand"/> class.
        /// </summary>
        /// <param name="employeeID">
        /// The employee id.
        /// </param>
        /// <param name="monitor">
        /// The monitor.
        /// </param>
        public EmployeeLogInByExtensionDeviceControlCommand(System.Guid employeeID, MonitorBase monitor) : base(employeeID, MediaFamilyTypes.Voice)
        {
            this.Monitor = monitor;
        }

        /// <summary>
        /// Executes this instance.
        /// </summary>
        public override void Execute()
        {
            // The form lists every agent tied to this employee and opens on top so the prompt is
            // not hidden behind other windows.
            AgentDeviceControlForm form = new AgentDeviceControlForm(DeviceConfigurationHelper.GetAllAssociatedAgentsForDevice(DeviceTypes.Employee, this.mEmployeeID, true)) { TopMost = true };
            // The handler removes itself once the form has loaded.
            form.Load += Form_Load;
            // A cancelled or closed dialog ends the command without a login attempt.
            if (form.ShowDialog() != DialogResult.OK)
            {
                form.Dispose();
                return;
            }

            string extension = form.Extension;
            System.Guid agentPkey = form.AgentPkey;
            // The extension and agent the user picked in the form decide the login, not any value
            // held by this command.
            this.ExecuteCommad(extension, agentPkey);
            // This runs only after OK; on cancel the handler has already been removed at load
            // time.
            form.Load -= Form_Load;     
            form.Dispose();
        }

        /// <summary>
        /// Forms the load action.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The <see cref="EventArgs"/> instance containing the event data.
        /// </param>
        private static void Form_Load(object sender, System.EventArgs e)
        {
            // Unhook at once so the form gets this handling only on its first load.
            Form form = (Form)sender;
            form.Load -= Form_Load;

            // Remove the TopMost flag, it is no longer needed. A warning message no more needs to be on the very top
            form.TopMost = false;

            Form mainForm = jaltaRen.WinForm_Applications.ClientShell.Configuration.App.ApplicationContext.MainForm;
            // The main form's TopMost flag is set to the value it already has.
            if (mainForm.TopMost)
            {
                mainForm.TopMost = true;
            }
        }

        /// <summary>
        /// Executes the commad.
        /// </summary>
        /// <param name="extension">
        /// The extension.
        /// </param>
        /// <param name="agentID">
        /// The agent id.
        /// </param>
        private void ExecuteCommad(string extension, System.Guid agentID)
        {
            EmployeeLoginMethodObject methodObject = new EmployeeLoginMethodObject
            {
                Receiver = this.Monitor,
                ExecutingFunction = jaltaRen.Application.Data.RealTime.RealTimeFactory.GetDeviceControlClient().EmployeeLogin,
                AgentId = agentID,
                Extension = extension,
                EmployeeID = this.mEmployeeID
            };

            AsyncEmployeeLoginWithResult asynccommand = new AsyncEmployeeLoginWithResult(methodObject);
            // Same PIN rule as the plain login: profile PIN with a fallback for PIN agents, null
            // PIN otherwise.
            if (DeviceControl.ShouldUseLoginPin(agentID))
            {                
                string pin = DeviceControl.GetLoginPinFromProfile();
                asynccommand.BadPassword += new InvalidPasswordHandler(BadPasswordHandler);
                asynccommand.LoginWithProfilePIN(pin); 
            }
            else
            {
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
