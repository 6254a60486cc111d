using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using jaltaRen.DataAccess;
using System.Data;
using System.Data.SqlClient;
using jaltaRen.Configuration.EnterpriseServices.Client.Configuration;
using jaltaRen.Configuration.TaskManagement;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Diagnostics.Maintenance.Tasks
{
    /// <summary>
    /// This class represents the task to perform the Reports Purge
    /// </summary>
    public class PurgeReportsTask : ITask
    {
        /// <summary>
        /// Caps the names sent in one DELETE, so a single command never carries more than 1000
        /// parameters.
        /// </summary>
        private const int c_MaxFileNamesPerCommand = 1000;

        private EnterpriseConfigService m_configSvc = null;

        /// <summary>
        /// Instance of the Enterprise Delegate.
        /// It is created on first use and reused afterwards.
        /// </summary>
        public EnterpriseConfigService ConfigService
        {
            get
            {
                if (m_configSvc == null)
                {
                    m_configSvc = jaltaRen.Configuration.EnterpriseServices.Client.ServiceFactory.Configuration.CreateEnterpriseConfigService();
                }

                return m_configSvc;
            }
        }

        public List<TaskParameter> Parameters { get; set; }

        public event EventHandler<TaskStatusEventArgs> TaskProgressStatus;

        /// <summary>
        /// Process the reports purge task
        /// </summary>
        public void Process()
        {
            OnTaskProgressStatus("PurgeReportsTask Task Starting");

            // Used when the enterprise settings cannot be read.
            int PurgeFilesOlderThan = 30; // just in case
            try
            {
                // Get the enterprise data
                jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.GetEnterpriseDataRequest request = new jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.GetEnterpriseDataRequest();
                jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.GetEnterpriseDataResponse response = this.ConfigService.GetEnterpriseData(request);
                response.CheckErrorsAndThrow();

                // Get the interval data in days
                PurgeFilesOlderThan = response.Data.tblEnterpriseConfig_Enterprise[0].PurgeReportsOlderThanXDays;
            }
            catch (Exception er)
            {
                Logger.Log(Level.Error, "PurgeReportsTask Could not get enterprise information from the server. Using defaults. {0}", er);
            }

            ProcessFiles(PurgeFilesOlderThan);

            OnTaskProgressStatus("PurgeReportsTask Complete");
        }

        private string ReportsDirectory()
        {
            string retVal = jaltaRen.BAL.Settings.Common.ReportingDir;
            // Create file paths
            if (System.IO.Directory.Exists(retVal) == false)
            {
                System.IO.Directory.CreateDirectory(retVal);
            }

            // The trailing backslash is added after the existence check, so the directory is
            // created from the raw setting.
            if (retVal.EndsWith("\\") == false)
            {
                retVal += "\\";
            }

            return retVal;
        }
        private void ProcessFiles(int PurgeFilesOlderThan)
        {
            Logger.Log(Level.Info, "PurgeReportsTask ProcessingFiles");
            // The same age rule applies to all three folders; only the reports folder is created
            // up front.
            string[] dataDirs = new string[] { ReportsDirectory(), jaltaRen.BAL.Settings.Common.SyncDir, jaltaRen.BAL.Settings.Common.FlexDir};
            foreach (string dataDir in dataDirs)
            {
                Logger.Log(Level.Verbose, "PurgeReportsTask Checking folder " + dataDir);
                try
                {
                    FileInfo[] fileList = new DirectoryInfo(dataDir).GetFiles();
                    if (fileList.Length > 0)
                    {
                        Logger.Log(Level.Verbose, "PurgeReportsTask Number of files found in the directory " + dataDir + " -> " + fileList.Length);

                        DateTime now = DateTime.Now;
                        // Files created before this cutoff are purged; with 30 days, a run at noon
                        // deletes files created before noon 30 days earlier.
                        now = now.Subtract(new TimeSpan(PurgeFilesOlderThan, 0, 0, 0));

                        List<FileInfo> deleteFiles = new List<FileInfo>();
                        List<FileInfo> pendingFilesToDelete = new List<FileInfo>();

                        int filesFoundWithSameName = 0;
                        foreach (FileInfo file in fileList)
                        {

                            DateTime day = file.CreationTime;
                            if (day.CompareTo(now) < 0)
                            {
                                // add file to list to be deleted
                                deleteFiles.Add(file);
                            }
                            // DP 2641: if there are multiple 'pending' files delete all other files
                            // This would mean that the 1 real csv file was not created properly (or else we would not have a pending file)
                            // and then the task would have failed and did not proceed to its next step of processing the real file.
                            // There for we do not need these 'pending' files. If the pending file doesn't have 'pending' then there was something wrong with it.
                            else if (file.Name.IndexOf("pending") > 0)
                            {
                                // is there another file with this name without .pending?
                                // if so delete it.
                                string sFileInfo = file.Name.Split('.')[0];

                                // one of the files in the file list will always be us. So get the count
                                // if it is more than one that means there were two files found with the same name
                                // and that is an error because we should not have more than one file with the same both.
                                filesFoundWithSameName += fileList
                                                          .Select(fileToDelete => fileToDelete.Name.Split('.')[0])
                                                          .Count(sFileToDelete => sFileToDelete.Equals(sFileInfo));

                                if (filesFoundWithSameName > 1)
                                {
                                    pendingFilesToDelete.Add(file);
                                }
                                filesFoundWithSameName = 0;
                            }
                        }

                        Logger.Log(Level.Info, "PurgeReportsTask Deleting " + deleteFiles.Count + " files");
                        foreach (FileInfo file in deleteFiles)
                        {
                            try
                            {
                                // Clearing attributes first lets read-only files be deleted.
                                file.Attributes = FileAttributes.Normal;
                                file.Delete();
                            }
                            catch (Exception)
                            {
                                Logger.Log(Level.Error, "PurgeReportsTask Deletion - Failed to delete file (" + file.FullName + ")");
                            }
                        }

                        Logger.Log(Level.Info, "PurgeReportsTask - Deleting " + pendingFilesToDelete.Count + " files");
                        foreach (FileInfo file in pendingFilesToDelete)
                        {
                            try
                            {
                                file.Attributes = FileAttributes.Normal;
                                file.Delete();
                            }
                            catch (Exception)
                            {
                                Logger.Log(Level.Error, "PurgeReportsTask deletion - Failed to delete file (" + file.FullName + ")");
                            }
                        }

                        // Pending files join the aged files so their database rows are removed
                        // too.
                        deleteFiles.AddRange(pendingFilesToDelete);

                        if (deleteFiles.Count > 0)
                        {
                            //we need to check to see if we have any temporary reports to delete
                            Logger.Log(Level.Info, "PurgeReportsTask - starting to delete any orphaned records in tblReport_Base");
                            // There is a 'synch Reports' directory in the code but this directory does not have a corrisponding
                            // entry in tblReport_Base and so an attempt to delete this entry and record in tblReport_Base will
                            // only generate error log entries. So before deleting look to see if this file is from the synch directory
                            // because in that case there is no corrisponding entry in tblReport_Base and therefore no purging to any 
                            // database is required.
                            for (int index = deleteFiles.Count - 1; index >= 0; --index)
                            {
                                // Any path containing "SyncReports" is dropped here, and the match
                                // is case-sensitive.
                                if (deleteFiles[index].FullName.Contains("SyncReports"))
                                {
                                    deleteFiles.RemoveAt(index);
                                }
                            }

                            if (deleteFiles.Count > 0)
                            {
                                DeleteOrphanedReportsFromDb(deleteFiles);
                                Logger.Log(Level.Info, "PurgeReportsTask - finished deleting any orphaned records in tblReport_Base");
                            }
                        }
                    }
                    else
                    {
                        Logger.Log(Level.Info, "PurgeReportsTask - the directory: " + dataDir + " has no files");
                    }
                }
                catch (DirectoryNotFoundException)
                {
                    Logger.Log(Level.Info, "PurgeReportsTask The directory " + dataDir + " doesn't exist.  It should be there, so I'll create it now or atleast try to.");
                    try
                    {
                        System.IO.Directory.CreateDirectory(dataDir);
                    }
                    catch (UnauthorizedAccessException uae)
                    {
                        Logger.Log(Level.Info, "PurgeReportsTasks I don't have proper permissions to create the directory " + dataDir + " -> " + uae);
                    }
                }
                catch (Exception er)
                {
                    Logger.Log(Level.Error, "PurgeReportsTask failed while working on the directory {0} -> {1}", dataDir, er);
                }
            }
        }

        /// <summary>
        /// Deletes tblReport_Base rows whose DataSetFileName equals a purged file name, in batches
        /// of at most c_MaxFileNamesPerCommand.
        /// </summary>
        private static void DeleteOrphanedReportsFromDb(IEnumerable<FileInfo> reportsToDelete)
        {
            var fileNames = new List<string>();
            foreach (var file in reportsToDelete)
            {
                string sFileName = Path.GetFileName(file.FullName);
                if (!string.IsNullOrWhiteSpace(sFileName))
                {
                    fileNames.Add(sFileName);
                }
            }

            if (fileNames.Count > 0)
            {
                Logger.Log(Level.Info, "PurgeReportsTask.DeleteOrphanedReportsFromDb starting deletion of orphaned rows from tblReport_Base");

                using (var sqlConnection = ConnectionUtilty.CreateConnection())
                {
                    for (int start = 0; start < fileNames.Count; start += c_MaxFileNamesPerCommand)
                    {
                        var sbTempFiles = new StringBuilder();
                        using (var sqlCommand = new SqlCommand())
                        {
                            sqlCommand.Connection = sqlConnection;

                            int end = System.Math.Min(start + c_MaxFileNamesPerCommand, fileNames.Count);
                            for (int index = start; index < end; ++index)
                            {
                                // Parameter names use the overall index, so they stay unique, e.g.
                                // the second batch starts at @file1000.
                                string parameterName = "@file" + index;
                                sqlCommand.Parameters.AddWithValue(parameterName, fileNames[index]);
                                sbTempFiles.Append(parameterName);
                                sbTempFiles.Append(",");
                            }
                            // Drops the trailing comma; each batch has at least one name because
                            // start is always below Count.
                            sbTempFiles.Remove(sbTempFiles.Length - 1, 1);

                            sqlCommand.CommandText = string.Format("DELETE FROM tblReport_Base where DataSetFileName IN ({0})", sbTempFiles);

                            // The connection is opened once, on the first batch, and reused for
                            // later batches.
                            if (sqlCommand.Connection.State != ConnectionState.Open)
                            {
                                sqlCommand.Connection.Open();
                            }

                            sqlCommand.ExecuteNonQuery();
                        }
                    }
                    sqlConnection.Close();
                }
            }
            else
            {
                Logger.Log(Level.Verbose, "PurgeReportsTask.DeleteOrphanedReportsFromDb There were not temporary reports to purge.");
            }
        }
        protected void OnTaskProgressStatus(string status)
        {
            if (TaskProgressStatus != null)
            {
                Logger.Log(Level.Info, GetType().Name + " - " + status);
                TaskProgressStatus(this, new TaskStatusEventArgs(status));
            }
        }
    }
}
