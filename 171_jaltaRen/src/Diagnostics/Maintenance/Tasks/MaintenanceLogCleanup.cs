using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Client.Configuration;
using jaltaRen.Configuration.TaskManagement;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Diagnostics.Maintenance.Tasks
{
    public class MaintenanceLogCleanup : ITask
    {
        private const string c_COMPLETEEXT = ".complete";

        private EnterpriseConfigService mConfigSvc;
        public EnterpriseConfigService ConfigService
        {
            get { return mConfigSvc ?? (mConfigSvc = ServiceFactory.Configuration.CreateEnterpriseConfigService()); }

        }


        /// <summary>
        /// Default retention, overridden by the DaysToKeepMaintenanceLogs parameter.
        /// </summary>
        private int mDaysToKeepLogFiles = 30;

        /// <summary>
        /// returns the executable directory path
        /// </summary>
        public static String DirectoryPath
        {
            get
            {
                string dirPath =
                System.IO.Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
                // Guarantees a trailing separator so file names can be appended directly.
                if (!dirPath.EndsWith(@"\"))
                    dirPath = dirPath + @"\";
                return dirPath;

            }
        }

        /// <summary>
        /// Gets the number of days to keep log files, overrides the default by check the
        /// task parameters
        /// </summary>
        private int DaysToKeepLogFiles
        {
            get
            {
                var retVal = mDaysToKeepLogFiles;
                //Check if a DaysToKeepMaintenanceLogs task parameter exists and override the default
                var parameter = GetParameters().Find(taskParameter => taskParameter.Key.Equals("DaysToKeepMaintenanceLogs", StringComparison.InvariantCultureIgnoreCase));
                if (parameter != null && !string.IsNullOrEmpty(parameter.Value)) {
                    // A value that fails to parse keeps the default retention.
                    if (!int.TryParse(parameter.Value, out retVal))
                        retVal = mDaysToKeepLogFiles;
                }
                return retVal;
            }

        }

        /// <summary>
        /// Return the parameters for this task, just calls the Parameters public property
        /// for coding convention reasons
        /// </summary>
        /// <returns></returns>
        private List<TaskParameter> GetParameters()
        {
            return (Parameters != null ? Parameters : new List<TaskParameter>());
        }

        public List<TaskParameter> Parameters { get; set; }

        /// <summary>
        /// Task progress event
        /// </summary>
        public event EventHandler<TaskStatusEventArgs> TaskProgressStatus;


        /// <summary>
        /// Processes the task, deletes the .complete files in the application folder that are 
        /// older than the DaysToKeepMaintenanceLogs
        /// </summary>
        public void Process()
        {
            OnTaskProgressStatus("MaintenanceLogCleanup Task Starting");

            //Calculate the earliest file to keep
            var earliestCompleteFileToKeep = DateTime.Now.AddDays(-DaysToKeepLogFiles);
            //Track any errors that occur
            var sb = new StringBuilder();
            //Get all the .complete files in the application folder
            var completeFiles = new DirectoryInfo(DirectoryPath).GetFiles("*" + c_COMPLETEEXT);
            //Delete files older than the earliest date to keep
            Logger.Log(Level.DEBUG, "Cleaning up maintenance log files older than " + earliestCompleteFileToKeep);
            // Every failed delete is collected so the remaining files are still tried before the
            // task reports failure.
            foreach (var file in completeFiles.Where(file => file.CreationTime < earliestCompleteFileToKeep)) {
                //Delete the file
                try {
                    File.Delete(file.FullName);
                }
                catch (Exception e) {
                    sb.Append("Error deleting .complete files.");
                    sb.Append(Environment.NewLine);
                    sb.Append(e.ToString());
                    sb.Append(Environment.NewLine);
                }
            }
            //If there were errors throw an exception
            if (sb != null && sb.Length > 0) {
                // Throwing makes the run fail as a whole even when some files were deleted; the
                // completion status is never sent in this task.
                throw new Exception("MaintenanceLogCleanup Task Failed " + sb);
            }
        }

        protected void OnTaskProgressStatus(string status)
        {
            if (TaskProgressStatus != null) {
                Logger.Log(Level.DEBUG, GetType().Name + " - " + status);
                TaskProgressStatus(this, new TaskStatusEventArgs(status));
            }
        }

    }
}
