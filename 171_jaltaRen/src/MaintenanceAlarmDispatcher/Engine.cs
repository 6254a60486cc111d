using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Timers;

using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Configuration.EnterpriseServices.Client.Management;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.TaskManagement;
using jaltaRen.Diagnostics.Maintenance;
using jaltaRen.Framework.Common.Configuration.TaskManagement;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Monitoring.Client.Alarms;

namespace jaltaRen.MaintenanceAlarmDispatcher
{
    /// <summary>
    /// Runs the daily maintenance task lists when the schedule fires, and posts a Maintenance alarm
    /// that is set or cleared according to the task results.
    /// </summary>
    public class Engine
    {
        #region Constants

        /// <summary>
        /// Prefix of the per-day run-tracking file name used to decide whether today's run is done.
        /// </summary>
        private const string cFilePrefix = "RUN_";//FileName(s) for keeping track of whether maintance has been run today
        private const string cListSchema = "MaintenanceTasks.config";

        #endregion Constants

        #region Members

        private ScheduleManager mScheduleManager;
        private bool mIsConfigured = false;
        private bool mIsRunning = false;
        private MaintenanceSupportService mMainService;

        #endregion Members

        #region Engine Methods

        public void Start()
        {
            Logger.Log(this, Level.Info, "Starting");

            Configure();
        }

        public void Stop()
        {
            //clear all event handlers so we can re-configure in the future
            if (mScheduleManager != null)
            {
                mScheduleManager.ScheduleStarted -= ScheduleStarted;
                mScheduleManager.ScheduleFinished -= ScheduleFinished;
                mScheduleManager = null;
            }

            mIsConfigured = false;
            Logger.Log(this, Level.Info, "Stopping");
        }

        #endregion Engine Methods

        #region Private Methods

        private List<string> mConfigFiles = new List<string>();
        /// <summary>
        /// The default list always comes first, followed by any other .config file beside the
        /// executable that parses as a task list. Each call rebuilds the list from scratch.
        /// </summary>
        private void LoadTaskFiles()
        {
            mConfigFiles.Clear();
            mConfigFiles.Add(cListSchema);
            var lEntryAssembly = Assembly.GetEntryAssembly();

            var files = Directory.GetFiles(Path.GetDirectoryName(lEntryAssembly.Location), "*.config");

            foreach (var lFile in files)
            {
                // add it to the list
                var lFileName = Path.GetFileName(lFile);

                //if the file is NOT the default Maintenance schema, then check if is a valid task file
                if (!lFileName.Equals(cListSchema) && IsValidTaskFile(lFileName))
                {
                    mConfigFiles.Add(lFileName);
                    Logger.Log(this, Level.Info, $"Maintenance.Engine.LoadTaskFile The file {lFileName} appears to be a valid TaskList supported file. The file will be added for processing.");
                }
            }
        }

        private bool IsValidTaskFile(string fileName)
        {
            var isValid = true;

            try
            {
                // Any .config file that CreateTaskList cannot load is treated as not being a task
                // file.
                TaskList.CreateTaskList(fileName, fileName);
            }
#pragma warning disable CA1031 // Do not catch general exception types
            catch
            {
                isValid = false;

                Logger.Log(this, Level.Verbose, $"Maintenance.Engine.IsValidTaskFile Looking for .config files that may contain extra tasks for Maintenance. The file {fileName} is a .config file but does not contains tasks.");
            }
#pragma warning restore CA1031 // Do not catch general exception types

            return isValid;
        }

        /// <summary>
        /// Executes the today's maintenance if maintenance has not already been executed
        /// by relying upon the file [prefix_YYYYMMDD.xml] in the execution directory
        /// </summary>
        public void Run()
        {
            Run(false);
        }

        /// <summary>
        /// Executes the today's maintenance if maintenance has not already been executed
        /// by relying upon the file [prefix_YYYYMMDD.xml] in the execution directory
        /// </summary>
        /// <param name="aForceRun">When true, today's maintenance is executed regardless 
        /// of whether it has been previously run By default, the flag is false.</param>
        public void Run(bool aForceRun)
        {
            // If Start was never called, only the default task list runs.
            if (mConfigFiles.Count <= 0)
            {
                mConfigFiles.Add(cListSchema);
            }
           
            foreach (var configFile in mConfigFiles)
            {
                Run(aForceRun, configFile);
            }
        }

