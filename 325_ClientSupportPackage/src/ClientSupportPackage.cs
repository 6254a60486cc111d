using System;
using System.IO;
using System.ComponentModel;
using Syncfusion.Windows.Forms.Tools;
using jaltaRen.Framework.Common.Registry;
using STATE = ClientSupportPackage.BaseTask.STATE;


namespace ClientSupportPackage
{
    /// <summary>
    /// Implementation of the ClientSupportPackage CSP
    /// </summary>
    internal class ClientSupportPackage : IDisposable
    {
        private TaskManager m_TaskManager = new TaskManager();
        private string m_PackageFileName = String.Empty;
        private string m_PackageFolder = String.Empty;
        private string m_PackageFullFileName = String.Empty;
        private string m_WorkingFolder = String.Empty;
        private string m_ReportFileNameInOutputDirectory = String.Empty;
        private bool m_FTPPackage = true;
        private string m_FTPFIleName = String.Empty;
        private BackgroundWorker m_bgWorker;
        private string m_ReportFileName = String.Empty;
        private ReportFile m_ReportHTMLFile;
        private string m_UserNotes = String.Empty;
        PackageResults m_PackageResults = new PackageResults();

        string c_HOTFIX_HIVE = @"SOFTWARE\jaltaRen Software Inc\ZENVAFEN\HotFix";
        string c_COMMON_HIVE = @"SOFTWARE\jaltaRen Software Inc\ZENVAFEN\Common";
        string c_SERVER_VERSION_KEY = "ServerVersion";
        string c_VERSION_FILENAME = "Server Version Information.txt";


        /// <summary>
        /// Expose the package results back to the UI
        /// </summary>
        public PackageResults Results
        {
            get { return m_PackageResults; }
        }


        /// <summary>
        /// Get/Set the note the user may have entered
        /// </summary>
        public string UserNotes
        {
            get { return m_UserNotes; }
            set { m_UserNotes = value; }
        }

        /// <summary>
        /// Expose the TASK manager class to the Client Support Package GUI module so that
        /// it can be initialized. The public get will return a reference to the class 
        /// allowing the CSP GUI Module to modify the contents
        /// </summary>
        public TaskManager PackageTaskManager
        {
            get { return m_TaskManager; }
        }

        /// <summary>
        /// return the location where the report file was generated
        /// </summary>
        public string ReportFileName
        {
            get { return m_ReportFileNameInOutputDirectory; }
        }

        /// <summary>
        /// Get the name of the package file that was generated
        /// </summary>
        public string PackageFileName
        {
            get { return m_PackageFileName; }
        }

        /// <summary>
        /// Get the folder where the package was copied to
        /// </summary>
        public string PackageFolder
        {
            get { return m_PackageFolder; }
        }


        /// <summary>
        /// Get/Set the flag indicating if the package should be FTP'd
        /// </summary>
        public bool FTPPackage
        {
            get { return m_FTPPackage; }
            set { m_FTPPackage = value; }
        }

        /// <summary>
        /// Get the name of the FTP file
        /// </summary>
        public string FTPFileName
        {
            get { return m_FTPFIleName; }
            set { m_FTPFIleName = value; }
        }


