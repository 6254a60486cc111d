/*
 * Moves Elasticsearch data from a legacy cluster at localhost:9200 into the Elasticsearch 8
 * service. It then tears down version 2 and returns version 8 to its default settings. When the
 * legacy side reports that migration is required, it prepares version 8 and reindexes each listed
 * index with progress and time estimates, optionally deleting each old index once it is copied. In
 * either case it then uninstalls version 2, resets and reconnects version 8, recreates index
 * templates and may take a cluster snapshot. Any exception stops the sequence and becomes a retry
 * message in mErrors.
 */
using System;
using System.Linq;
using System.Diagnostics;
using jaltaRen.ZENVAFEN;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.BAL.Settings;
using jaltaRen.Configuration.TaskManagement;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.MCC.Server.Common.Elasticsearch;
using jaltaRen.MCC.Server.Common.Elasticsearch.Extensions;
using jaltaRen.MCC.Server.Common.Elasticsearch.Helpers;
using jaltaRen.MCC.Server.Common.Models;

using DraleLio.Installer.Core.Data;
using DraleLio.Installer.Core.Properties;

namespace DraleLio.Installer.Core.Actions.Elasticsearch
{
    public class MigrateIndexes : BaseActionTask
    {
        public MigrateIndexes() : base()
        {
        }

