/*
 * Deletes completed voicemail callback requests older than a cut-off, along with their recording
 * files. Process reads the age in days from the first task parameter, or uses 31 days when there
 * are no parameters. It queries the matching rows into id and relative-path pairs. It then deletes
 * the recording files under the media directory, raises a recording cleanup event with the full
 * path list, and finally deletes the rows one by one. Each database step opens its own connection.
 * Errors are logged rather than thrown, so a failed query gives an empty or partial list and the
 * later steps act only on that.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Data.SqlClient;
using System.IO;

using Elderix.Routing.Workflow.Common.Prompt;

using jaltaRen.BAL.Settings;
using jaltaRen.Configuration.EnterpriseServices.Client.Communications;
using jaltaRen.Configuration.EnterpriseServices.Client.Management;
using jaltaRen.Configuration.TaskManagement;
using jaltaRen.DataAccess;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Diagnostics.Maintenance.Tasks
{
    public class VWMSynconizationTask : ITask
    {
        /// <summary>
        /// Used when Parameters is empty. A value of 31.0 removes completed requests received more
        /// than 31 days before now (UTC).
        /// </summary>
        private const double DEFAULT_DELETION_PERDIOD_IN_DAYS = 31.0;

        public List<TaskParameter> Parameters { get; set; }

        public void Process()
        {
            Logger.Log(Level.Info, "Starting Cleanup old callbacks and recordings Task");

            RaiseStatusChange();

            // Fractional days are allowed. A parameter of "0.5" sets the cut-off twelve hours ago.
            double deletionPerdiodInDays = Parameters.Count > 0 ? Convert.ToDouble(Parameters[0].Value) : DEFAULT_DELETION_PERDIOD_IN_DAYS;
            var recordsToDelete = GetCallbackRequestsToDelete(DateTime.UtcNow.AddDays(-deletionPerdiodInDays));

            var callbackIdsToDelete = new List<Guid>(recordsToDelete.Count);
            var filesToDelete = new List<string>(recordsToDelete.Count);

            foreach (var pair in recordsToDelete)
            {
                callbackIdsToDelete.Add(pair.Key);
                filesToDelete.Add(pair.Value);

                Logger.Log(Level.Warn, "Callback request [{0}] and recording [{1}] will be deleted", pair.Key, pair.Value);
            }

            // Files are deleted before the event is raised and before the rows are removed. The
            // event list holds every candidate path, including files that were missing or failed
            // to delete on this node.
            DeleteFilesIfExistsOnNode(filesToDelete);

            if (filesToDelete.Count > 0)
            {
                var provider = new RecordingCleanupProvider();
                provider.RaiseRecordingCleanupEvent(new RecordingCleanupEventArgs(filesToDelete));
            }

            // Rows are deleted even when deleting their file failed.
            DeleteCallbackRecordsInDb(callbackIdsToDelete);

            Logger.Log(Level.Info, "Finishing Cleanup old callbacks and recordings Task");
        }

        public event EventHandler<TaskStatusEventArgs> TaskProgressStatus;

        private static List<KeyValuePair<Guid, string>> GetCallbackRequestsToDelete(DateTime deletionDate)
        {
            var result = new List<KeyValuePair<Guid, string>>();

            using (var connection = ConnectionUtilty.CreateConnection())
            {
                connection.Open();

                using (var command = connection.CreateCommand())
                {
                    try
                    {
                        // 60 minutes gives a timeout of 3600 seconds.
                        command.CommandTimeout = (int)TimeSpan.FromMinutes(60).TotalSeconds;
                        // The Completed status goes into the SQL as its integer value. The cut-off
                        // date goes in as a parameter.
                        command.CommandText = "select Pkey, RecordedFileName, LanguageType from tblAction_VWM_CallbackRequest " +
                                            " where Status = " + Convert.ToString((int)jaltaRen.Common.CallbackRequestStatus.Completed)
                                            + " and TimeReceived < @deletionDate";
                        command.Parameters.AddWithValue("@deletionDate", deletionDate);

                        var reader = command.ExecuteReader();
                        while (reader.Read())
                        {
                            Lookup.Languages language = Lookup.Languages.English_UnitedStates;
                            // Enum.TryParse accepts either a member name or a numeric string
                            // stored in LanguageType.
                            Enum.TryParse(reader["LanguageType"].ToString(), out language);
                            var memInfo = typeof(Lookup.Languages).GetMember(language.ToString());
                            // The folder name comes from the StringValueAttribute on the parsed
                            // enum member. If there is no named member, or the member has no
                            // attribute, indexing throws. The catch below then ends reading, and
                            // only the rows gathered so far are returned.
                            var languageFolder = ((StringValueAttribute)memInfo[0].GetCustomAttributes(typeof(StringValueAttribute), false)[0]).Value;

                            // The path is relative, in the form "<language
                            // folder>\<RecordedFileName>". The Pkey column must hold a Guid for
                            // this cast to succeed.
                            result.Add(new KeyValuePair<Guid, string>((Guid)reader["Pkey"], languageFolder + @"\" + reader["RecordedFileName"]));
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(Level.Error, $"{System.Reflection.MethodBase.GetCurrentMethod()} - The query {command.CommandText}, resulted in the exception: {ex.Message}");
                    }
                }
            }

            return result;
        }

        private static void DeleteFilesIfExistsOnNode(IEnumerable<string> filesToDelete)
        {
            // Recordings live under MediaDir, in the subfolder named by the string value of the
            // Recording prompt type.
            var recordingDir = Path.Combine(jaltaRen.BAL.Settings.Common.MediaDir, StringEnum.GetStringValue(global::Elderix.Routing.Workflow.Common.Prompt.PromptTypes.Recording));

            foreach (string filepath in filesToDelete)
            {
                try
                {
                    var recordingPath = Path.Combine(recordingDir, filepath);
                    Logger.Log(Level.Info, $"{recordingPath} - Deleting");

                    // A missing file is skipped silently after the "Deleting" log entry.
                    if (File.Exists(recordingPath))
                    {
                        // Read-only files make File.Delete throw, so attributes are reset to
                        // Normal first.
                        File.SetAttributes(recordingPath, FileAttributes.Normal);
                        File.Delete(recordingPath);
                        Logger.Log(Level.Info, "{0} - Deleted", recordingPath);
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log(Level.Error, "Failed to delete recording. Exception: {0}", ex);
                }
            }
        }

        private static void DeleteCallbackRecordsInDb(IEnumerable<Guid> recordsToUpdate)
        {
            using (var connection = ConnectionUtilty.CreateConnection())
            {
                connection.Open();

                using (var command = connection.CreateCommand())
                {
                    command.CommandTimeout = (int)TimeSpan.FromMinutes(60).TotalSeconds;

                    try
                    {
                        foreach (var guid in recordsToUpdate)
                        {
                            command.CommandText = "delete from tblAction_VWM_CallbackRequest where Pkey = @pkey";
                            command.Parameters.Clear();
                            command.Parameters.AddWithValue("@pkey", guid);
                            command.ExecuteNonQuery();
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(Level.Error, $"{System.Reflection.MethodBase.GetCurrentMethod()} - The query {command.CommandText}, resulted in the exception: {ex.Message}");
                    }
                }
            }
        }

        private void RaiseStatusChange()
        {
            if (TaskProgressStatus != null)
            {
                // Raised with empty event args, and only when there are subscribers.
                TaskProgressStatus(this, new TaskStatusEventArgs());
            }
        }
    }
}