        /// <summary>
        /// Perform Package Creation
        /// </summary>
        /// <param name="packageFolder">String containing the name of the folder where the package is to be created</param>
        /// <param name="packageFileName">Prebuilt package filename</param>
        /// <param name="bgWorker">Reference to the background worker object that is calling us</param>
        public void CreatePackage(string packageFolder, string packageFileName, BackgroundWorker bgWorker)
        {
            try
            {
                // save input parameters
                m_PackageFolder = packageFolder;
                m_PackageFileName = packageFileName;
                m_bgWorker = bgWorker;

                // Must run before CreateReportFile, because the report header is built from the
                // full package path computed here.
                CreateFullPackageFileName();  // this needs to happen after we know where the final package should be stored

                // package process sequence
                CreatePackageFolder();

                // create and clean out temp/working folder
                CreateWorkingFolder();

                // Must follow CreateWorkingFolder, since the report file is placed in the working
                // folder and that folder is deleted and recreated there.
                CreateReportFile();

                ProcessNonSystemTasks();

                // The report is written and disposed here, so AddReportData from the system tasks
                // afterwards would go to a closed writer; system tasks only add to the counts.
                GenerateReport();

                // now that the report file is generate, we can copy it with the output information
                CopyReportFileToPacakgeDirectory();

                // only do this if the user didn't cancel
                if (m_PackageResults.PackageCreationResult != PackageResults.PACKAGE_STATE.CANCELLED)
                {
                    // The FTP task's Enabled flag is set only now, so whatever the UI set earlier
                    // is overridden by the FTPPackage value.
                    SetFTPPackageEnabled();  //ftp only if specified on command line

                    // do system tasks ... these track and collect from the non system tasks
                    ProcessSystemTasks();
                }

                // Skipped when an exception is thrown, so a failed run leaves the working folder
                // behind until the next run deletes it in CreateWorkingFolder.
                CleanUpWorkingDirectory();
            }
            catch (Exception exe)
            {
                Logger.GetInstance().LogExceptionToFile("General package creation failure", exe);
                // Any exception marks the whole package FAIL; the report may not have been written
                // in that case.
                SetPackageStatus(STATE.FAIL);
            }
        }

        /// <summary>
        /// Create/Save out the report file
        /// </summary>
        void GenerateReport()
        {
            m_ReportHTMLFile.GenerateReportFile(m_PackageResults);
            // Disposal closes the writer; a second Dispose from this class's own Dispose is
            // harmless because of the disposed flag.
            m_ReportHTMLFile.Dispose();
        }


        /// <summary>
        /// Set at run time the state of the FTP task so the user can disable FTP based
        /// on the /ftp command line switch
        /// </summary>
        private void SetFTPPackageEnabled()
        {
            // FindByName must return a task, otherwise this throws a NullReferenceException that
            // CreatePackage turns into a FAIL.
            m_TaskManager.FindByName(Properties.Resources.TaskFTPPackageName).Enabled = m_FTPPackage;
        }

        #region Helper functions
        /// <summary>
        /// Clean up the temporary working directory that we used to create the
        /// package. We only want the final package place in the user selected 
        /// output directory
        /// </summary>
        private void CleanUpWorkingDirectory()
        {
            if (Directory.Exists(m_WorkingFolder))
            {
                Directory.Delete(m_WorkingFolder, true);
            }
        }

        /// <summary>
        /// Creates the package folder if it doesn't exist
        /// </summary>
        private void CreatePackageFolder()
        {
            // does the package folder exist
            if (!Directory.Exists(m_PackageFolder))
            {
                Directory.CreateDirectory(m_PackageFolder);
            }
        }

        /// <summary>
        /// Place a copy of the report file into the output directory -- when
        /// we copy it over then we will do the FTP and finally we will do the
        /// mail (since the FTP and Mail may contain the report location we
        /// need to wait to place the report in the final location)
        /// </summary>
        private void CopyReportFileToPacakgeDirectory()
        {
            try
            {
                FileInfo fileInfo = new FileInfo(m_ReportFileName);
                // The copy keeps the report's file name and overwrites any report already in the
                // output folder.
                string newReportFileName = Utility.AddSlashToFolderPath(m_PackageFolder);
                newReportFileName += fileInfo.Name;
                m_ReportFileNameInOutputDirectory = newReportFileName;

                File.Copy(m_ReportFileName, newReportFileName, true);
            }
            catch (Exception exe)
            {
                Logger.GetInstance().LogExceptionToFile("Could not copy package to output folder", exe);
                // Rethrown so CreatePackage logs it again and marks the package FAIL.
                throw;
            }
        }


