/*
 * Checks cluster health and repairs shard corruption directly in the Elasticsearch data directory
 * on disk. RepairCluster runs FixPotentialShardCorruption only when a setting enables it. The fix
 * first confirms the cluster answers with a name. It then walks shard "index" folders, either all
 * of them or only those of one index found through its UUID. In each folder it backs up and then
 * deletes every segments_* file except the newest one, and every corrupted_* file. The private
 * helpers turn file-system exceptions into logged false or null results, so one failed file does
 * not stop the scan.
 */
using Nest;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models;
using jaltaRen.MCC.Server.Common.Elasticsearch.Search;
using jaltaRen.Framework.Common.Logging;
using System;
using System.IO;
using System.Linq;
using System.Threading;
using jaltaRen.MCC.Server.Common.Properties;
using ElasticsearchClient = Nest.ElasticClient;
using Health = Elasticsearch.Net.Health;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Controllers.IndexClient
{
    public class ElasticsearchClusterMaintenanceClient : ElasticsearchClientBase, IElasticsearchClusterMaintenanceClient
    {
        public ElasticsearchClusterMaintenanceClient(ILazyElasticClient lazyClient) : base(lazyClient, false) { }

        protected ElasticsearchClusterMaintenanceClient(ILazyElasticClient lazyClient, bool isMock)
            : base(lazyClient, isMock)
        {
        }
        protected ElasticsearchClusterMaintenanceClient(IDralelioElasticClient client, bool isMock)
            : base(client, isMock)
        {
        }

        /// <summary>
        /// A yellow status counts as healthy; only a null response, an invalid response or a red
        /// status returns false.
        /// </summary>
        public bool IsClusterHealthy()
        {
            ThrowIfClientNotValid();

            ClusterHealthResponse clusterHealthResponse =
                Client.Cluster.Health();

            return clusterHealthResponse != null && clusterHealthResponse.IsValid &&
                    clusterHealthResponse.Status != Health.Red;
        }

        /// <summary>
        /// The sleep after the fix gives shards time to initialize before callers use the cluster
        /// again.
        /// </summary>
        public void RepairCluster()
        {
            ThrowIfClientNotValid();

            if (Settings.Default.FixShardCorruption)
            {
                FixPotentialShardCorruption();
                Thread.Sleep(Settings.Default.ShardInitializationDelay);
            }
        }

        protected void ThrowIfClientNotValid()
        {
            if (Client == null)
            {
                throw new Exception("Client not connected to Elasticsearch.");
            }
        }

        /// <summary>
        /// Returns the number of files removed. An empty indexName scans every index, and a name
        /// limits the scan to that index's UUID folder. Any unexpected exception is logged and
        /// rethrown.
        /// </summary>
        protected int FixPotentialShardCorruption(string indexName = "")
        {
            try
            {
                int filesRemoved = 0;

                var health = Client.Cluster.Health();
                // A missing cluster name is taken to mean the cluster is unreachable or still
                // starting, so nothing on disk is touched.
                if (health == null || string.IsNullOrEmpty(health.ClusterName))
                {
                    Logger.Log(this, Level.Error, $"Scan for potential shard corruption problems aborted: {(health == null ? "the cluster Health API did not return a response, so we couldn't get the name of the cluster..." : "the cluster Health API response did not contain the name of the cluster, verify that the Elasticsearch service is running...")}");
                    return filesRemoved;
                }

                var catIndices = Client.Cat.Indices(i => i.Index(indexName)).Records;
                // The UUID is used only when an index name is given; with an empty name, the
                // directory search below looks for "indices" folders instead.
                var uuid = catIndices.Any() ? catIndices.First().UUID : string.Empty;
                if (!string.IsNullOrEmpty(indexName) && string.IsNullOrEmpty(uuid))
                {
                    Logger.Log(this, Level.Warning,
                        $"Scan for potential shard corruption problems aborted: Index [{indexName}] not found.");
                    return filesRemoved;
                }

                Logger.Log(this, Level.Info, $"Scanning for potential shard corruption problems now{(indexName == string.Empty ? string.Empty : $" for index: [{indexName}], UUID: [{uuid}]")}...");

                // Recursive search under the data directory, so folders with a matching name at
                // any depth are included.
                foreach (string clusterFolder in Directory.GetDirectories(global::jaltaRen.BAL.Settings.Common.ElasticDataDir,
                    indexName == string.Empty ? "indices" : uuid, SearchOption.AllDirectories))
                {
                    foreach (string shardIndexFolder in
                        Directory.GetDirectories(clusterFolder, "index", SearchOption.AllDirectories))
                    {
                        int segmentsFilesCount;
                        // Sorted oldest to newest by last write time, so the last entry is the
                        // segments file treated as current.
                        var segmentsFiles = new DirectoryInfo(shardIndexFolder).GetFiles("segments_*")
                            .OrderBy(f => f.LastWriteTime).ToList();
                        if ((segmentsFilesCount = segmentsFiles.Count) > 1)
                        {
                            Logger.Log(this, Level.Warning,
                                $"There were '{segmentsFilesCount}' segments files found under '{shardIndexFolder}', which most likely indicates a shard corruption problem. Attempting to fix this problem now...");

                            // Every segments file except the newest is removed; for example, with
                            // segments_4, segments_5 and segments_6, only segments_6 stays,
                            // provided it was written last.
                            var lastSegmentsFile = segmentsFiles.LastOrDefault();
                            foreach (var segmentsFile in segmentsFiles)
                            {
                                if (segmentsFile.ToString().Equals(lastSegmentsFile.ToString(), StringComparison.InvariantCultureIgnoreCase))
                                {
                                    continue;
                                }

                                // Because && short-circuits, a file is deleted only after its
                                // backup copy succeeded; a failed backup leaves the file in place
                                // and it is not counted.
                                if (BackupSegmentFile(segmentsFile, indexName) && DeleteFile(segmentsFile.FullName))
                                {
                                    filesRemoved++;
                                    Logger.Log(this, Level.Info,
                                        $"'{segmentsFile.FullName}' was deleted, the shard corruption problem should now be fixed.");
                                }
                            }
                        }

                        int corruptedFilesCount;
                        // All corrupted_* files are removed, with no newest one kept.
                        var corruptedFiles = new DirectoryInfo(shardIndexFolder).GetFiles("corrupted_*").ToList();
                        if ((corruptedFilesCount = corruptedFiles.Count) > 0)
                        {
                            Logger.Log(this, Level.Warning,
                                $"There {(corruptedFilesCount == 1 ? "was" : "were")} {corruptedFilesCount} corrupted_* file{(corruptedFilesCount == 1 ? "" : "s")} found under '{shardIndexFolder}', which indicates a shard corruption problem. Attempting to fix this problem now...");

                            foreach (var corruptedFile in corruptedFiles)
                            {
                                if (BackupCorruptedFile(corruptedFile, indexName) && DeleteFile(corruptedFile.FullName))
                                {
                                    filesRemoved++;
                                    Logger.Log(this, Level.Info, $"'{corruptedFile.FullName}' was deleted.");
                                }
                            }
                            Logger.Log(this, Level.Info,
                                $"The shard corruption problem should now be fixed.");
                        }
                    }
                }

                return filesRemoved;
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, $"Exception occured while trying to fix potential shard corruption: {ex.Message}");
                throw;
            }
        }

        /// <summary>
        /// Backs up under the backup directory, or under the logs directory if that cannot be
        /// created. The subfolder is the index name if given, otherwise the name of the folder two
        /// levels above the shard's "index" folder, with a further subfolder named after the shard folder.
        /// </summary>
        private bool BackupSegmentFile(FileInfo oldestSegmentFile, string indexName = "")
        {
            // The fallback to the logs directory is used when the backup directory cannot be
            // created; if neither can be created, no file is backed up or deleted.
            var segmentFilesBackupDir = Path.Combine(global::jaltaRen.BAL.Settings.Common.BackupDir, "ElasticSearch\\Segments");
            if (!CreateDirectory(segmentFilesBackupDir))
            {
                segmentFilesBackupDir = Path.Combine(global::jaltaRen.BAL.Settings.Common.LogsDir, "Elasticsearch\\Segments");
                if (!CreateDirectory(segmentFilesBackupDir))
                {
                    return false;
                }
            }

            string indexDir;
            if (indexName != string.Empty)
            {
                indexDir = indexName;
            }
            else
            {
                // Walks up from the file: its folder is the shard's "index" folder, the parent is
                // the shard folder, and the grandparent is the index UUID folder, whose name
                // becomes the subfolder.
                var shardIndexDirectory = GetDirectoryInfo(oldestSegmentFile);
                if (shardIndexDirectory == null)
                {
                    return false;
                }

                var shardDirectory = GetParentDirectoryInfo(shardIndexDirectory);
                if (shardDirectory == null)
                {
                    return false;
                }

                var indexIdDirectory = GetParentDirectoryInfo(shardDirectory);
                if (indexIdDirectory == null)
                {
                    return false;
                }

                indexDir = indexIdDirectory.Name;
            }

            // For a file in ...\indices\U\0\index, this yields ...\Segments\U\0 when no index name
            // is given, or ...\Segments\indexName\0 when one is.
            segmentFilesBackupDir = Path.Combine(segmentFilesBackupDir, indexDir, oldestSegmentFile.Directory?.Parent?.Name ?? string.Empty);
            if (!CreateDirectory(segmentFilesBackupDir))
            {
                return false;
            }

            Logger.Log(this, Level.Info, $"Backing up '{oldestSegmentFile.FullName}' under '{segmentFilesBackupDir}'...");
            // Copying with overwrite set means a file backed up earlier is replaced rather than
            // causing an error.
            var copyFileSucceeded = CopyFile(oldestSegmentFile.FullName, Path.Combine(segmentFilesBackupDir, oldestSegmentFile.Name));
            Logger.Log(this, Level.Info, $"'{oldestSegmentFile.FullName}' {(copyFileSucceeded ? "successfully backed up" : "was already backed up (likely by another process)")}");

            return copyFileSucceeded;
        }

        /// <summary>
        /// Same layout as BackupSegmentFile without the shard subfolder, but under a CorruptedFiles folder.
        /// </summary>
        private bool BackupCorruptedFile(FileInfo corruptedFile, string indexName = "")
        {
            var corruptedFilesBackupDir = Path.Combine(global::jaltaRen.BAL.Settings.Common.BackupDir, "ElasticSearch\\CorruptedFiles");
            if (!CreateDirectory(corruptedFilesBackupDir))
            {
                corruptedFilesBackupDir = Path.Combine(global::jaltaRen.BAL.Settings.Common.LogsDir, "Elasticsearch\\CorruptedFiles");
                if (!CreateDirectory(corruptedFilesBackupDir))
                {
                    return false;
                }
            }

            string indexDir;
            if (indexName != string.Empty)
            {
                indexDir = indexName;
            }
            else
            {
                var shardIndexDirectory = GetDirectoryInfo(corruptedFile);
                if (shardIndexDirectory == null)
                {
                    return false;
                }

                var shardDirectory = GetParentDirectoryInfo(shardIndexDirectory);
                if (shardDirectory == null)
                {
                    return false;
                }

                var indexIdDirectory = GetParentDirectoryInfo(shardDirectory);
                if (indexIdDirectory == null)
                {
                    return false;
                }

                indexDir = indexIdDirectory.Name;
            }

            corruptedFilesBackupDir = Path.Combine(corruptedFilesBackupDir, indexDir);
            if (!CreateDirectory(corruptedFilesBackupDir))
            {
                return false;
            }

            Logger.Log(this, Level.Info, $"Backing up '{corruptedFile.FullName}' under '{corruptedFilesBackupDir}'...");
            var copyFileSucceeded = CopyFile(corruptedFile.FullName, Path.Combine(corruptedFilesBackupDir, corruptedFile.Name));
            Logger.Log(this, Level.Info, $"'{corruptedFile.FullName}' {(copyFileSucceeded ? "successfully backed up" : "was already backed up (likely by another process)")}");

            return copyFileSucceeded;
        }

        /// <summary>
        /// Returns true if the directory already exists or was created; any exception is logged and
        /// reported as false.
        /// </summary>
        private bool CreateDirectory(string directoryToCreate)
        {
            try
            {
                if (!Directory.Exists(directoryToCreate))
                {
                    Directory.CreateDirectory(directoryToCreate);
                }

                return true;
            }
            catch (Exception err)
            {
                Logger.Log(this, Level.Error,
                    $"'{directoryToCreate}' could not be created: {err.Message}");
            }
            return false;
        }

        /// <summary>
        /// Returns null on failure, which makes the backup methods return false, so the file is not
        /// deleted.
        /// </summary>
        private DirectoryInfo GetDirectoryInfo(FileInfo fileInfo)
        {
            try
            {
                return fileInfo.Directory;
            }
            catch (DirectoryNotFoundException)
            {
                Logger.Log(this, Level.Info,
                    $"The directory information was not found for file '{fileInfo.Name}', another process must have already taken care of the shard corruption...");
            }
            catch (Exception err)
            {
                Logger.Log(this, Level.Info,
                    $"The directory information was not found for file '{fileInfo.Name}': {err.Message}");
            }
            return null;
        }

        /// <summary>
        /// Returns null on failure; callers treat that as a failed backup.
        /// </summary>
        private DirectoryInfo GetParentDirectoryInfo(DirectoryInfo directoryInfo)
        {
            try
            {
                return directoryInfo.Parent;
            }
            catch (Exception err)
            {
                Logger.Log(this, Level.Error,
                    $"The parent directory information was not found for directory '{directoryInfo.FullName}': {err.Message}");
            }
            return null;
        }

        /// <summary>
        /// Overwrites any existing destination file; returns false and logs the error if the copy
        /// throws.
        /// </summary>
        private bool CopyFile(string sourceFileFullName, string destinationFileFullName)
        {
            try
            {
                File.Copy(sourceFileFullName, destinationFileFullName, true);
                return true;
            }
            catch (Exception err)
            {
                Logger.Log(this, Level.Error,
                    $"Could not copy '{sourceFileFullName}' to '{destinationFileFullName}': {err.Message}");
            }
            return false;
        }

        /// <summary>
        /// Returns false and logs the error if the delete throws, so the file is not counted as
        /// removed.
        /// </summary>
        private bool DeleteFile(string fileToDelete)
        {
            try
            {
                File.Delete(fileToDelete);
                return true;
            }
            catch (Exception err)
            {
                Logger.Log(this, Level.Error,
                    $"Could not delete '{fileToDelete}': {err.Message}");
            }

            return false;
        }
    }
}
