/*
 * Drives a wizard that collects support information from this workstation into a package. On load
 * it sets up logging, checks whether the Windows user is an administrator, builds the task list
 * and shows it as checkable options. When the processing page opens, it adds the user-file, zip
 * and FTP tasks and hands the notes and output folder to a BackgroundWorker, which runs package
 * creation off the UI thread. Worker progress reports carry an ITask whose state changes that
 * task's row icon in the progress list. When the worker completes, the overall result drives a
 * message box, re-enables Next and sets the finish page's icon and text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Net;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using STATE = ClientSupportPackage.BaseTask.STATE;
using PackageResults = ClientSupportPackage.ClientSupportPackage.PackageResults;

namespace ClientSupportPackage
{
    public partial class Form1 : Form
    {
        #region private members

        /// <summary>
        /// The one package object shared by every page: its task manager is filled on load and on
        /// the processing page, its FTP settings follow the checkbox, and its Results are read on
        /// the finish page.
        /// </summary>
        ClientSupportPackage m_ClientSupportPackage = new ClientSupportPackage();
        /// <summary>
        /// Holds IS_ADMIN, the enum's zero value, until SetAdminStatus assigns it, so that call
        /// must come before anything that reads this field.
        /// </summary>
        ADMIN_STATUS m_AdminStatus;

        #endregion

        #region public methods
        public Form1()
        {
            InitializeComponent();
        }
        #endregion

        #region event methods
        /// <summary>
        /// The order matters: logging is configured first so later steps can write to the log file,
        /// admin status is set before the UI and task list read it, and tasks must exist before
        /// LoadTasksToUI lists them.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            //perform setup opertions
            ConfigureLogging();
            SetAdminStatus();
            SetUIForAdminStatus();
            CreateTasks();
            LoadTasksToUI();
            SetInitialOutputFolder();
            SetInitialFTPFileName();
            LogStartUp();
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            // Seeds the dialog with the current folder so browsing starts where the package would
            // be written.
            fldBrwsePackageLocation.SelectedPath = txtPackageFolder.Text;

            DialogResult dlgResult = fldBrwsePackageLocation.ShowDialog(this);

            if ( dlgResult == DialogResult.OK)
            {
                // Only an OK result changes the folder; cancelling the dialog keeps the previous
                // path.
                txtPackageFolder.Text = fldBrwsePackageLocation.SelectedPath;
            }

        }

        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            Logger.GetInstance().LogEventToFile(Logger.LOG_LEVEL.INFO, "Form closing");

            Logger.GetInstance().LogEventToFile(Logger.LOG_LEVEL.INFO, "Client Support Package Application Closing");
            // The closing messages are written before the logger is disposed, since the disposed
            // logger is not written to again here.
            Logger.GetInstance().Dispose();
            m_ClientSupportPackage.Dispose();
        }

        private void wizPageFinish_PageLoad(object sender, EventArgs e)
        {

            // Runs each time the finish page is shown; by then the worker has completed and
            // Results holds the final package state.
            SetStateWidgets();

        }

        private void wizControl_CancelButton_Click(object sender, EventArgs e)
        {
            // Button2 (No) is the default, so pressing Enter does not close the wizard by
            // accident.
            DialogResult dlgResult = MessageBox.Show( Properties.Resources.ConfirmClose, 
                                                       "Confirm close" , 
                                                       MessageBoxButtons.YesNo, 
                                                       MessageBoxIcon.Question, 
                                                       MessageBoxDefaultButton.Button2);

            if (dlgResult == DialogResult.Yes)
            {
                //makes sure bg thread isn't still working
                if (bgPackageCreator.IsBusy == true)
                {
                    // CancelAsync only requests a stop and the form stays open; the worker still
                    // ends through RunWorkerCompleted, which re-enables Next so the user can reach
                    // the finish page.
                    bgPackageCreator.CancelAsync();
                }
                else
                {
                    Close();
                }
            }
        }

        /// <summary>
        /// ItemCheck fires before the new state is applied, so e.NewValue is the pending value and
        /// can still be overridden here.
        /// </summary>
        private void chkListBoxOptions_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            //if the user changes any checkboxes on the options page
            //then we need to see if they are trying to disable an essential 
            //checkbox
            string taskName = chkListBoxOptions.GetItemText(chkListBoxOptions.Items[e.Index]);
            // Looks the task up by its display text, so this relies on the list item text matching
            // a task name in the task manager.
            ITask task = m_ClientSupportPackage.PackageTaskManager.FindByName(taskName);
            CheckState currentCheckState = e.NewValue;

            // Only unchecking a recommended task needs confirmation; checking any task, or
            // unchecking one that isn't recommended, goes straight to the else branch.
            if (task.IsRecommended == true &&
                 (currentCheckState == CheckState.Unchecked))
            {

                DialogResult dlgResult = MessageBox.Show(Properties.Resources.DisableOptionWarningMessage, 
                                                            Properties.Resources.DisableOptionWarningCaption,
                                                            MessageBoxButtons.YesNo, 
                                                            MessageBoxIcon.Warning,
                                                            MessageBoxDefaultButton.Button2);
                if (dlgResult == DialogResult.Yes)
                {
                    // The user confirmed the uncheck, so currentCheckState is Unchecked here and
                    // this disables the task.
                    task.Enabled = currentCheckState == CheckState.Checked;
                    return;
                }
                else
                {
                    // Putting the value back to Checked cancels the uncheck, so the box stays
                    // ticked and the task's Enabled flag is left as it was.
                    e.NewValue = CheckState.Checked;
                    return;
                }

            }
            else
            {
                task.Enabled = currentCheckState == CheckState.Checked;
            }
        }

        /// <summary>
        /// Fires when the processing page is entered, so the user-file and system tasks are added
        /// after all options have been chosen, and both are added before the list view is filled so
        /// their rows appear.
        /// </summary>
        private void wizPageCreatePackage_PageLoad(object sender, EventArgs e)
        {
            CheckForUserFiles();
            //we add the two system tasks here so the task won't be disabled
            //from the user disabling options in the options selection screen
            AddSystemTasks();
            // Must follow the two calls above so the copy, zip and FTP tasks get rows that
            // progress reports can find.
            LoadTasksToProcessingListView();
            this.Cursor = Cursors.WaitCursor;
            // The text box values are copied into an array here because the worker thread reads
            // them from e.Argument instead of touching the controls; index 0 is the notes, index 1
            // the output folder.
            bgPackageCreator.RunWorkerAsync(new string[] { txtUserNotes.Text, txtPackageFolder.Text });
        }

        private void lnkLaunchReport_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Process.Start with a file path opens it with the program the shell has registered
            // for that file type.
            Process.Start(m_ClientSupportPackage.ReportFileName);
        }

        private void lbkOpenPackageFolder_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Starting a folder path opens it in the shell's file browser.
            Process.Start(m_ClientSupportPackage.PackageFolder);
        }

        private void lnkViewLogFile_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start(Logger.GetInstance().LogFileName);
        }

        private void wizControl_FinishButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnBrowseUserFiles_Click(object sender, EventArgs e)
        {
            DialogResult dlgResult = ofdUserFiles.ShowDialog(this);
            if (dlgResult == DialogResult.OK)
            {
                 // With Multiselect on, FileNames holds every chosen path, and each is added once.
                 foreach(String fileName in ofdUserFiles.FileNames)
                 {
                     //make sure the file isn't already in the files to copy list
                     if (lstUserFiles.Items.Contains(fileName) == false)
                     {
                         // Duplicates are caught by an exact string match on the full path.
                         lstUserFiles.Items.Add(fileName);
                     }
                 }
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            // Items are removed one at a time, taking the current SelectedItem each pass, because
            // each removal changes SelectedItems; the loop ends when nothing is selected.
            while(lstUserFiles.SelectedItems.Count > 0)
            {
                 lstUserFiles.Items.Remove(lstUserFiles.SelectedItem);
            }
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            lstUserFiles.Items.Clear();
        }

        private void chkFTP_CheckedChanged(object sender, EventArgs e)
        {

            // Also called directly with null arguments from SetInitialFTPFileName, which works
            // because neither argument is used.
            if (chkFTP.Checked == true)
            {
                // Each time the box is ticked a new time-stamped name is built, so the name shown
                // is the one from the most recent tick.
                string ftpFileName = GetFTPFileName();
                txtFTPFileName.Enabled = true;
                txtFTPFileName.Text = ftpFileName;

                m_ClientSupportPackage.FTPPackage = true;
                m_ClientSupportPackage.FTPFileName = ftpFileName;
                
            }
            else
            {
                txtFTPFileName.Enabled = false;
                txtFTPFileName.Text = String.Empty;
                // Only the flag is cleared; the package's FTPFileName keeps its last value, but
                // AddSystemTasks reads the now empty text box.
                m_ClientSupportPackage.FTPPackage = false;
            }
            
        }

        #endregion event methods

        #region private methods
        private void SetInitialFTPFileName()
        {
            // The designer sets chkFTP to checked before it attaches this handler, so
            // CheckedChanged never fired for the initial state; calling it here fills the file
            // name and sets FTPPackage to true.
            chkFTP_CheckedChanged(null ,null);
        }

        private string GetFTPFileName()
        {
            DateTime now = DateTime.Now;
            // Joins company name, machine name, the local time parts and the default package file
            // name with underscores. The time parts are not zero-padded and the hour runs 0 to 23,
            // so a minute of 7 appears as 7, not 07. The result then passes through
            // Utility.MakeSafeFileName.
            string ftpFileName = Utility.MakeSafeFileName(
                                            EnterpriseServer.GetInstance().CommpanyName +
                                            "_" +
                                            Environment.MachineName +
                                            "_" +
                                            now.Year.ToString() +
                                            "_" +
                                            now.Month.ToString() +
                                            "_" +
                                            now.Day.ToString() +
                                            "_" +
                                            now.Hour.ToString() +
                                            "_" +
                                            now.Minute.ToString() +
                                            "_" +
                                            now.Second.ToString() + 
                                            "_" +
                                            Properties.Settings.Default.DefaultPackageFileName);

            return ftpFileName;
        }

        private void AddSystemTasks()
        {
            Logger.GetInstance().LogEventToFile(Logger.LOG_LEVEL.INFO, "Adding system tasks to the Pacakge task manager");
            // The folder gets a trailing separator added if needed before the file name is
            // appended, giving the full local path that both system tasks use.
            string fullPathToClientSupportPackage = Utility.AddSlashToFolderPath(txtPackageFolder.Text) + Properties.Settings.Default.DefaultPackageFileName;

            Task_ZipPackage zipTask = new Task_ZipPackage(Properties.Resources.TaskZIPPackageName,
                                                            Properties.Resources.TaskZIPPackageDescription, false, true, 
                                                            fullPathToClientSupportPackage, true);
            // The zip task is added before the FTP task, and both come after every option task and
            // the user-file task, so they sit at the end of the list.
            m_ClientSupportPackage.PackageTaskManager.TaskList.Add(zipTask);

            // Gets the FTP name from the text box, which is empty when the FTP checkbox is
            // cleared.
            Task_FTPPackage ftpTask = new Task_FTPPackage(Properties.Resources.TaskFTPPackageName,
                                                            Properties.Resources.TaskFTPPackageDescription, true, true, 
                                                            fullPathToClientSupportPackage, txtFTPFileName.Text, true);
            m_ClientSupportPackage.PackageTaskManager.TaskList.Add(ftpTask);
        }

        private void CheckForUserFiles()
        {
            Logger.GetInstance().LogEventToFile(Logger.LOG_LEVEL.INFO, "Checking to see if the user wants any additional files added to the package");
            // The task is always built, but it is only added to the task manager when files were
            // chosen.
            Task_CopyAnyFiles fileCopyTask = new Task_CopyAnyFiles(Properties.Resources.TaskCopyAnyFilesName,
                                                                    Properties.Resources.TaskCopyAnyFilesDescription,
                                                                    true, false, false);
            //don't show task if we don't have files to copy
            if (lstUserFiles.Items.Count > 0)
            {
                Logger.GetInstance().LogEventToFile(Logger.LOG_LEVEL.INFO, "Additional files requested");
                foreach (object item in lstUserFiles.Items)
                {
                    // Items are added as strings from the dialog's FileNames, so the cast back to
                    // String holds.
                    fileCopyTask.AddFile((String)item);
                }
                m_ClientSupportPackage.PackageTaskManager.TaskList.Add(fileCopyTask);
            }
            else
            {
                Logger.GetInstance().LogEventToFile(Logger.LOG_LEVEL.INFO, "No additional files requested");
                // This task is never added to the task list, so it gets no row in the progress
                // list and is not run.
                fileCopyTask.Enabled = false;
            }
        }

        /// <summary>
        /// Determines the admin state of the user
        /// THIS ONLY CHECKS WHETHER THE USER IS A WINDOWS ADMINISTRATOR
        /// CHECK FOR SQL ADMIN RIGHTS DONE LATER
        /// </summary>
        private void SetAdminStatus()
        {
            Logger.GetInstance().LogEventToFile(Logger.LOG_LEVEL.INFO, "Checking to see if the user is an administrator");
            try
            {
                // Any exception from this check leaves the status as UNKNOWN_ADMIN rather than
                // guessing either way.
                if (Utility.IsAdministrator() == false)
                {
                    Logger.GetInstance().LogEventToFile(Logger.LOG_LEVEL.INFO, "The user is not an administrator");
                    m_AdminStatus = ADMIN_STATUS.NOT_ADMIN;
                }
                else
                {
                    Logger.GetInstance().LogEventToFile(Logger.LOG_LEVEL.INFO, "The user is an administrator");
                    m_AdminStatus = ADMIN_STATUS.IS_ADMIN;
                }
            }
            catch (Exception e)
            {
                m_AdminStatus = ADMIN_STATUS.UNKNOWN_ADMIN;
                Logger.GetInstance().LogExceptionToFile("Could not determine if user is an administrator on this computer", e);
            }
        }

        /// <summary>
        /// Sets the UI up based on the admin status
        /// </summary>
        private void SetUIForAdminStatus()
        {
            Logger.GetInstance().LogEventToFile(Logger.LOG_LEVEL.INFO, "Setting up the UI based on administrator status");
            // Indexes into imgProjectImages follow the designer keys: 0 is application_error, 1
            // application_ok, 2 application_warning.
            switch (m_AdminStatus)
            {
                case ADMIN_STATUS.IS_ADMIN:
                    picAdminStatus.Image = imgProjectImages.Images[1];
                    lblAdminStatus.Text = Properties.Resources.IsAdmin;
                    lblAdminStatus.ForeColor = Color.Green;
                    break;
                case ADMIN_STATUS.NOT_ADMIN:
                    picAdminStatus.Image = imgProjectImages.Images[0];
                    lblAdminStatus.Text = Properties.Resources.IsNotAdmin;
                    lblAdminStatus.ForeColor = Color.Red;
                    break;
                case ADMIN_STATUS.UNKNOWN_ADMIN:
                    picAdminStatus.Image = imgProjectImages.Images[2];
                    lblAdminStatus.Text = Properties.Resources.IsUnknownAdmin;
                    lblAdminStatus.ForeColor = Color.Orange;
                    break;
                default:
                    // Not reached with the three values set by SetAdminStatus; it shows the error
                    // image with the unknown text.
                    picAdminStatus.Image = imgProjectImages.Images[0];
                    lblAdminStatus.Text = Properties.Resources.IsUnknownAdmin;
                    lblAdminStatus.ForeColor = Color.Orange;
                    break;
            }

            string userName = Task_SystemInfo.GetLoggedInUserName();

            // The chosen resource text is used as a format string, so a {0} in it is replaced by
            // the logged-in user name.
            lblAdminStatus.Text = String.Format(lblAdminStatus.Text, userName);

        }

        private void CreateTasks()
        {
            Logger.GetInstance().LogEventToFile(Logger.LOG_LEVEL.INFO, "Creating the tasks for the package and adding to the package task manager");
            // Tasks are added in this order, and this order is what the options list and progress
            // list show.
            ITask wmiInfo = new Task_SystemInfo(   Properties.Resources.TaskWMIInfoName, 
                                                    Properties.Resources.TaskWMIInfoDescription,
                                                    false, false, true);
            m_ClientSupportPackage.PackageTaskManager.TaskList.Add(wmiInfo);

            ITask cisLogs = new Task_CISLogs(   Properties.Resources.TaskCISLogsName,
                                                Properties.Resources.TaskCISLogsDescription,
                                                false, false, true);
            m_ClientSupportPackage.PackageTaskManager.TaskList.Add(cisLogs);

            ITask miAudioLog = new Task_MiAUDIOLog(Properties.Resources.TaskMiAUDIOCrashDumpFileName,
                                                        Properties.Resources.TaskMiAUDIOCrashDumpFileDescription,
                                                        false, false, true);
            m_ClientSupportPackage.PackageTaskManager.TaskList.Add(miAudioLog);

            ITask salesForceIntegrationTask = new Task_SalesForceIntegrationLogs(Properties.Resources.TaskSalesForceIntegrationLogsName,
                                                                                    Properties.Resources.TaskSalesForceIntegrationLogsDescription,
                                                                                    true, false, true);
            m_ClientSupportPackage.PackageTaskManager.TaskList.Add(salesForceIntegrationTask);

            //Don't capture event logs on Windows XP machines
            ITask eventLogs = new Task_EventLogs(Properties.Resources.TaskEventLogsName,
                                                    Properties.Resources.TaskEventLogsDescription,
                                                    Task_SystemInfo.IsWindowsXP(), false, true);
            m_ClientSupportPackage.PackageTaskManager.TaskList.Add(eventLogs);

            ITask runningProcesses = new Task_RunningProcesses( Properties.Resources.TaskRunningProcessName,
                                                                Properties.Resources.TaskRunningProcessDescription,
                                                                false, false, true);
            m_ClientSupportPackage.PackageTaskManager.TaskList.Add(runningProcesses);


            ITask diskInformation = new Task_DiskInformation(Properties.Resources.TaskDiskInformationName,
                                                                Properties.Resources.TaskDiskInformationDescription,
                                                                false, false, true);
            m_ClientSupportPackage.PackageTaskManager.TaskList.Add(diskInformation);

            ITask msInfo = new Task_MSInfo(Properties.Resources.TaskMSInfoName,
                                            Properties.Resources.TaskMSInfoDescription,
                                            Task_SystemInfo.IsWindowsXP(), false, false);
            m_ClientSupportPackage.PackageTaskManager.TaskList.Add(msInfo);
        
            ITask installedPrograms = new Task_InstalledPrograms(Properties.Resources.TaskInstalledProgramsName,
                                                                    Properties.Resources.TaskInstalledProgramsDescripion,
                                                                    false, false, true);

            m_ClientSupportPackage.PackageTaskManager.TaskList.Add(installedPrograms);

        }

        private void LoadTasksToUI()
        {
            Logger.GetInstance().LogEventToFile(Logger.LOG_LEVEL.INFO, "Loading the tasks to the UI for user selection");
            foreach (ITask task in m_ClientSupportPackage.PackageTaskManager.TaskList)
            {
                bool isChecked = true;
                // Any status other than IS_ADMIN, including UNKNOWN_ADMIN, is treated as no admin
                // rights, so those tasks start unchecked and disabled.
                if (task.RequiresAdminRights == true && m_AdminStatus != ADMIN_STATUS.IS_ADMIN)
                {
                    //don't let them select this option since thier
                    //account doesn't have Admin rights
                    isChecked = false;
                    task.Enabled = false;
                }
                else
                {
                    // Every other task is enabled and checked, whatever state its constructor gave
                    // it.
                    task.Enabled = true;
                }
                // Items are added in TaskList order, and ItemCheck maps them back to tasks by this
                // name.
                chkListBoxOptions.Items.Add(task.Name, isChecked);
            }
        }

        /// <summary>
        /// Sets the initial folder the user would like 
        /// the package to be written to
        /// </summary>
        private void SetInitialOutputFolder()
        {
            Logger.GetInstance().LogEventToFile(Logger.LOG_LEVEL.INFO, "Creating the default output folder");
            // Builds the default as the user's Personal (Documents) folder plus a backslash plus
            // the configured folder name. The text box is read-only, so only the browse dialog can
            // change it later.
            txtPackageFolder.Text = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            txtPackageFolder.Text += @"\";
            txtPackageFolder.Text += Properties.Settings.Default.DefaultPackageFolder;
            Logger.GetInstance().LogEventToFile(Logger.LOG_LEVEL.INFO, "Default output folder is: " + txtPackageFolder.Text);
        }

        private void LoadTasksToProcessingListView()
        {
            Logger.GetInstance().LogEventToFile(Logger.LOG_LEVEL.INFO, "Loading the tasks to the processing results listview");
            foreach (ITask task in m_ClientSupportPackage.PackageTaskManager.TaskList)
            {
                // Image index 4 is unknown.ico in imgIcons, so every row starts as not yet
                // processed until a progress report updates it.
                ListViewItem lvi = new ListViewItem("", 4);
                // The first column holds only the icon, so the task name goes in the subitem,
                // which the progress handler searches.
                lvi.SubItems.Add(task.Name);
                lvi.Tag = task.Name;
                lstTasksProgress.Items.Add(lvi);
            }
        }

        /// <summary>
        /// This method sets up the Logger object
        /// </summary>
        private void ConfigureLogging()
        {
            // The log file sits beside the executable with "_LOG.txt" appended to the full path,
            // so "C:\Tools\App.exe" logs to "C:\Tools\App.exe_LOG.txt".
            Logger.GetInstance().SetupLogging(Application.ExecutablePath + "_LOG.txt");

            Logger.GetInstance().LogEventToFile(Logger.LOG_LEVEL.INFO, "Logging has been setup, log file is: " +
                                                   Logger.GetInstance().LogFileName);
        }

        private void LogStartUp()
        {
            Logger.GetInstance().LogEventToFile(Logger.LOG_LEVEL.INFO, "Client Support Package Application Stared");
            // Each lookup has its own try so a failure in one still lets the others be logged;
            // failures are dropped silently because they only affect the log.
            try
            {
                Logger.GetInstance().LogEventToFile(Logger.LOG_LEVEL.INFO, "Computer name: " + SystemInformation.ComputerName);
            }
            catch { }
            try
            {
                Logger.GetInstance().LogEventToFile(Logger.LOG_LEVEL.INFO, "Host name: " + Dns.GetHostName());
            }
            catch { }
            try
            {
                Logger.GetInstance().LogEventToFile(Logger.LOG_LEVEL.INFO, Task_SystemInfo.GetIPAddressReportString());
            }
            catch { }
        }

        /// <summary>
        /// Sets the state indicator widgets
        /// </summary>
        private void SetStateWidgets()
        {
            Logger.GetInstance().LogEventToFile(Logger.LOG_LEVEL.INFO, "Setting the UI for the state of the package now that it has compelted, state is: " + 
                                                                        m_ClientSupportPackage.Results.PackageCreationResult.ToString());
            // If the state matches no case, the image stays at index 0 (arrow_right_green) and the
            // message is empty.
            int imageIndex = 0;
            string labelText = String.Empty;

            // Indexes follow imgIcons keys: 1 check, 3 warning, 2 error, 6 nav_plain_red.
            switch (m_ClientSupportPackage.Results.PackageCreationResult)
            {
                case PackageResults.PACKAGE_STATE.PASS:
                    imageIndex = 1;
                    labelText = Properties.Resources.PackageStatusPASS;
                    break;
                case PackageResults.PACKAGE_STATE.WARNING:
                    imageIndex = 3;
                    labelText = Properties.Resources.PackageStatusWARNING;
                    break;
                case PackageResults.PACKAGE_STATE.FAIL:
                    imageIndex = 2;
                    labelText = Properties.Resources.PackageStatusERROR;
                    break;
                case PackageResults.PACKAGE_STATE.CANCELLED:
                    imageIndex = 6;
                    labelText = Properties.Resources.PackageStatusCANCEL;
                    break;
            }

            picPackageState.Image = imgIcons.Images[imageIndex];
            lblPackageStateMsg.Text = labelText;
        }

        /// <summary>
        /// Runs on a worker thread, so it reads the UI values only from the argument array passed
        /// to RunWorkerAsync.
        /// </summary>
        private void bgPackageCreator_DoWork(object sender, DoWorkEventArgs e)
        {

            Logger.GetInstance().LogEventToFile(Logger.LOG_LEVEL.INFO, "Firing off the background workder to execute tasks and build the package");
            string[] uiValues = (string[])e.Argument;
            // Empty notes are not copied, so the package's UserNotes keeps its current value.
            if (uiValues[0].Length > 0)
            {
                m_ClientSupportPackage.UserNotes = uiValues[0];
            }
            // The worker itself is passed in so package creation can report progress through it;
            // this handler expects each report's UserState to be an ITask.
            m_ClientSupportPackage.CreatePackage(uiValues[1], Properties.Settings.Default.DefaultPackageFileName, bgPackageCreator);
        }

        /// <summary>
        /// Raised on the UI thread, so the list view can be updated directly here.
        /// </summary>
        private void bgPackageCreator_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            ITask currentTask = e.UserState as ITask;

            Logger.GetInstance().LogEventToFile(Logger.LOG_LEVEL.INFO , "Package process is reporting progress for task " + currentTask.Name);

            if (currentTask != null)
            {
                // Searches from the first row and includes subitems, since the task name is stored
                // in the second column; it returns the first row whose text starts with the name.
                ListViewItem item = lstTasksProgress.FindItemWithText(currentTask.Name, true, 0);
                item.EnsureVisible();
                int imageIndex = 0;
                string toolTipText = String.Empty;
                // Indexes follow imgIcons keys: 0 arrow for processing, 1 check, 3 warning, 2
                // error, 5 forbidden for skipped.
                switch (currentTask.State)
                {
                    case STATE.PROCESSING:
                        imageIndex = 0;
                        toolTipText = Properties.Resources.STATE_PROCESSING;
                        break;
                    case STATE.PASS:
                        imageIndex = 1;
                        toolTipText = Properties.Resources.STATE_PASS;
                        break;
                    case STATE.WARNING:
                        imageIndex = 3;
                        toolTipText = Properties.Resources.STATE_WARNING;
                        break;
                    case STATE.FAIL:
                        imageIndex = 2;
                        toolTipText = Properties.Resources.STATE_FAIL;
                        break;
                    case STATE.SKIPPED:
                        imageIndex = 5;
                        toolTipText = Properties.Resources.STATE_SKIPPED;
                        break;

                }
                item.ImageIndex = imageIndex;
                item.ToolTipText = toolTipText;
                Logger.GetInstance().LogEventToFile(Logger.LOG_LEVEL.INFO, "State is reported as " + currentTask.State);
            }
        }

        /// <summary>
        /// Runs on the UI thread after DoWork returns or throws; e.Error holds any exception from
        /// DoWork.
        /// </summary>
        private void bgPackageCreator_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            Logger.GetInstance().LogEventToFile(Logger.LOG_LEVEL.INFO, "Package creation is complete");
            this.Cursor = Cursors.Default;
            if (e.Error != null)
            {
                Logger.GetInstance().LogEventToFile(Logger.LOG_LEVEL.INFO, "The package creation process had errors, the error was: " + e.Error.ToString());
                // The message includes the full exception text, stack trace included, from
                // ToString.
                DialogResult dlgResult = MessageBox.Show(Properties.Resources.PackageCreationErrorMsg + e.Error.ToString(), 
                                                            Properties.Resources.PackageCreationErrorTitle, 
                                                            MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {

                Logger.GetInstance().LogEventToFile(Logger.LOG_LEVEL.INFO, "The package creation process completed without errors");
                string packageCompleteMessage = String.Empty;
                MessageBoxIcon messageIcon = MessageBoxIcon.Information;
                switch (m_ClientSupportPackage.Results.PackageCreationResult)
                {
                    case PackageResults.PACKAGE_STATE.PASS:
                        packageCompleteMessage = Properties.Resources.PackageStatusPASS;
                        break;
                    case PackageResults.PACKAGE_STATE.WARNING:
                        packageCompleteMessage = Properties.Resources.PackageStatusWARNING;
                        messageIcon = MessageBoxIcon.Warning;
                        break;
                    case PackageResults.PACKAGE_STATE.FAIL:
                        packageCompleteMessage = Properties.Resources.PackageStatusERROR;
                        messageIcon = MessageBoxIcon.Error;
                        break;
                    case PackageResults.PACKAGE_STATE.CANCELLED:
                        packageCompleteMessage = Properties.Resources.PackageStatusCANCEL;
                        messageIcon = MessageBoxIcon.Warning;
                        break;
                }

                MessageBox.Show(packageCompleteMessage, 
                                Properties.Resources.ProcessingCompleteTitle, 
                                MessageBoxButtons.OK, messageIcon);
            }

            // The processing page starts with Next disabled, so this is what lets the user move on
            // to the finish page, whether or not creation failed.
            wizControl.NextButton.Enabled = true;

        }
        #endregion private methods

        #region private enums
        /// <summary>
        /// IS_ADMIN is 0, the default any ADMIN_STATUS field holds before it is assigned.
        /// </summary>
        enum ADMIN_STATUS
        {
            IS_ADMIN = 0,
            NOT_ADMIN,
            UNKNOWN_ADMIN
        }
        #endregion private enums

    }
}
