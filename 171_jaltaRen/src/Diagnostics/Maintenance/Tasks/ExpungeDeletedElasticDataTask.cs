using System;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.TaskManagement;
using jaltaRen.MaintenanceAlarmDispatcher.Properties;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.MaintenanceAlarmDispatcher.Util;
using jaltaRen.MCC.Server.Common;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models;

namespace jaltaRen.Diagnostics.Maintenance.Tasks
{
    /// <summary>
    /// A maintenance task that removes all deleted Elasticsearch data from disk.
    /// Normally, once Elasticsearch data is deleted via our controller methods, that 
    /// record is still present on the index and is only marked as deleted (soft deleted) 
    /// so that it is not returned in query results.  However, in cases where the
    /// documents must be completely removed from disk (i.e. audited case data must be
    /// purged during a retention cleanup operation), this maintenance task should be
    /// executed to completely remove those documents permanently from Elasticsearch.
    /// This helps with speed of queries when you try to look for the paging totals for
    /// example.
    /// 
    /// The user can specify which indices should be expunged (Case, Message, Voice, etc)
    /// and we expunge the entire index.  In other words, all documents of each type are 
    /// moved to a new index, and then the original indices of the given type are destroyed.
    /// This makes the new indices only contain non deleted documents of the given type.  These
    /// must be done in full or not at all, and cannot be done on a per rolling index basis
    /// because we cannot have two different alias settings for rolling index.  For example,
    /// once 20170406-Cases index is expunged this will have no ALIAS which will be deemed a
    /// failure (by us).
    /// 
    /// This process is expected to take some time for larger data sets. For that reason, 
    /// there is also a setting for the maintenance engine to not run this task more 
    /// frequently than some time interval.
    /// </summary>
    public class ExpungeDeletedElasticDataTask : ITask
    {
        /// <summary>
        /// Created lazily on first run and reused on later runs. Left null if creation fails, so
        /// creation is retried next time.
        /// </summary>
        IDralelioElasticClient mClient;

        // Settings 
        public List<TaskParameter> Parameters { get; set; }

        #region ITask implementation
        public event EventHandler<TaskStatusEventArgs> TaskProgressStatus;

        /// <summary>
        /// Runs only when TaskHelper allows it, then expunges each index type enabled in settings.
        /// Errors are logged and never propagated.
        /// </summary>
        public void Process()
        {
            var status = "Checking if ExpungeDeletedElasticDataTask should run...";
            OnTaskProgressStatus(status);
            Logger.Log(Level.Medium, status);

            // Make sure this task should actually run; based on last execution time and settings
            if (!TaskHelper.ShouldExecuteTask(this, Parameters, TaskProgressStatus))
            {
                Logger.Log(Level.Medium, "ExpungeDeletedElasticDataTask is not configured to run");
                return;
            }

            status = "Starting Expunging Deleted Elasticsearch Data";
            OnTaskProgressStatus(status);
            Logger.Log(Level.Medium, status);

            try
            {
                if (mClient == null)
                {
                    try
                    {
                        // Create Elasticsearch client
                        mClient = Util.CreateElasticsearchClient();
                        // Sets a five-minute client timeout.
                        mClient.SetTimeout(new TimeSpan(0, 5, 0));
                    }
                    catch (Exception ex)
                    {
                        // Creation failure ends this run without trying any index types.
                        status = "Cannot expunge deleted Elasticsearch data because Elasticsearch client is null.";
                        OnTaskProgressStatus(status);
                        Logger.Log(this, Level.Alert, "{0}. {1}", status, ex);
                        return;
                    }
                }

                // Expunge indices of certain type
                if (Settings.Default.ExpungeCaseIndices)
                {
                    // Each type is expunged separately and catches its own errors, so a failure in
                    // Case does not stop Message or Voice.
                    ExpungeDeletedData(new CaseIndexController(mClient));
                }

                if (Settings.Default.ExpungeMessageIndices)
                {
                    ExpungeDeletedData(new MessageIndexController(mClient));
                }

                if (Settings.Default.ExpungeVoiceIndices)
                {
                    ExpungeDeletedData(new VoiceIndexController(mClient));
                }

                // This is reported even when some types failed, since ExpungeDeletedData swallows
                // its errors.
                OnTaskProgressStatus("ExpungeDeletedElasticDataTask Complete.");
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Alert, "Unknown error. {0}", ex);
            }
        }

        /// <summary>
        /// Removes all deleted documents from disk for the given index type.
        /// </summary>
        /// <param name="controller">An index controller of the given type to expunge (Case, Message, etc).</param>
        private void ExpungeDeletedData(IRollingIndexController controller)
        {
            try
            {
                OnTaskProgressStatus(string.Format("Expunging {0} indices...", controller.IndexPrefix));
                // Expunge returns false when the configured time limit stopped it part way
                // through, which is reported as a partial expunge.
                var success = controller.Expunge(Settings.Default.MaxRuntimeForElasticExpungeTask);
                OnTaskProgressStatus(string.Format("{0} indices {1}", controller.IndexPrefix, success ? "completely expunged!" : "partially expunged due to time limits (see MaxRuntimeForElasticExpungeTask setting)"));
            }
            catch(Exception ex)
            {
                Logger.Log(Level.Alert, "Error occured when trying to expunge {0} indices: {1}", controller.IndexPrefix, ex);
            }
        }

        #endregion

        
        protected void OnTaskProgressStatus(string status)
        {
            if (TaskProgressStatus != null)
            {
                Logger.Log(Level.Medium, GetType().Name + " - " + status);
                TaskProgressStatus(this, new TaskStatusEventArgs(status));
            }
        }
    }
}
