/*
 * Runs a login for an agent in three stages: choose a PIN, send the command, act on the reply.
 * LoginWithProfilePIN uses a PIN from the profile or falls back to LoginWithNoProfilePIN. That
 * method either sends a blank PIN silently while TryBlankPIN holds, or asks for one in a
 * PinLoginForm shown on the main form's thread. ActualLoginWithPin then issues, registers and
 * times the command through the base class. HandleResponseReceived cleans up before
 * ProcessResponse saves the PIN or reports the failure. An invalid password clears TryBlankPIN and
 * raises BadPassword, so the next no-profile attempt prompts the user.
 */
using System;
using System.Windows.Forms;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Interfaces.MiTAI;
using jaltaRen.RTStream;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.PINLogin;

namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.AsyncCommandsWithResult
{
    public abstract class AsyncLoginWithResult : AsyncCommandWithResult
    {
        protected readonly string extension;
        protected bool rememberPin;
        protected string pin;
        /// <summary>
        /// Set only for the silent blank-PIN attempt, so a rejected blank PIN adds no error row or
        /// message box; ProcessResponse clears it again.
        /// </summary>
        internal bool disableErrorMonitorPost;

        public bool HideErrorMessage { get; protected set; }

        protected AsyncLoginWithResult(LoginMethodObject login) : base(login)
        {
            TryBlankPIN = login.TryBlankPin;

            agentId = login.AgentId;
            extension = login.Extension;
            rememberPin = login.RememberPin;
            receiver = login.Receiver;
            pin = null;
            disableErrorMonitorPost = false;
        }

        public event InvalidPasswordHandler BadPassword;

        internal bool TryBlankPIN { get; private set; }

        public void LoginWithProfilePIN(string loginPin)
        {
            Logger.Log(Level.Info, new Token(typeof(AsyncCommandWithResult)),
                "Login initiated from CCC Agent State monitor [Agent: {0}, Extension: {1}]", agentId, extension);
            // UNSAVED_PIN marks that no PIN is stored, so the no-profile path decides the PIN
            // instead.
            if (loginPin == LoginPinState.UNSAVED_PIN)
            {
                LoginWithNoProfilePIN();
                return;
            }
            // A null PIN means none is required and is sent as null.
            var message = loginPin == null ? "No login PIN required." : "Login with PIN found in profile.";
            Logger.Log(Level.Debug, "LoginWithProfilePIN - {0}", message);
            ActualLoginWithPin(loginPin);
        }

        public void LoginWithNoProfilePIN()
        {
            string loginPin = string.Empty;
            Logger.Log(Level.Debug, "LoginWithNoProfilePIN - No login PIN found in profile or profile is shared.");

            if (!TryBlankPIN)
            {
                DialogResult result;
                using (
                    var dialog = new PinLoginForm(!LoginPinState.isPublicProfile()))
                {
                    Form owner = ClientShell.Configuration.App.ApplicationContext.MainForm;
                    dialog.Owner = owner;
                    dialog.TopMost = true;
                    dialog.Load += dialog_Load;
                    result = DialogResult.Cancel;
                    // ShowDialog runs through the owner's Invoke so the dialog is shown on the
                    // main form's thread. result is preset to Cancel because an assignment inside
                    // the lambda does not count as definite assignment.
                    owner.Invoke(new MethodInvoker(() => result = dialog.ShowDialog()));

                    // Confirming the dialog with an empty PIN counts as a failed login, not as a
                    // blank-PIN attempt.
                    bool promptedWithBlankPin = result == DialogResult.OK && dialog.loginPin == String.Empty;
                    if (result != DialogResult.OK || promptedWithBlankPin)
                    {
                        UnregisterBadPasswordCallback();
                        dialog.Load -= dialog_Load;

                        if (promptedWithBlankPin)
                        {
                            commandResponse = MITAI_RETURN_CODE.SXERR_INVALID_PASSWORD;
                            // No command has been sent on this path, so a placeholder AgentLogin
                            // message is built when needed, because PostErrorToMonitor reads its
                            // ActionType.
                            CommandIssued = CommandIssued ?? new DeviceCtrlMsg(agentId, String.Empty, String.Empty, DeviceCtrlActionType.AgentLogin);
                            PostErrorMessage();
                        }

                        return;
                    }

                    dialog.Load -= dialog_Load;
                    loginPin = dialog.loginPin;
                    rememberPin = dialog.isRememberPinChecked;
                }
            }
            else
            {
                Logger.Log(Level.Error,
                    "LoginWithNoProfilePIN - [ICC] Attempting to Login in with blank PIN.");
                disableErrorMonitorPost = true;
            }
            ActualLoginWithPin(loginPin);
        }

        /// <summary>
        /// Removes itself so it runs once per dialog. The dialog is TopMost while it opens and
        /// drops that once it has loaded.
        /// </summary>
        private static void dialog_Load(object sender, EventArgs e)
        {
            Form s = (Form)sender;
            s.Load -= dialog_Load;
            s.TopMost = false;
            Form owner = ClientShell.Configuration.App.ApplicationContext.MainForm;
            if (owner.TopMost)
            {
                owner.TopMost = true;
            }
        }

        void ActualLoginWithPin(string loginPin)
        {
            // Order matters: IssueCommand reads pin, and registration reads the sequence number of
            // the message that IssueCommand stores.
            pin = loginPin;
            IssueCommand();
            RegisterWithSynchronisedCommandCollection(CommandIssued.SeqNumber);
            SetupTimer();
        }

        protected override void HandleResponseReceived()
        {

            Cleanup();

            // An invalid password is left out here because ProcessResponse records it itself,
            // unless the blank-PIN attempt suppressed it; this avoids two rows.
            if (!IsSuccess() && !Equals(commandResponse, MITAI_RETURN_CODE.SXERR_INVALID_PASSWORD))
            {
                PostErrorMessage();
            }

            // BadPassword subscribers are kept after an invalid password so ProcessResponse can
            // still raise the event; any other outcome drops them.
            if (!Equals(commandResponse, MITAI_RETURN_CODE.SXERR_INVALID_PASSWORD))
            {
                UnregisterBadPasswordCallback();
            }

            ProcessResponse();
        }

        private void UnregisterBadPasswordCallback()
        {
            if (BadPassword == null)
            {
                return;
            }

            // GetInvocationList returns a separate array, so removing handlers while looping over
            // it is allowed.
            foreach (InvalidPasswordHandler handler in BadPassword.GetInvocationList())
            {
                BadPassword -= handler;
            }
        }

        protected void ProcessResponse()
        {
            if (IsSuccess())
            {
                if (rememberPin)
                {
                    LoginPinState profile = new LoginPinState() { LoginPin = pin };
                    profile.savePin();
                }
            }
            else if (Equals(commandResponse, MITAI_RETURN_CODE.SXERR_NO_LICENSES))
            {
                Logger.Log(Level.Error, "ProcessResponse - Login failed - SXERR_NO_LICENSES");
                if (ShowDialogBoxes)
                {
                    System.Windows.Forms.MessageBox.Show(
                        Strings.ICCLoginFailedNoSetLicensesAvailble, Strings.CCC_TITLE,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else if (Equals(commandResponse, MITAI_RETURN_CODE.SXERR_INVALID_PASSWORD))
            {
                Logger.Log(Level.Error, "ProcessResponse - Login failed - SXERR_INVALID_PASSWORD");
                pin = LoginPinState.UNSAVED_PIN;
                if (!disableErrorMonitorPost)
                {
                    PostErrorMessage();
                    // This message box is shown even when ShowDialogBoxes is false.
                    System.Windows.Forms.MessageBox.Show(Strings.ICCAgentLoginFailed,
                        Strings.CCC_TITLE, MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
                else
                {
                    disableErrorMonitorPost = false;
                    Logger.Log(Level.Error,
                        "ProcessResponse - Attempt to Login in with blank PIN failed.");
                }
                // Clearing TryBlankPIN makes the next LoginWithNoProfilePIN call prompt the user
                // rather than retry a blank PIN.
                TryBlankPIN = false;
                if (BadPassword != null)
                {
                    BadPassword(this);
                }
            }
            else if (Equals(commandResponse, MITAI_RETURN_CODE.PF_SXERR_INTERNAL_TIMEOUT))
            {
                if (ShowDialogBoxes)
                {
                    System.Windows.Forms.MessageBox.Show("Command timeout");
                }
            }
            else
            {
                if (ShowDialogBoxes)
                {
                    if (Equals(commandResponse, RTServerReturnCode.DRALELIO_MWI_SERVICE_LICENSE_FAILED))
                    {
                        Logger.Log(Level.Warn, new Token(typeof(AsyncCommandWithResult)), "Agent login failed due to [{0}]", commandResponse);
                        System.Windows.Forms.MessageBox.Show(
                            string.Format("{0} - {1}", jaltaRen.WinForms.SoftPhone.MyResources.LoginFailedTitle,
                                jaltaRen.WinForms.SoftPhone.MyResources.NoVoiceAgentLicenseMessage),
                            jaltaRen.WinForms.SoftPhone.MyResources.LoginFailedTitle,
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show(
                            String.Format(
                                "Logon failed:  Error is {0}.\n Note: Remote login using MiCollab SIP Softphone is not supported.",
                                commandResponse));
                    }
                }
            }
        }

        private bool IsSuccess()
        {
            // Equals on boxed values needs both the enum type and the value to match, so the three
            // success codes from different enums are tested one by one.
            return Equals(commandResponse, MITAI_RETURN_CODE.SX_OK) ||
                   Equals(commandResponse, RTServerReturnCode.Success) ||
                   Equals(commandResponse, RTClientReturnCode.Success);
        }
    }
}