        /// <summary>
        /// Executes the today's maintenance if maintenance has not already been executed
        /// by relying upon the file [prefix_YYYYMMDD.xml] in the execution directory
        /// </summary>
        /// <param name="aForceRun">When true, today's maintenance is executed regardless 
        /// of whether it has been previously run By default, the flag is false.</param>
        /// <param name="configFileToProcess">Contains the name of the configuration file containing 
        ///     task settings for Maintenance.Exe to process this run.</param>
        public void Run(bool aForceRun, string configFileToProcess)
        {
            Logger.Log(this, Level.Info, $"Running Maintenance. Force Flag: {aForceRun} configFile {configFileToProcess}");

            // The tracking name includes the date, so a new day starts a fresh run. For example,
            // RUN_20240605 for the default list, or RUN_Extra.config20240605 for Extra.config.
            var lFileName = cFilePrefix + DateTime.Now.ToString("yyyyMMdd");
            if (!configFileToProcess.Equals(cListSchema))
            {
                lFileName = String.Format("{0}{1}{2}", cFilePrefix, configFileToProcess, DateTime.Now.ToString("yyyyMMdd"));
            }

            var lMaintenanceList = TaskList.CreateTaskList(lFileName, configFileToProcess);

            //Handle the Task Abort Retry Ignore Event - if we use the
            //default Manager for TaskList we can exclude this code and just log
            //the error.
            lMaintenanceList.TaskARIRequested += LMaintenanceListOnTaskAriRequested;

            // The list is skipped once today's tracking marks it complete, unless the run is
            // forced.
            if (aForceRun || !lMaintenanceList.IsComplete)
            {
                Logger.Log(this, Level.Info, "***********************************************************************");
                Logger.Log(this, Level.Info, "Maintenance run started {0}", DateTime.Now);
                Logger.Log(this, Level.Info, "This maintenance run was {0} scheduled.", aForceRun ? "not " : String.Empty);
                Logger.Log(this, Level.Info, "***********************************************************************");

                var lStartArgs = new MaintenanceEventArgs() { Started = DateTime.Now };
                OnMaintenanceStarted(lStartArgs);

                //execute todays maintenance
                try
                {
                    lMaintenanceList.Process(aForceRun);
                }
                catch (Exception ex)
                {
                    // An exception here is only logged. Completion handling and the alarm below
                    // still run, based on HasErrors.
                    Logger.Log(this, Level.Error, "Error occured during maintenance processing. Please examine your maintenance results file for the cause of this issue:  {0}{1}{2}", lFileName, Environment.NewLine, ex);
                }

                lStartArgs.HasComplete = true;
                lStartArgs.Finished = DateTime.Now;
                lStartArgs.HasErrors = lMaintenanceList.HasErrors;

                if (lMaintenanceList.HasErrors)
                {
                    var tasks = new StringBuilder();
                    var errorInfo = new StringBuilder("Maintenance Completed with errors");
                    errorInfo.AppendLine();
                    foreach (var task in lMaintenanceList.Where(aTask => aTask.HasErrors))
                    {
                        errorInfo.AppendFormat("Task Failure : {1}{0}{2}{0}", Environment.NewLine, task.Name, task.Errors);	
                        tasks.AppendFormat("{0}, ", task.Name);
                    }

                    // The alarm is raised with the comma-separated names of the failed tasks. The
                    // else branch clears it after a clean run.
                    AsyncAlarmClient.PostGeneralAlarm(AlarmIdentifiers.Maintenance, null, true, tasks.ToString());
                    Logger.Log(this, Level.Error, errorInfo.ToString());
                }
                else
                {
                    AsyncAlarmClient.PostGeneralAlarm(AlarmIdentifiers.Maintenance, null, false, null);
                    Logger.Log(this, Level.Info, "Maintenance completed successfully");
                }

                // Called on every path after the start event, so mIsRunning is always reset.
                OnMaintenanceComplete(lStartArgs);
            }
            else
            {
                Logger.Log(this, Level.Debug, "Maintenance has already completed todays run and will not run again until the next scheduled run.");
            }
        }

        private static void LMaintenanceListOnTaskAriRequested(object sender, TaskAbortRetryIgnoreEventArgs taskAbortRetryIgnoreEventArgs)
        {
            try
            {
                // If sender is not a Task, task.Name throws and the catch logs instead, but Result
                // has already been set to Ignore.
                var task = sender as Task;
                taskAbortRetryIgnoreEventArgs.Result = DialogResult.Ignore;

                Logger.Log(Level.Error, "Error caught while attempting to execute {0}: {1}", task.Name,
                                             task.Errors);
            }
            catch (Exception)
            {
                Logger.Log(Level.Error, "an AbortRetryIgnore request was received from the task list, but a task wasn't supplied.");
            }
        }

        private MaintenanceSupportService ServiceMessage
        {
            get
            {
                // Created lazily on first use, then reused.
                return mMainService ?? (mMainService = ServiceFactory.Management.CreateMaintenanceSupportService());
            }
        }

        private void OnMaintenanceStarted(MaintenanceEventArgs aArgs)
        {
            Logger.Log(this, Level.Info, "Maintenance is starting; setting isRunning to true.");
            mIsRunning = true;
            try
            {
                ServiceMessage.FireMaintenanceEvent(aArgs);
            }
            catch
            {
                mIsRunning = false;
                throw;
            }
        }

        private void OnMaintenanceComplete(MaintenanceEventArgs aArgs)
        {
            Logger.Log(this, Level.Info, "Maintenance is finishing; setting isRunning to false.");
            mIsRunning = false;
            ServiceMessage.FireMaintenanceEvent(aArgs);
        }

        private void Configure()
        {
            // Stop resets mIsConfigured, so a later Start reconfigures. LoadTaskFiles then rebuilds
            // the file list.
            if (!mIsConfigured)
            {
                //we should only create the schedule manager once.. Or if it was reset via stop()
                if (mScheduleManager == null)
                {
                    mScheduleManager = new ScheduleManager();
                    mScheduleManager.ScheduleStarted += ScheduleStarted;
                    mScheduleManager.ScheduleFinished += ScheduleFinished;
                }

                mScheduleManager.LoadMaintenanceSchedule();

                LoadTaskFiles();

                mIsConfigured = true;
            }
        }

        private void ScheduleFinished(object sender, ElapsedEventArgs e)
        {
            Logger.Log(this, Level.Info, "Maintenance Schedule has finished. We are now outside of hours " + DateTime.Now);
        }

        private void ScheduleStarted(object sender, ElapsedEventArgs e)
        {
            Logger.Log(this, Level.Info, "Maintenance Schedule has started Event Fired " + DateTime.Now);

            // A schedule tick that arrives while a run is in progress is skipped, not queued.
            if (!mIsRunning)
            {
                Run();
            }
            else
            {
                Logger.Log(this, Level.Info, "Maintenance is currently running. Skipping");
            }
        }

        #endregion Private Methods
    }
}
