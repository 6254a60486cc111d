// The management console's controller (ConfigurationControl and FileConversionControl
// call it, and no file holds it): which user control the console shows, Back, and the wizards that
// the console's links start (the backup/restore and update-address navigation tasks).
using System;
using Microsoft.ApplicationBlocks.UIProcess;

namespace jaltaRen.WinForms.Management
{
    /// <summary>
    /// Controller of the management console task (ManagementConsoleTask).
    /// </summary>
    public class ManagementController : ControllerBase
    {
        private const string cBackupRestoreTask = "BackupRestoreTask";
        private const string cUpdateAddressTask = "UpdateAddressTask";

        /// <summary>
        /// Raised when the console is to show another user control.
        /// </summary>
        public event EventHandler<LoadUserControlEventArgs> LoadUserControl;

        public ManagementController(Navigator navigator) : base(navigator) { }

        public ManagementState ManagementState
        {
            get { return State as ManagementState; }
        }

        /// <summary>
        /// Shows the user control of the given type in the console and records it for Back; null
        /// (nothing to go back to) leaves the console as it is.
        /// </summary>
        public void FireLoadUserControl(Type controlType)
        {
            if (controlType == null)
            {
                return;
            }
            ManagementState.ControlHistory.Push(controlType);
            var handler = LoadUserControl;
            if (handler != null)
            {
                handler(this, new LoadUserControlEventArgs { ControlType = controlType });
            }
        }

        /// <summary>
        /// The user control shown before the current one (taken off the history, which
        /// FireLoadUserControl records again); the first one when nothing was shown before it.
        /// </summary>
        public Type NaviateBack()
        {
            var history = ManagementState.ControlHistory;
            if (history.Count > 1)
            {
                history.Pop();
            }
            return history.Count > 0 ? history.Pop() : null;
        }

        /// <summary>
        /// Starts the backup and restore wizard.
        /// </summary>
        public void RunBackupAndRestore()
        {
            UIPManager.StartNavigationTask(cBackupRestoreTask, new TaskArgumentsHolder(State.TaskId, State.NavigationGraph));
        }

        /// <summary>
        /// Starts the wizard that updates the enterprise and SQL server addresses.
        /// </summary>
        public void RunUpdateServerAddress()
        {
            UIPManager.StartNavigationTask(cUpdateAddressTask, new TaskArgumentsHolder(State.TaskId, State.NavigationGraph));
        }
    }
}
