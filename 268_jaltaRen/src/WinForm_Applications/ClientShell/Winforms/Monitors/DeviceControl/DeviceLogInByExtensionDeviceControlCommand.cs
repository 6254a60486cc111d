using jaltaRen.Application.Data.Configuration;
using jaltaRen.Application.Data.RealTime;
using jaltaRen.Realtime;
using jaltaRen.RTClient;
using jaltaRen.WinForm_Applications.ClientShell.Configuration;
using jaltaRen.WinForms.Monitors;
using System;
using System.Windows.Forms;

namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.DeviceControl
{
    /// <summary>
    /// The command that attempts to login a device
    /// It shows a dialog with available agents for login, if agent selected sends a login request to server
    /// The server decides what to do with request, based on configuration and device state
    /// </summary>
    public class DeviceLogInByExtensionDeviceControlCommand : DeviceJoinLeaveCommand
    {
        private readonly bool isEHDAEnabled;

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceLogInByExtensionDeviceControlCommand"/> class.
        /// </summary>
        /// <param name="aDeviceId">the device ID.</param>
        /// <param name="aDeviceData">The device data used to query for associated agents.</param>
        /// <param name="monitor">The monitor.</param>
        /// <param name="isJoinLeaveReadOnly">if set to <c>true</c> [is join leave read only].</param>
        public DeviceLogInByExtensionDeviceControlCommand(Guid aDeviceId, ApplicationData aDeviceData, MonitorBase monitor, bool isJoinLeaveReadOnly, bool isExternalHotDeskUserEnabled = false) 
            : base(aDeviceId, null, aDeviceData, true, isJoinLeaveReadOnly, monitor) 
        {
            Monitor = monitor;
            isEHDAEnabled = isExternalHotDeskUserEnabled;
        }

        /// <summary>
        /// Executes the command.
        /// </summary>
        public override void Execute()
        {
            // The dialog lists agents associated with the device ID passed in; its choice then
            // replaces mDeviceId, so from here on mDeviceId holds an agent key, not the device
            // key.
            using (AgentDeviceControlForm aAgentDC = new AgentDeviceControlForm(DeviceConfigurationHelper.GetAllAssociatedAgentsFromAgent(mDeviceId)))
            {
                // TopMost is set before showing so the dialog opens above the main window;
                // Form_Load clears it again once the form has loaded.
                aAgentDC.TopMost = true;
                aAgentDC.Load += Form_Load;
                if (aAgentDC.ShowDialog() == DialogResult.OK)
                {
                    mDeviceId = aAgentDC.AgentPkey;
                    mExtension = aAgentDC.Extension;
                    // Only reached on OK, with mDeviceId and mExtension already set from the
                    // dialog; a cancel sends nothing to the server.
                    base.Execute();
                }
                // Form_Load already unhooks itself, so this removal covers the case where Load
                // never fired; removing a handler that is not attached does nothing.
                aAgentDC.Load -= Form_Load;
            }
        }

        private static void Form_Load(object sender, EventArgs e)
        {
            Form form = (Form)sender;
            // Unhooks itself so the handler runs once per form even if Load is raised again.
            form.Load -= Form_Load;
            // The dialog is only needed on top while it opens, so TopMost is cleared once it has
            // loaded.
            form.TopMost = false;
            var mainForm = WinForm_Applications.ClientShell.Configuration.App.ApplicationContext.MainForm;
            if (mainForm.TopMost)
                mainForm.TopMost = true;
        }

        /// <summary>
        /// Executes the non join leave (do not open up a join leave dialog)
        /// </summary>
        protected override void ExecuteNonJoinLeave()
        {
            // When a login PIN is used, the server is first asked whether the agent has a blank
            // hot-desk PIN, and the login is sent from TestingBlankPIN once that answer arrives.
            if (DeviceControl.ShouldUseLoginPin(mDeviceId))
            {
                var methodObj = new AsyncCommandsWithResult.TestHotDeskBlankPINMethodObject
                {
                    Receiver = this.Monitor,
                    ExecutingFunction = RealTimeFactory.GetDeviceControlClient().TestHotDeskBlankPin,
                    AgentId = mDeviceId
                };

                AsyncCommandsWithResult.AsyncTestHotDeskBlankPINResult asyncCall = new AsyncCommandsWithResult.AsyncTestHotDeskBlankPINResult(methodObj);
                asyncCall.TestFinished += TestingBlankPIN;
                asyncCall.Perform();
            }
            else
            {
                AsyncCommandsWithResult.AgentLoginMethodObject mobj = new AsyncCommandsWithResult.AgentLoginMethodObject()
                {
                    Receiver = this.Monitor,
                    ExecutingFunction = RealTimeFactory.GetDeviceControlClient().AgentLogin,
                    AgentId = mDeviceId,
                    Extension = mExtension
                };

                AsyncCommandsWithResult.AsyncAgentLoginWithResult asyncCall = new AsyncCommandsWithResult.AsyncAgentLoginWithResult(mobj);
                // A null PIN sends the login without a profile PIN.
                asyncCall.LoginWithProfilePIN(null);

                // With external hot-desk users enabled, the local agent-state row is given the
                // chosen extension at once, without waiting for the server to update it.
                if (isEHDAEnabled)
                {
                    var monitor = Monitor as ACardAgentMonitorBase;
                    if (monitor != null )
                    {
                        var agentState = monitor.MonitorController.MonitorState.DeviceData.AgentState;
                        // Find looks up by primary key and returns null when the agent has no
                        // state row yet, which is why the row is checked before it is written.
                        var row = (ApplicationData.AgentStateRow)agentState.Rows.Find(mDeviceId);
                        if (row != null)
                        {
                            row[agentState.InternalExtensionColumn] = mExtension;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The delegate that process the response from the server for testing the blank pin
        ///     of the passed extension
        /// </summary>
        /// <param name="command"></param>
        private void TestingBlankPIN(AsyncCommandsWithResult.AsyncTestHotDeskBlankPINResult command)
        {
            AsyncCommandsWithResult.AgentLoginMethodObject mobj = new AsyncCommandsWithResult.AgentLoginMethodObject()
            {
                Receiver = this.Monitor,
                ExecutingFunction = RealTimeFactory.GetDeviceControlClient().AgentLogin,
                AgentId = mDeviceId,
                Extension = mExtension,
                //Do we need to try blank pins
                TryBlankPin = command.blankPin
            };

            AsyncCommandsWithResult.AsyncAgentLoginWithResult asyncCall = new AsyncCommandsWithResult.AsyncAgentLoginWithResult(mobj);
            // A blank PIN logs in with no PIN; otherwise the PIN stored in the profile is tried
            // first.
            if (command.blankPin)
            {
                asyncCall.LoginWithProfilePIN(null);
            }
            else
            {
                var extPin = DeviceControl.GetLoginPinFromProfile();
                // Subscribed before the login is sent so a rejected profile PIN cannot be missed;
                // BadPasswordHandler then retries without the profile PIN.
                asyncCall.BadPassword += BadPasswordHandler;
                asyncCall.LoginWithProfilePIN(extPin);
            }
        }

        /// <summary>
        /// Executes the join leave.
        /// </summary>
        /// <param name="aJoiningGroups">The a joining groups.</param>
        /// <param name="aLeavingGroups">The a leaving groups.</param>
        protected override void ExecuteJoinLeave(String[] aJoiningGroups, String[] aLeavingGroups)
        {
            // Sends a login request with the appropriate join groups, in case the getHotDesk user requires one again
            RealTimeFactory.GetDeviceControlClient().AgentLogin(mDeviceId, mExtension, null, aJoiningGroups);
        }

        //event delegate for falil login with profile PIN.
        private static void BadPasswordHandler(AsyncCommandsWithResult.AsyncLoginWithResult command)
        {
            // Retries the same login without the profile PIN after the profile PIN was rejected.
            command.LoginWithNoProfilePIN();
        }
    }
}
