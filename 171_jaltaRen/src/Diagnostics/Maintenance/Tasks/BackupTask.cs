/*
 * Asks the enterprise configuration service for a local backup, then walks the zip files in the
 * configured backup directory and reads an eight-character yyyyMMdd date from names starting with
 * BACKUP or MCC_BACKUP. Progress goes through OnTaskProgressStatus, which logs and raises
 * TaskProgressStatus, but only while a handler is attached.
 */
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.EnterpriseServices.Client.Configuration;
using jaltaRen.Configuration.TaskManagement;
using jaltaRen.DataAccess;
using jaltaRen.Framework.Common.Logging;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;

namespace jaltaRen.Diagnostics.Maintenance.Tasks
{
    public class BackupTask : ITask
    {

        #region Fields

        #endregion

        #region ITask Implementation

        #region Properties

        public List<TaskParameter> Parameters { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Runs in a fixed order: start status, backup request, error check, file walk, finish
        /// status. If CheckErrorsAndThrow throws, the file walk and the finished status are skipped
        /// and the exception leaves Process.
        /// </summary>
        public void Process()
        {
            OnTaskProgressStatus("Backup Task Starting");
            jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.BackupRequest request = new jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.BackupRequest();
            request.IsLocal = true;

            jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.BackupResponse response = new EnterpriseConfigService().Backup(request);
            response.CheckErrorsAndThrow();

            CleanOldBackupFiles();
            OnTaskProgressStatus("Backup Task Finished");
        }

        #endregion

        #region PrivateMethods

        private static void CleanOldBackupFiles()
        {
            foreach (string file in Directory.GetFiles(BAL.Settings.Common.BackupDir, "*.zip"))
            {
                string fileNameDatePart = "";
                string fileName = Path.GetFileName(file);
                // A name shorter than the offset plus eight characters has no date part and is
                // skipped, as Substring would throw.
                if (fileName.StartsWith("BACKUP") && fileName.Length >= 15)
                {
                    // The date starts one character past the prefix. "BACKUP" is six characters,
                    // so offset 7 skips it plus one separator, and a 15-character name holds
                    // exactly the eight date characters at positions 7 to 14.
                    fileNameDatePart = fileName.Substring(7, 8);
                }
                else if (fileName.StartsWith("MCC_BACKUP") && fileName.Length >= 19)
                {
                    fileNameDatePart = fileName.Substring(11, 8);
                }

                DateTime backupDate;
                // Names that match neither prefix leave the date part empty, so the parse returns
                // false and backupDate is DateTime.MinValue.
                DateTime.TryParseExact(fileNameDatePart, "yyyyMMdd", null, System.Globalization.DateTimeStyles.None, out backupDate);
            }
        }


        #endregion ~ PrivateMethods

        #region Events

        public event EventHandler<TaskStatusEventArgs> TaskProgressStatus;
        #endregion
        #endregion

        #region Event Methods

        protected void OnTaskProgressStatus(string status)
        {
            // With no handler attached nothing is logged either, because the log call sits inside
            // this check.
            if (TaskProgressStatus != null)
            {
                Logger.Log(Level.VERBOSE, GetType().Name + " - " + status);
                TaskProgressStatus(this, new TaskStatusEventArgs(status));
            }
        }

        #endregion
    }
}