        /// <summary>
        /// Create the report file in our working directory -- note we need to do this 
        /// early because updates to this could happen even in the system tasks
        /// </summary>
        private void CreateReportFile()
        {
            // The report lives in the working folder, so it is removed by CleanUpWorkingDirectory
            // once copied out.
            m_ReportFileName = m_WorkingFolder + @"\" + Properties.Settings.Default.ReportFileName;

            // The HTML file requires the username, the package name, ftp name, and if 
            // the file should be FTP'd or not (for display only)
            m_ReportHTMLFile = new ReportFile(m_ReportFileName, Task_SystemInfo.GetLoggedInUserName(), m_PackageFullFileName,
            m_FTPFIleName, m_FTPPackage, m_UserNotes);
        }

        /// <summary>
        /// Create the package full file name (folder and filename)
        /// </summary>
        private void CreateFullPackageFileName()
        {
            // make sure the folder is properly named
            m_PackageFolder = Utility.AddSlashToFolderPath(m_PackageFolder);

            m_PackageFullFileName = m_PackageFolder + m_PackageFileName;
        }

        /// <summary>
        /// Create a temporary working folder for the creation of the package
        /// </summary>
        private void CreateWorkingFolder()
        {
            // The working folder sits under the user's Documents folder; any existing folder of
            // that name is deleted with all its contents first.
            m_WorkingFolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            m_WorkingFolder = Utility.AddSlashToFolderPath(m_WorkingFolder);
            m_WorkingFolder += Properties.Settings.Default.TemporaryWorkingFolder;

            if (Directory.Exists(m_WorkingFolder))
            {
                Directory.Delete(m_WorkingFolder, true);
            }
            Directory.CreateDirectory(m_WorkingFolder);
        }

        /// <summary>
        /// Process system tasks
        /// </summary>
        private void ProcessSystemTasks()
        {
            foreach (ITask task in m_TaskManager.TaskList)
            {
                // determine if user cancelled or not
                if (m_bgWorker.CancellationPending == true)
                {
                    Logger.GetInstance().LogEventToFile(Logger.LOG_LEVEL.INFO, "User cancelled package creation");
                    m_PackageResults.PackageCreationResult = PackageResults.PACKAGE_STATE.CANCELLED;
                    return;
                }
                else
                {
                    if (task.IsSystem)
                    {
                        if (task.Enabled)
                        {
                            task.State = STATE.PROCESSING;
                            m_bgWorker.ReportProgress(0, task);  // show us processing

                            // set the working directory to our temporary folder so they can creae files in the right place
                            task.WorkingDirectory = m_WorkingFolder;

                            // process the task and store the state.
                            STATE taskState = task.Process();

                            // update the package state accordingly
                            SetPackageStatus(taskState);
                        }
                        else
                        {
                            task.State = STATE.SKIPPED;
                        }

                        m_bgWorker.ReportProgress(0, task); // update task progress one last time
                        // Disabled system tasks count as skipped in the totals, but since the
                        // report is already written these counts are not in it.
                        m_PackageResults.AddResult(task.State);
                    }
                }
            }
        }


