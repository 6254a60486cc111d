/*
 * Takes Elasticsearch snapshots when TaskHelper.ShouldExecuteTask allows it: a full cluster
 * snapshot on each run, and monthly snapshots checked for the message, voice and case index
 * prefixes. Before snapshotting, it registers the main and monthly repositories and deletes
 * snapshots whose state is not SUCCESS. Afterwards it prunes snapshots older than a configured
 * number of days, and walks year/month directories under the snapshot root to empty and remove
 * older monthly repositories. The client is created once per instance and kept in mClient for the
 * helper methods. Errors inside the main work are logged rather than thrown.
 */
using Nest;
using jaltaRen.Configuration.TaskManagement;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.MaintenanceAlarmDispatcher.Util;
using jaltaRen.MCC.Server.Common;
using jaltaRen.MCC.Server.Common.Elasticsearch;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers.IndexClient;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace jaltaRen.Diagnostics.Maintenance.Tasks
{
    public class SnapshotElasticIndex : ITask
    {

        #region Fields

        /// <summary>
        /// Created on the first run that reaches the try block and reused on later runs; every
        /// snapshot deletion in the helpers goes through it.
        /// </summary>
        private IDralelioElasticClient mClient;
        #endregion

        #region ITask Implementation

        #region Properties
        public List<TaskParameter> Parameters { get; set; }

        #endregion

        #region Events

        public event EventHandler<TaskStatusEventArgs> TaskProgressStatus;

        #endregion

        #region Methods
        public void Process()
        {
            var message = "Checking if SnapshotElasticIndex Task should run...";
            OnTaskProgressStatus(message);

            // OnTaskProgressStatus has already logged this message if a handler is attached, so it
            // can appear twice in the verbose log.
            Logger.Log(Level.VERBOSE, message);

            // Returns before any client creation or snapshot work, and the completion status in
            // the finally below is not raised on this path.
            if (!TaskHelper.ShouldExecuteTask(this, Parameters, TaskProgressStatus))
            {
                Logger.Log(Level.VERBOSE, "SnapshotElasticIndex Task is not configured to run"); // Log it as a Verbose message, because this will be logged everytime the service is restarted.
                return;
            }

            message = "Starting taking snapshots of elasticsearch cluster and individual indices";
            OnTaskProgressStatus(message);
            Logger.Log(Level.VERBOSE, message);
            
            try
            {
                // Initialize the client for Elastic Search, exit if data snapshot directory is not defined.
                if (mClient == null)
                {
                    // A failed creation leaves mClient null, so the next run tries again. The
                    // return still passes through the finally, which raises the completion status.
                    try
                    {
                        mClient = Util.CreateElasticsearchClient();
                    }
                    catch (Exception ex)
                    {
                        message = "Cannot take snapshots because elastic client is null.";
                        OnTaskProgressStatus(message);
                        Logger.Log(this, Level.ERROR, "{0}. {1}", message, ex);
                        return;
                    }
                }

                string dataPath = ElasticsearchUtil.GetIndexSnapshotDirectory();

                // When the snapshot directory path is reported null or empty, the run ends with no
                // log entry, only the completion status from the finally.
                if (CollectionUtil.IsNullOrEmpty(dataPath))
                {
                    return;
                }

                //Step 1 : Register repositories
                RegisterRepositories();

                //Step 2 : Delete unsuccessful snapshots, if any
                DeleteUnsuccessfulSnapshots();

                // Create Monthly Snapshot (if they don't already exist)
                //      1. Get a list of all Monthly type snapshots. Note: All messages, cases and voice snapshots are group together regardless of their unique snapshot name.
                //      2. Using all existing monthly snapshots, check if we need to create a snapshot for each Message, Case and/or Voice Index.
                //      3. If all monthly snapshots exist, don't do anything. Otherwise, delete all Monthly type snapshots and create new snapshots again. This
                //      ensures that all monthly type snapshots are for the same month although this may not be 100% accurate but close
                string monthlyRepository = ElasticsearchUtil.MonthlyRepository;
                // Fetched once, before any monthly snapshot is created, and the same sequence is
                // handed to all three checks and then to the pruning call.
                IEnumerable<Snapshot> allMonthlySnapshots = ElasticsearchUtil.GetAllSnapshots(monthlyRepository);

                // The && chain stops at the first false, so a false for messages skips the voice
                // and case calls. Pruning of monthly snapshots and of older monthly repositories
                // runs only when all three calls return true.
                if (ElasticsearchUtil.CreateMonthlySnapshot(allMonthlySnapshots, (new MessageIndexController(mClient).IndexPrefix)) &&
                    ElasticsearchUtil.CreateMonthlySnapshot(allMonthlySnapshots, (new VoiceIndexController(mClient).IndexPrefix)) &&
                    ElasticsearchUtil.CreateMonthlySnapshot(allMonthlySnapshots, (new CaseIndexController(mClient).IndexPrefix))
                )
                {
                    DeleteOlderSnapshotsFromCurrentRepository(allMonthlySnapshots, monthlyRepository);
                    DeleteSnapshotsFromOlderMonthlyRepositories(dataPath);
                }

                // Create Full Cluster Snapshot.
                ElasticsearchUtil.CreateClusterSnapshot();
                Logger.Log(Level.VERBOSE, "Full snapshot successfully taken. Now deleting older full snapshots.");

                // After cluster snapshot is taken, it is time to delete unwanted snapshots.
                IEnumerable<Snapshot> allFullSnapshots = ElasticsearchUtil.GetAllSnapshots(ElasticsearchUtil.MainRepository);
                // Main-repository pruning runs after the cluster snapshot and uses the same day
                // limit as the monthly pruning.
                DeleteOlderSnapshotsFromCurrentRepository(allFullSnapshots, ElasticsearchUtil.MainRepository);
            }
            catch (Exception ex)
            {
                // An exception from registration, a monthly check or the cluster snapshot ends the
                // remaining steps. Helper methods that have their own catch blocks do not reach
                // here.
                Logger.Log(Level.ERROR, "Unknown error. {0}", ex);
            }
            finally
            {
                OnTaskProgressStatus("SnapshotElasticIndex Task Complete.");
            }
        }

        #endregion

        #region Private Helper Methods

        private void DeleteOlderSnapshotsFromCurrentRepository(IEnumerable<Snapshot> repositorySnapshots, string repositoryName)
        {
            try
            {
                // The day limit comes from application settings and is shared by the monthly and
                // main repository pruning.
                int numberOfSnapShotsToKeep = MaintenanceAlarmDispatcher.Properties.Settings.Default.MaxNumberOfSnapshotsToKeep_Days;
                // A negative value would move the cutoff into the future, so it is logged and
                // nothing is deleted.
                if (numberOfSnapShotsToKeep < 0)
                {
                    Logger.Log(Level.ERROR,
                        repositoryName == ElasticsearchUtil.MonthlyRepository
                            ? "Cannot delete older monthly snapshots for the current month because the configured value for 'NumberOfSnapshotsToKeep_Days' is negative ({0})"
                            : "Cannot delete older full snapshots because the configured value for 'NumberOfSnapshotsToKeep_Days' is negative ({0})",
                        numberOfSnapShotsToKeep);
                    return;
                }

                // Zero only produces a warning: the cutoff becomes the current time, and every
                // listed snapshot that has already ended, or ended today, is deleted.
                if (numberOfSnapShotsToKeep == 0)
                {
                    Logger.Log(Level.WARNING,
                        repositoryName == ElasticsearchUtil.MonthlyRepository
                            ? "Not keeping any monthly snapshot for the current month because the configured value for 'NumberOfSnapshotsToKeep_Days' is 0"
                            : "Not keeping any full snapshot because the configured value for 'NumberOfSnapshotsToKeep_Days' is 0");
                }
                else
                {
                    if (repositoryName == ElasticsearchUtil.MonthlyRepository)
                    {
                        Logger.Log(Level.INFO, numberOfSnapShotsToKeep == 1
                            ? "Keeping {0} day old monthly snapshot for the current month"
                            : "Keeping up to {0} days old monthly snapshots for the current month", numberOfSnapShotsToKeep);
                    }
                    else
                    {
                        Logger.Log(Level.INFO, numberOfSnapShotsToKeep == 1
                            ? "Keeping {0} day old full snapshot"
                            : "Keeping up to {0} days old full snapshots", numberOfSnapShotsToKeep);
                    }
                }


                // Check if any snapshot needs to be deleted
                if (repositorySnapshots.Count() >= numberOfSnapShotsToKeep)
                {
                    // Deletion happens only when the repository holds at least as many snapshots
                    // as the day limit. For example, with a limit of 7 and 5 snapshots, nothing is
                    // removed however old they are. The cutoff is the current time minus the limit
                    // in days.
                    DateTime startDateForDeletion = DateTime.Now.AddDays(-numberOfSnapShotsToKeep);
                    // A snapshot is deleted when it ended before the cutoff or on the cutoff's
                    // calendar day. With a limit of 7 and a run at 10:00, a snapshot that ended at
                    // 18:00 seven days earlier is also deleted.
                    repositorySnapshots
                        .Where(snapshot => snapshot.EndTime.CompareTo(startDateForDeletion) < 0 || snapshot.EndTime.Date.CompareTo(startDateForDeletion.Date) == 0)
                        .ForEach(snap => { mClient.Snapshot.Delete(repositoryName, snap.Name); });
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so Process goes on to its next step.
                Logger.Log(Level.ERROR, "Unable to delete older snapshots. {0}", ex);
            }
        }

        private void DeleteSnapshotsFromOlderMonthlyRepositories(string elasticIndexRootRepositoryPath)
        {
            try
            {
                // The month limit comes from application settings; zero only produces a warning,
                // so the walk starts at the current month.
                int numberOfMonthsToKeep = MaintenanceAlarmDispatcher.Properties.Settings.Default.MaxNumberOfSnapshotsToKeep_Months;
                if (numberOfMonthsToKeep < 0)
                {
                    Logger.Log(Level.ERROR,
                        "Cannot delete snapshots from older monthly repositories because the configured value for 'NumberOfSnapshotsToKeep_Months' is negative ({0})",
                        numberOfMonthsToKeep);
                    return;
                }

                if (numberOfMonthsToKeep == 0)
                {
                    Logger.Log(Level.WARNING, "Keeping no snapshots from older monthly repositories!");
                }
                else
                {
                    Logger.Log(Level.INFO, numberOfMonthsToKeep == 1
                        ? "Keeping {0} month worth of snapshots from older monthly repositories"
                        : "Keeping up to {0} months worth of snapshots from older monthly repositories", numberOfMonthsToKeep);
                }

                DateTime previousMonthDate = DateTime.Now.AddMonths(-numberOfMonthsToKeep);

                // Directories are named root\year\month with an unpadded month, so a limit of 2 in
                // month 3 of year Y gives root\Y\1 as the first path.
                string elasticIndexOldRepositoryPath =
                    Path.Combine(elasticIndexRootRepositoryPath, previousMonthDate.Year.ToString(), previousMonthDate.Month.ToString());


                // The walk goes one month back per pass and stops at the first month whose
                // directory is missing, so a gap leaves every earlier month untouched.
                while (Directory.Exists(elasticIndexOldRepositoryPath))
                {
                    Logger.Log(Level.VERBOSE, "Deleting monthly snapshots from '{0}'", elasticIndexOldRepositoryPath);
                    // The old directory is passed as the location for the monthly repository name,
                    // and the listing and deletions below use that name.
                    ElasticsearchUtil.CreateRepository(ElasticsearchUtil.MonthlyRepository, elasticIndexOldRepositoryPath, false);

                    IEnumerable<Snapshot> oldMonthlySnapshots = ElasticsearchUtil.GetAllSnapshots(ElasticsearchUtil.MonthlyRepository);

                    bool areAllSnapshotsDeleted = true;
                    //delete all snapshots
                    oldMonthlySnapshots.ForEach(s =>
                    {
                        // Only acknowledged deletes count as removed. A single failure keeps the
                        // directory, but the walk still moves on.
                        if (mClient.Snapshot.Delete(ElasticsearchUtil.MonthlyRepository, s.Name).Acknowledged)
                        {
                            Logger.Log(Level.VERBOSE, "Deleted {0} snapshot", s.Name);
                        }
                        else
                        {
                            Logger.Log(Level.ERROR, "Could not delete {0} snapshot from '{1}'", s.Name, elasticIndexOldRepositoryPath);
                            areAllSnapshotsDeleted = false;
                        }
                    });

                    //If all snapshots have been deleted, delete the directory
                    if (areAllSnapshotsDeleted)
                    {
                        Logger.Log(Level.INFO, "Successfully deleted all monthly snapshots from '{0}', now deleting the directory itself", elasticIndexOldRepositoryPath);
                        // The recursive delete removes the directory together with everything
                        // still inside it.
                        Directory.Delete(elasticIndexOldRepositoryPath, true);
                    }

                    // Runs whether or not the directory was deleted, so a month that cannot be
                    // removed does not stop the walk. From month 1 of year Y, the next path is
                    // root\Y-1\12.
                    previousMonthDate = previousMonthDate.AddMonths(-1);

                    elasticIndexOldRepositoryPath = Path.Combine(elasticIndexRootRepositoryPath, previousMonthDate.Year.ToString(), previousMonthDate.Month.ToString());
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.ERROR, "Unable to delete snapshots from older monthly repositories. {0}", ex);
            }
        }

        //Delete any unsuccessful snapshots
        private void DeleteUnsuccessfulSnapshots()
        {
            // Monthly is cleaned before main. Each call catches its own errors, so a failure in
            // one repository does not skip the other.
            DeleteUnsuccessfulSnapshots(ElasticsearchUtil.MonthlyRepository);
            DeleteUnsuccessfulSnapshots(ElasticsearchUtil.MainRepository);
        }

        private void DeleteUnsuccessfulSnapshots(string repositoryName)
        {
            try
            {
                IEnumerable<Snapshot> snapshots = ElasticsearchUtil.GetAllSnapshots(repositoryName);
                // Materialised once, so Any, the filter and the counts below do not query the
                // repository again.
                IList<Snapshot> snapShots = snapshots as IList<Snapshot> ?? snapshots.ToList();
                if (!snapShots.Any())
                {
                    Logger.Log(Level.DEBUG, "Found no snapshots in the {0} repository.", repositoryName);
                    return;
                }

                // Any snapshot whose State is not exactly "SUCCESS" (ordinal, case-sensitive) is
                // deleted. A null State throws and lands in the catch.
                IEnumerable<Snapshot> unsuccessfulSnapshots = snapShots.Where(s => !s.State.Equals("SUCCESS"));
                if (!unsuccessfulSnapshots.Any())
                {
                    Logger.Log(Level.DEBUG, "Did not find any unsuccessful snapshot in the {0} repository.", repositoryName);
                    return;
                }

                Logger.Log(Level.INFO, unsuccessfulSnapshots.Count() == 1
                    ? "Found {0} unsuccessful snapshot in the {1} repository, deleting it now."
                    : "Found {0} unsuccessful snapshots in the {1} repository, deleting them now.", unsuccessfulSnapshots.Count(), repositoryName);
                unsuccessfulSnapshots.ForEach(s =>
                {
                    Logger.Log(Level.VERBOSE, "Deleting {0} snapshot", s.Name);
                    mClient.Snapshot.Delete(repositoryName, s.Name);
                });
            }
            catch (Exception ex)
            {
                // Logged only as a warning and swallowed, so the snapshot run carries on.
                Logger.Log(Level.WARNING, "Unable to delete unsuccessful snapshots from the {0} repository. {1}", repositoryName, ex);
            }
        }

        private void RegisterRepositories()
        {
            // Runs on every run that gets past the data-path check; the main repository is
            // registered before the monthly one.
            ElasticsearchUtil.CreateRepository(ElasticsearchUtil.MainRepository);
            ElasticsearchUtil.CreateRepository(ElasticsearchUtil.MonthlyRepository);
        }
        #endregion

        #endregion

        #region Event Methods
        
        protected void OnTaskProgressStatus(string status)
        {
            // Logging happens only while a handler is attached, because it sits inside this check.
            if (TaskProgressStatus != null)
            {
                Logger.Log(Level.VERBOSE, GetType().Name + " - " + status);
                TaskProgressStatus(this, new TaskStatusEventArgs(status));
            }
        }

        #endregion
    }
}