        public override void Process()
        {
            ClearErrorDetail();
            // Created outside the try so the finally block can stop it on every exit path.
            var stopWatch = new System.Diagnostics.Stopwatch();

            try
            {
                Logger.Log(this, Level.Info, "Started MigrateIndexes task...");

                //Do not run during uninstall mode.
                if (GlobalData.ConfigurationData.UninstallMode)
                {
                    Logger.Log(this, Level.Info, "This task will not execute in uninstall mode.");
                    return;
                }

                // These are stored defaults. ElasticsearchData values replace them only inside the
                // migration branch, so when no migration is needed the defaults alone reach
                // UninstallElasticsearchVersion2.
                var migrationOption = Settings.Default.ElasticsearchMigrationOption;
                var keepOldSnapshots = Settings.Default.ElasticsearchKeepOldSnapshots;
                var legacyElasticSearchUtil = new LegacyElasticsearchUtil("http://localhost:9200");

                if (legacyElasticSearchUtil.MigrationRequired())
                {
                    NotifyTaskProgressStatus("Preparing Elasticsearch migration");

                    // GetDataForType returns the first ElasticsearchData in the configuration's
                    // Data list, or null when there is none; in that case the defaults stay.
                    var elasticsearchData = GlobalData.ConfigurationData.GetDataForType<ElasticsearchData>();
                    if (elasticsearchData != null)
                    {
                        migrationOption = elasticsearchData.MigrationOption;
                        keepOldSnapshots = elasticsearchData.KeepOldSnapshots;
                    }
                    Logger.Log(this, Level.Info, "Using User specified settings migrationOption[{0}], keepOldSnapshots[{1}]", migrationOption, keepOldSnapshots);

                    // Migrate old indexes 

                    // Start Elasticsearch 8
                    jaltaRen.MCC.Server.Common.Elasticsearch.ElasticsearchUtil.AllowRemoteReindex();
                    // This call and the remote-reindex setting above come before StartService, so
                    // the version 8 service starts with them in place.
                    ElasticsearchUtil.ChangePathConfig(false, ElasticsearchUtil.GetDataPathFromYml(ElasticsearchUtil.Version.New));
                    ElasticsearchUtil.StartService("elasticsearchv8");
                    ElasticsearchUtil.ConnectElasticsearch(false);
                    ElasticsearchUtil.CreateIndexTemplates();

                    // Reindex indexes after 'services' cluster has a yellow/green status
                    ElasticsearchUtil.CheckClusterHealth();
                    // Both clusters are checked before the index list and document counts are read
                    // from the legacy side.
                    legacyElasticSearchUtil.CheckElasticHealth();
                    var indexNamesToReindex = legacyElasticSearchUtil.GetListOfIndexesToReindex();
                    var indexCount = indexNamesToReindex.Count();
                    long currentIndex = 0;
                    long totalReindexedDocs = 0;
                    long reindexedPerSec = 0;
                    long averageReindexedPerSec = 0;

                    // This is the total number of documents across the listed indexes. It is
                    // reduced after each index, so it always holds the count still to copy.
                    long totalDocumentCount = legacyElasticSearchUtil.GetCountDocumentsFromIndexList(indexNamesToReindex);


                    string estimatedTime = legacyElasticSearchUtil.GetEstimatedMigrationTime(totalDocumentCount);

                    foreach (var index in indexNamesToReindex)
                    {
                        // Estimation counters
                        stopWatch.Start();
                        // With the Start above and the Stop after the counters, the stopwatch runs
                        // only during loop passes, so Elapsed adds up reindex time and excludes
                        // the setup before the loop.
                        currentIndex++;
                        NotifyTaskProgressStatus($"Migrating index: {index}  ({currentIndex} of {indexCount}){Environment.NewLine}Estimated time remaining: {estimatedTime}");
                        ReindexResponse reindexResponse;

                        double indexDocumentCount = legacyElasticSearchUtil.GetIndexDocumentCount(index);

                        try
                        {
                            // The first try passes no batch size. Each ContentTooLongException
                            // retries the same index with a smaller batch, first 10 and then 1; a
                            // third one escapes to the outer catch and fails the task.
                            reindexResponse = ElasticsearchUtil.Reindex(index, index, ElasticsearchUtil.Version.New, indexDocumentCount);
                        }
                        catch (ContentTooLongException)
                        {
                            Logger.Log(this, Level.Warning, "Re-index failed because the content was too long. Attempting to re-index using batch size of 10 instead of 100.");

                            try
                            {
                                reindexResponse = ElasticsearchUtil.Reindex(index, index, ElasticsearchUtil.Version.New, indexDocumentCount, 10);
                            }
                            catch (ContentTooLongException)
                            {
                                Logger.Log(this, Level.Warning, "Re-index failed because the content was too long. Attempting to re-index using batch size of 1 instead of 10.");
                                reindexResponse = ElasticsearchUtil.Reindex(index, index, ElasticsearchUtil.Version.New, indexDocumentCount, 1);
                            }
                        }

                        // post re-index estimation counters 
                        totalReindexedDocs += reindexResponse.NumberReindexedDocuments;
                        // Subtracting the copied documents keeps the remaining count: with 100,000
                        // in total and 40,000 copied, 60,000 remain.
                        totalDocumentCount -= reindexResponse.NumberReindexedDocuments;
                        // The guard avoids dividing by a zero reindex time and reports 0 per
                        // second instead.
                        if (reindexResponse.TimeToReindex.TotalSeconds > 0)
                        {
                            reindexedPerSec = (long)(reindexResponse.NumberReindexedDocuments / reindexResponse.TimeToReindex.TotalSeconds);
                        }
                        else
                        {
                            reindexedPerSec = 0;
                        }

                        stopWatch.Stop();
                        // This is a rolling average over all indexes so far: 40,000 documents in
                        // 80 seconds of loop time gives 500 per second.
                        averageReindexedPerSec = (long)(totalReindexedDocs / stopWatch.Elapsed.TotalSeconds);

                        Logger.Log(this, Level.Info, "Index '{0}' Average documents per second: [{1}]", index, reindexedPerSec);
                        Logger.Log(this, Level.Info, "Total docs reindexed: [{0}], Remaining: [{1}], Rolling avg docs/sec: [{2}]", totalReindexedDocs.FormatNumber(), totalDocumentCount.FormatNumber(), averageReindexedPerSec);

                        // With a zero average the previous estimate is kept. Otherwise, for
                        // example, 60,000 remaining documents at 500 per second feed the new
                        // estimate.
                        if (averageReindexedPerSec > 0)
                        {
                            estimatedTime = Utility.GetEstimatedTimeFormatted(totalDocumentCount, averageReindexedPerSec);
                        }

                        // With MigrationOption.DeleteIndexesAsMigrated each old index is deleted
                        // as soon as it has been copied. A failed delete stops the migration.
                        if (migrationOption == MigrationOption.DeleteIndexesAsMigrated)
                        {
                            if (!legacyElasticSearchUtil.DeleteIndex(index))
                            {
                                // This message reaches the user through e.Message in the catch
                                // below, followed by the retry text.
                                throw new System.Exception(string.Format("Failed to delete old index [{0}]", index));
                            }
                        }
                    }

                    // The final rate uses the total loop time, the same basis as the rolling
                    // average.
                    reindexedPerSec = (long)(totalReindexedDocs / stopWatch.Elapsed.TotalSeconds);
                    Logger.Log(this, Level.Info, "Successfully migrated all indexes!");
                    Logger.Log(this, Level.Info, $"Final reindex STATS - Total documents: [{totalReindexedDocs.FormatNumber()}], Total time: [{Utility.FormatTimeAsString(stopWatch.Elapsed)}], Average documents per second: [{reindexedPerSec}]");
                    NotifyTaskProgressStatus("Finalizing Elasticsearch migration");
                }
                else
                {
                    Logger.Log(this, Level.Info, "There is no index migration required.");
                    // Even without a migration, the steps after this branch still uninstall
                    // version 2 and reset version 8.
                    NotifyTaskProgressStatus("Finalizing Elasticsearch deployment");
                }


                // Uninstall Elasticsearch version 2
                ElasticsearchUtil.UninstallElasticsearchVersion2(migrationOption == MigrationOption.KeepOldIndexes,keepOldSnapshots);

                // Configure ES 8 settings back to original
                ElasticsearchUtil.ReconfigureElasticsearchVersion8ToDefaultSettings();

                // Connects again after the settings reset, on the default local binding port
                // instead of the migration's own port.
                ElasticsearchUtil.ConnectElasticsearch(true);
                // Templates are created again after the reconnect above, just as they were after
                // the first connection.
                ElasticsearchUtil.CreateIndexTemplates();


                // A snapshot is taken only when SnapshotRequired says so, and its estimated
                // duration is shown first.
                if (ElasticsearchUtil.SnapshotRequired())
                {
                    NotifyTaskProgressStatus($"Creating Elasticsearch cluster snapshot{Environment.NewLine}Estimated time: {ElasticsearchUtil.GetEstimatedClusterSnapshotTime()}");

                    ElasticsearchUtil.CreateClusterSnapshot();
                }

                Logger.Log(this, Level.Info, "Elasticsearch migration completed successfully.");
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "Error while attempting to migrate indexes: {0}", e);
                // The user sees the exception's own message with the retry text appended; nothing
                // is rethrown.
                mErrors.AppendLine(e.Message + " Please click Retry and if the problem persists, check the log for more details.");
            }
            finally
            {               
                // Stops the stopwatch if an exception left it running partway through an index.
                stopWatch.Stop();
                ConfigureErrorDetail();
            }

            Logger.Log(this, Level.Info, "Finished MigrateIndexes task");
        }
    }
}