        /// <summary>
        /// Process all non system tasks
        /// </summary>
        private void ProcessNonSystemTasks()
        {
            foreach (ITask task in m_TaskManager.TaskList)
            {
                // only process non-system tasks
                if (!task.IsSystem)
                {
                    // Disabled tasks are not checked for cancellation, so only an enabled task
                    // ends the loop on cancel.
                    if (task.Enabled)
                    {
                        // Needed to show the status to the user we start by saying we are processing
                        task.State = STATE.PROCESSING;

                        // determine if user cancelled or not
                        if (m_bgWorker.CancellationPending == true)
                        {
                            Logger.GetInstance().LogEventToFile(Logger.LOG_LEVEL.INFO, "User cancelled package creation");
                            m_PackageResults.PackageCreationResult = PackageResults.PACKAGE_STATE.CANCELLED;
                            return; // we were cancelled exit out of loop
                        }
                        else
                        {
                            //Update the GUI status to show the task we are processing
                            m_bgWorker.ReportProgress(0, task);

                            // set the working directory to our temporary folder so they can creae files in the right place
                            task.WorkingDirectory = m_WorkingFolder;

                            // process the task and store the state.
                            STATE taskState = task.Process();

                            // update the package state accordingly
                            SetPackageStatus(taskState);

                            // write the task results out - note that human easy to read names are used for the HTML report generate
                            string result = String.Empty;
                            // A state other than PASS, WARNING or FAIL leaves the result text
                            // empty in the report row.
                            switch (taskState)
                            {
                                case STATE.PASS:
                                    result = Properties.Resources.ReportFileHTML_Passed;
                                    break;
                                case STATE.WARNING:
                                    result = Properties.Resources.ReportFileHTML_Warning;
                                    break;
                                case STATE.FAIL:
                                    result = Properties.Resources.ReportFileHTML_Failed;
                                    break;
                            }

                            // The stack trace is appended only when the task both failed and
                            // recorded an exception.
                            if ((task.State == STATE.FAIL) && (task.TaskException != null))
                            {
                                m_ReportHTMLFile.AddReportData(String.Format(Properties.Resources.ReportFileHTML_Task, task.Name,
                                    task.ResultsData + String.Format(Properties.Resources.ReportFileHTML_StackTrace, task.TaskException.ToString()),
                                    result));
                            }
                            else
                            {
                                m_ReportHTMLFile.AddReportData(String.Format(Properties.Resources.ReportFileHTML_Task, task.Name, task.ResultsData, result));
                            }
                        }
                    }
                    else
                    {
                        // this task was skipped
                        task.State = STATE.SKIPPED;
                        m_ReportHTMLFile.AddReportData(String.Format(Properties.Resources.ReportFileHTML_Task, task.Name,
                            "This operation was not performed as the user did not select it or it was automatically excluded due to the currently logged in user's rights.",
                            task.State.ToString()));
                    }


                    // Runs for processed and skipped tasks alike, so every non-system task is
                    // counted exactly once.
                    m_PackageResults.AddResult(task.State);
                    m_bgWorker.ReportProgress(0, task);
                }
            }
        }

        /// <summary>
        /// Sets the overall package result state based on the passed in result
        /// </summary>
        /// <param name="result">STATE to set the result state to</param>
        private void SetPackageStatus(STATE result)
        {
            // The package state only moves toward worse: PASS to WARNING to FAIL. For example
            // PASS, FAIL, PASS ends as FAIL.
            switch (result)
            {
                case STATE.PASS:
                    // once the package result is a WARNING or a FAIL it stays that way
                    if ((m_PackageResults.PackageCreationResult != PackageResults.PACKAGE_STATE.FAIL) &&
                        (m_PackageResults.PackageCreationResult != PackageResults.PACKAGE_STATE.WARNING))
                    {
                        // This also replaces CANCELLED, INCOMPLETE or UNKNOWN with PASS if one of
                        // those was set first.
                        m_PackageResults.PackageCreationResult = PackageResults.PACKAGE_STATE.PASS;
                    }
                    break;

                case STATE.WARNING:
                    // once the package result is FAIL it stays that way
                    if (m_PackageResults.PackageCreationResult != PackageResults.PACKAGE_STATE.FAIL)
                    {
                        m_PackageResults.PackageCreationResult = PackageResults.PACKAGE_STATE.WARNING;
                    }
                    break;

                case STATE.FAIL:
                    // once we get a fail the report will always contain a fail
                    m_PackageResults.PackageCreationResult = PackageResults.PACKAGE_STATE.FAIL;
                    break;
            }
        }
        #endregion

        #region Package report file subclass
        /// <summary>
        /// Subclass that contains all operations and variables
        /// associated with the report file
        /// </summary>
        internal class ReportFile : IDisposable
        {
            private string m_ReportFileName = String.Empty;
            private System.IO.StreamWriter m_ReportFile;
            private System.Text.StringBuilder m_ReportData = new System.Text.StringBuilder();
            private string m_UserName = String.Empty;
            private string m_PackageLocation = String.Empty;
            private string m_FTPLocation = String.Empty;
            private bool m_UserFTP;
            private string m_UserNotes = String.Empty;
            private PackageResults m_Results;

