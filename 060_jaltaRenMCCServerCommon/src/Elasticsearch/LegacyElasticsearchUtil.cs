/*
 * Wraps the REST API and the Windows service of a legacy local Elasticsearch install so its
 * indexes, document counts, sizes and snapshots can be inspected ahead of migration. Each REST
 * call builds a URL from the base URL and goes through the Utility helpers. Most methods catch and
 * log failures and return an empty, null or zero result instead of throwing. CheckElasticHealth
 * checks readiness in stages: service installed, service running, client connected, cluster not
 * red. Every stage except the first is retried by the shared Polly policy, which MaxRetryAttempts
 * rebuilds. The connected flag is shared state: Connect sets it after a version reply, and
 * ServiceStarted clears it whenever the service is found stopped.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Management;
using System.ServiceProcess;
using System.Threading;
using Elasticsearch.Net;
using Newtonsoft.Json;
using Polly;
using Polly.Wrap;
using jaltaRen.BAL.Settings;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.MCC.Server.Common.Elasticsearch.Extensions;
using jaltaRen.MCC.Server.Common.Elasticsearch.Helpers;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.Legacy;
using HealthStatus = jaltaRen.MCC.Server.Common.Elasticsearch.Models.Legacy.Health;
using HttpResponse = jaltaRen.MCC.Server.Common.Elasticsearch.Models.Legacy.HttpResponse;
using Info = jaltaRen.MCC.Server.Common.Elasticsearch.Models.Legacy.Info;
using Snapshot = jaltaRen.MCC.Server.Common.Elasticsearch.Models.Legacy.Snapshot;
using Stats = jaltaRen.MCC.Server.Common.Elasticsearch.Models.Legacy.Stats;
using Level = jaltaRen.Framework.Common.Logging.Level;

namespace jaltaRen.MCC.Server.Common.Elasticsearch
{
    using Utility = jaltaRen.MCC.Server.Common.Elasticsearch.Helpers.Utility; // jaltaRen.Utility (158) hides the imported one

    /// <summary>
    /// Callers normally run CheckElasticHealth first, because GetClusterHealth answers only after
    /// Connect has set the connected flag, and Connect is reached only through
    /// WaitForClientConnect.
    /// </summary>
    public class LegacyElasticsearchUtil
    {
        #region Variable Declarations

        /// <summary>
        /// Expected without a trailing slash, since every request appends a path that begins with
        /// '/'.
        /// </summary>
        private string mBaseUrl;
        /// <summary>
        /// Set only by Connect after the node returns a version; cleared by Disconnect when the
        /// service is seen stopped, and by a failed Connect.
        /// </summary>
        private bool mConnected;
        /// <summary>
        /// Text of the last connection or version error; null until the first failure, and shown as
        /// an empty string by LastError.
        /// </summary>
        private string mLastError;
        private int mMaxRetryAttempts;
        /// <summary>
        /// A value of 0 means this default of 300 retries, which at one second apart lets a single
        /// check stage wait about five minutes.
        /// </summary>
        private const int mDefaultRetryAttempts = 300;
        /// <summary>
        /// Chosen once at construction: the x64 service name if that service exists, otherwise the
        /// x86 name whether or not that one exists; ServiceInstalled checks it afterwards.
        /// </summary>
        private readonly string mServiceName = Utility.ServiceExists("elasticsearch-service-x64") ? "elasticsearch-service-x64" : "elasticsearch-service-x86";

        /// <summary>
        /// Assigning this rebuilds waitAndRetry, so a new value applies to the next check but not
        /// to one already running on the old policy object.
        /// </summary>
        public int MaxRetryAttempts
        {
            get => mMaxRetryAttempts;
            set
            {
                // 0 maps to the default; any other value is passed to CreatePolicy as the retry
                // count.
                mMaxRetryAttempts = (value == 0 ? mDefaultRetryAttempts : value);
                CreatePolicy(mMaxRetryAttempts);
            }
        }

        /// <summary>
        /// The slow and fast rates give the two ends of the range returned by
        /// GetEstimatedMigrationTime.
        /// </summary>
        private const long mReindexDocsCountPerSecondSlow = 550; // documents per second
        private const long mReindexDocsCountPerSecondFast = 850; // documents per second

        #endregion

        #region Constructors and Destructors

        public LegacyElasticsearchUtil(string url = "http://localhost:9200",
            int connectionAttempts = 0,
            bool autoConnect = false)
        {
            mBaseUrl = url;
            // mMaxRetryAttempts is still 0 here, so a connectionAttempts of 0 or less reaches the
            // setter as 0 and becomes 300; 5 gives 5 retries, i.e. up to 6 attempts per stage.
            // Running the setter is also what creates waitAndRetry, which the Check methods need.
            MaxRetryAttempts = connectionAttempts > 0 ? connectionAttempts : mMaxRetryAttempts;

            Logger.Log(this, Level.Trace, "Created new LegacyElasticsearchUtil with url: [{0}], connectionAttempts: [{1}], autoConnect: [{2}]",
                url, connectionAttempts, autoConnect);

            if (autoConnect) //probably won't ever want to call this type of connection, best to check clusterhealth
            {
                try
                {
                    CheckElasticHealth();
                }
                catch (Exception e)
                {
                    Logger.Log(this, Level.Error, "Failed to check Elasticsearch health. {0}", e.Message);
                }
            }
        }

        #endregion

        #region Migration Methods

        /// <summary>
        /// Determines whether a migration is required.
        /// </summary>
        /// <returns></returns>
        public bool MigrationRequired()
        {
            try
            {
                // True when the legacy service named in mServiceName exists; unlike
                // ServiceInstalled, an error here is rethrown after logging.
                return Utility.ServiceExists(mServiceName);
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "Failed to determine if migration is required. {0}", e.Message);
                throw;
            }
        }

        #endregion

        #region Health Checks / Policy

        public void CreatePolicy(int maxRetryAttempts)
        {
            // Retries any exception except OperationCanceledException and its subclasses, with a
            // fixed one-second wait, so each execution makes up to maxRetryAttempts + 1 attempts.
            waitAndRetry = Policy.Handle<Exception>(ex => ex != null &&
                                                          !(ex is OperationCanceledException)).WaitAndRetry(
                maxRetryAttempts,
                retryAttempt => TimeSpan.FromSeconds(1),
                (exception, timeSpan, retryCount, context) =>
                {
                    // OperationKey comes from the Context each Check method builds with the name
                    // of the method it retries; with the fixed one-second delay the plural suffix
                    // is always empty.
                    Logger.Log(Level.Info, new Token(typeof(LegacyElasticsearchUtil)),
                        "Waiting {0} second{1} then Retry {2} of {3} at {4} due to: {5}",
                        timeSpan.TotalSeconds,
                        timeSpan.TotalSeconds == 1 ? string.Empty : "s",
                        retryCount,
                        maxRetryAttempts,
                        context.OperationKey,
                        exception.Message);
                }
            );
        }

        /// <summary>
        /// Public, and replaced on each MaxRetryAttempts assignment; the Check methods read it at
        /// call time.
        /// </summary>
        public Policy waitAndRetry;
        /// <summary>
        /// Reflects the last Connect or ServiceStarted result; reading it does not contact the
        /// node.
        /// </summary>
        public bool Connected => mConnected;
        public string LastError => mLastError ?? "";

        /// <summary>
        /// Gets all the index names
        /// </summary>
        /// <returns></returns>
        public IEnumerable<string> GetAllIndexes()
        {
            // The indices stats endpoint returns per-index statistics; Utility extracts the index
            // names from that JSON.
            var url = mBaseUrl + $"/_stats/indices";
            IEnumerable<string> indexes = new List<string>();

            try
            {
                indexes = Utility.GetIndicesFromJson(Utility.GetJsonFromUrl(url));
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "Failed to get all indexes. {0}", e);
            }

            // Sorted with the default string comparer; on failure the empty list is returned, so
            // callers cannot tell an error from a node with no indexes.
            return indexes.OrderBy(s => s);
        }

        public ElasticInfo GetElasticInformation()
        {
            var elasticInfo = new ElasticInfo();
            try
            {
                var totalIndexSize = 0.0;
                var indexSize = 0.0;
                var largestIndexSize = 0.0;
                var indices = GetAllIndexes();
                // The document total comes from one _cat/count request rather than from summing
                // per index.
                elasticInfo.totalDocuments = GetAllIndexesDocumentCount();
                elasticInfo.totalIndexes = indices.Count();
                foreach (var index in indices)
                {
                    // size_in_bytes arrives as a string and is parsed here. If reading the size
                    // for any index throws, the loop ends, both size fields stay 0, and the two
                    // counts already set are kept. Example: sizes 100, 250 and 50 give a total of
                    // 400 and a largest of 250.
                    indexSize = double.Parse(GetStatsForIndex(index)._all.total.store.size_in_bytes);
                    totalIndexSize += indexSize;

                    if (indexSize > largestIndexSize)
                    {
                        largestIndexSize = indexSize;
                    }
                }

                elasticInfo.totalIndexSize = totalIndexSize;
                elasticInfo.largestIndexSize = largestIndexSize;
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "Failed to Elasticsearch index information. {0}", e.Message);
            }
            
            return elasticInfo;
        }


        /// <summary>
        /// Gets the bytes stat size for the given index
        /// </summary>
        /// <param name="indexName"></param>
        /// <returns></returns>
        public Stats GetStatsForIndex(string indexName)
        {
            // Restricts the stats to the docs and store metrics; on failure a default Stats is
            // returned, so callers see empty fields rather than an exception.
            var url = mBaseUrl + $"/{indexName}/_stats/docs,store";
            var statsObj = new Stats();

            try
            {
                statsObj = Utility.GetFromUrl<Stats>(url);
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "Failed to get stats for index [{0}]. {1}", indexName, e);
            }
            
            return statsObj;
        }

        /// <summary>
        /// Gets the health of the cluster
        /// </summary>
        /// <returns></returns>
        public HealthStatus GetClusterHealth()
        {
            var url = mBaseUrl + $"/_cluster/health";

            // ServiceStarted also clears the connected flag when the service is stopped, so a
            // stopped service yields null here even if Connect succeeded earlier.
            if (ServiceStarted() && Connected)
            {
                try
                {
                    var jsonResult = Utility.GetJsonFromUrl(url);
                    if (!String.IsNullOrEmpty(jsonResult))
                    {
                        return JsonConvert.DeserializeObject<HealthStatus>(jsonResult);
                    }
                }
                catch (Exception e)
                {
                    Logger.Log(this, Level.Error, "Failed to get cluster health. {0}", e);
                }
            }

            // Null covers a stopped service, no connection, an empty body and any error;
            // WaitForHealthyClusterHealthy lets null pass as healthy.
            return null;
        }

        /// <summary>
        /// Checks that the service is started, the client is connected, and the cluster is healthy. Else throws an exception.
        /// </summary>
        /// <returns></returns>
        public void CheckElasticHealth(CancellationToken cancelToken = new CancellationToken())
        {
            //First, check that the elasticsearc-service-x64/86 service is installed
            if (!ServiceInstalled())
            {
                // Not retried: a missing service fails at once, before any waiting.
                throw new Exception($"'{mServiceName}' service is not installed.");
            }
             
            // Order matters. Connecting needs the service running. The cluster check needs the
            // connected flag; without it GetClusterHealth returns null and the stage passes
            // without querying the node.
            CheckService(cancelToken);  //will throw if not started
            CheckConnection(cancelToken);   // This app's connection
            CheckCluster(cancelToken);  //will throw if not healthy
        }

        public bool CheckService(CancellationToken cancelToken)
        {
            // ExecuteAndCapture turns a final failure into Outcome Failure instead of throwing.
            // Cancellation is not retried but is captured the same way, so it also surfaces as the
            // exception below.
            var handler =
                waitAndRetry.ExecuteAndCapture((context, ct) =>
                {
                    ct.ThrowIfCancellationRequested();
                    WaitForServiceStart(ct);
                }, new Context(nameof(WaitForServiceStart)), cancelToken);

            if (handler.Outcome == OutcomeType.Failure)
            {
                throw new Exception("Legacy Elasticsearch service is not started.");
            }
            // Returns only true; every failure path throws.
            return true;
        }

        public void CheckConnection(CancellationToken cancelToken)
        {
            // Each attempt calls Connect again, so a node that comes up partway through the
            // retries is picked up.
            var handler =
                waitAndRetry.ExecuteAndCapture((context, ct) =>
                {
                    ct.ThrowIfCancellationRequested();
                    WaitForClientConnect(ct);
                }, new Context(nameof(WaitForClientConnect)), cancelToken);

            if (handler.Outcome == OutcomeType.Failure)
            {
                throw new Exception("Legacy Elasticsearch client is not connected.");
            }
        }


        public void CheckCluster(CancellationToken cancelToken)
        {
            // Only a red status fails an attempt; yellow, green or no answer at all count as
            // healthy.
            var handler =
                waitAndRetry.ExecuteAndCapture((context, ct) =>
                {
                    ct.ThrowIfCancellationRequested();
                    WaitForHealthyClusterHealthy(ct);
                }, new Context(nameof(WaitForHealthyClusterHealthy)), cancelToken);

            if (handler.Outcome == OutcomeType.Failure)
            {
                throw new Exception("Legacy Elasticsearch cluster is red.");
            }
        }

        /// <summary>
        /// Checks to see if the local service is started, else throws an exception
        /// </summary>
        /// <returns></returns>
        public bool WaitForServiceStart(CancellationToken cancelToken)
        {
            // Throwing is what makes the policy retry; the method never returns false.
            cancelToken.ThrowIfCancellationRequested();

            var started = ServiceStarted();

            if (!started)
            {
                throw new Exception("Elasticsearch service not started");
            }

            Logger.Log(this, Level.Trace, "Elasticsearch service is started!");
            return true;
        }

        public bool WaitForClientConnect(CancellationToken cancelToken)
        {
            cancelToken.ThrowIfCancellationRequested();

            // Connect does nothing when already connected and swallows its own errors, so the
            // Connected test below is the only failure signal.
            Connect();    //try and connect if was unable to before

            if (!Connected)
            {
                throw new Exception("Elasticsearch is not connected");
            }

            Logger.Log(this, Level.Trace, "Elasticsearch is connected!");
            return true;
        }

        #endregion

        #region Snapshots

        /// <summary>
        /// Gets a list of successful snapshots from the given repository
        /// </summary>
        /// <param name="repository"></param>
        /// <returns></returns>
        public List<Snapshot> GetSnapshots(string repository)
        {
            // _all lists every snapshot in the repository, whatever its state.
            var url = $"{mBaseUrl}/_snapshot/{repository}/_all";
            var snapshotsObj = new Snapshots();
            var successfulList = new List<Snapshot>();

            try
            {
                var jsonResult = Utility.GetJsonFromUrl(url);
                snapshotsObj = JsonConvert.DeserializeObject<Snapshots>(jsonResult);

                // Exact, case-sensitive match on SUCCESS, so snapshots in other states are
                // dropped; an error anywhere yields an empty list.
                successfulList = snapshotsObj.snapshots.Where(s => s.state.Equals("SUCCESS")).ToList();
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "Failed to get snapshots from [{0}]. {1}", repository, e);
            }

            return successfulList;
        }

        /// <summary>
        /// Given the snapshot name, gets the snapshot status size, else 0
        /// </summary>
        /// <returns></returns>
        public ulong GetSnapshotSize(string snapshotName, string repository)
        {
            // Status endpoint for one named snapshot; the first entry of its snapshots array
            // supplies the total size.
            var url = $"{mBaseUrl}/_snapshot/{repository}/{snapshotName}/_status";
            var snapshotObj = new Models.Legacy.SnapshotStatus.SnapshotStatus();
            ulong result = 0;

            try
            {
                var jsonResult = Utility.GetJsonFromUrl(url);
                snapshotObj = JsonConvert.DeserializeObject<Models.Legacy.SnapshotStatus.SnapshotStatus>(jsonResult);
                // First throws on an empty array, which lands in the catch and leaves the result
                // 0, the same as any request or parse failure.
                result = snapshotObj.snapshots.First().stats.total_size_in_bytes;
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "Failed to get snapshot [{0}] size from repository: [{1}]. {2}", snapshotName, repository, e);
            }

            return result;
        }

        /// <summary>
        /// Gets the storage size of everything under SearchStorage
        /// </summary>
        /// <returns></returns>
        public double GetSearchStorageSize()
        {
            double result = 0;

            try
            {
                // Measures files on disk in SearchStorage under the backup directory rather than
                // asking the node.
                string userSearchStorageDirFullPath = Path.Combine(SettingsCommonWrapper.BackupDir, "SearchStorage");
                if (Directory.Exists(userSearchStorageDirFullPath))
                {
                    // Sums the byte lengths of all files in every subdirectory; a missing
                    // directory gives 0, while an I/O or access error is logged and rethrown.
                    result =
                        Directory.EnumerateFiles(userSearchStorageDirFullPath, "*", SearchOption.AllDirectories)
                            .Sum(fileInfo => new FileInfo(fileInfo).Length);
                }
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "Failed to get SearchStorage size. {0}", e);
                throw e;
            }

            return result;
        }

        public string GetEstimatedMigrationTime(long totalDocuments)
        {
            // The fast-rate text comes first, joined to the slow-rate text by ' - '; when both
            // format to the same text, that single text is returned.
            var estimatedTimeSlow = Utility.GetEstimatedTimeFormatted(totalDocuments, mReindexDocsCountPerSecondSlow);
            var estimatedTimeFast = Utility.GetEstimatedTimeFormatted(totalDocuments, mReindexDocsCountPerSecondFast);
            return estimatedTimeSlow == estimatedTimeFast
                ? estimatedTimeSlow
                : $"{estimatedTimeFast} - {estimatedTimeSlow}";
        }

        /// <summary>
        /// Gets the sum of all snapshot sizes in the given repository
        /// </summary>
        /// <param name="repository"></param>
        /// <returns></returns>
        public ulong GetTotalSnapshotsSize(string repository)
        {
            try
            {
                // GetSnapshots keeps only SUCCESS snapshots, so snapshots in other states add
                // nothing to the total.
                var snapshots = GetSnapshots(repository);
                var sizes = new List<Tuple<string, ulong>>();
                ulong totalSize = 0;
                var name = string.Empty;

                Logger.Log(this, Level.Trace, "[{0}] snapshots in [{1}] repository were found", snapshots.Count, repository);

                foreach (var snapshot in snapshots)
                {
                    name = snapshot.snapshot;
                    // totalSize holds this one snapshot's size here and is overwritten with the
                    // sum after the loop; a snapshot whose size cannot be read adds 0.
                    totalSize = GetSnapshotSize(name, repository);
                    Logger.Log(this, Level.Trace, "Snapshot [{0}] in repository [{1}] size is [{2}]", name, repository, totalSize);
                    sizes.Add(Tuple.Create(name, totalSize));
                }
                // Summed as long and cast back to ulong; no snapshots gives 0. Example: sizes 10
                // and 30 give 40.
                totalSize = (ulong)(sizes.Any() ? sizes.Sum(s => (long)s.Item2) : 0);
                Logger.Log(this, Level.Trace, "Total size of all {0} snapshots [{1}]",
                    repository == MainRepository ? "cluster" : "monthly", totalSize.FormatSize());
                return totalSize;
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "Failed to get total snapshots size from repository: [{0}]. {1}", repository, e.Message);
                // Errors yield 0, the same value as an empty repository.
                return 0;
            }
        }

        /// <summary>
        /// Repository names for the snapshot methods above; MainRepository also selects the
        /// 'cluster' label in GetTotalSnapshotsSize.
        /// </summary>
        public const string MainRepository = "elastic_index_full_snapshot";
        public const string MonthlyRepository = "elastic_index_monthly_snapshot";

        #endregion

        /// <summary>
        /// Gets the base url that was used to create this instance of ElasticSearchUtil.
        /// </summary>
        /// <returns></returns>
        public string GetBaseUrl()
        {
            return mBaseUrl;
        }

        #region Indexes

        /// <summary>
        /// Determines whether or not the given index exist
        /// </summary>
        /// <returns></returns>
        public bool IndexExists(string indexName)
        {
            string url = string.Format("{0}/{1}",
                mBaseUrl, indexName);

            try
            {
                // Any successful GET of the index path counts as existence; the body is ignored.
                Utility.GetJsonFromUrl(url);
                Logger.Log(this, Level.Trace, "Index {0} exists", indexName);
                return true;
            }
            catch (Exception e)
            {
                // A 404 in the inner exception's message means the index is absent and is logged
                // at trace level; any other error is logged as an error, and both cases return
                // false.
                if (e.InnerException != null && e.InnerException.Message.Contains("404"))
                {
                    Logger.Log(this, Level.Trace, "Index [{0}] does not exist.", indexName);
                }
                else
                {
                    Logger.Log(this, Level.Error, "Failed to check if index [{0}] exists. {1}", indexName, e.Message);
                }
            }
            return false;
        }

        /// <summary>
        /// Deletes the given index with this name
        /// </summary>
        /// <param name="indexName"></param>
        /// <returns></returns>
        public bool DeleteIndex(string indexName)
        {
            string url = string.Format("{0}/{1}",
                mBaseUrl, indexName);

            try
            {
                // True only if the DELETE response parses and reports acknowledged; a null or
                // unacknowledged response returns false without an exception.
                var responseObj = JsonConvert.DeserializeObject<Models.Legacy.HttpResponse>(Utility.DeleteFromUrl(url));

                if (responseObj != null && responseObj.acknowledged)
                {
                    if (Logger.ShouldLog(Level.Trace))
                        Logger.Log(this, Level.Trace, "Successfully deleted legacy index '{0}'", indexName);

                    return true;
                }
                else
                {
                    Logger.Log(this, Level.Error, "Failed to delete legacy index '{0}'", indexName);
                    return false;
                }
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "Failed to delete legacy index [{0}]. {1}", indexName, e.Message);
                return false;
            }
        }

        /// <summary>
        /// Creates an index with this name.
        /// </summary>
        /// <param name="indexName"></param>
        public void CreateIndex(string indexName)
        {
            string url = string.Format("{0}/{1}",
                mBaseUrl, indexName);
            // Each created index gets one primary shard and one replica.
            string settings = "{ \"settings\":{ \"index\": { \"number_of_shards\":1, \"number_of_replicas\":1 } } }";

            try
            {
                Logger.Log(this, Level.Trace, "Creating index {0}...", indexName);
                // Failures are only logged, so a caller cannot tell from this method whether the
                // index was created.
                Utility.PutJsonToUrl(url, settings);
                Logger.Log(this, Level.Trace, "Created index {0}", indexName);
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "Failed to create index [{0}]. {1}", indexName, e.Message);
            }
        }

        /// <summary>
        /// Opens the given index
        /// </summary>
        /// <param name="indexName"></param>
        public void OpenIndex(string indexName)
        {
            string url = string.Format("{0}/{1}/_open",
                mBaseUrl, indexName);

            try
            {
                Logger.Log(this, Level.Trace, "Opening index {0}...", indexName);
                // POST to the _open endpoint; as with CreateIndex, failures are only logged.
                Utility.ToPostUrl(url);
                Logger.Log(this, Level.Trace, "Opened index {0}", indexName);
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "Failed to open index [{0}]. {1}", indexName, e.Message);
            }
        }

        /// <summary>
        /// Closes the given index
        /// </summary>
        /// <param name="indexName"></param>
        public void CloseIndex(string indexName)
        {
            string url = string.Format("{0}/{1}/_close",
                mBaseUrl, indexName);

            try
            {
                Logger.Log(this, Level.Trace, "Closing index {0}...", indexName);
                // POST to the _close endpoint; failures are only logged.
                Utility.ToPostUrl(url);
                Logger.Log(this, Level.Trace, "Closed index {0}", indexName);
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "Failed to close index [{0}]. {1}", indexName, e.Message);
            }
        }

        /// <summary>
        /// Creates, closes and deletes a temporary index.
        /// </summary>
        public void RefreshIndexes()
        {
            // A fixed name, so two refreshes running at once against the same node act on the same
            // index.
            var indexName = "temporary";

            // Any leftover index from an earlier run is removed first, so CreateIndex starts from
            // a new index.
            if (IndexExists(indexName))
            {
                DeleteIndex(indexName);
            }

            // Each step logs and swallows its own errors, so the sequence runs to the end even if
            // one step fails.
            CreateIndex(indexName);
            CloseIndex(indexName);
            DeleteIndex(indexName);
        }

        #endregion

        #region Document Count

        /// <summary>
        /// Gets the document count for the given index name.
        /// </summary>
        /// <param name="indexName"></param>
        /// <returns></returns>
        public long GetIndexDocumentCount(string indexName)
        {
            var url = mBaseUrl + $"/_cat/count/{indexName}";
            long count = 0;

            try
            {
                // The _cat/count reply is plain text of epoch, time and count separated by spaces,
                // so token [2] is the count, and long.Parse accepts the trailing newline. A reply
                // in another shape, or any request error, leaves the count at 0.
                count = long.Parse(Utility.GetJsonFromUrl(url).Split(' ')[2]);
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "Failed to get count of documents in index [{0}]. {1}", indexName, e.Message);
            }

            return count;
        }

        /// <summary>
        /// Gets the document count from the given list of indexes
        /// </summary>
        /// <param name="indexes"></param>
        /// <returns></returns>
        public long GetCountDocumentsFromIndexList(IEnumerable<string> indexes)
        {
            // Each index is queried separately; an index whose count fails adds 0, and an empty
            // list gives 0.
            long totalDocCount = 0;
            foreach (var index in indexes)
            {
                totalDocCount += GetIndexDocumentCount(index);
            }

            return totalDocCount;
        }

        /// <summary>
        /// Gets the document count for all indexes
        /// </summary>
        public long GetAllIndexesDocumentCount()
        {
            var url = mBaseUrl + $"/_cat/count";
            long count = 0;

            try
            {
                // Same parsing as GetIndexDocumentCount, but covering all indexes in one request.
                count = long.Parse(Utility.GetJsonFromUrl(url).Split(' ')[2]);
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "Failed to get count of documents in all indexes. {0}", e.Message);
            }

            return count;
        }

        #endregion

        /// <summary>
        /// Checks to see if the service is running; if it is not, the client is marked as disconnected
        /// </summary>
        /// <returns></returns>
        public bool ServiceStarted()
        {
            try
            {
                bool started;
                using (var mServiceController = new ServiceController(mServiceName))
                {
                    // Reading Status throws if the service is missing; that case is caught below
                    // and returns false without clearing the connected flag.
                    started = mServiceController.Status == ServiceControllerStatus.Running;
                }

                if (!started)
                {
                    // Clearing the flag forces WaitForClientConnect to reconnect once the service
                    // is running again.
                    Disconnect();
                }
                
                return started;
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, "Failed to check if service '{0}' is started. {1}", mServiceName, e.Message);
            }

            return false;
        }

        #region Re-indexing

        /// <summary>
        /// Gets a list of legacy indexes to re-index.
        /// </summary>
        /// <returns></returns>
        public IEnumerable<string> GetListOfIndexesToReindex()
        {
            try
            {
                // The migrated-index file holds one index name per line; a missing file means no
                // index has been migrated.
                var migratedIndexFilePath = ElasticsearchUtil.GetMigratedIndexesFilePath();
                var migratedIndexes = File.Exists(migratedIndexFilePath) ? File.ReadAllLines(migratedIndexFilePath).ToList() : new List<string>();
                var legacyIndexes = GetAllIndexes().ToList();
                //remove indexes that have been reindexed from legacy indices
                var resultIndexes = legacyIndexes.Except(migratedIndexes);

                // Except is a case-sensitive set difference that also drops duplicate names. It is
                // deferred, so Count here and the sort below each run it.
                Logger.Log(this, Level.Trace, "GetListOfIndexesToReindex() - returned [{0}] indexes.", resultIndexes.Count());
                return resultIndexes.OrderBy(s => s);
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "Failed to get list of indexes. {0}", e.Message);
                // Unlike most methods here, failures are rethrown after logging.
                throw;
            }
        }

        #endregion

        #region Methods for Internal use Only

        private void Connect()  //don't make public - see readme file
        {
            try
            {
                // Skips the network when already connected.
                if (!Connected)
                {
                    Logger.Log(this, Level.Trace, "Connecting to Elasticsearch with url: {0} ...", mBaseUrl);

                    //Check by attempting to get main url
                    Utility.GetJsonFromUrl(mBaseUrl);

                    // The root GET above throws if the node is unreachable. GetVersion then
                    // fetches the root again and catches its own errors, returning empty; in that
                    // case the flag stays false with no exception.
                    var version = GetVersion();

                    if (!string.IsNullOrEmpty(version))
                    {
                        Logger.Log(this, Level.Trace, "Connected to Elasticsearch v{0} with url: {1}", version, mBaseUrl);
                        mConnected = true;
                    }                
                }
                else
                {
                    Logger.Log(this, Level.Trace, "Already connected to Elasticsearch with url: {0}", mBaseUrl);
                }
            }
            catch (Exception e)
            {
                mConnected = false;
                // Prefers the inner exception's message, which usually carries the transport
                // error.
                mLastError = e.InnerException != null ? e.InnerException.Message : e.Message;

                Logger.Log(this, Level.Error, "Unable to connect to Elasticsearch. {0}", mLastError);
            }
        }

        private void Disconnect()   //don't make public - see readme file
        {
            mConnected = false;
        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// Gets the current Elasticsearch version
        /// </summary>
        /// <returns></returns>
        private string GetVersion()
        {
            string version = "";
            try
            {
                var jsonResult = Utility.GetJsonFromUrl(mBaseUrl);

                var result = JsonConvert.DeserializeObject<Info>(jsonResult);

                // Takes version.number from the root endpoint reply; any failure is stored in
                // mLastError and yields the empty string that Connect tests for.
                version = result.version.number;
            }
            catch (Exception e)
            {
                mLastError = e.Message;
                Logger.Log(this, Level.Error, "Failed to get version. {0}", e.Message);
            }

            return version;
        }

        private bool WaitForHealthyClusterHealthy(CancellationToken cancelToken)
        {
            cancelToken.ThrowIfCancellationRequested();

            var healthResult = GetClusterHealth();

            // global:: is needed because inside this namespace the name Elasticsearch resolves to
            // jaltaRen.MCC.Server.Common.Elasticsearch rather than to the Elasticsearch.Net
            // library.
            if (healthResult != null && healthResult.status == global::Elasticsearch.Net.Health.Red)
            {
                throw new Exception("Elasticsearch cluster is not healthy");
            }
            else
            {
                Logger.Log(this, Level.Trace, "Elasticsearch cluster is healthy!");
                return true;
            }
        }

        /// <summary>
        /// Checks to see if the service is installed
        /// </summary>
        /// <returns></returns>
        public bool ServiceInstalled()
        {
            try
            {
                // Same check as MigrationRequired, but errors here are logged and read as not
                // installed.
                return Utility.ServiceExists(mServiceName);
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, "Failed to check if service '{0}' is installed. {1}", mServiceName, e.Message);
            }

            return false;
        }

   
        #endregion
    }
}
