/*
 * Removes older monthly indices from the message, voice and case Elasticsearch search aliases as a
 * maintenance task. Process first asks TaskHelper whether the task is configured to run, then
 * builds the Elasticsearch client on first use and keeps it in mClient for later runs. It passes a
 * controller for each index type to TrimSearchAlias. That method works out a starting month from
 * settings, then walks backwards one month at a time, removing each monthly index from the alias.
 * Each alias is trimmed inside its own try block, so a failure on one does not stop the others.
 */
using System;
using System.Collections.Generic;

using jaltaRen.Configuration.TaskManagement;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.MaintenanceAlarmDispatcher.Util;
using jaltaRen.MCC.Server.Common;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models;

namespace jaltaRen.Diagnostics.Maintenance.Tasks
{
    public class TrimElasticsearchAlias : ITask
    {
        /* fields */
        private IDralelioElasticClient mClient;

        /* properties */
        /// <inheritdoc/>
        public List<TaskParameter> Parameters { get; set; }

        /* events */
        /// <inheritdoc/>
        public event EventHandler<TaskStatusEventArgs> TaskProgressStatus;


        /* methods */
        /// <inheritDoc/>
        public void Process()
        {
            var logMessage = "Checking if TrimElasticsearchAlias Task should run...";
            OnTaskProgressStatus(logMessage);
            Logger.Log(Level.Info, logMessage);

            // TaskProgressStatus is passed as it stands, so the helper sees the current
            // subscribers, or null when there are none.
            if (!TaskHelper.ShouldExecuteTask(this, Parameters, TaskProgressStatus))
            {
                Logger.Log(Level.Info, $"TrimElasticsearchAlias Task is not configured to run");
                return;
            }
            logMessage = "Starting the Trimming of Search Aliases";
            OnTaskProgressStatus(logMessage);
            Logger.Log(Level.Info, logMessage);

            try
            {
                // The client is cached across runs. If creation throws, mClient stays null and the
                // next Process call tries again.
                if (mClient is null)
                {
                    try
                    {
                        mClient = Util.CreateElasticsearchClient();
                    }
                    catch (Exception e)
                    {
                        logMessage = $"Cannot trim Search Aliases because Elasticsearch client is null.";
                        OnTaskProgressStatus(logMessage);
                        Logger.Log(this, Level.Error, "{0}. {1}", logMessage, e);
                        return;
                    }
                }

                // Case indices read their own keep-count setting inside TrimSearchAlias. The other
                // two share MaxNumberOfIndicesToKeepInSearchAlias.
                TrimSearchAlias(new MessageIndexController(mClient));
                TrimSearchAlias(new VoiceIndexController(mClient));
                TrimSearchAlias(new CaseIndexController(mClient));

                // This status is raised only when all three calls return. They catch their own
                // errors, so in practice only a controller constructor throwing skips it.
                OnTaskProgressStatus($"TrimElasticsearchAlias Task Complete.");
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, "Unknown error. {0}", e);
            }
        }

        private void TrimSearchAlias(IRollingIndexController controller)
        {
            try
            {
                var maxNumberOfIndicesToKeepInSearchAlias = controller is CaseIndexController
                    ? MaintenanceAlarmDispatcher.Properties.Settings.Default.MaxNumberOfCaseIndicesToKeepInSearchAlias
                    : MaintenanceAlarmDispatcher.Properties.Settings.Default.MaxNumberOfIndicesToKeepInSearchAlias;


                // A negative count would make AddMonths below move forward in time, so trimming
                // stops here.
                if (maxNumberOfIndicesToKeepInSearchAlias < 0)
                {
                    Logger.Log(Level.Error, "Cannot trim {0} Search Alias because the configured value for 'MaxNumberOfIndicesToKeepInSearchAlias' is negative ({1})", controller.SearchAlias, maxNumberOfIndicesToKeepInSearchAlias);
                    return;
                }

                var indexCountInSearchAlias = controller.GetIndexCountInSearchAlias();

                if (indexCountInSearchAlias == 0)
                {
                    Logger.Log(Level.Verbose, "Nothing to trim: there are no indices in the {0} Search Alias.", controller.SearchAlias);
                    return;
                }

                // Trimming is skipped only when the keep count is strictly greater. With a keep
                // count of 5 and 5 indices in the alias, trimming still goes ahead.
                if (maxNumberOfIndicesToKeepInSearchAlias > indexCountInSearchAlias)
                {
                    Logger.Log(Level.Debug, "Nothing to trim: the maximum number of indices to keep in the {0} Search Alias ({1}) is greater than the number of indices currently in the alias ({2}).", controller.SearchAlias, maxNumberOfIndicesToKeepInSearchAlias, indexCountInSearchAlias);
                    return;
                }

                // The keep count is used as a number of months back from local time. With a keep
                // count of 6, the first removal targets the index for the month six months ago.
                var dateOfFirstIndexToRemove = DateTime.Now.AddMonths(-maxNumberOfIndicesToKeepInSearchAlias);

                // This setting caps how many earlier months are tried per alias. With a keep count
                // of 6 and this set to 3, the indices from 6, 7 and 8 months ago are removed.
                var indexCount = MaintenanceAlarmDispatcher.Properties.Settings.Default.MaxNumberOfIndicesToRemoveFromSearchAlias;

                for (; indexCount > 0; --indexCount)
                {
                    try
                    {
                        // The name is prefix, year and month joined by underscores. The month has
                        // no leading zero, so April becomes "_4", not "_04".
                        controller.RemoveIndexFromSearchAlias($"{controller.IndexPrefix}_{dateOfFirstIndexToRemove.Year}_{ dateOfFirstIndexToRemove.Month}");
                    }
                    catch (Exception)
                    {
                        // Index probably doesn't exist.  Just keep going
                    }

                    // This step runs whether or not the removal succeeded, so the loop always
                    // makes exactly indexCount attempts.
                    dateOfFirstIndexToRemove = dateOfFirstIndexToRemove.AddMonths(-1);
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, "Unable to trim search alias. {0}", e);
            }
        }

        /// <summary>
        /// Update the logger and also raise event that update the log
        /// </summary>
        /// <param name="status"></param>
        protected void OnTaskProgressStatus(string status)
        {
            // Nothing is logged or raised when there are no subscribers. Callers that also want a
            // log entry write it themselves.
            if (TaskProgressStatus != null)
            {
                Logger.Log(Level.Info, GetType().Name + " - " + status);
                TaskProgressStatus(this, new TaskStatusEventArgs(status));
            }
        }
    }
}