            /// <summary>
            /// Constructor that sets up and opens the report file, adding it's open to it. Also stores the static
            /// user information that will be put in the report that does not change
            /// </summary>
            /// <param name="fileName">the file name to save the HTML report to. HTML because it displays well when mailed</param>
            /// <param name="userName">the current logged in user name</param>
            /// <param name="packageLocation">where the final packege will be stored</param>
            /// <param name="ftpLocation">where the package will be copied to on the FTP server</param>
            /// <param name="useFTP">if the user used an FTP setting, true if they did</param>
            /// <param name="userNotes">User typed in notes</param>
            public ReportFile(string fileName, string userName, string packageLocation, string ftpLocation, bool useFTP, string userNotes)
            {
                m_ReportFileName = fileName;
                m_UserName = userName;
                m_PackageLocation = packageLocation;
                m_FTPLocation = ftpLocation;
                m_UserFTP = useFTP;
                m_UserNotes = userNotes;

                // Deleting first means a report from an earlier run never leaks into this one.
                if (File.Exists(m_ReportFileName)) File.Delete(m_ReportFileName);  // always start with a good empty file
                m_ReportFile = new System.IO.StreamWriter(m_ReportFileName);
                // AutoFlush writes each Write straight to disk, so the file holds what was written
                // even if Dispose is never reached.
                m_ReportFile.AutoFlush = true;
            }

            /// <summary>
            /// Add new data to the report
            /// </summary>
            /// <param name="data">a string containing the data UTF8 encoded not \n (used for HTML)</param>
            public void AddReportData(string data)
            {
                // Rows are only buffered here; nothing reaches the file until GenerateReportFile,
                // which writes the header with the final counts first.
                m_ReportData.Append(data);
            }


            #region Report file generation helpers
            /// <summary>
            /// Writes the report file out
            /// </summary>
            public void GenerateReportFile(PackageResults results)
            {
                m_Results = results;
                WriteStart();
                WriteBody();
                WriteClose();
            }

            /// <summary>
            /// Write the the report file start section -- this is the beginning of the HTML file
            /// </summary>
            private void WriteStart()
            {
                // determine what to write for the FTP File if we were even supposed to upload the package
                string ftpLocationString = String.Empty;
                string ftpStatus = String.Empty;
                if (m_UserFTP)
                {
                    // The location is the configured server followed by the file name, with no
                    // separator added between them.
                    ftpLocationString = Properties.Settings.Default.FTPServer + m_FTPLocation;
                    ftpStatus = Properties.Resources.FTPStatusNotice;
                }
                else
                {
                    ftpLocationString = "The user did not chose to upload the package with FTP";
                }

                // Throws if the notes were set to null rather than an empty string.
                if (m_UserNotes.Equals(String.Empty))
                {
                    m_UserNotes = "The user did not enter any notes";
                }

                // Write the report
                m_ReportFile.Write(String.Format(Properties.Resources.ReportFileHTML_Open,
                    DateTime.Now.ToString("G"),
                    m_PackageLocation,
                    ftpLocationString,
                    ftpStatus,
                    m_Results.PackageCreationResult.ToString(),
                    m_UserNotes,
                    m_Results.TotalPassed.ToString(),
                    m_Results.TotalWarning.ToString(),
                    m_Results.TotalFailed.ToString(),
                    m_Results.TotalSkipped.ToString()
                    ));
            }

            void WriteBody()
            {
                m_ReportFile.Write(m_ReportData.ToString());
            }

            /// <summary>
            /// Close the report file (HTML)
            /// </summary>
            void WriteClose()
            {
                m_ReportFile.Write(Properties.Resources.ReportFileHTML_Close);
            }
            #endregion

