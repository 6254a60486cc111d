using Microsoft.ApplicationBlocks.UIProcess;
using jaltaRen.WinForms.Wizards.States;
using jaltaRen.Framework.Common.Logging;


namespace jaltaRen.WinForms.Wizards.Controllers
{
    /// <summary>
    /// Wizard controller for server backup and restore; every call forwards to the
    /// BackupRestoreState held by the navigator.
    /// </summary>
    public class BackupRestoreController: ControllerBase
    {
        // Constructor
        public BackupRestoreController(Navigator navigator) : base(navigator) {}

        #region Startup clean up
        /// <summary>
        /// Start backup
        /// </summary>
        public void StartBackup()
        {
            State.StartServerBackup();
        }

        /// <summary>
        /// Passes the restore choices straight through; the state decides how syncServerInfo,
        /// ipAddress and pacifyDatabase are applied.
        /// </summary>
        public void StartRestore(string fileName, bool syncServerInfo, string ipAddress, bool pacifyDatabase)
        {
            State.StartServerFileRestore(fileName, syncServerInfo, ipAddress, pacifyDatabase);
        }

        public void StartGetServerBackupFiles()
        {
            Logger.Log(Level.VERBOSE, "BackupRestoreController:StartGetServerBackupFiles");
            State.StartGetServerBackupFiles();
        }


        /// <summary>
        /// Do the finish stuff that we have to do.
        /// </summary>
        public void FinishBackupRestore()
        {
            // clean up the list we used to store the backupinfo
            State.BackupFileList = null;
            // here to work around the fact we can't put this into the base states onexit
            State.Cleanup();
        }
        #endregion
        #region Protected Properties

        /// <summary>
        /// Hides the base State with a typed view; the "as" cast yields null if the navigator holds
        /// another state type, and every call here would then throw.
        /// </summary>
        protected new BackupRestoreState State
        {
            get
            {
                return base.State as BackupRestoreState;
            }
        }
        #endregion
    }
}
