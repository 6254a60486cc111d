using jaltaRen.Configuration.EnterpriseServices.Configuration.Messages;
using System;
using System.Globalization;

namespace Elderix.DralelioConfig.Models
{
    public class BackupStatusModel : ModelBase
    {
        /// <summary>
        /// Backup status can have following values Failed, Complete, Not Started, Started
        /// </summary>
        public string Status { get; set; }

        /// <summary>
        /// If there was an error during restore then the error model object will be populated
        /// </summary>
        public string ErrorMessage { get; set; }

        /// <summary>
        /// Last time a backup sucessfully completed
        /// </summary>
        public string LastBackupDate { get; set; }

        /// <summary>
        /// the file of the last backup, this is currently only relevant for cloud
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// Converts a backup response into the status shown to the client; errors in the response
        /// override the given status.
        /// </summary>
        public static BackupStatusModel ToModel(BackupResponse response, String backupstatus)
        {
            var backupStatusModel = new BackupStatusModel();
            if (response.HasErrors)
            {
                // On error the file name and date stay null rather than empty.
                backupStatusModel.Status = "Failed";
                backupStatusModel.ErrorMessage = response.Error.InnerExceptionMessage;
            }
            else
            {
                backupStatusModel.Status = backupstatus;
                // Other status strings match no case and leave the date, file name and message
                // null.
                switch (backupstatus)
                {
                    case "Complete":
                        backupStatusModel.FileName = response.BackedupFileFullName;
                        // The completion time is stamped as the current UTC time when the model is
                        // built, not when the backup finished.
                        backupStatusModel.LastBackupDate = DateTime.UtcNow.ToString(CultureInfo.InvariantCulture);
                        break;
                    // A failure reported through the status string rather than the response gets a
                    // generic message and no backup date.
                    case "Failed":
                        backupStatusModel.FileName = string.Empty;
                        backupStatusModel.LastBackupDate = string.Empty;
                        backupStatusModel.ErrorMessage = "Unknown error occurred during backup";
                        break;
                    case "Not Started":
                    case "Started":
                        backupStatusModel.LastBackupDate = String.Empty;
                        backupStatusModel.LastBackupDate = String.Empty;
                        backupStatusModel.ErrorMessage = String.Empty;
                        backupStatusModel.FileName = String.Empty;
                        break;
                }
            }

            return backupStatusModel;
        }
    }
}