            #region IDisposable Members

            private bool disposed = false;

            protected virtual void Dispose(bool disposing)
            {
                if (!this.disposed)
                {
                    // If disposing equals true, dispose all managed and unmanaged resources.
                    if (disposing)
                    {
                        if (m_ReportFile != null)
                        {
                            // Dispose managed resources.
                            m_ReportFile.Close();
                            m_ReportFile.Dispose();
                        }
                    }
                }
                // Set outside the check, so repeated Dispose calls do nothing after the first.
                disposed = true;
            }

            public void Dispose()
            {
                // Dispose of unmanaged resources.
                Dispose(true);
            }
            #endregion
        }
        #endregion

        #region Package Results Class
        /// <summary>
        /// Class that stores the results of the package and can be keyed off to determine
        /// the final status
        /// </summary>
        public class PackageResults
        {
            int m_TotalPassed = 0;
            int m_TotalWarning = 0;
            int m_TotalFailed = 0;
            int m_TotalSkipped = 0;
            /// <summary>
            /// With no tasks at all the package still reports PASS.
            /// </summary>
            PACKAGE_STATE m_PackageCreationResult = PACKAGE_STATE.PASS;  //assume its a pass until proven otherwise

            /// <summary>
            /// General states for the package creation process. Good for next time
            /// to create enterprise module (Enterprise server auto gets package when
            /// run by user).
            /// </summary>
            public enum PACKAGE_STATE
            {
                PASS,
                WARNING,
                FAIL,
                INCOMPLETE,
                UNKNOWN,
                CANCELLED
            };

            /// <summary>
            /// Get the total passed for the package
            /// </summary>
            public int TotalPassed
            {
                get { return m_TotalPassed; }
            }

            /// <summary>
            /// Gets the total that had a warning
            /// </summary>
            public int TotalWarning
            {
                get { return m_TotalWarning; }
            }

            /// <summary>
            /// Gets the total failed
            /// </summary>
            public int TotalFailed
            {
                get { return m_TotalFailed; }
            }

            /// <summary>
            /// Gets the total that were skipped
            /// </summary>
            public int TotalSkipped
            {
                get { return m_TotalSkipped; }
            }

            /// <summary>
            /// Gets the overall package creation state. Based on 'order of precedent'
            /// the Pass/Warning/Fail information. If we were cancelled or 
            /// some other non-specific issue then we will return something else. 
            /// Probably better to have this in the UI logic as opposed to here. Hmmm...
            /// </summary>
            public PACKAGE_STATE PackageCreationResult
            {
                get { return m_PackageCreationResult; }
                set { m_PackageCreationResult = value; }
            }

            /// <summary>
            /// Add a new result to the package state
            /// Note to make sure we are following the rules of 'Order of Precedence'
            /// we don't store but we do increment the local m_TotalFailed count.
            /// </summary>
            /// <param name="state">PASS/WARN/FAIL/SKIPPED</param>
            public void AddResult(STATE state)
            {
                // Any state other than these four, such as PROCESSING, is not counted.
                switch (state)
                {
                    case STATE.PASS:
                        m_TotalPassed++;
                        break;

                    case STATE.WARNING:
                        m_TotalWarning++;
                        break;

                    case STATE.FAIL:
                        m_TotalFailed++;
                        break;

                    case STATE.SKIPPED:
                        m_TotalSkipped++;
                        break;
                }
            }
        }
        #endregion

        #region IDisposable Members

        /// <summary>
        /// Dispose pattern implementation
        /// </summary>
        private bool disposed = false;

        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                // If disposing equals true, dispose all managed and unmanaged resources.
                if (disposing)
                {
                    if (m_ReportHTMLFile != null)
                    {
                        m_ReportHTMLFile.Dispose();
                    }
                }
            }
            disposed = true;
        }

        public void Dispose()
        {
            // Dispose of unmanaged resources.
            Dispose(true);
        }
        #endregion


    }
}
