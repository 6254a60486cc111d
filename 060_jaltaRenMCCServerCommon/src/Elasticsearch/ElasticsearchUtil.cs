/*
 * Manages a local Elasticsearch node from start to finish. It installs and configures a version 8
 * service from a zip, uninstalls that service and a legacy version 2 one, migrates legacy indexes
 * by reindexing, and creates, lists, deletes and restores snapshots. Config changes go through
 * GenerateScript and ExecuteScript, which use PowerShell to rewrite flat 'key: value' lines of
 * elasticsearch.yml, and ParseYml reads those lines back. Cluster calls share one lazily created
 * client in mClient, which ConnectElasticsearch replaces with a client bound to the chosen port.
 * Long cluster operations restart the shared mTaskStopwatch and mLogStopwatch and then poll
 * CheckTaskRunning, so only one such operation should run at a time. Two marker files under
 * Services\StorageService, MigratedIndexes and SnapshotRequired, carry migration state between
 * Reindex, CreateClusterSnapshot, the uninstall methods and
 * ReconfigureElasticsearchVersion8ToDefaultSettings.
 */
#region Using Statements

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Dynamic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Management;
using System.Net;
using System.ServiceProcess;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Elasticsearch.Net;
using Microsoft.VisualBasic.Devices;
using Microsoft.Win32;
using Nest;
using Newtonsoft.Json;
using jaltaRen.BAL.Settings;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Management.Messages;
using jaltaRen.Configuration.TaskManagement;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Registry;
using jaltaRen.Framework.Common.Utils;
using jaltaRen.Framework.Common.TimeServices;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using jaltaRen.MCC.Server.Common.Elasticsearch.Extensions;
using jaltaRen.MCC.Server.Common.Elasticsearch.Helpers;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.MCC.Server.Common.Elasticsearch.Security;
using jaltaRen.MCC.Server.Common.Models;
using jaltaRen.MCC.Server.Common.Properties;
using YamlDotNet.Serialization;
using YamlDotNet.Serialization.NamingConventions;
using Token = jaltaRen.Framework.Common.Logging.Token;
using Level = jaltaRen.Framework.Common.Logging.Level;
using Settings = jaltaRen.MCC.Server.Common.Properties.Settings;
using TimeProvider = jaltaRen.Framework.Common.TimeServices.TimeProvider;

#endregion

namespace jaltaRen.MCC.Server.Common.Elasticsearch
{
	using Utility = jaltaRen.MCC.Server.Common.Elasticsearch.Helpers.Utility; // jaltaRen.Utility (158) hides the imported one

	/// <summary>
	/// Holds no instance state. The static fields below are computed once at type initialization,
	/// in declaration order, so a field that reads another field must come after it, as
	/// mElasticZipFilename follows mElasticVersion.
	/// </summary>
	public static class ElasticsearchUtil
	{
		public const string ElasticVersion8ServiceName = "elasticsearchv8";
		/// <summary>
		/// Evaluated once at type initialization. It gives the x64 name when that service exists
		/// and otherwise the x86 name, even if no legacy service is installed, so callers still
		/// check existence through Utility.ServiceExists.
		/// </summary>
		public static readonly string ElasticVersion2ServiceName = Utility.ServiceExists("elasticsearch-service-x64") ? "elasticsearch-service-x64" : "elasticsearch-service-x86";

		/// <summary>
		/// CreateRepository compares these names by value to decide each repository's folder. They
		/// are public and writable, so changing one changes which folder later snapshots under that
		/// name go to.
		/// </summary>
		public static string MainRepository = "elastic_index_full_snapshot";
		public static string MonthlyRepository = "elastic_index_monthly_snapshot";
		public static string ReindexRepository = "elastic_reindex_snapshot";
		public static string ArchiveRepository = "elastic_archive_snapshot";

		/// <summary>
		/// Applied as the per-request timeout on the create and restore snapshot calls, which ask
		/// the server to wait for completion before answering.
		/// </summary>
		public static readonly TimeSpan SnapshotRequestTimeout = Settings.Default.ElasticsearchSnapshotRequestTimeout;
		private static readonly string mElasticVersion = Settings.Default.ElasticsearchVersion;
		/// <summary>
		/// Names the install zip, so version {v} gives 'elasticsearch-{v}-windows-x86_64.zip'.
		/// GetZippedFolderName derives the extracted folder name from this value.
		/// </summary>
		private static readonly string mElasticZipFilename = string.Format("elasticsearch-{0}-windows-x86_64.zip", mElasticVersion);
		/// <summary>
		/// Used as node.name, as a host in reindex.remote.whitelist, as the site key on archive
		/// installs, and as the transport host of the legacy node.
		/// </summary>
		private static readonly string mLocalHostname = Dns.GetHostName();
		/// <summary>
		/// Resolved once from the legacy service's registry entry at type initialization. Every
		/// legacy backup, config edit and uninstall step below works against this cached path.
		/// </summary>
		private static readonly string mElasticVersion2Home = GetLegacyElasticsearchPath();
		/// <summary>
		/// mTaskStopwatch times the whole running operation for progress logs. mLogStopwatch is
		/// restarted after each progress line, so CheckTaskRunning logs at most about every ten
		/// seconds.
		/// </summary>
		private static readonly Stopwatch mTaskStopwatch = new Stopwatch();
		private static readonly Stopwatch mLogStopwatch = new Stopwatch();
		private static readonly Token mToken = new Token(typeof(ElasticsearchUtil));
		public const string DISK_WATERMARK_LOW = "cluster.routing.allocation.disk.watermark.low";
		public const string DISK_WATERMARK_HIGH = "cluster.routing.allocation.disk.watermark.high";
		public const string DISK_WATERMARK_FLOOD = "cluster.routing.allocation.disk.watermark.flood_stage";

		/// <summary>
		/// ConfigureElasticsearch writes these only for keys absent from the yml.
		/// GetDiskWatermarkOptionDictionary returns them when reading fails, and
		/// GetHighDiskWatermarkBytes falls back to the high entry.
		/// </summary>
		private static readonly Dictionary<string, string> mDefaultDiskWatermarkOptionsDictionary =
			new Dictionary<string, string>() { { DISK_WATERMARK_LOW, "40gb" }, { DISK_WATERMARK_HIGH, "20gb" }, { DISK_WATERMARK_FLOOD, "5gb" } };

		/// <summary>
		/// Cached by GetSiteKey after the first lookup that returns a value. While it is null or
		/// empty, each call looks the key up again.
		/// </summary>
		private static string mSiteKey;
		private const string mElasticVersion2 = "2.4.1";

		/// <summary>
		/// Shared client. GetClient creates it lazily, and IsClientConnected overwrites it on every
		/// connection attempt that succeeds.
		/// </summary>
		private static IDralelioElasticClient mClient;

		#region Elasticsearch High-Level API

		/// <summary>
		/// Gets values of DISK_WATERMARK_LOW, DISK_WATERMARK_HIGH and DISK_WATERMARK_FLOOD in elasticsearch.yml
		/// </summary>
		/// <returns>Dictionary</returns>
		/// <exception cref="Exception"></exception>
		public static Dictionary<string, string> GetDiskWatermarkOptionDictionary()
		{
			// ParseYml logs and returns an empty string for a missing file or key instead of
			// throwing. A yml without these keys therefore yields a dictionary of empty values,
			// and the defaults are returned only when building the path or the dictionary itself
			// throws.
			try
			{
				var ymlPath = Path.Combine(Path.Combine(jaltaRen.BAL.Settings.SettingsCommonWrapper.InstallDir, "Services", "Elasticsearch"), @"config\elasticsearch.yml");
				return new Dictionary<string, string>()
				{
					{ DISK_WATERMARK_LOW, ParseYml(ymlPath, DISK_WATERMARK_LOW) },
					{ DISK_WATERMARK_HIGH, ParseYml(ymlPath, DISK_WATERMARK_HIGH) },
					{ DISK_WATERMARK_FLOOD, ParseYml(ymlPath, DISK_WATERMARK_FLOOD) }
				};
			}
			catch (Exception ex)
			{
				Logger.Log(Level.Error, mToken, "GetDiskWatermarkOption() - Failed to get disk watermark options from elasticsearch.yml, using default values. {0}", ex.Message);
				// Returns the shared default dictionary instance, so a caller that edits the
				// result also changes the defaults ConfigureElasticsearch writes later.
				return mDefaultDiskWatermarkOptionsDictionary;
			}
		}

		/// <summary>
		/// Updates values of DISK_WATERMARK_LOW, DISK_WATERMARK_HIGH and DISK_WATERMARK_FLOOD in elasticsearch.yml
		/// </summary>
		/// <param name="diskWatermarkOptions"></param>
		/// <exception cref="Exception"></exception>
		public static void SetDiskWatermarkOption(Dictionary<string, string> diskWatermarkOptions)
		{
			try
			{
				// An empty dictionary is treated as an error. A null dictionary fails on this line
				// as well, and the catch below logs and rethrows it.
				if (diskWatermarkOptions.Count() == 0)
				{
					throw new Exception("diskWatermarkOptions dictionary is empty.");
				}

				foreach (var diskWatermarkOption in diskWatermarkOptions)
				{
					Logger.Log(Level.Information, mToken, "Updating key: [{0}] with value: [{1}] in elasticsearch.yml", diskWatermarkOption.Key, diskWatermarkOption.Value);
					// Each entry is a separate PowerShell run that rewrites the whole yml. With
					// throwOnError true, the first failing key stops the loop, and the keys before
					// it stay written.
					ExecuteScript(GenerateScript(Path.Combine(jaltaRen.BAL.Settings.SettingsCommonWrapper.InstallDir, "Services", "Elasticsearch"), diskWatermarkOption.Key, diskWatermarkOption.Value), true);
				}
			}
			catch (Exception ex)
			{
				Logger.Log(Level.Error, mToken, "SetDiskWatermarkOption() - Failed to update disk watermark options in elasticsearch.yml. {0}", ex.Message);
				throw;
			}
		}

		/// <summary>
		/// Retrieves the legacy Elasticsearch version 2 path from services
		/// </summary>
		/// <returns></returns>
		public static string GetLegacyElasticsearchPath()
		{
			// Get elastic version v2 path
			IRegistryManager registry = new RegistryManager();
			IFileAndDirectoryManager fileAndDirectoryMgr = new FileAndDirectoryManager();
			// Formatted with each legacy service name in turn. The x64 entry is read first, and
			// the x86 entry only when x64 has no ImagePath.
			var keyPath = @"SYSTEM\CurrentControlSet\services\{0}";
			// The service ImagePath is the exe plus arguments. The quoted part, or else the first
			// space-separated token, is the exe path, and home is two folders up from it.
			var serviceName = registry.GetKeyValue(RegistryHive.LocalMachine, string.Format(keyPath, "elasticsearch-service-x64"), "ImagePath") ??
				registry.GetKeyValue(RegistryHive.LocalMachine, string.Format(keyPath, "elasticsearch-service-x86"), "ImagePath");

			//ElasticsearchV2 folder does not exist, this is a new install or machine was never installed with v2.4.1
			if (string.IsNullOrEmpty(serviceName))
			{
				// Falls back to the default chocolatey bin folder. When that folder exists, the
				// method goes on and derives the home folder from this bin path the same way it
				// would from an ImagePath.
				serviceName = Environment.ExpandEnvironmentVariables(@"%programdata%\chocolatey\lib\elasticsearch\tools\elasticsearch-2.4.1\bin\");
				if (Directory.Exists(serviceName))
				{
					Logger.Log(Level.Warning, mToken, "No Elasticsearch service installed on this machine, but we found the files on the hard drive. Defaulting to this instance.");

				}
				else
				{
					// Neither a service nor the files exist, so the bin path is returned as is,
					// without the two-level walk below. LegacyElasticsearchExists then finds
					// neither a service nor a folder.
					return string.Format(@"{0}\chocolatey\lib\elasticsearch\tools\elasticsearch-2.4.1\bin\", Environment.GetEnvironmentVariable("programdata"));
				}
			}

			// For a quoted ImagePath such as '"...\bin\x.exe" args', splitting on quotes puts the
			// exe path at index 1. For an unquoted one, everything before the first space is
			// taken.
			var elasticHome = fileAndDirectoryMgr.GetContainingFolder(serviceName.StartsWith("\"") ? serviceName.Split('"')[1] : serviceName.Split(' ').First());
			var parentDirectory = fileAndDirectoryMgr.GetParentDirectoryName(elasticHome);
			Logger.Log(Level.Information, mToken, "Fetching Elasticsearch path [{0}] returned: [{1}]", elasticHome, parentDirectory);
			return parentDirectory;
		}

		/// <summary>
		/// Queries on the global services to determine if an Elasticsearch version 2 run exists on the system
		/// </summary>
		/// <returns></returns>
		/// <exception cref="Exception"></exception>
		public static bool LegacyElasticsearchExists()
		{
			try
			{
				// Either a service entry or the home folder counts as an install, so leftover
				// files alone make this return true.
				return Utility.ServiceExists(ElasticVersion2ServiceName) || Directory.Exists(mElasticVersion2Home);
			}
			catch (Exception ex)
			{
				Logger.Log(Level.Error, mToken, "Failed to determine if a legacy Elasticsearch exists. {0}", ex);
				throw ex;
			}
		}

		/// <summary>
		/// Gets the snapshot directory.
		/// </summary>
		/// <returns>The snapshot directory.</returns>
		/// <exception cref="Exception"></exception>
		public static string GetIndexSnapshotDirectory()
		{
			try
			{
				var backupDir = jaltaRen.BAL.Settings.Common.BackupDir;
				Logger.Log(Level.Information, mToken, "GetIndexSnapshotDirectory() - BackupDir: [{0}]", backupDir);
				//Directory is missing from the registry
				if (backupDir.IsNullOrEmpty())
				{
					Logger.Log(Level.Error, mToken, "Cannot find backup directory path '{0}' in the registry", backupDir);
					// The caller receives the same null or empty value, and no folder is created.
					return backupDir;
				}
				var snapshotFolder = Path.Combine(backupDir, "SearchStorage");
				if (!Directory.Exists(snapshotFolder))
				{
					Logger.Log(Level.Information, mToken, "Creating directory [{0}]", snapshotFolder);
					Directory.CreateDirectory(snapshotFolder);
				}
				return snapshotFolder;
			}
			catch (Exception ex)
			{
				Logger.Log(Level.Error, mToken, "GetIndexSnapshotDirectory() - Cannot get the snapshot directory. {0}", ex);
				// Any failure, including one while creating the folder, yields an empty string
				// instead of an exception.
				return string.Empty;
			}
		}

		/// <summary>
		/// Create the directory.
		/// </summary>
		/// <param name="directoryName">Directory name.</param>
		/// <returns></returns>
		private static void CreateDirectory(string directoryName)
		{
			// Errors are logged and swallowed, so a caller such as CreateRepository carries on
			// even when the folder could not be made.
			try
			{
				if (Directory.Exists(directoryName))
				{
					Logger.Log(Level.Verbose, mToken, "CreateDirectory() - Directory [{0}] already exists.", directoryName);
				}
				else
				{
					Logger.Log(Level.Information, mToken, "Creating directory [{0}]", directoryName);
					Directory.CreateDirectory(directoryName);
				}
			}
			catch (Exception ex)
			{
				Logger.Log(Level.Error, mToken, "CreateDirectory() - Failed to create directory [{0}]. {1}", directoryName, ex);
			}
		}

		/// <summary>
		/// Moves a message record's .msg file from the multimedia storage (or its archive folder)
		/// into the destination folder, then records that folder as the message's archive path in
		/// its index (written for this build from the Elasticsearch manager's archive job). The
		/// file's path is left in the record's _messagePath. False, and nothing moved, when the
		/// destination already holds the file. dontAskAgain belongs to the caller's error prompt;
		/// nothing here asks.
		/// </summary>
		public static bool MoveToArchive(RecordBase record, string destinationFolder, IDralelioElasticClient client, ref bool dontAskAgain)
		{
			// Falls back to DataDirectory\SearchStorage under the install folder when no
			// multimedia storage path is configured.
			var storagePath = SettingsCommonWrapper.MultimediaStoragePath;
			if (string.IsNullOrEmpty(storagePath))
			{
				storagePath = Path.Combine(SettingsCommonWrapper.InstallDir, @"DataDirectory\SearchStorage");
			}
			// A record without a creation date is treated as created now, in UTC. The same value
			// goes to the path lookup and to the index update, so both use one date.
			var dateCreated = record.DateCreated ?? DateTime.UtcNow;
			var controller = new MessageIndexController(client);
			// A missing site key is passed as Guid.Empty. The record's current ArchivePath is
			// passed along with the date.
			record._messagePath = new MessageConversation(record.Id, controller, storagePath).GetFilePath(record.SiteKey ?? Guid.Empty, dateCreated, record.ArchivePath);
			var destination = Path.Combine(destinationFolder, Path.GetFileName(record._messagePath));
			// This check runs before any folder is created or file touched, so a false result
			// leaves both the disk and the index unchanged; File.Move would otherwise throw on an
			// existing destination.
			if (File.Exists(destination))
			{
				Logger.Log(Level.Warning, mToken, "MoveToArchive() - '{0}' already exists.", destination);
				return false;
			}

			// CreateDirectory does nothing when the folder already exists. File.Move then throws
			// if the source file is missing, before the index is touched.
			Directory.CreateDirectory(destinationFolder);
			File.Move(record._messagePath, destination);
			// The index is updated only once the file has moved.
			controller.Update(new MsgRecord(record.Id) { DateCreated = dateCreated, ArchivePath = destinationFolder }, false);
			Logger.Log(Level.Info, mToken, "MoveToArchive() - Moved '{0}' to '{1}'.", record._messagePath, destination);
			return true;
		}

		/// <summary>
		/// Deletes the snapshot.
		/// </summary>
		/// <returns><c>true</c>, if snapshot was deleted, <c>false</c> otherwise.</returns>
		/// <param name="snapshotName">Snapshot name.</param>
		/// <param name="repositoryName">Repository name.</param>
		public static bool DeleteSnapshot(string snapshotName, string repositoryName)
		{
			try
			{
				Logger.Log(Level.Information, mToken, "DeleteSnapshot() - Deleting snapshotName [{0}] in repoName [{1}]...", snapshotName, repositoryName);

				// Both names are required. When one is missing, it is logged, thrown, then logged
				// again and rethrown by the catch.
				if (snapshotName.IsNullOrEmpty() || repositoryName.IsNullOrEmpty())
				{
					Logger.Log(Level.Warning, mToken, "DeleteSnapshot() - Unable to delete, snapshotName and repositoryName are required.");
					throw new Exception("Repository name and snapshot name are required.");
				}

				//Nest client is deleting it.
				var response = GetClient().Snapshot.Delete(repositoryName, snapshotName);
				// Success needs a non-null, valid response whose low-level call also succeeded.
				// Anything else falls through to a throw that carries the client's debug
				// information.
				if (response != null && response.IsValid && response.ApiCall != null && response.ApiCall.Success)
				{
					Logger.Log(Level.Information, mToken, "The snapshot [{0}] deleted successfully.", snapshotName);
					return true;
				}

				Logger.Log(Level.Error, mToken, "The snapshot [{0}] failed to delete. {1}", snapshotName, response.DebugInformation);
				throw new Exception(response.DebugInformation);
			}
			catch (Exception ex)
			{
				Logger.Log(Level.Error, mToken, "Error deleting snapshot '{0}'. {1}", snapshotName, ex.Message);
				throw;
			}
		}

		/// <summary>
		/// Determine if the proposed snapshot name is a duplicate.  If it is, append the timestamp to it.
		/// </summary>
		/// <returns>The snapshot name.</returns>
		/// <param name="oldSnapshots">Old snapshots.</param>
		/// <param name="proposedSnapshotName">Proposed snapshot name.</param>
		public static string ValidateSnapshotName(IEnumerable<Snapshot> oldSnapshots, string proposedSnapshotName)
		{
			// The comparison is exact and case sensitive. A clash appends the local time of day,
			// so 'x' at 14:03:07.250 becomes 'x.14.03.07.250', and the suffixed name is not
			// checked against the list again.
			if (oldSnapshots.Any(s => s.Name == proposedSnapshotName))
			{
				Logger.Log(Level.Verbose, mToken, "Appending the snapshot name with a timestamp because another snapshot exists with the name {0}", proposedSnapshotName);
				return string.Format("{0}.{1}", proposedSnapshotName, DateTime.Now.ToString("HH.mm.ss.fff"));
			}
			return proposedSnapshotName;
		}

		/// <summary>
		/// Gets snapshot name list.
		/// </summary>
		/// <returns>The all snapshots.</returns>
		/// <param name="repositoryName">Repository name.</param>
		public static IEnumerable<Snapshot> GetAllSnapshots(string repositoryName)
		{
			try
			{
				// Passes '_all' as the snapshot pattern, so every snapshot in the repository is
				// listed.
				return GetClient().Snapshot.Get(repositoryName, "_all").Snapshots;
			}
			catch (Exception ex)
			{
				Logger.Log(Level.Error, mToken, "GetAllSnapshots() - Failed to get all snapshots. {0}", ex.Message);
				throw;
			}
		}

		/// <summary>
		/// Gets snapshot name list.
		/// </summary>
		/// <returns>The all snapshots.</returns>
		/// <param name="repositoryName">Repository name.</param>
		/// <param name="snapshotName">Snapshot name.</param>
		public static Snapshot GetSnapshot(string repositoryName, string snapshotName)
		{
			try
			{
				// Takes the first snapshot in the response. First throws when nothing matched, and
				// that exception is logged and rethrown.
				return GetClient().Snapshot.Get(repositoryName, snapshotName).Snapshots.First();
			}
			catch (Exception ex)
			{
				Logger.Log(Level.Error, mToken, "GetSnapshot() - Failed to get snapshot [{0}] stats. {1}", snapshotName, ex.Message);
				throw;
			}
		}

		/// <summary>
		/// Gets all snapshots including their sizes and other metadata.
		/// </summary>
		/// <param name="repositoryName">Repository name.</param>
		/// <returns></returns>
		public static List<CatSnapshotsRecord> GetAllSnapshotsDetailed(string repositoryName)
		{
			try
			{
				// Uses the cat snapshots API and orders by id with string ordering, so 'snap_10'
				// sorts before 'snap_9'.
				return GetClient().Cat.Snapshots(r => r.RepositoryName(repositoryName)).Records.OrderBy(o => o.Id).ToList();
			}
			catch (Exception ex)
			{
				Logger.Log(Level.Error, mToken, "GetAllSnapshotsDetailed() - Failed to get all snapshots. {0}", ex.Message);
				throw;
			}
		}

		/// <summary>
		/// Reindex the specified sourceIndex to the destinationIndex.
		/// </summary>
		/// <param name="sourceIndex">Source index.</param>
		/// <param name="destinationIndex">Destination index.</param>
		/// <param name="version">Version old or new</param>
		/// <param name="totalDocCount">The total doc count.</param>
		/// <param name="size">Size of the batch of documents to pull per call to elastic (default to 100).</param>
		/// <returns></returns>
		public static ReindexResponse Reindex(string sourceIndex, string destinationIndex, Version version, double totalDocCount, int size = 100)
		{
			// Validation throws before any work is done. A totalDocCount of 0 then counts as
			// success without touching the cluster or the marker files.
			if (sourceIndex.IsNullOrEmpty() || destinationIndex.IsNullOrEmpty())
			{
				Logger.Log(Level.Error, mToken, "Reindex() - The source and destination indexes are required.");
				throw new Exception("The source and destination indexes are required.");
			}

			var response = new ReindexResponse();
			//source doesn't have any documents to reindex, it's reindexed
			if (totalDocCount == 0)
			{
				Logger.Log(Level.Warning, mToken, "Reindex() - Skipping reindex '{0}' because there are 0 documents.", sourceIndex);
				response.IndexWasReindexed = true;
				return response;
			}

			// Declared before the try so the finally block can tell whether the marker path was
			// ever resolved.
			var migratedFilePath = string.Empty;
			try
			{
				var elasticUri = new Uri(@"http://127.0.0.1:9200");
				// Resolving this path also creates the StorageService folder when it is missing.
				migratedFilePath = GetMigratedIndexesFilePath();

				// Both shared stopwatches restart here, so CheckTaskRunning's progress lines
				// measure this reindex.
				mTaskStopwatch.Restart();
				mLogStopwatch.Restart();
				Logger.Log(Level.Information, mToken, "Re-indexing '{0}' with batch size: [{1}] ...", sourceIndex, size);

				ReindexOnServerResponse reindexOnServerResponse = new ReindexOnServerResponse();
				// Old reindexes from the remote legacy node and also turns refresh off on the
				// request. New copies between two indexes on the same node. Both start a
				// background task and return its id instead of waiting; size sets the batch size
				// per call.
				if (version == Version.Old)
				{
					reindexOnServerResponse = GetClient().ReindexOnServer(r =>
						r.Source(sd => sd
							.Remote(rm => rm
								.Host(elasticUri))
							.Index(sourceIndex)
						.Size(size))
						.Destination(de => de.Index(destinationIndex)).WaitForCompletion(false).Refresh(false)
					);
				}
				else
				{
					reindexOnServerResponse = GetClient().ReindexOnServer(r =>
						r.Source(s => s
							.Index(sourceIndex)
							.Size(size))
							.Destination(d => d
								.Index(destinationIndex))
							.WaitForCompletion(false)
					);
				}
				
				var task = reindexOnServerResponse.Task;

				var checkReindex = GetClient().Tasks.GetTask(task);

				// Polls the task until it is done. Each pass sleeps one second inside
				// CheckTaskRunning, which logs the destination index's document count against
				// totalDocCount about every ten seconds.
				while (!checkReindex.Completed)
				{
					CheckTaskRunning(string.Format("Re-index '{0}'", sourceIndex), destinationIndex, totalDocCount);
					checkReindex = GetClient().Tasks.GetTask(task);
				}
				// Reads the reindex result embedded in the finished task. Took and Total come from
				// that result, not from the status response.
				var taskResult = checkReindex.GetResponse<ReindexOnServerResponse>();
				if (checkReindex.ApiCall.Success && checkReindex.IsValid)
				{
					response.IndexWasReindexed = true;
					if (version == Version.Old)
					{
						// Each migrated legacy index is appended as one line. MigrationRan only
						// checks that the file exists, so the first success marks the migration as
						// run.
						File.AppendAllText(migratedFilePath, string.Format("{0}{1}", sourceIndex, Environment.NewLine));
					}
					// Took is converted to a TimeSpan and reported both in the response and in the
					// log.
					var time = taskResult.Took.ToTimeSpan();
					response.NumberReindexedDocuments = taskResult.Total;
					response.TimeToReindex = time;
					Logger.Log(Level.Information, mToken, "Successfully re-indexed '{0}' with [{1}] document{2}, Total time: {3}",
						 sourceIndex,
						 taskResult.Total.FormatNumber(),
						 taskResult.Total == 1 ? "" : "s",
						 time.FormatTime()
					);
				}
				else
				{
					// Uses the server error text if there is one, then the transport exception
					// message, then 'Unknown'.
					var error = checkReindex.ServerError != null ? checkReindex.ServerError.Error.ToString() : checkReindex.ApiCall.OriginalException?.Message ?? "Unknown";
					Logger.Log(Level.Error, mToken, "Failed to re-index '{0}'. {1}", sourceIndex, error);

					// A 'content_too_long_exception' cause is raised as ContentTooLongException,
					// so callers can tell it apart from the generic failure below.
					if (checkReindex.ServerError != null && checkReindex.ServerError.Error != null && checkReindex.ServerError.Error.CausedBy != null &&
						checkReindex.ServerError.Error.CausedBy.Type != null && checkReindex.ServerError.Error.CausedBy.Type.EqualsIgnoreCase("content_too_long_exception"))
					{
						throw new ContentTooLongException();
					}
					throw new Exception("Failed to re-index");
				}
			}
			catch (Exception exc)
			{
				Logger.Log(Level.Error, mToken, "Failed to re-index. {0}", exc);
				throw;
			}
			finally
			{
				// Runs on success or failure, but writes markers only after a successful Old
				// reindex.
				if (response.IndexWasReindexed && !migratedFilePath.IsNullOrEmpty() && version == Version.Old)
				{
					var snapshotRequiredFilePath = GetSnapshotRequiredFilePath();
					// Create a snapshot required message if one isn't already there
					if (!File.Exists(snapshotRequiredFilePath))
					{
						// Creates an empty SnapshotRequired marker. SnapshotRequired() reports it,
						// and a successful CreateClusterSnapshot deletes it.
						File.Create(snapshotRequiredFilePath);
						Logger.Log(Level.Debug, mToken, "SnapshotRequired file written to '{0}'", snapshotRequiredFilePath);
					}
					if (Logger.ShouldLog(Level.Debug))
					{
						Logger.Log(Level.Debug, mToken, "MigratedIndexes file written to '{0}'", migratedFilePath);
					}
				}
			}

			return response;
		}

		/// <summary>
		/// Gets the database size, calculated from folders
		/// </summary>
		/// <returns>The database index folder size.</returns>
		public static double GetDatabaseSize(Version version)
		{
			var sum = 0.0;
			// Old data is read from the legacy yml's path.data plus the site key folder and
			// nodes\0\indices. New data is read from path.data\indices. A missing indices folder
			// leaves the sum at 0.
			try
			{
				//indexes folder doesn't exist, we have 0 bytes.
				var indexFolder = version == Version.Old ?
					Path.Combine(GetDataPathFromYml(version), GetSiteKey(), @"nodes\0\indices") :
					Path.Combine(GetDataPathFromYml(version), "indices");
				if (Directory.Exists(indexFolder))
				{
					// Each top-level entry is one index folder. Files sitting directly in the
					// indices folder are not counted, while every file at any depth below an index
					// folder is.
					foreach (var dir in Directory.GetDirectories(indexFolder, "*", SearchOption.TopDirectoryOnly))
					{
						sum += Directory.EnumerateFiles(dir, "*", SearchOption.AllDirectories)
							.Sum(fileInfo => (new FileInfo(fileInfo).Length));
					}
				}
			}
			catch (Exception ex)
			{
				Logger.Log(Level.Error, mToken, "Failed to get database indexes size. {0}", ex);
				throw ex;
			}
			return sum;
		}

		/// <summary>
		/// Picks the record type by the first matching substring of the lowercased name, in the
		/// order case, message, voice, popularity, reply, contact, so 'message_case_2' is counted
		/// as CaseRecord. Returns -1 when the count request fails, and 0 for an empty name or a
		/// name matching none of them.
		/// </summary>
		public static double GetIndexDocumentCount(string indexName)
		{
			double count = 0;
			if (!string.IsNullOrEmpty(indexName))
			{
				indexName = indexName.ToLower();
				if (indexName.Contains("case"))
				{
					// The count is used only when both the response and its low-level call report
					// success; otherwise it becomes -1.
					var response = GetClient().Count<CaseRecord>(cs => cs
						.Index(indexName)
						.Query(q => q
							.QueryString(qs => qs)));
					count = response.IsValid && response.ApiCall.Success ? response.Count : -1;
				}
				else if (indexName.Contains("message"))
				{
					var response = GetClient().Count<MsgRecord>(cs => cs
							.Index(indexName)
							.Query(q => q
								.QueryString(qs => qs)));
					count = response.IsValid && response.ApiCall.Success ? response.Count : -1;
				}
				else if (indexName.Contains("voice"))
				{
					var response = GetClient().Count<VoiceRecord>(cs => cs
						.Index(indexName)
						.Query(q => q
							.QueryString(qs => qs)));
					count = response.IsValid && response.ApiCall.Success ? response.Count : -1;
				}
				else if (indexName.Contains("popularity"))
				{
					var response = GetClient().Count<PopularityRecord>(cs => cs
						.Index(indexName)
						.Query(q => q
							.QueryString(qs => qs)));
					count = response.IsValid && response.ApiCall.Success ? response.Count : -1;
				}
				else if (indexName.Contains("reply"))
				{
					var response = GetClient().Count<ReplyTemplateRecord>(cs => cs
						.Index(indexName)
						.Query(q => q
							.QueryString(qs => qs)));
					count = response.IsValid && response.ApiCall.Success ? response.Count : -1;
				}
				else if (indexName.Contains("contact"))
				{
					var response = GetClient().Count<ContactRecord>(cs => cs
						.Index(indexName)
						.Query(q => q
							.QueryString(qs => qs)));
					count = response.IsValid && response.ApiCall.Success ? response.Count : -1;
				}
			}
			else
			{
				Logger.Log(Level.Error, mToken, "GetIndexDocumentCount() - indexName is required.");
			}

			return count;
		}

		/// <summary>
		/// Gets the index size.
		/// </summary>
		/// <returns>The index size.</returns>
		/// <param name="indexName">Index name.</param>
		public static double GetIndexSize(string indexName)
		{
			return GetIndicesSize(new string[] { indexName });
		}

		/// <summary>
		/// Gets the index size.
		/// </summary>
		/// <returns>The index size.</returns>
		/// <param name="indexName">Index name.</param>
		public static string GetIndexSizeString(string indexName)
		{
			return GetIndicesSizeString(new string[] { indexName });
		}

		/// <summary>
		/// Gets the indices size.
		/// </summary>
		/// <returns>The indices size.</returns>
		/// <param name="indices">Indices.</param>
		public static string GetIndicesSizeString(string[] indices)
		{
			return GetIndicesSize(indices).FormatSize();
		}

		/// <summary>
		/// Gets the indices size.
		/// </summary>
		/// <returns>The indices size.</returns>
		/// <param name="indices">Indices.</param>
		public static double GetIndicesSize(string[] indices)
		{
			double result = 0;
			// The index get API resolves the given names, so an alias or wildcard pattern expands
			// to the concrete indexes. Each one is then measured with its own stats call.
			var catIndexResult = GetClient().Indices.Get(indices);
			foreach (IndexName val in catIndexResult.Indices.Keys)
			{
				IndicesStatsResponse indexStatsRes = GetClient().Indices.Stats(val);
				if (indexStatsRes.ApiCall.Success && indexStatsRes.IsValid)
				{
					// Adds the store size from the total stats across all shard copies. Missing
					// stats or store data add 0, and failed stats calls are skipped.
					result += indexStatsRes.Stats == null ? 0 :
											(indexStatsRes.Stats.Total.Store == null ? 0 :
											indexStatsRes.Stats.Total.Store.SizeInBytes);
				}
			}
			return result;
		}

		/// <summary>
		/// Gets the size of the elastic search storage.
		/// </summary>
		/// <returns>The search storage size.</returns>
		public static double GetSearchStorageSize()
		{
			// Sums every file under BackupDir\SearchStorage, the folder ConfigureElasticsearch
			// sets as path.repo, so all snapshot repositories are measured together. A missing
			// folder gives 0.
			var sum = 0.0;
			try
			{
				var repoPath = Path.Combine(SettingsCommonWrapper.BackupDir, "SearchStorage");
				if (Directory.Exists(repoPath))
				{
					sum = Directory.EnumerateFiles(repoPath, "*", SearchOption.AllDirectories).Sum(fileInfo => (new FileInfo(fileInfo).Length));
				}
			}
			catch (Exception ex)
			{
				Logger.Log(Level.Error, mToken, "Failed to get SearchStorage size. {0}", ex);
				throw ex;
			}
			return sum;
		}

		/// <summary>
		/// Creates the templates.
		/// </summary>
		public static void CreateIndexTemplates()
		{
			try
			{
				// Each controller is built with the shared client and then discarded. Nothing else
				// is called on them, so any template setup happens in their constructors.
				Logger.Log(Level.Information, mToken, "Creating Index Templates ...");

				//Sending client, they already have indexes created if they're migrating.
				var messageIndexCon = new MessageIndexController(GetClient());
				var voiceIndexCon = new VoiceIndexController(GetClient());
				var caseIndexCon = new CaseIndexController(GetClient());
				var contactIndexCon = new ContactIndexController(GetClient());
				var replyIndexCon = new ReplyTemplateIndexController(GetClient());
				var popularityIndexCon = new PopularityIndexController(GetClient());
			}
			catch (Exception e)
			{
				Logger.Log(Level.Error, mToken, "Failed to create index templates. {0}", e);
				throw e;
			}
		}

		#endregion Elasticsearch High-Level API

		#region Elasticsearch Install

		/// <summary>
		/// Uninstalls the Elasticsearch service
		/// </summary>
		public static void RemoveElasticsearchService()
		{
			// Don't use remove Elasticsearch chocolatey package - we have had multiple Elasticsearch services (2.4.1 and 8) still on install after the post uninstall failed silently
			var serviceName = Settings.Default.ElasticsearchVersion;
			// Handles only the version 8 service. serviceName above holds the configured version
			// string and is used only in log text.
			if (Utility.ServiceExists(ElasticVersion8ServiceName))
			{
				try
				{
					var elasticHome = Path.Combine(SettingsCommonWrapper.InstallDir, "Services", "Elasticsearch");
					var serviceBatFile = Path.Combine(elasticHome, @"bin\elasticsearch-service.bat"); 
					// Start-Process with -Wait blocks until the service script exits. throwOnError
					// is false, so script errors are only logged and the success line below is
					// still written.
					var script = string.Format("Start-Process \"{0}\" \"remove {1}\" -WindowStyle Hidden -Wait", serviceBatFile, ElasticVersion8ServiceName);
					Logger.Log(Level.Information, mToken, "Removing Elasticsearch service v{0}...", serviceName);
					ExecuteScript(script, false);
					Logger.Log(Level.Information, mToken, "Successfully removed Elasticsearch service v{0}", serviceName);
				}
				catch (Exception exc)
				{
					Logger.Log(Level.Error, mToken, "Failed to remove Elasticsearch service v{0}. {1}", serviceName, exc);
					throw exc;
				}
			}
			else
			{
				Logger.Log(Level.Warning, mToken, "Cannot remove Elasticsearch service v{0} because it's not installed.", serviceName);
			}
		}

		/// <summary>
		/// Installs Elasticsearch
		/// </summary>
		public static void InstallElasticsearch()
		{
			try
			{
				var servicesFolder = Path.Combine(SettingsCommonWrapper.InstallDir, "Services");
				// The folder the zip extracts to, for example Services\elasticsearch-{version} for
				// the configured zip name.
				var unzippedPath = Path.Combine(SettingsCommonWrapper.InstallDir, "Services", GetZippedFolderName(mElasticZipFilename));
				var elasticInstallSource = Path.Combine(SettingsCommonWrapper.InstallDir, "PreReqs", mElasticZipFilename);
				var elasticHome = Path.Combine(SettingsCommonWrapper.InstallDir, "Services", "Elasticsearch");

				Logger.Log(Level.Information, mToken, "Installing Elasticsearch v{0} in [{1}]", mElasticVersion, servicesFolder);
				// A missing zip is an error. An existing home folder skips the whole unpack, so
				// files already there are never replaced.
				if (File.Exists(elasticInstallSource))
				{
					if (!Directory.Exists(elasticHome))
					{
						try
						{
							// A leftover extraction folder is removed first because
							// ZipFile.ExtractToDirectory throws when a file it would write already
							// exists.
							if (Directory.Exists(unzippedPath))
							{
								Logger.Log(Level.Warning, mToken, "[{0}] already exists, deleting it first...", unzippedPath);
								DeleteFolder(unzippedPath);
							}

							Logger.Log(Level.Information, mToken, "Unzipping [{0}] to [{1}]", elasticInstallSource, servicesFolder);
							File.SetAttributes(elasticInstallSource, FileAttributes.Normal);
							ZipFile.ExtractToDirectory(elasticInstallSource, servicesFolder);
						}
						catch (Exception e)
						{
							Logger.Log(Level.Error, mToken, "Failed to unzip [{0}] to [{1}]. {2}", elasticInstallSource, servicesFolder, e);
							throw e;
						}

						Logger.Log(Level.Information, mToken, "Copying [{0}] to [{1}]...", unzippedPath, elasticHome);
						// Copying and then deleting puts the versioned folder's contents at the
						// fixed Services\Elasticsearch path that the rest of this class uses.
						new Microsoft.VisualBasic.Devices.Computer().FileSystem.CopyDirectory(unzippedPath, elasticHome);

						Logger.Log(Level.Information, mToken, "Deleting [{0}]...", unzippedPath);
						Directory.Delete(unzippedPath, true);
					}
					else
					{
						Logger.Log(Level.Warning, mToken, "Skipping unzip because [{0}] already exists.", elasticHome);
					}
				}
				else
				{
					Logger.Log(Level.Error, mToken, "[{0}] not found.", elasticInstallSource);
					throw new Exception("elasticsearch zip not found.");
				}
			}
			catch (Exception ex)
			{
				Logger.Log(Level.Error, mToken, "Failed to install Elasticsearch. {0}", ex);
				throw ex;
			}
		}

		/// <summary>
		/// Sets properties in the elasticsearch.yml for installation
		/// </summary>
		public static void ConfigureElasticsearch()
		{
			try
			{
				//Reused settings to detect if it's a DAC install.
				var dataPath = GetDataPathFromYml(Version.New);
				// An existing path.data in the new yml is kept, so running configuration again
				// does not move the data. Otherwise Database\Elasticsearch under the install
				// folder is used.
				var elasticDataDir = string.IsNullOrEmpty(dataPath) ?
					Path.Combine(SettingsCommonWrapper.InstallDir, @"Database\Elasticsearch") : dataPath;
				var elasticHome = Path.Combine(SettingsCommonWrapper.InstallDir, "Services", "Elasticsearch");
				var ymlPath = Path.Combine(elasticHome, @"config\elasticsearch.yml");

				// Each setting is a separate read-modify-write of the yml. Keys already present
				// are replaced in place, and new keys are appended.
				ExecuteScript(GenerateScript(elasticHome, "http.port", "9200"));
				// cluster.name is the site key, which GetSiteKey resolves and may replace with the
				// host name.
				ExecuteScript(GenerateScript(elasticHome, "cluster.name", GetSiteKey()));
				ExecuteScript(GenerateScript(elasticHome, "node.name", mLocalHostname));
				ExecuteScript(GenerateScript(elasticHome, "path.data", elasticDataDir));
				// Every snapshot repository location has to sit under path.repo, and
				// CreateRepository places all of them under BackupDir\SearchStorage.
				ExecuteScript(GenerateScript(elasticHome, "path.repo", Path.Combine(SettingsCommonWrapper.BackupDir, "SearchStorage")));
				ExecuteScript(GenerateScript(elasticHome, "path.logs", Path.Combine(SettingsCommonWrapper.LogsDir, "Elasticsearch")));
				// Lets this node reindex from a remote node on any port of the loopback address,
				// localhost or this host. Reindex relies on this for Version.Old.
				ExecuteScript(GenerateScript(elasticHome, "reindex.remote.whitelist", string.Format("127.0.0.1:*,localhost:*,{0}:*", mLocalHostname)));
				ExecuteScript(GenerateScript(elasticHome, "action.destructive_requires_name", "false"));
				ExecuteScript(GenerateScript(elasticHome, "ingest.geoip.downloader.enabled", "false"));
				ExecuteScript(GenerateScript(elasticHome, "discovery.type", "single-node"));
				
				ExecuteScript(GenerateScript(elasticHome, "cluster.routing.allocation.disk.threshold_enabled", "true"));

				// Watermarks are written only when absent, because ParseYml returns empty for a
				// missing key. Values already set in the yml survive a reconfigure.
				foreach (var key in mDefaultDiskWatermarkOptionsDictionary)
				{
					var currentValue = ParseYml(ymlPath, key.Key);

					if (string.IsNullOrEmpty(currentValue))
					{
						ExecuteScript(GenerateScript(elasticHome, key.Key, key.Value));
					}
					else
					{
						Logger.Log(Level.Warning, mToken, "Friendly warning - [{0}: {1}] already exists - Will NOT be changing value.", key.Key, currentValue);
					}
				}

				// The JVM options are set before the service is installed. ConfigureServiceLogPath
				// runs after the install; it reads the service's registry parameters and only logs
				// a warning when they are absent.
				ConfigureJvmOptions();
				InstallElasticsearchService();
				ConfigureServiceLogPath();
				if (!jaltaRen.BAL.Settings.Common.ElasticTLS)
					jaltaRen.BAL.Settings.Common.ElasticTLS = false;
			}
			catch (Exception e)
			{
				Logger.Log(Level.Error, mToken, "Failed to configure Elasticsearch. {0}", e);
				throw e;
			}
		}

		/// <summary>
		/// Changes cluster.name, node.name, http.port to the values provided and sets the data and log paths to the provided path
		/// </summary>
		public static void ChangePathConfig(bool useDefaultLocalBindingPort, string dataPath)
		{
			try
			{
				// Only the side-by-side case (false) saves the unsuffixed data path to settings.
				// ReconfigureElasticsearchVersion8ToDefaultSettings later reads it back as the
				// folder to restore.
				if (!useDefaultLocalBindingPort)
				{
					// Restore process will not load this correctly, so we are saving it when doing a migration
					jaltaRen.BAL.Settings.Common.ElasticDataDir = dataPath;
				}

				// With false, every value gets a 'v8' suffix and the port becomes 9201, so the new
				// node can run next to the legacy one on 9200. Site key K becomes 'Kv8', logs go
				// to 'Elasticsearchv8', and a data path '...\Elasticsearch' becomes
				// '...\Elasticsearchv8'.
				var siteKey = useDefaultLocalBindingPort ? GetSiteKey() : GetSiteKey() + "v8";
				var localHostName = useDefaultLocalBindingPort ? mLocalHostname : mLocalHostname + "v8";
				var elasticHome = Path.Combine(SettingsCommonWrapper.InstallDir, "Services", "Elasticsearch");
				var httpPort = useDefaultLocalBindingPort ? "9200" : "9201";
				var logsPath = Path.Combine(SettingsCommonWrapper.LogsDir, string.Format("Elasticsearch{0}", useDefaultLocalBindingPort ? string.Empty : "v8"));
				dataPath = useDefaultLocalBindingPort ? dataPath : string.Format("{0}{1}", dataPath, useDefaultLocalBindingPort ? string.Empty : "v8");

				Logger.Log(Level.Information, mToken, "ChangePaths() - Changing http.port to: [{0}], path.data to: [{1}], path.logs to: [{2}], cluster.name to: [{3}]", httpPort, dataPath, logsPath, siteKey);

				ExecuteScript(GenerateScript(elasticHome, "cluster.name", siteKey));
				ExecuteScript(GenerateScript(elasticHome, "node.name", localHostName));
				ExecuteScript(GenerateScript(elasticHome, "http.port", httpPort));
				ExecuteScript(GenerateScript(elasticHome, "path.data", dataPath));
				ExecuteScript(GenerateScript(elasticHome, "path.logs", logsPath));
			}
			catch (Exception e)
			{
				Logger.Log(Level.Error, mToken, "Failed to ChangePaths. {0}", e);
				throw e;
			}
		}

		/// <summary>
		/// Executes a script by way of powershell
		/// </summary>
		/// <param name="script"></param>
		public static void ExecuteScript(string script, bool throwOnError = true)
		{
			// Runs the script synchronously through PowershellTask. Output lines are logged;
			// errors throw only when throwOnError is true and are otherwise logged while the
			// caller continues.
			var task = new PowershellTask()
			{
				Parameters = new List<TaskParameter>()
				{
					new TaskParameter("script", script)
				}
			};
			task.Process();

			if (task.NonAsyncOutput.Any())
			{
				Logger.Log(Level.Information, mToken, "The following output was received:");
				task.NonAsyncOutput.ForEach(message => Logger.Log(Level.Information, message));
			}

			if (task.HasErrors)
			{
				Logger.Log(Level.Error, mToken, "The powershell script had the following error: {0}", task.ErrorDetails.Message);
				if (throwOnError)
				{
					throw new Exception("A failure was encountered. Check your log for more details.");
				}
			}
		}

		/// <summary>
		/// Modifies the config to allow remote reindexes. This will restart the service temporarily.
		/// </summary>
		public static void AllowRemoteReindex()
		{
			try
			{
				// The yml is backed up before editing. The legacy service is stopped for the edits
				// and started afterwards, and if any step throws it is left stopped.
				BackupElasticYml(mElasticVersion2Home);

				Logger.Log(Level.Information, mToken, "Updating Elasticsearch v{0} config to allow remote re-index", mElasticVersion2);
				StopService(ElasticVersion2ServiceName);
				ExecuteScript(GenerateScript(mElasticVersion2Home, "transport.host", mLocalHostname));
				ExecuteScript(GenerateScript(mElasticVersion2Home, "transport.tcp.port", "9300"));
				ExecuteScript(GenerateScript(mElasticVersion2Home, "http.port", "9200"));
				ExecuteScript(GenerateScript(mElasticVersion2Home, "network.host", "0.0.0.0"));
				StartService(ElasticVersion2ServiceName);
			}
			catch (Exception ex)
			{
				Logger.Log(Level.Error, mToken, "Failed to update Elasticsearch config. {0}", ex);
				throw ex;
			}
		}

		/// <summary>
		/// Stops the specified service
		/// </summary>
		/// <param name="serviceName"></param>
		public static void StopService(string serviceName = ElasticVersion8ServiceName)
		{
			try
			{
				if (Utility.ServiceExists(serviceName))
				{
					var service = new ServiceController(serviceName);

					// A StartPending service is stopped as well; any other state, such as
					// StopPending, is left alone. WaitForStatus has no timeout, so this blocks
					// until the service reports Stopped.
					if (service.Status == ServiceControllerStatus.Running ||
						service.Status == ServiceControllerStatus.StartPending)
					{
						Logger.Log(Level.Information, mToken, "Stopping '{0}' service...", serviceName);
						service.Stop();
						service.WaitForStatus(ServiceControllerStatus.Stopped);
						Logger.Log(Level.Information, mToken, "Successfully stopped '{0}' service.", serviceName);
					}
					else
					{
						Logger.Log(Level.Information, mToken, "'{0}' service is already stopped.", serviceName);
					}
				}
				else
				{
					Logger.Log(Level.Information, mToken, "'{0}' service does not exist.", serviceName);
				}
			}
			catch (Exception ex)
			{
				Logger.Log(Level.Error, mToken, "Failed to stop '{0}' service. {1}", serviceName, ex);
				throw ex;
			}
		}

		/// <summary>
		/// Starts the specified service
		/// </summary>
		/// <param name="serviceName"></param>
		public static void StartService(string serviceName = ElasticVersion8ServiceName)
		{
			try
			{
				if (Utility.ServiceExists(serviceName))
				{
					var service = new ServiceController(serviceName);

					// Only a Stopped service is started. WaitForStatus has no timeout and blocks
					// until the service reports Running.
					if (service.Status == ServiceControllerStatus.Stopped)
					{
						Logger.Log(Level.Information, mToken, "Starting '{0}' service...", serviceName);
						service.Start();
						service.WaitForStatus(ServiceControllerStatus.Running);
						Logger.Log(Level.Information, mToken, "Successfully started '{0}' service.", serviceName);
					}
					else
					{
						Logger.Log(Level.Information, mToken, "'{0}' service is already started.", serviceName);
					}
				}
				else
				{
					Logger.Log(Level.Information, mToken, "'{0}' service does not exist.", serviceName);
				}
			}
			catch (Exception ex)
			{
				Logger.Log(Level.Error, mToken, "Failed to start '{0}' service. {1}", serviceName, ex);
				throw ex;
			}
		}

		/// <summary>
		/// Connect to Elasticsearch.  If unable to connect after 20 attempts, throw an error.
		/// </summary>
		public static void ConnectElasticsearch(bool useDefaultLocalBindingPort)
		{
			try
			{
				var attempts = 0;
				var totalAttempts = 20;
				// Each check builds a new client and stores it in mClient, so after a success
				// GetClient uses the port chosen here. The loop does not sleep between attempts.
				while (!IsClientConnected(useDefaultLocalBindingPort) && attempts < totalAttempts)
				{
					attempts++;
					Logger.Log(Level.Information, mToken, "Retry attempt #{0} of {1}", attempts, totalAttempts);

					// Try creating the default user as well during the loop
					try
					{
						// Its failures are ignored, and it is tried again after each further
						// failed check.
						CredentialManager.CreateDefaultElasticUser();
					} 
					catch {}
				}

				if (attempts == totalAttempts)
				{
					Logger.Log(Level.Error, mToken, "Unable to connect to Elasticsearch client [{0}] after {1} attempts. Check the log for more details: [{2}]",
						useDefaultLocalBindingPort ? ElasticsearchSettings.ElasticsearchLocalEndpoint : ElasticsearchSettings.ElasticsearchLocalRemoteIndexEndpoint,
						totalAttempts, SettingsCommonWrapper.ElasticLogsDir);
					throw new Exception("Unable to connect to Elasticsearch");
				}
				else
				{
					Logger.Log(Level.Information, mToken, "Successfully connected to Elasticsearch client [{0}]",
						useDefaultLocalBindingPort ? ElasticsearchSettings.ElasticsearchLocalEndpoint : ElasticsearchSettings.ElasticsearchLocalRemoteIndexEndpoint);
				}
			}
			catch (Exception exc)
			{
				Logger.Log(Level.Error, mToken, "Failed to ConnectElasticsearch - useDefaultLocalBindingPort: [{0}]. {1}", useDefaultLocalBindingPort, exc);
				throw exc;
			}
		}

		/// <summary>
		/// Returns the configured default-port endpoint, not the side-by-side one that
		/// ConnectElasticsearch uses when useDefaultLocalBindingPort is false.
		/// </summary>
		public static string GetElasticsearchLocalEndpoint()
		{
			return ElasticsearchSettings.ElasticsearchLocalEndpoint;
		}

		/// <summary>
		/// Gets the elasticsearch zip name.
		/// </summary>
		/// <returns>The elasticsearch zip name.</returns>
		public static string GetElasticsearchZipName()
		{
			return mElasticZipFilename;
		}

		/// <summary>
		/// Renames backup and data folders to conform to Elasticsearch version 8 default configuration...
		/// </summary>
		public static void ReconfigureElasticsearchVersion8ToDefaultSettings()
		{
			try
			{
				var serviceName = ElasticVersion8ServiceName;
				var elasticHome = Path.Combine(SettingsCommonWrapper.InstallDir, "Services", "Elasticsearch");
				var currentDataPath = string.Empty;
				// The service is stopped first so the data and log folders can be moved and the
				// yml rewritten.
				StopService(serviceName);

				// A migration leaves data in '<ElasticDataDir>v8'. That folder is moved back to
				// the unsuffixed path, and any folder already there is renamed with a timestamp
				// whose slashes and colons become dashes, rather than deleted.
				if (MigrationRan())
				{
					Logger.Log(Level.Information, mToken, "ReconfigureElasticsearchVersion8ToDefaultSettings() - migration ran.");
					currentDataPath = SettingsCommonWrapper.ElasticDataDir;
					var elasticDataV8 = currentDataPath + "v8";
					if (Directory.Exists(elasticDataV8))
					{
						if (Directory.Exists(currentDataPath))
						{
							//Don't scrap the data, backup just in case.
							var renamedDataDir = currentDataPath + new TimeProvider().GetCurrentTime().ToString().Replace('/', '-').Replace(':', '-');
							Logger.Log(Level.Warning, mToken, "Folder [{0}] should not exist. Backing it up to: [{1}]", currentDataPath, renamedDataDir);
							Directory.Move(currentDataPath, renamedDataDir);
						}
						Logger.Log(Level.Information, mToken, "Move [{0}] to [{1}]", elasticDataV8, currentDataPath);
						Directory.Move(elasticDataV8, currentDataPath);
					}

					var elasticLogsV8 = Path.Combine(new string[] { SettingsCommonWrapper.ElasticLogsDir + "v8" });
					if ((Directory.Exists(elasticLogsV8)))
					{
						try
						{
							// Starting at attempt 7 leaves DeleteFolder no retries, because a
							// single access failure pushes it past its limit.
							DeleteFolder(elasticLogsV8, 7);
						}
						catch (System.IO.IOException ioe)
						{
							Logger.Log(Level.Warning, mToken, "Failed to delete Elasticsearch logs folder [{0}] - Reason: {1}", elasticLogsV8, ioe.Message);
						}
					}
				}
				else
				{
					// Migration did not run, back up the yml and obtain its data path.
					Logger.Log(Level.Information, mToken, "ReconfigureElasticsearchVersion8ToDefaultSettings() - migration did not run. Backup elasticsearch yml.");
					BackupElasticYml(elasticHome);
					// Without a migration the node never ran with suffixes, so its current
					// path.data is kept.
					currentDataPath = GetDataPathFromYml(Version.New);
				}
				// Rewrites cluster.name, node.name, port 9200 and the paths without the 'v8'
				// suffix, and saves the data path before the service starts.
				ChangePathConfig(true, currentDataPath);
				jaltaRen.BAL.Settings.Common.ElasticDataDir = currentDataPath;
				StartService(serviceName);
				
				//Just delete the migrated indexes file now that the name is changed
				var migratedIndexesPath = GetMigratedIndexesFilePath();
				if (File.Exists(migratedIndexesPath))
				{
					Logger.Log(Level.Warning, mToken, "Deleting migrated indexes file: [{0}]", migratedIndexesPath);
					File.Delete(migratedIndexesPath);
				}

				Logger.Log(Level.Information, mToken, "Successfully reconfigured Elasticsearch v{0} to default settings", mElasticVersion);
			}
			catch (Exception exc)
			{
				Logger.Log(Level.Error, mToken, "Failed to reconfigure Elasticsearch v{0}. {1}", mElasticVersion, exc);
				throw exc;
			}
		}

		/// <summary>
		/// Checks cluster health, waits 4 minutes for it to be good, otherwise throws an exception.
		/// </summary>
		public static void CheckClusterHealth()
		{
			// This counts seconds, not attempts. The loop sleeps one second per pass and throws
			// once more than 240 seconds have passed; yellow and green both let it continue.
			var totalAttempts = 240;
			var stopwatch = new Stopwatch();
			stopwatch.Start();
			while (GetClient().Cluster.Health().Status == Health.Red)
			{
				Logger.Log(Level.Warning, mToken, "Cluster status is RED, waiting up to {0} seconds for it to be ready...", totalAttempts);
				Thread.Sleep(1000);
				if (stopwatch.Elapsed.TotalSeconds > totalAttempts)
				{
					throw new Exception(string.Format("Elasticsearch cluster status is RED. Check [{0}] for more information.", SettingsCommonWrapper.ElasticLogsDir));
				}
			}

			// Health is fetched again only for this log line, and only when Information logging is
			// on.
			if (Logger.ShouldLog(Level.Information))
			{
				Logger.Log(Level.Information,
					   mToken,
					   "ElasticSearch Cluster status is [{0}] continuing.",
					   GetClient().Cluster.Health().Status.ToString()
				);
			}
		}

		/// <summary>
		/// Uninstalls all versions of Elasticsearch, Elasticsearch service, and purges the logs folder
		/// </summary>
		/// <param name="keepOldDatabase">If set to <c>true</c> keep old database.</param>
		/// <param name="keepOldStorage">If set to <c>true</c> keep old storage.</param>
		public static void UninstallElasticsearchVersion2(bool keepOldDatabase, bool keepOldStorage)
		{
			try
			{
				// Read before the uninstall because the legacy yml lives in the chocolatey folder
				// that is deleted further down.
				var databasePath = GetDataPathFromYml(Version.Old);
				if (Utility.ServiceExists(ElasticVersion2ServiceName) || Directory.Exists(mElasticVersion2Home))
				{
					// Variables
					List<TaskParameter> parameters;

					//elasticsearch will fail to uninstall if there's any heap dumps
					if (Directory.Exists(mElasticVersion2Home))
					{
						// Removes only .hprof files directly in the home folder, resetting
						// attributes first so read-only files can be deleted.
						var dumpFiles = Directory.GetFiles(mElasticVersion2Home, "*.hprof", SearchOption.TopDirectoryOnly);
						if (dumpFiles.Count() > 0)
						{
							Logger.Log(Level.Warning, mToken, "UninstallElasticsearchVersion2() - Deleting Java heap dump files before uninstall...");
							foreach (var file in dumpFiles)
							{
								File.SetAttributes(file, FileAttributes.Normal);
								File.Delete(file);
								Logger.Log(Level.Information, mToken, "Deleted '{0}'", file);
							}
						}
					}

					Logger.Log(Level.Information, mToken, "Attempting to uninstall Elasticsearch v{0} using chocolatey...", mElasticVersion2);
					// cuninst.exe is found through the chocolateyinstall environment variable and
					// run with -y --force while this method waits for it to exit.
					parameters = new List<TaskParameter>()
					{
						new TaskParameter("Filename", Path.Combine(Environment.GetEnvironmentVariable("chocolateyinstall"), @"bin\cuninst.exe")),
						new TaskParameter("Arguments", "elasticsearch -y --force"),
						new TaskParameter("WaitForExit", "true"),
						new TaskParameter("Timeout", "default")
					};
					CommandLineTask commandLineTask = new CommandLineTask()
					{
						Parameters = parameters,
						ForceRun = true
					};
					commandLineTask.Process();
					//uninstall failed or Elasticsearch v2 didn't completely purge
					if (commandLineTask.HasErrors || Directory.Exists(mElasticVersion2Home))
					{
						Logger.Log(Level.Error, mToken, "Elasticsearch chocolatey package failed to uninstall or did not remove all files. Please see logs for more details.");

						//try manual
						if (Directory.Exists(mElasticVersion2Home))
						{
							var serviceBatPath = Path.Combine(mElasticVersion2Home, "bin\\service.bat");
							if (File.Exists(serviceBatPath))
							{
								try
								{
									Logger.Log(Level.Information, mToken, "Attempting manual Elasticsearch v{0} uninstall using service.bat...", mElasticVersion2);
									var script = string.Format("Start-Process \"{0}\" \"remove\" -WindowStyle Hidden -Wait", serviceBatPath);
									ExecuteScript(script, false);
									Logger.Log(Level.Information, mToken, "Successfully uninstalled Elasticsearch service v{0}", mElasticVersion2);
								}
								catch { Logger.Log(Level.Warning, mToken, "Failed to uninstall using service.bat, that's ok because we will remove the service from the registry later", mElasticVersion2); }
							}
						}
						else
						{
							Logger.Log(Level.Information, mToken, "Elasticsearch v{0} install folder: [{1}] does not exist.", mElasticVersion2, mElasticVersion2Home);
						}
					}
					// Check for Elasticsearch service x86 and remove it from the registry
					// This should only be checked and done if an x32 install is made
					if (Utility.ServiceExists("elasticsearch-service-x86"))
					{
						// Each service present is stopped, deleted with sc, and then has its
						// registry value removed. The x86 and x64 services are checked
						// independently.
						RemoveElasticsearchService("elasticsearch-service-x86");
						RemoveElasticsearchKey("elasticsearch-service-x86");
					}
					if (Utility.ServiceExists("elasticsearch-service-x64"))
					{
						RemoveElasticsearchService("elasticsearch-service-x64");
						RemoveElasticsearchKey("elasticsearch-service-x64");
					}

					// Delete the elasticsearch directory
					DeleteFolder(mElasticVersion2Home);
					// Removes the chocolatey package folder after the home folder above.
					// DeleteFolder only logs when a folder is already gone.
					DeleteFolder(Path.Combine(Environment.GetEnvironmentVariable("programdata"), @"chocolatey\lib\elasticsearch"));
				}
				else
				{
					Logger.Log(Level.Information, mToken, "Elasticsearch v{0} service does not exist.", mElasticVersion2);
				}

				// Data and storage are moved only when the migration marker exists; without it,
				// the legacy data and snapshots stay where they are.
				if (MigrationRan())
				{
					Logger.Log(Level.Information, mToken, "Migration ran - keepOldDatabase:[{0}], KeepOldStorage:[{1}]", keepOldDatabase, keepOldStorage);
					// Database reindexing was done - Backup or delete the leftover indexes from previous installs
					var indexesPath = databasePath;
					var dbBackup = indexesPath + "v2";
					if (Directory.Exists(indexesPath))
					{
						// Move or Delete elasticsearch data directory
						if (Directory.Exists(dbBackup))
						{
							// Don't scrap the data, backup just in case.
							// Move 'v2' Database directory to foldername+datetime
							var dbBackupRenamed = Path.Combine(indexesPath, new TimeProvider().GetCurrentTime().ToString().Replace('/', '-').Replace(':', '-'));
							// The earlier 'v2' backup is renamed into a timestamped folder inside
							// the current data folder. It then moves with that folder into the new
							// 'v2' backup, or is deleted with it when the database is not kept.
							Logger.Log(Level.Warning, mToken, "[{0}] Already exists, renaming it to [{1}]", dbBackup, dbBackupRenamed);
							Directory.Move(dbBackup, dbBackupRenamed);
						}
						if (keepOldDatabase)
						{
							Logger.Log(Level.Information, mToken, "Moving [{0}] to [{1}]...", indexesPath, dbBackup);
							Directory.Move(indexesPath, dbBackup); // move [Database\Elasticsearch] to [Database\Elasticsearchv2]
							Logger.Log(Level.Information, mToken, "Database backed up to: [{0}] (This folder can safely be deleted)", dbBackup);
						}
						else
						{
							Logger.Log(Level.Information, mToken, "User opted to delete old Elasticsearch database");
							DeleteFolder(indexesPath);
						}
					}
					
					// Migrate elastic snapshot repo
					var searchStoragePath = Path.Combine(SettingsCommonWrapper.BackupDir, "SearchStorage");
					// Snapshot storage follows the same pattern as the data. An older
					// SearchStoragev2 is nested into the current folder, which then becomes the
					// new backup or is deleted.
					var storageBackup = Path.Combine(SettingsCommonWrapper.BackupDir, "SearchStoragev2");
					if (Directory.Exists(searchStoragePath))
					{
						// Move or Delete elasticsearch repository storage
						if (Directory.Exists(storageBackup))
						{
							// Don't scrap the data, backup just in case.
							// Move 'v2' storage directory to foldername+datetime
							var storageRenamed = Path.Combine(searchStoragePath, new TimeProvider().GetCurrentTime().ToString().Replace('/', '-').Replace(':', '-'));
							Logger.Log(Level.Warning, mToken, "[{0}] Already exists, renaming it to [{1}]", storageBackup, storageRenamed);
							Directory.Move(storageBackup, storageRenamed);
						}
						if (keepOldStorage)
						{
							Logger.Log(Level.Information, mToken, "Moving [{0}] to [{1}]...", searchStoragePath, storageBackup);
							Directory.Move(searchStoragePath, storageBackup); // move [BackupDir\SearchStorage] to [BackupDir\SearchStoragev2]
							Logger.Log(Level.Information, mToken, "SearchStorage backed up to: [{0}] (This folder can safely be deleted)", storageBackup);
						}
						else
						{
							Logger.Log(Level.Information, mToken, "User opted to delete old Elasticsearch storage");
							DeleteFolder(searchStoragePath);
						}
					}

					// An IOException here, such as from a file still open, only logs a warning and
					// does not fail the uninstall.
					var elasticLogs = Path.Combine(new string[] { SettingsCommonWrapper.ElasticLogsDir });
					if ((Directory.Exists(elasticLogs)))
					{
						try
						{
							DeleteFolder(elasticLogs);
						}
						catch (System.IO.IOException ioe)
						{
							Logger.Log(Level.Warning, mToken, "Failed to delete Elasticsearch logs folder [{0}] - Reason: {1}", elasticLogs, ioe.Message);
						}
					}
				}
				else
				{
					Logger.Log(Level.Information, mToken, "Migration did not run.");
				}
			}
			catch (Exception ex)
			{
				Logger.Log(Level.Error, mToken, "Failed to uninstall Elasticsearch v{0}. {1}", mElasticVersion2, ex);
				throw ex;
			}

			Logger.Log(Level.Information, mToken, "Successfully uninstalled Elasticsearch v{0}", mElasticVersion2);
		}

		/// <summary>
		/// Uninstalls Elasticsearch version 8
		/// </summary>
		public static void UninstallElasticsearchVersion8()
		{
			try
			{
				var elasticHome = Path.Combine(SettingsCommonWrapper.InstallDir, "Services", "Elasticsearch");
				if (Directory.Exists(elasticHome) || Utility.ServiceExists(ElasticVersion8ServiceName))
				{
					// When the service exists but its home files are missing, Elasticsearch is
					// reinstalled first so elasticsearch-service.bat is there to remove the
					// service. A failed reinstall is only logged.
					if (!Directory.Exists(elasticHome))
					{
						// Upgrade must happen, attempt to reinstall elastic
						try
						{
							Logger.Log(Level.Information, mToken, "Elasticsearch v{0} service found but home files missing, reinstalling Elasticsearch...", mElasticVersion);
							InstallElasticsearch();
						}
						catch (Exception exc)
						{
							Logger.Log(Level.Error, mToken, "Unable to reinstall Elasticsearch. {0}", exc.Message);
						}
					}

					var serviceBatPath = Path.Combine(SettingsCommonWrapper.InstallDir, @"Services\Elasticsearch\bin\elasticsearch-service.bat");
					var script = string.Format("Start-Process \"{0}\" \"remove {1}\" -WindowStyle Hidden -Wait", serviceBatPath, ElasticVersion8ServiceName);

					//Elasticsearch 8 service does not exist if this is non-existent...
					if (File.Exists(serviceBatPath))
					{
						Logger.Log(Level.Information, mToken, "Uninstalling Elasticsearch v{0} service...", mElasticVersion);
						// throwOnError is false, so a failing remove script does not stop the home
						// folder deletion below.
						ExecuteScript(script, false);
						Logger.Log(Level.Information, mToken, "Successfully uninstalled Elasticsearch v{0} service", mElasticVersion);
					}
					else
					{
						Logger.Log(Level.Warning, mToken, "Unable to uninstall Elasticsearch v{0} service because [{1}] is missing.", mElasticVersion, serviceBatPath);
					}
					// Delete the Elasticsearch home directory
					DeleteFolder(elasticHome);
				}
				else
				{
					Logger.Log(Level.Information, mToken, "Elasticsearch v{0} home folder [{1}] or service [{2}] does not exist.", mElasticVersion, elasticHome, ElasticVersion8ServiceName);
				}

				Logger.Log(Level.Information, mToken, "Successfully uninstalled Elasticsearch v{0}", mElasticVersion);
			}
			catch (Exception ex)
			{
				Logger.Log(Level.Error, mToken, "Failed to uninstall Elasticsearch v{0}. {1}", mElasticVersion, ex);
				throw ex;
			}
		}

		/// <summary>
		/// Gets the value of 'path.data' config option in the Elasticsearch yml file, specified by version [old|new]
		/// </summary>
		/// <param name="version">Either <see cref="Version.Old"/> or <see cref="Version.New"/>.</param>
		/// <returns>Returns the path.data value</returns>
		public static string GetDataPathFromYml(Version version)
		{
			var path = string.Empty;
			var ymlPath = string.Empty;
			// Never throws. An unknown version or a parse error leaves an empty string, which
			// callers such as ConfigureElasticsearch treat as no configured path.
			try
			{
				switch (version)
				{
					case Version.Old:
						// Site Pkey/sitePKey/nodes/0/indices
						ymlPath = Path.Combine(Environment.GetEnvironmentVariable("programdata"), @"chocolatey\lib\elasticsearch\tools\elasticsearch-2.4.1\config\elasticsearch.yml");
						break;
					case Version.New:
						// Archive Path/Database/Elasticsearch
						ymlPath = Path.Combine(SettingsCommonWrapper.InstallDir, @"Services\Elasticsearch\config\elasticsearch.yml");
						break;
					default:
						Logger.Log(Level.Error, mToken, "Invalid version: [{0}].", version);
						break;
				}
				path = ParseYml(ymlPath, "path.data");
			}
			catch (Exception ex)
			{
				Logger.Log(Level.Error, mToken, "Failed to GetDataPathFromYml using ymlPath: [{0}]. {1}", ymlPath, ex);
			}
			Logger.Log(Level.Debug, mToken, "GetDataPathFromYml() returned dataPath: [{0}]", path);
			return path;
		}

		#endregion Elasticsearch Install

		#region Elasticsearch Restore

		/// <summary>
		/// Restores the snapshot.
		/// </summary>
		/// <returns><c>true</c>, if snapshot was restored, <c>false</c> otherwise.</returns>
		/// <param name="snapshotName">Snapshot name.</param>
		/// <param name="repositoryName">Repository name.</param>
		public static bool RestoreSnapshot(string snapshotName, string repositoryName)
		{
			try
			{
				//Check our cluster health before we start to restore.
				CheckClusterHealth();

				Logger.Log(Level.Information, mToken, "Closing all indexes...");
				// Open indexes that a snapshot would replace must be closed before a restore. The
				// finally block reopens all indexes whether the restore succeeded or not.
				CloseAllIndexes();

				Logger.Log(Level.Information, mToken, "Restoring snapshot [{0}] in repository [{1}]", snapshotName, repositoryName);

				mTaskStopwatch.Restart();
				mLogStopwatch.Restart();
				var restoreTask = GetClient().Snapshot.RestoreAsync(
					repositoryName,
					snapshotName,
					rd => rd.WaitForCompletion(true).RequestConfiguration(rc => rc.RequestTimeout(SnapshotRequestTimeout))
				);

				// Each pass sleeps 500 ms here plus one second in CheckTaskRunning. The request
				// itself waits on the server for up to SnapshotRequestTimeout.
				while (!restoreTask.IsCompleted)
				{
					Thread.Sleep(500);
					//Used to print task name vs elasticsearch task description
					CheckTaskRunning("Restoring Snapshot");
				}
				// Success needs a valid response that includes the restored snapshot. Otherwise
				// the server's reason is thrown, then logged and rethrown by the catch.
				if (restoreTask != null && restoreTask.Result != null && restoreTask.Result.ApiCall.Success &&
					restoreTask.Result.IsValid && restoreTask.Result.Snapshot != null)
				{
					Logger.Log(Level.Information, mToken, "Successfully restored snapshot [{0}].", snapshotName);
					return true;
				}

				Logger.Log(Level.Error, mToken, "Restore snapshot [{0}] failed.", snapshotName);
				throw new Exception(restoreTask.Result.ServerError.Error.Reason);
			}
			catch (Exception exc)
			{
				Logger.Log(Level.Error, mToken, "Unable to restore snapshot [{0}]. {1}", snapshotName, exc.Message);
				throw;
			}
			finally
			{
				Logger.Log(Level.Information, mToken, "Re-opening all indices");
				OpenAllIndexes();
			}
		}

		#endregion Elasticsearch Restore

		#region Elasticsearch Snapshot

		/// <summary>
		/// Wraps a single index name in an array for the overload below.
		/// </summary>
		public static void CreateSnapshot(string indexName, string repositoryName, string snapshotName)
		{
			var indices = new string[] { indexName };
			CreateSnapshot(indices, repositoryName, snapshotName);
		}

		/// <summary>
		/// Creates a snapshot.
		/// </summary>
		/// <param name="indices">Indices</param>
		/// <param name="repositoryName">Repository name.</param>
		/// <param name="snapshotName">Snapshot name.</param>
		public static void CreateSnapshot(string[] indices, string repositoryName, string snapshotName)
		{
			try
			{
				//Check our cluster health before we start to snapshot.
				CheckClusterHealth();
				// The repository is registered again before every snapshot so its folder exists.
				// CreateRepository decides where each name points.
				CreateRepository(repositoryName);

				Logger.Log(Level.Information, mToken, "Creating snapshot called '{0}' with RequestTimeout [{1}]", snapshotName, SnapshotRequestTimeout);

				mTaskStopwatch.Restart();
				mLogStopwatch.Restart();
				var creatingSnapshot = GetClient().Snapshot.SnapshotAsync(
					repositoryName,
					snapshotName,
					ds => ds
						.Indices(indices)
						.WaitForCompletion(true)
						.RequestConfiguration(r => r.RequestTimeout(SnapshotRequestTimeout))
					);

				while (!creatingSnapshot.IsCompleted)
				{
					Thread.Sleep(500);
					//Used to print task name vs elasticsearch task description
					CheckTaskRunning("Creating Snapshot");
				}

				// Success requires an accepted request and a snapshot whose state is exactly
				// 'SUCCESS'. Any other outcome deletes the snapshot and throws the server's
				// reason.
				if (creatingSnapshot != null && creatingSnapshot.Result != null && creatingSnapshot.Result.Accepted &&
					creatingSnapshot.Result.Snapshot != null && creatingSnapshot.Result.Snapshot.State.Equals("SUCCESS"))
				{
					Logger.Log(Level.Information, mToken, "Snapshot [{0}] successfully taken.", snapshotName);
				}
				else
				{
					Logger.Log(Level.Error, mToken, "Snapshot '{0}' failed, deleting it.", snapshotName);
					GetClient().Snapshot.Delete(repositoryName, snapshotName);
					throw new Exception(creatingSnapshot.Result.ServerError.Error.Reason);
				}
			}
			catch (Exception ex)
			{
				Logger.Log(Level.Error, mToken, "Unable to create snapshot. {0}", ex.Message);
				throw;
			}
		}

		/// <summary>
		/// Create a snapshot of the system
		/// </summary>
		/// <returns>True if successful, exception thrown otherwise</returns>
		public static bool CreateClusterSnapshot()
		{
			try
			{
				//Check our cluster health before we start to snapshot.
				CheckClusterHealth();
				//backup snapshot name is a repo.
				CreateRepository(MainRepository);

				// snapshot name full
				var snapshotName = ValidateSnapshotName(GetAllSnapshots(MainRepository), string.Format("cluster_{0}_{1}_{2}", DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day));

				// The proposed name is not zero-padded, so the fifth month gives '_5_'. A second
				// snapshot on the same day gets a time suffix from ValidateSnapshotName.
				Logger.Log(Level.Information, mToken, "Creating cluster snapshot called '{0}' with RequestTimeout [{1}]", snapshotName, SnapshotRequestTimeout);

				mTaskStopwatch.Restart();
				mLogStopwatch.Restart();
				// Indices.All takes every index on the cluster into the snapshot.
				var creatingSnapshot = GetClient().Snapshot.SnapshotAsync(
					MainRepository,
					snapshotName,
					ds => ds
						.Indices(Indices.All)
						.WaitForCompletion(true)
						.RequestConfiguration(r => r.RequestTimeout(SnapshotRequestTimeout)));

				while (!creatingSnapshot.IsCompleted)
				{
					Thread.Sleep(500);
					//Used to print task name vs elasticsearch task description
					CheckTaskRunning("Creating Cluster Snapshot");
				}

				if (creatingSnapshot != null && creatingSnapshot.Result != null && creatingSnapshot.Result.Accepted &&
					creatingSnapshot.Result.Snapshot != null && creatingSnapshot.Result.Snapshot.State.Equals("SUCCESS"))
				{
					Logger.Log(Level.Information, mToken, "Cluster snapshot [{0}] successfully taken.", snapshotName);

					// Delete the snapshot required message if found
					var snapshotRequiredFilePath = GetSnapshotRequiredFilePath();
					// Only a successful full snapshot clears the SnapshotRequired marker that an
					// Old reindex writes.
					if (File.Exists(snapshotRequiredFilePath))
					{
						Logger.Log(Level.Information, mToken, "Deleting snapshot required file: [{0}]", snapshotRequiredFilePath);
						File.Delete(snapshotRequiredFilePath);
					}

					return true;
				}

				Logger.Log(Level.Error, mToken, "Snapshot '{0}' failed, deleting it.", snapshotName);
				GetClient().Snapshot.Delete(MainRepository, snapshotName);
				throw new Exception(creatingSnapshot.Result.ServerError.Error.Reason);
			}
			catch (Exception ex)
			{
				Logger.Log(Level.Error, mToken, "Unable to create cluster snapshot. {0}", ex);
				throw;
			}
		}

		/// <summary>
		/// Creates a snapshot for the current monthly index if it exists
		/// </summary>
		/// <param name="currentMonthSnapshots">Current monthly snapshots</param>
		/// <param name="indexPrefix">Monthly index prefix.  This is to determine the index name even if the site key changes</param>
		/// <returns>True if successful, false when it was skipped and exception thrown at failure.</returns>
		public static bool CreateMonthlySnapshot(IEnumerable<Snapshot> currentMonthSnapshots, string indexPrefix)
		{
			bool result = false;
			try
			{
				// Index names follow prefix_year_month without padding, so prefix 'p' in the fifth
				// month gives 'p_<year>_5'. The snapshot name adds '_day'.
				var currentIndexName = string.Format("{0}_{1}_{2}", indexPrefix, DateTime.Now.Year, DateTime.Now.Month);
				// Existence is judged by a valid get response. A missing index gives an invalid
				// response and skips the snapshot.
				var currentIndexExists = GetClient().Indices.Get(currentIndexName).IsValid;
				if (currentIndexExists)
				{
					//Check our cluster health before we start to snapshot.
					CheckClusterHealth();

					//monthly snapshot location is a subdirectory of backup directory.
					CreateRepository(MonthlyRepository);

					var snapshotName = ValidateSnapshotName(currentMonthSnapshots, string.Format("{0}_{1}", currentIndexName, DateTime.Now.Day));

					Logger.Log(Level.Information, mToken, "Creating monthly snapshot called '{0}' for index '{1}' with RequestTimeout [{2}]", snapshotName, currentIndexName, SnapshotRequestTimeout);

					mTaskStopwatch.Restart();
					mLogStopwatch.Restart();
					var creatingSnapshot = GetClient().Snapshot.SnapshotAsync(
						MonthlyRepository,
						snapshotName,
						ds => ds
							.WaitForCompletion(true)
							.Indices(currentIndexName)
							.RequestConfiguration(r => r.RequestTimeout(SnapshotRequestTimeout))
						);

					while (!creatingSnapshot.IsCompleted)
					{
						Thread.Sleep(500);
						//Used to print task name vs elasticsearch task description
						CheckTaskRunning("Creating Monthly Snapshot");
					}

					if (creatingSnapshot != null && creatingSnapshot.Result != null && creatingSnapshot.Result.Accepted &&
						creatingSnapshot.Result.Snapshot != null && creatingSnapshot.Result.Snapshot.State.Equals("SUCCESS"))
					{
						Logger.Log(Level.Information, mToken, "Snapshot {0} for current index {1} successfully taken.", snapshotName, currentIndexName);
						result = true;
					}
					else
					{
						Logger.Log(Level.Error, mToken, "Snapshot {0} for current index {1} was not successfully taken. Deleting the failed snapshot.", snapshotName, currentIndexName);
						// The delete is started without waiting for it, and the method returns
						// false rather than throwing.
						GetClient().Snapshot.DeleteAsync(MonthlyRepository, snapshotName);
					}
				}
				else
				{
					Logger.Log(Level.Warning, "Friendly warning, not taking monthly snapshot because the index '{0}' does not exist.", currentIndexName);
					// A missing current index counts as success, so true is returned both when the
					// snapshot was taken and when there was nothing to take.
					result = true;
				}
			}
			catch (Exception ee)
			{
				Logger.Log(Level.Error, mToken, "Unable to create monthly snapshot. {0}", ee.Message);
				throw;
			}
			return result;
		}

		#endregion Elasticsearch Snapshot

		#region Elasticsearch Low-Level API

		/// <summary>
		/// Get All Indices on the cluster.
		/// </summary>
		/// <returns></returns>
		public static List<string> GetAllIndices()
		{
			try
			{
				// Lists every index through the cat indices API. An empty cluster gives an empty
				// list.
				var indicesResult = GetClient().Cat.Indices(i => i.Index(Indices.All));

				return indicesResult.Records.Any() ? indicesResult.Records.Select(x => x.Index.ToString()).ToList() : new List<string>();
			}
			catch (Exception e)
			{
				Logger.Log(Level.Error, mToken, "Failed to get all indices. {0}", e.Message);
				throw e;
			}
		}

		/// <summary>
		/// Determine if the index is open or not.
		/// </summary>
		/// <param name="indexName">Index name.</param>
		public static bool IsIndexOpened(string indexName)
		{
			var result = false;
			try
			{
				var indexResult = GetClient().Cat.Indices(i => i.Index(indexName));
				// Only the first record's status is read. A failed request that carries an
				// exception throws, while one without an exception, or with no records, reports
				// the index as not open.
				if (indexResult.IsValid && indexResult.ApiCall.Success && indexResult.Records.Any())
				{
					result = indexResult.Records.First().Status == "open";
				}
				else if (indexResult.OriginalException != null && indexResult.OriginalException.Message != null)
				{
					throw new Exception(indexResult.OriginalException.Message);
				}
			}
			catch (Exception ex)
			{
				Logger.Log(Level.Error, mToken, "Failed to get status for index '{0}'. {1}", indexName, ex.Message);
				throw;
			}
			return result;
		}

		/// <summary>
		/// Open the specified index name.
		/// </summary>
		/// <param name="indexName">Index name.</param>
		public static bool OpenIndex(string indexName)
		{
			var success = false;
			var isAlreadyOpen = false;

			try
			{
				// Opening is skipped when the index already reports open, and that case also
				// returns true.
				if (IsIndexOpened(indexName))
				{
					isAlreadyOpen = true;
				}
				else
				{
					var indexResult = GetClient().Indices.Open(Indices.Index(indexName));
					success = indexResult.Acknowledged && indexResult.ApiCall.Success;
				}

				if (isAlreadyOpen)
				{
					Logger.Log(Level.Information, mToken, "Index '{0}' is already opened.", indexName);
					success = true;
				}
				else
				{
					Logger.Log(success ? Level.Information : Level.Error, mToken, "Open index '{0}' {1}.", indexName,
							success ? "completed successfully" : "failed");
				}
			}
			catch (Exception ex)
			{
				Logger.Log(Level.Error, mToken, "An error occurred while trying to open index '{0}'. {1}", indexName, ex);
				throw;
			}
			return success;
		}

		/// <summary>
		/// Opens all indexes.
		/// </summary>
		public static void OpenAllIndexes()
		{
			try
			{
				// A failed open is logged, not thrown; only exceptions propagate.
				// RestoreSnapshot's finally therefore keeps the restore result unless this call
				// throws.
				var indexResult = GetClient().Indices.Open(Indices.All);
				var success = indexResult.Acknowledged && indexResult.ApiCall.Success;
				Logger.Log(success ? Level.Information : Level.Error, mToken, "OpenAllIndexes() - Open all indexes request {0}.",
					success ? "completed successfully" : "failed");
			}
			catch (Exception ex)
			{
				Logger.Log(Level.Error, mToken, "OpenAllIndexes() - An error occurred while trying to open all indexes. {0}", ex.Message);
				throw;
			}
		}

		/// <summary>
		/// Close the specified index name.
		/// </summary>
		/// <param name="indexName">Index name.</param>
		public static bool CloseIndex(string indexName)
		{
			var success = false;
			var isAlreadyClosed = false;

			try
			{
				// An index that does not report open, including one with no status records, counts
				// as already closed and returns true without a close request.
				if (IsIndexOpened(indexName))
				{
					var indexResult = GetClient().Indices.Close(Indices.Index(indexName));
					success = indexResult.Acknowledged && indexResult.ApiCall.Success;
				}
				else
				{
					isAlreadyClosed = true;
				}

				if (isAlreadyClosed)
				{
					Logger.Log(Level.Information, mToken, "Index '{0}' is already closed.", indexName);
					success = true;
				}
				else
				{
					Logger.Log(success ? Level.Information : Level.Error, mToken, "Close index '{0}' {1}.", indexName,
							success ? "completed successfully" : "failed");
				}
			}
			catch (Exception ex)
			{
				Logger.Log(Level.Error, mToken, "An error occurred while trying to close index '{0}'. {1}", indexName, ex);
				throw;
			}
			return success;
		}

		/// <summary>
		/// Closes all indexes.
		/// </summary>
		public static void CloseAllIndexes()
		{
			try
			{
				// The acknowledgement together with a successful low-level call counts as success.
				// A failure is logged rather than thrown.
				var indexResult = GetClient().Indices.Close(Indices.All);
				var success = indexResult.Acknowledged && indexResult.ApiCall.Success;
				Logger.Log(success ? Level.Information : Level.Error, mToken, "CloseAllIndexes() - Close all indexes request {0}.",
					success ? "completed successfully" : "failed");
			}
			catch (Exception ex)
			{
				Logger.Log(Level.Error, mToken, "CloseAllIndexes() - An error occurred while trying to close all indexes. {0}", ex.Message);
				throw;
			}
		}

		/// <summary>
		/// Check if the index name exists.
		/// </summary>
		/// <param name="indexName">Index name.</param>
		public static bool IndexExists(string indexName)
		{
			var exists = false;
			try
			{
				var indexResult = GetClient().Indices.Exists(Indices.Index(indexName));

				// All three conditions must hold. A false result that carries a transport
				// exception throws; otherwise the method simply returns false.
				exists = indexResult.ApiCall.Success && indexResult.IsValid && indexResult.Exists;

				if (exists)
				{
					Logger.Log(Level.Information, mToken, "Index '{0}' exists.", indexName);
				}
				else
				{
					if (indexResult.OriginalException != null && indexResult.OriginalException.Message != null)
					{
						throw new Exception(indexResult.OriginalException.Message);
					}
					Logger.Log(Level.Information, mToken, "Index '{0}' does not exist.", indexName);
				}
			}
			catch (Exception ex)
			{
				Logger.Log(Level.Error, mToken, "An error occurred while trying to check if index '{0}' exists. {1}", indexName, ex.Message);
				throw;
			}
			return exists;
		}

		/// <summary>
		/// Add alias to Elastic index
		/// </summary>
		/// <returns></returns>
		public static bool AddAlias(string indexName, string alias)
		{
			// A blank alias, a failed response and an exception all return false rather than
			// throwing.
			if (string.IsNullOrEmpty(alias))
			{
				Logger.Log(Level.Warning, mToken, "AddAlias() - Unable to add blank alias");
				return false;
			}

			try
			{
				Logger.Log(Level.Information, mToken, "Adding alias [{0}] for index [{1}]", alias, indexName);
				var addAliasResponse = GetClient().Indices.PutAlias(indexName, alias);

				if (addAliasResponse.IsValid && addAliasResponse.ApiCall.Success)
				{
					Logger.Log(Level.Information, mToken, "The alias [{0}] added successfully.", alias);
					return true;
				}

				Logger.Log(Level.Error, mToken, "The alias [{0}] failed to add. {1}", alias, addAliasResponse.OriginalException.ToString());
				return false;
			}
			catch (Exception ex)
			{
				Logger.Log(Level.Error, mToken, "Error adding new alias '{0}'. {1}", alias, ex.Message);
				return false;
			}
		}

		/// <summary>
		/// Checks if we migrated indexes (Reindex) from a previous migration or re-index.
		/// </summary>
		/// <returns><c>True</c>, if ran was migrationed, <c>false</c> otherwise.</returns>
		public static bool MigrationRan()
		{
			// The marker is written by Reindex after a successful Old reindex and deleted by
			// ReconfigureElasticsearchVersion8ToDefaultSettings.
			return File.Exists(GetMigratedIndexesFilePath());
		}

		/// <summary>
		/// Returns a value indicating whether a snapshot is required
		/// </summary>
		/// <returns></returns>
		public static bool SnapshotRequired()
		{
			// The marker is written after an Old reindex and cleared by a successful
			// CreateClusterSnapshot.
			return File.Exists(GetSnapshotRequiredFilePath());
		}

		/// <summary>
		/// Gets estimated time for cluster snapshot assuming same disk I/O as uninstalling
		/// </summary>
		/// <returns>Time estimate</returns>
		public static string GetEstimatedClusterSnapshotTime()
		{
			// Passes the byte size of the new node's index folders to Utility's estimate, with 0
			// as the second argument.
			return Utility.GetEstimatedTimeFormatted(GetDatabaseSize(Version.New), 0);
		}

		#endregion Elasticsearch Low-Level API

		#region Private Methods

		/// <summary>
		/// Determines whether if the specified service is started.
		/// </summary>
		/// <returns><c>true</c> if is service started; otherwise, <c>false</c>.</returns>
		/// <param name="serviceName">Service name.</param>
		public static bool ServiceStarted(string serviceName)
		{
			try
			{
				if (Utility.ServiceExists(serviceName))
				{
					// The controller is disposed after reading. Only Running counts, so
					// StartPending reports false.
					using (var service = new ServiceController(serviceName))
						return service.Status == ServiceControllerStatus.Running;
				}
				Logger.Log(Level.Information, mToken, "'{0}' service does not exist.", serviceName);
				return false;
			}
			catch (Exception ex)
			{
				Logger.Log(Level.Error, mToken, "Failed to check if service '{0}' is started. {1}", serviceName, ex);
				throw ex;
			}
		}

		/// <summary>
		/// Gets the site key from the first site of the hard drive folder
		/// </summary>
		/// <returns>The site key from first site.</returns>
		public static string GetSiteKeyFromFirstSite()
		{
			var sitePkey = Guid.Empty.ToString();
			try
			{
				Logger.Log(Level.Information, mToken, "GetSiteKeyFromFirstSite() - Getting sitePkey...");

				//Uses the multimedia path, as this should be the same as the ES data path.
				var mediaSubDirs = Directory.GetDirectories(jaltaRen.BAL.Settings.Common.MultimediaStoragePath);
				// When the multimedia storage path has exactly one subfolder, that folder's name
				// is the site key. No subfolders or several fall back to the message index.
				if (mediaSubDirs.Any() && mediaSubDirs.Count() == 1)
				{
					// site pkey from hard drive
					sitePkey = Path.GetFileName(mediaSubDirs.First());
					Logger.Log(Level.Information, mToken, "GetSiteKeyFromFirstSite() - Found sitePkey [{0}], only one folder exists in [{1}]", sitePkey, jaltaRen.BAL.Settings.Common.MultimediaStoragePath);
				}
				else
				{
					// Search for a site's sitekey from message index media:email prop
					var msgIndexResult = GetClient().Search<MsgRecord>(fs => fs
						.Size(1)
						.Index(Indices.Index("message_search_all"))
						.Query(q => q
							.QueryString(qs => qs
								.Query("media:email"))));
					// One document matching 'media:email' in message_search_all supplies the key.
					// If none is found, or anything throws, the initial Guid.Empty string is
					// returned.
					if (msgIndexResult != null && msgIndexResult.IsValid && msgIndexResult.ApiCall.Success && msgIndexResult.Documents.Any())
					{
						sitePkey = msgIndexResult.Documents.First().SiteKey.ToString();
						Logger.Log(Level.Information, mToken, "GetSiteKeyFromFirstSite() - Found sitePkey [{0}] from first email Msg document because multiple folders exist in [{1}]", sitePkey, jaltaRen.BAL.Settings.Common.MultimediaStoragePath);
					}
				}
			}
			catch (Exception e)
			{
				Logger.Log(Level.Error, mToken, "GetSiteKeyFromFirstSite() - {0}", e.Message);
			}

			return sitePkey;
		}

		/// <summary>
		/// Get aliases for a specified index
		/// </summary>
		/// <param name="indexName"></param>
		/// <returns></returns>
		public static string[] GetAliases(string indexName)
		{
			string[] aliases = new string[] { };
			try
			{
				var aliasResponseTask = GetClient().GetAliasesPointingToIndexAsync(indexName);
				// Blocks by polling the async call every 100 ms. Result then rethrows any fault,
				// which is logged and rethrown; the keys of the response become the alias array,
				// and an empty response gives an empty array.
				while (!aliasResponseTask.IsCompleted)
				{
					Thread.Sleep(100);
				}
				var aliasResponse = aliasResponseTask.Result;
				if (aliasResponse.Any())
				{
					aliases = aliasResponse.Select(i => i.Key).ToArray();
				}
			}
			catch (Exception e)
			{
				Logger.Log(Level.Error, mToken, "GetAliases() - Failed to get aliases on index '{0}'. {1}", indexName, e.Message);
				throw;
			}
			return aliases;
		}

		/// <summary>
		/// Gets the index info for the provided index name
		/// </summary>
		/// <param name="indexName"></param>
		/// <returns></returns>
		public static string GetIndexInfo(string indexName)
		{
			string indexInfo = "";
			try
			{
				var indexResult = GetClient().Indices.Get(indexName);
				if (indexResult.IsValid && indexResult.ApiCall.Success && indexResult.Indices.Any())
				{
					// Serialized as indented JSON with null members left out. An invalid or empty
					// response returns an empty string.
					indexInfo = JsonConvert.SerializeObject(indexResult.Indices, Formatting.Indented, (new JsonSerializerSettings() { NullValueHandling = NullValueHandling.Ignore }));
				}
			}
			catch (Exception e)
			{
				Logger.Log(Level.Error, mToken, "GetIndexInfo() - Failed to get info for index '{0}'. {1}", indexName, e.Message);
				throw;
			}
			return indexInfo;
		}

		/// <summary>
		/// Gets the index stats for the provided index name
		/// </summary>
		/// <param name="indexName"></param>
		/// <returns></returns>
		public static string GetIndexStats(string indexName)
		{
			string indexStats = "";
			try
			{
				var indexStatsResult = GetClient().Indices.Stats(indexName);
				if (indexStatsResult.IsValid && indexStatsResult.ApiCall.Success && indexStatsResult.Indices.Any())
				{
					// Same shape as GetIndexInfo, but built from the per-index stats map.
					indexStats = JsonConvert.SerializeObject(indexStatsResult.Indices, Formatting.Indented, (new JsonSerializerSettings() { NullValueHandling = NullValueHandling.Ignore }));
				}
			}
			catch (Exception e)
			{
				Logger.Log(Level.Error, mToken, "GetIndexStats() - Failed to get stats for index '{0}'. {1}", indexName, e.Message);
				throw;
			}
			return indexStats;
		}

		/// <summary>
		/// This function returns the number of bytes for the high disk watermark option
		/// </summary>
		/// <param name="totalHardDriveSize"></param>
		/// <returns></returns>
		public static double GetHighDiskWatermarkBytes(long totalHardDriveSize)
		{
			double currentValue;
			try
			{
				var ymlPath = Path.Combine(Path.Combine(SettingsCommonWrapper.InstallDir, "Services", "Elasticsearch"), @"config\elasticsearch.yml");
				// An absent key gives an empty string and 0 bytes, which falls through to the
				// dictionary default. For example, '90%' on a 500 GB drive gives 450 GB in bytes,
				// and the default '20gb' gives 20 × 1024³ = 21,474,836,480.
				var currentString = ParseYml(ymlPath, DISK_WATERMARK_HIGH);
				currentValue = string.IsNullOrEmpty(currentString) ? 0 : GetBytesFromStringValue(currentString, totalHardDriveSize);
				if (currentValue > 0)
				{
					Logger.Log(Level.Information, mToken, "[{0}] found in elasticsearch.yml with original value: [{1}], bytes: [{2}]",
						DISK_WATERMARK_HIGH, currentString, currentValue);
				}
				else
				{
					Logger.Log(Level.Information, mToken, "Invalid value parsed from elasticsearch.yml, using default from dictionary.");
					if (mDefaultDiskWatermarkOptionsDictionary.TryGetValue(DISK_WATERMARK_HIGH, out var defaultString))
					{
						currentValue = GetBytesFromStringValue(defaultString, totalHardDriveSize);
						if (currentValue == 0)
						{
							throw new Exception("Failed to parse default high disk watermark from dictionary.");
						}

						Logger.Log(Level.Information, mToken, "Dictionary original value: [{0}], bytes: [{1}]", defaultString, currentValue);
					}
					else
					{
						throw new Exception("[cluster.routing.allocation.disk.watermark.high] not found in dictionary.");
					}
				}
			}
			catch (Exception e)
			{
				// Needs to keep some drive space for windows operations 20G for 200G drive
				Logger.Log(Level.Warning, mToken, "GetHighDiskWatermarkBytes() - Error getting value, using default 20GB. {0}", e.Message);
				// 20 × 1024³ bytes, the same as the '20gb' default. Used when even the default
				// cannot be parsed, or when any step throws.
				currentValue = 20 * System.Math.Pow(1024, 3);
			}

			Logger.Log(Level.Information, mToken, "GetHighDiskWatermarkBytes() - returned [{0}]", currentValue);
			return currentValue;
		}

		/// <summary>
		/// Gets the migrated indexes file path.
		/// </summary>
		/// <returns>The migrated indexes file path.</returns>
		public static string GetMigratedIndexesFilePath()
		{
			try
			{
				// Creating the folder here lets callers append to or create the marker without
				// checking the folder. The marker file itself is not created.
				var storageFolderPath = Path.Combine(SettingsCommonWrapper.InstallDir, @"Services\StorageService");
				if (!Directory.Exists(storageFolderPath))
				{
					Directory.CreateDirectory(storageFolderPath);
				}
				return Path.Combine(storageFolderPath, "MigratedIndexes");
			}
			catch (Exception e)
			{
				Logger.Log(Level.Error, mToken, "Failed to GetMigratedIndexesFilePath. {0}", e);
				throw e;
			}
		}

		/// <summary>
		/// Creates the repository.
		/// </summary>
		/// <returns><c>true</c>, if repository was created, <c>false</c> otherwise.</returns>
		/// <param name="location">Location.</param>
		/// <param name="repositoryName">Repository name.</param>
		/// <param name="readOnly">If set to <c>true</c> read only.</param>
		public static bool CreateRepository(string repositoryName, string location = null, bool readOnly = false)
		{
			if (repositoryName.IsNullOrEmpty())
			{
				Logger.Log(Level.Warning, mToken, "CreateRepository() - repositoryName is required.");
				throw new Exception("Repository name is required");
			}

			// The main repository always uses the snapshot root, and any name other than main or
			// monthly uses root\name, both ignoring the location argument. Monthly keeps a given
			// location or defaults to root\year\month, so each month gets a new folder such as
			// root\<year>\5.
			var snapshotDirectory = GetIndexSnapshotDirectory();
			if (repositoryName == MainRepository)
			{
				location = snapshotDirectory;
			}
			else if (repositoryName == MonthlyRepository)
			{
				if (location.IsNullOrEmpty())
				{
					location = Path.Combine(snapshotDirectory, DateTime.Now.Year.ToString(), DateTime.Now.Month.ToString());
				}
			}
			else
			{
				location = Path.Combine(snapshotDirectory, repositoryName);
			}

			try
			{
				Logger.Log(Level.Information, mToken, "CreateRepository() - Creating repositoryName [{0}], location [{1}], readOnly [{2}]", repositoryName, location, readOnly);
				// Registers a compressed shared-filesystem repository with restores throttled to
				// 40mb per second. Registering an existing name again replaces its settings,
				// including the location.
				var response = GetClient().Snapshot.CreateRepository(repositoryName, x => x.FileSystem(fs => fs.Settings(location, s =>
		       s.Compress(true)
				.RestoreBytesPerSecondMaximum("40mb")
				.RestoreBytesPerSecondMaximum("40mb")
				.ReadOnly(readOnly))));

				if (response.IsValid && response.ApiCall.Success)
				{
					Logger.Log(Level.Information, mToken, "CreateRepository() - The repository [{0}] created successfully.", repositoryName);
					//CreateRepository doesn't always properly create the snapshot folder....
					CreateDirectory(location);
					return true;
				}

				Logger.Log(Level.Error, mToken, "CreateRepository() - The repository [{0}] failed to create. {1}", repositoryName, response.DebugInformation);
				throw new Exception(response.DebugInformation);
			}
			catch (Exception exc)
			{
				Logger.Log(Level.Error, mToken, "CreateRepository() - Error creating repository [{0}]. {1}", repositoryName, exc.Message);
				throw;
			}
		}

		/// <summary>
		/// Returns the earliest datecreated among 'folder:inqueue' documents in message_search_all,
		/// or DateTime.MinValue when none match. An invalid response is logged but not thrown, and
		/// its document list still decides the result.
		/// </summary>
		public static DateTime GetOldestItemInQueue()
		{
			try
			{
				var search = GetClient().Search<MsgRecord>(fs => fs
				   .From(0).Size(1)
				   .Index(Indices.Index("message_search_all"))
				   .Query(q => q
					   .QueryString(qs => qs
					   .Query("folder:inqueue")
					   .DefaultOperator(Operator.And)
					.Lenient(true)))
				   .Sort(sort => sort.Ascending("datecreated")));

				if (!search.IsValid)
				{
					Logger.Log(Level.Warning, mToken, "Elasticsearch server error occured while executing query. Error: {0}",
						search.ServerError != null ? search.ServerError.Error.ToString() : "Unknown error");
				}
				if (search.Documents.Any())
				{
					// Value throws if the oldest document has no creation date; that exception is
					// logged and rethrown.
					var dateCreated = search.Documents.First().DateCreated.Value;
					Logger.Log(Level.Information, mToken, "Oldest multimedia item in queue is {0}", dateCreated);
					return dateCreated;
				}
				else
				{
					Logger.Log(Level.Information, mToken, "There are no multimedia items in queue.");
					return DateTime.MinValue;
				}
			}
			catch (Exception e)
			{
				Logger.Log(Level.Error, mToken, "GetOldestItemInQueue() - Error getting oldest multimedia item in queue. {0}", e);
				throw;
			}
		}

		/// <summary>
		/// Creates the name of the backup filename.
		/// </summary>
		/// <returns>The backup filename.</returns>
		/// <param name="filename">Filename.</param>
		public static string CreateBackupFilename(string filename)
		{
			// Uses only the local time of day, so 'jvm.options' at 09:05:03.042 gives
			// 'backup-09-05-03.042-jvm.options'. The same time on another day produces the same
			// name.
			var timeStamp = DateTime.Now;
			return string.Format(
				"backup-{0}-{1}-{2}.{3}-{4}",
				timeStamp.Hour.ToString("00"),
				timeStamp.Minute.ToString("00"),
				timeStamp.Second.ToString("00"),
				timeStamp.Millisecond.ToString("000"),
				filename
			);
		}

		/// <summary>
		/// Gets the bytes from string value.
		/// </summary>
		/// <returns>The bytes.</returns>
		/// <param name="value">Value.</param>
		/// <param name="totalHardDriveSize">Total hard drive size.</param>
		private static double GetBytesFromStringValue(string value, long totalHardDriveSize)
		{
			try
			{
				// A percent value scales the drive size, so '85%' of 200 GB gives 170 GB in bytes.
				// A 'gb' value uses its first run of digits times 1024³, so '20gb' and '20Gb' both
				// give 21,474,836,480.
				if (value.Contains("%"))
				{
					//percentage
					var percentageParts = value.Split('%');
					return totalHardDriveSize * (float.Parse(percentageParts[0]) / 100);
				}
				if (value.EndsWith("gb", StringComparison.OrdinalIgnoreCase))
				{
					//Convert to bytes using regex to pull out any letters (Works with both gb & Gb)
					return double.Parse(Regex.Match(value, @"\d+").Value) * System.Math.Pow(1024, 3);
				}
				if (value.EndsWith("mb", StringComparison.OrdinalIgnoreCase))
				{
					//Convert to gb using regex to pull out any letters (Works with both mb & Mb)
					return (double.Parse(Regex.Match(value, @"\d+").Value) / 1000) * System.Math.Pow(1024, 3);
				}
				// A bare number is taken as a fraction of the drive, so '0.9' gives 90% of it.
				// Anything unparsable returns 0, which GetHighDiskWatermarkBytes treats as
				// invalid.
				return totalHardDriveSize * float.Parse(value);
			}
			catch (Exception e)
			{
				Logger.Log(Level.Warning, mToken, "GetBytesFromStringValue() - Failed to get bytes using parameter value:[{0}], totalHardDriveSize:[{1}]. {2}", value, totalHardDriveSize, e.Message);
				return 0;
			}
		}

		/// <summary>
		/// Get the value of the provided config option from the elasticsearch yml located at the specified ymlPath
		/// </summary>
		/// <param name="ymlPath">The path to the elasticsearch.yml file to parse</param>
		/// <param name="configOption">The name of the config option to get the value of.  i.e., path.data will return something like C:\elasticsearch-8.5.0\data</param>
		/// <returns>Returns the configOption value</returns>
		private static string ParseYml(string ymlPath, string configOption)
		{
			var result = string.Empty;
			try
			{
				// Only top-level keys are looked up, which matches the flat dotted lines
				// GenerateScript writes, such as 'path.data: ...'; a nested yml form of the same
				// setting is not found. A missing file, missing key or parse error gives an empty
				// string, and a key with no value gives null.
				if (File.Exists(ymlPath))
				{
					// Parse the yml
					var yml = new DeserializerBuilder()
						.WithNamingConvention(CamelCaseNamingConvention.Instance)
						.Build()
						.Deserialize<ExpandoObject>(File.ReadAllText(ymlPath));
					// Search for "[config=value]"
					if (yml != null && ((IDictionary<string, object>)yml).TryGetValue(configOption, out var value))
					{
						result = value?.ToString();
					}
					else
					{
						Logger.Log(Level.Warning, mToken, "No '{0}' config was found while parsing [{1}]", configOption, ymlPath);
					}
				}
			}
			catch (Exception ex)
			{
				Logger.Log(Level.Warning, mToken, "Error parsing '{0}' config from [{1}]. {2}", configOption, ymlPath, ex.Message);
			}
			return result;
		}

		/// <summary>
		/// Creates the shared client on first use and reuses it afterwards. IsClientConnected may
		/// replace it with a client bound to another port.
		/// </summary>
		private static IDralelioElasticClient GetClient()
		{
			if(mClient == null)
				mClient = Util.CreateElasticsearchClient();
			return mClient;
		}

		/// <summary>
		/// Registers the version 8 service by running the bundled elasticsearch-service.bat
		/// 'install' under the fixed service name. throwOnError is false, so script errors are
		/// logged and not thrown.
		/// </summary>
		private static void InstallElasticsearchService()
		{
			var serviceName = Settings.Default.ElasticsearchVersion;
			try
			{
				var elasticHome = Path.Combine(SettingsCommonWrapper.InstallDir, "Services", "Elasticsearch");
				var serviceBatPath = Path.Combine(elasticHome, @"bin\elasticsearch-service.bat");
				var script = string.Format("Start-Process \"{0}\" \"install {1}\" -WindowStyle Hidden -Wait", serviceBatPath, ElasticVersion8ServiceName);

				// Install Elasticsearch v8
				Logger.Log(Level.Information, mToken, "Installing Elasticsearch service v{0}...", serviceName);
				ExecuteScript(script, false);
				Logger.Log(Level.Information, mToken, "Successfully installed Elasticsearch service v{0}", serviceName);
			}
			catch (Exception exc)
			{
				Logger.Log(Level.Error, mToken, "Failed to install Elasticsearch service v{0}. {1}", serviceName, exc);
				throw exc;
			}
		}

		/// <summary>
		/// Gets the snapshot required file path.
		/// </summary>
		/// <returns>The snapshot required file path.</returns>
		private static string GetSnapshotRequiredFilePath()
		{
			try
			{
				// Shares the StorageService folder with the MigratedIndexes marker and creates
				// that folder if it is missing.
				var storageFolderPath = Path.Combine(SettingsCommonWrapper.InstallDir, @"Services\StorageService");
				if (!Directory.Exists(storageFolderPath))
				{
					Directory.CreateDirectory(storageFolderPath);
				}
				return Path.Combine(storageFolderPath, "SnapshotRequired");
			}
			catch (Exception e)
			{
				Logger.Log(Level.Error, mToken, "Failed to GetSnapshotRequiredFilePath. {0}", e);
				throw e;
			}
		}

		/// <summary>
		/// Backs up the elasticsearch yml file to the backups folder
		/// </summary>
		/// <param name="elasticHome">The elastic home folder</param>
		private static void BackupElasticYml(string elasticHome)
		{
			try
			{
				// Backup the elasticsearch.yml
				var ymlPath = Path.Combine(elasticHome, "config", "elasticsearch.yml");
				// Copies the yml to BackupDir\Elasticsearch under a time-stamped name, overwriting
				// any copy with the same name. A missing yml is skipped and is not an error.
				if (File.Exists(ymlPath))
				{
					Logger.Log(Level.Information, mToken, "Backing up elasticsearch yml");

					// Create a folder in the backups dir for elastic
					var backupDir = Path.Combine(SettingsCommonWrapper.BackupDir, "Elasticsearch");
					if (!Directory.Exists(backupDir))
					{
						Directory.CreateDirectory(backupDir);
					}

					var backupPath = Path.Combine(backupDir, ElasticsearchUtil.CreateBackupFilename("elasticsearch.yml"));
					File.Copy(ymlPath, backupPath, true);
					Logger.Log(Level.Information, mToken, "elasticsearch.yml backed up to '{0}'", backupPath);
				}
				else
				{
					Logger.Log(Level.Information, mToken, "Skipping [{0}] backup because the file does not exist", ymlPath);
				}
			}
			catch (Exception e)
			{
				Logger.Log(Level.Error, mToken, "Failed to backup elasticsearch.yml. {0}", e);
				throw e;
			}
		}

		/// <summary>
		/// Gets the zipped file folder name.
		/// </summary>
		/// <returns>The zipped file folder name.</returns>
		/// <param name="filename">Filename.</param>
		private static string GetZippedFolderName(string filename)
		{
			try
			{
				if (!string.IsNullOrEmpty(filename))
				{
					//'elasticsearch-8.9.0-windows-x86_64.zip' - Unzipping does not create folder without version being an underscore separation
					var filenameParts = filename.Split('-');
					// Keeps only the first two dash-separated parts, so
					// 'elasticsearch-{version}-windows-x86_64.zip' yields
					// 'elasticsearch-{version}'. A name with fewer than two parts throws.
					if (filenameParts.Length < 2)
					{
						Logger.Log(Level.Error, mToken, "Unable to parse zip filename [{0}]", filename);
						throw new Exception(string.Format("Unable to parse zip filename [{0}]", filename));
					}
					var unZippedFoldername = string.Format("{0}-{1}", filenameParts[0], filenameParts[1]);
					Logger.Log(Level.Information, mToken, "Parsed zip filename [{0}] from [{1}]", unZippedFoldername, filename);
					return unZippedFoldername;
				}
				else
				{
					var message = "Elasticsearch zip filename is empty.";
					Logger.Log(Level.Error, mToken, message);
					throw new Exception(message);
				}
			}
			catch (Exception e)
			{
				Logger.Log(Level.Error, mToken, "Failed to GetZippedFolderName. {0}", e);
				throw e;
			}
		}

		/// <summary>
		/// Sets the jvm options to use half of total RAM installed on the system, and only if that value is above 10 GB it will set it to 10 GB
		/// </summary>
		private static void ConfigureJvmOptions()
		{
			ulong totalPhysicalMemory;
			// Minimum heap in MB. It is raised to 1024 below when the computed maximum is more
			// than 1024 MB.
			ulong newHeapSize = 256;
			string maxHeapSizeOption;
			string minHeapSizeOption;
			List<string> lines;

			var serviceHome = Path.Combine(SettingsCommonWrapper.InstallDir, "Services", "Elasticsearch");
			var jvmOptionsD = Path.Combine(serviceHome, @"config\jvm.options.d");
			var jvmOptions = Path.Combine(serviceHome, @"config\jvm.options");

			// temporary solution while 8.5.0 still exists and doesn't use the jvm.options file
			if (Directory.Exists(jvmOptionsD))
			{
				// Removing jvm.options.d leaves jvm.options as the only place the heap is set,
				// which the rewrite below relies on.
				Directory.Delete(jvmOptionsD, true);
				Logger.Log(Level.Information, mToken, "Deleted jvm.options.d directory. Jvm options will now be configured in [{0}]", jvmOptions);
			}
			Logger.Log(Level.Information, mToken, "Configuring Elasticsearch jvm options");
			
			//Get total RAM installed on the system in KB
			try
			{
				ComputerInfo CI = new ComputerInfo();
				// Dividing the byte count by 1024 gives KB.
				totalPhysicalMemory = CI.TotalPhysicalMemory / 1024;
				Logger.Log(Level.Information, mToken, "System has [{0}] KBs of RAM installed", totalPhysicalMemory);
			}
			catch (Exception ex)
			{
				Logger.Log(Level.Error, mToken, "Error while getting RAM installed on system. [{0}]", ex);
				Logger.Log(Level.Information, mToken, "Defaulting installed RAM to 1 GB");
				// 2 GB expressed in KB, which halves to the 1024 MB maximum the log line above
				// refers to.
				totalPhysicalMemory = 2 * 1024 * 1024;
			}


			// With 16 GB installed this gives 16,777,216 KB and then 8192 MB as half. With 32 GB,
			// half is 16,384 MB, which is capped to 10,240 below.
			totalPhysicalMemory = totalPhysicalMemory / 1024 / 2; // divide by 1024 to get in MBs, and divide by 2 to get half

			// 8.5 release only sets a max at 10GB
			if (totalPhysicalMemory > 10 * 1024)
			{
				totalPhysicalMemory = 10 * 1024;
			}
			else if (totalPhysicalMemory <= 256)
			{
				Logger.Log(Level.Information, mToken, "Installed RAM computed is less than 256 MB. Defaulting it to 1GB");
				totalPhysicalMemory = 1 * 1024;
			}
			// An 8192 MB maximum raises the minimum to 1024, giving -Xms1024m -Xmx8192m. A 1024 MB
			// maximum keeps the 256 MB minimum.
			if (totalPhysicalMemory > 1024)
			{
				newHeapSize = 1024;
			}

			minHeapSizeOption = string.Format("-Xms{0}m", newHeapSize);
			maxHeapSizeOption = string.Format("-Xmx{0}m", totalPhysicalMemory);

			lines = File.ReadAllLines(jvmOptions).ToList();
			// Removes the old heap header and any -Xms/-Xmx lines but keeps their values, so heap
			// sizes already in the file win over the computed ones and a rerun does not duplicate
			// the block. It also turns heap dumps off and moves the error and GC logs into the
			// logs folder.
			for (var i = 0; i < lines.Count; ++i)
			{
				if (lines[i].StartsWith("## JVM min/max heap size"))
				{
					lines.RemoveAt(i);
					--i;
				}
				if (lines[i].StartsWith("-Xms"))
				{
					minHeapSizeOption = lines[i];
					Logger.Log(Level.Information, mToken, "Retaining minimum heap size setting [{0}]", minHeapSizeOption);
					lines.RemoveAt(i);
					--i;
				}
				if (lines[i].StartsWith("-Xmx"))
				{
					maxHeapSizeOption = lines[i];
					Logger.Log(Level.Information, mToken, "Retaining maximum heap size setting [{0}]", maxHeapSizeOption);
					lines.RemoveAt(i);
					--i;
				}
				if (lines[i].StartsWith("-XX:+HeapDumpOnOutOfMemoryError"))
				{
					lines[i] = "-XX:-HeapDumpOnOutOfMemoryError";
					Logger.Log(Level.Information, mToken, "Disabled HeapDumpOnOutOfMemoryError");
				}
				if (lines[i].StartsWith("-XX:ErrorFile="))
				{
					var newLogPath = Path.Combine(SettingsCommonWrapper.LogsDir, @"Elasticsearch\hs_err_pid%p.log");
					lines[i] = string.Format("-XX:ErrorFile={0}", newLogPath);
					Logger.Log(Level.Information, mToken, "Configured ErrorFile log folder to [{0}]", newLogPath);
				}
				if (lines[i].StartsWith("-Xlog:"))
				{
					var newLogPath = Path.Combine(SettingsCommonWrapper.LogsDir, @"Elasticsearch\gc.log");
					lines[i] = string.Format("-Xlog:gc*,gc+age=trace,safepoint:file={0}:utctime,pid,tags:filecount=10,filesize=10m", newLogPath);
					Logger.Log(Level.Information, mToken, "Configured garbage collection log folder to [{0}] with up to 10 files at 10 MB each", newLogPath);
				}
			}

			// One trailing empty line is dropped before the block is appended, so reruns do not
			// pile up blank lines.
			if (string.IsNullOrEmpty(lines[lines.Count - 1]))
			{
				lines.RemoveAt(lines.Count - 1);
			}

			// Add options
			lines.Add("");
			lines.Add("## JVM min/max heap size");
			lines.Add(minHeapSizeOption);
			lines.Add(maxHeapSizeOption);

			// Backup the jvm.options
			if (File.Exists(jvmOptions))
			{
				// Create a folder in the config dir for the backup
				var backupDir = Path.Combine(serviceHome, @"config\backup");
				if (!Directory.Exists(backupDir))
				{
					Directory.CreateDirectory(backupDir);
				}
				// The old file is copied to config\backup with a time-stamped name before the new
				// lines overwrite it.
				var backupPath = Path.Combine(backupDir, ElasticsearchUtil.CreateBackupFilename("jvm.options"));
				File.Copy(jvmOptions, backupPath, true);
				Logger.Log(Level.Information, mToken, "'jvm.options' backed up to '{0}'", backupPath);
			}
			File.WriteAllLines(jvmOptions, lines);
			Logger.Log(Level.Information, mToken, "Elasticsearch service heap size set with Min [{0}] and Max [{1}]", minHeapSizeOption, maxHeapSizeOption);
			Logger.Log(Level.Information, mToken, "jvm.options updated successfully.");
		}

		/// <summary>
		/// Delete folder and all sub-directories
		/// </summary>
		/// <param name="folder">Path to folder to delete</param>
		/// <param name="attempt">The attempt count</param>
		private static void DeleteFolder(string folder, int attempt = 1)
		{
			var maxAttempts = 7;
			// An out-of-range attempt value restarts the count at 1.
			if (attempt < 0 || attempt > maxAttempts + 1)
			{
				attempt = 1;
			}
			try
			{
				// Delete the folder
				if (Directory.Exists(folder))
				{
					// Attributes are reset on the folder and on each file so read-only entries can
					// be deleted.
					File.SetAttributes(folder, FileAttributes.Normal);
					var files = Directory.GetFiles(folder);
					var folders = Directory.GetDirectories(folder);

					// Delete files
					foreach (var file in files)
					{
						File.SetAttributes(file, FileAttributes.Normal);
						File.Delete(file);
					}

					// Recursively delete folders
					foreach (var subDir in folders)
					{
						// Subfolders start with a fresh attempt count, and their failures
						// propagate to this level's handlers.
						ElasticsearchUtil.DeleteFolder(subDir);
					}
					Directory.Delete(folder);
					Logger.Log(Level.Information, mToken, "Successfully deleted [{0}]", folder);
				}
				else
				{
					Logger.Log(Level.Information, mToken, "DeleteFolder() - Folder [{0}] does not exist", folder);
				}
			}
			catch (UnauthorizedAccessException e)
			{
				// Each access failure waits 'attempt' seconds and then retries the whole folder.
				// Starting from attempt 1, the waits are 2, 3, 4, 5, 6 and 7 seconds, and the next
				// failure throws.
				attempt++;
				if (attempt > maxAttempts)
				{
					throw e;
				}
				Logger.Log(Level.Warning, mToken, "Failed to delete folder [{0}] due to {1}. Trying again in {2} second{3}", folder, e.Message, attempt, attempt == 1 ? string.Empty : "s");
				Thread.Sleep(attempt * 1000);
				DeleteFolder(folder, attempt);
			}
			catch (Exception e)
			{
				// Any other exception is logged and rethrown without a retry.
				Logger.Log(Level.Error, mToken, "Failed to delete folder [{0}]. {1}", folder, e);
				throw e;
			}
		}

		/// <summary>
		/// Gets a value indicating whether or not the Elasticsearch client is able to be connected.
		/// </summary>
		private static bool IsClientConnected(bool useDefaultLocalBindingPort)
		{
			var success = false;
			try
			{
				// A successful creation replaces the shared client, with both arguments passed
				// through. Any exception means not connected.
				mClient = Util.CreateElasticsearchClient(1, useDefaultLocalBindingPort);
				success = true;
			}
			catch { }
			return success;
		}

		/// <summary>
		/// Gets the site key from licensing.
		/// </summary>
		/// <returns>The site key from licensing.</returns>
		private static string GetSiteKeyFromLicense()
		{
			try
			{
				// Failures are wrapped so the caller sees 'Failed to get SiteKey' with the
				// original exception as the inner exception.
				var licenseOH = new Facade().LicenseService.GetLicenseInformation(new GetLicenseInformationRequest());
				return licenseOH.License.SiteKey;
			}
			catch (Exception e)
			{
				throw new Exception("Failed to get SiteKey", e);
			}
		}

		/// <summary>
		/// Utilitiies to generate powershell scripts
		/// </summary>
		/// <param name="elasticHome">The location of the home folder</param>
		/// <param name="key">The key in the elasticsearch.yml</param>
		/// <param name="value"></param>
		/// <returns></returns>
		private static string GenerateScript(string elasticHome, string key, string value)
		{
			try
			{
				Logger.Log(Level.Information, mToken, "Adding '{0}: {1}' in 'elasticsearch.yml'", key, value);
				// The script reads the yml. If a line starts with 'key:', every such line is
				// replaced by 'key: value'; otherwise a PowerShell newline and 'key: value' are
				// appended, and the file is written back. The path, key and value are escaped
				// first so quotes or '$' in them stay literal.
				var scriptFilename = string.Format("$values = (Get-Content \"{0}\"); $setting = $values | select-string \"^{1}:\"; if($setting) {{ $values = $values | ForEach-Object {{ $_ -replace \"^{1}:.+\" , \"{1}: {2}\" }} }} else {{ $values = $values + \"`n{1}: {2}\" }}; $values | Set-Content \"{0}\""
					, EscapeScriptValue(Path.Combine(elasticHome, @"config\elasticsearch.yml")), EscapeScriptValue(key), EscapeScriptValue(value));
				return scriptFilename;
			}
			catch (Exception e)
			{
				Logger.Log(Level.Error, mToken, "Failed to generate script. elasticHome[{0}], key[{1}], value[{2}]. {3}", elasticHome, key, value, e);
				throw e;
			}
		}

		/// <summary>
		/// Escapes a value for use inside a double-quoted powershell string
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		private static string EscapeScriptValue(string value)
		{
			// Backticks are doubled first so the escapes added next are not escaped again; for
			// example a"b$c becomes a`"b`$c. Null is returned unchanged.
			return value == null ? value : value.Replace("`", "``").Replace("\"", "`\"").Replace("$", "`$");
		}

		/// <summary>
		/// Gets the site key.
		/// </summary>
		/// <returns>The site key.</returns>
		private static string GetSiteKey()
		{
			var jaltarenPkey = "37001";
			try
			{
				if (string.IsNullOrEmpty(mSiteKey))
				{
					// Archive installs use the host name; all other installs ask licensing. A
					// licensing failure arrives wrapped and is logged here and rethrown.
					mSiteKey = SettingsArchiveWrapper.Installed ? mLocalHostname :
						GetSiteKeyFromLicense();
					//The reserved site key is replaced by the local host name.
					if (!string.IsNullOrEmpty(mSiteKey) && mSiteKey.Equals(jaltarenPkey))
					{
						mSiteKey = mLocalHostname;
					}
				}
				return mSiteKey;
			}
			catch (Exception e)
			{
				Logger.Log(Level.Error, mToken, "Failed to get SiteKey. {0}", e);
				throw e;
			}
		}

		/// <summary>
		/// Checks if the task is still running, and will log every 10 seconds if so
		/// </summary>
		/// <param name="taskName"></param>
		private static void CheckTaskRunning(string taskName, string index = "", double totalDocCount = 0)
		{
			// Sleeps one second on every call, which is what paces the callers' polling loops. It
			// logs only after ten seconds since the last line, then restarts mLogStopwatch; its
			// own errors are logged and swallowed.
			try
			{
				//Wait a second before running the check
				Thread.Sleep(1000);
				//Do we need to log?
				if (mLogStopwatch.Elapsed.TotalSeconds > 10)
				{
					// With an index given, progress is that index's current document count against
					// totalDocCount. A failed count shows as -1.
					if (!string.IsNullOrEmpty(index))
					{
						//This only works for some tasks
						Logger.Log(Level.Information, mToken, "{0} ({1} of {2} documents)", taskName,
							GetIndexDocumentCount(index).FormatNumber(), totalDocCount.FormatNumber());
					}
					else
					{
						Logger.Log(Level.Information, mToken, "{0} task has been running for {1}", taskName, mTaskStopwatch.Elapsed.FormatTime());
					}
					mLogStopwatch.Restart();
				}
			}
			catch (Exception e)
			{
				Logger.Log(Level.Error, mToken, "Failed CheckTaskRunning. {0}", e);
			}
		}

		/// <summary>
		/// Uninstalls the Elasticsearch service
		/// </summary>
		/// <param name="serviceName"></param>
		private static void RemoveElasticsearchService(string serviceName)
		{
			var serviceCommand = @"sc delete """ + serviceName + @"""";

			try
			{
				// The service is stopped before deletion. 'sc delete' runs in a hidden cmd without
				// waiting, so its result is not checked and the success line follows any launch.
				StopService(serviceName);
				var processInfo = new ProcessStartInfo("cmd.exe", "/c " + serviceCommand)
				{
					CreateNoWindow = true,
					UseShellExecute = true,
					WindowStyle = ProcessWindowStyle.Hidden
				};
				Process.Start(processInfo);
				Logger.Log(Level.Information, mToken, "Uninstalled '{0}' service.", serviceName);
			}
			catch (Exception e)
			{
				Logger.Log(Level.Error, mToken, "Failed to uninstall '{0}' using command: cmd.exe /c {1} - Error: {2}", serviceName, serviceCommand, e.Message);
				Logger.Log(Level.Warning, mToken, "Disabling service '{0}' because we don't ever want this starting up in the future.", serviceName);
				// If stopping or launching throws, the service's start mode is set to Disabled
				// through WMI instead.
				using (var ex = new ManagementObject(@"Win32_Service.Name=""" + serviceName + @""""))
				{
					ex.InvokeMethod("ChangeStartMode", new object[] { "Disabled" });
				}
			}
		}

		/// <summary>
		/// Deletes the provided service registry key
		/// </summary>
		/// <param name="serviceName"></param>
		private static void RemoveElasticsearchKey(string serviceName)
		{
			try
			{
				// Delete RegistryKey x64 or x86
				var registryPath = string.Format(@"SYSTEM\CurrentControlSet\Services\{0}", serviceName);
				// Opens the service's key for writing and removes the value named after the
				// service if it is present. A missing key is skipped, and errors are only logged.
				using (var elasticVersion2Key = Registry.LocalMachine.OpenSubKey(registryPath, true))
				{
					if (elasticVersion2Key != null)
					{
						elasticVersion2Key.DeleteValue(serviceName, false);
						Logger.Log(Level.Information, mToken, "Deleted key from registry: [{0}]", registryPath);
					}
				}
			}
			catch (Exception exc)
			{
				Logger.Log(Level.Error, mToken, "Failed to delete registry key for service '{0}'. Error: {1}", serviceName, exc.Message);
			}
		}

		/// <summary>
		/// Configures the Elasticsearch service log path
		/// </summary>
		private static void ConfigureServiceLogPath()
		{
			Logger.Log(Level.Information, "Configuring Elasticsearch service log path");
			var registryPath = @"SOFTWARE\Wow6432Node\Apache Software Foundation\Procrun 2.0\elasticsearchv8\Parameters\Log";
			// Reads the 32-bit registry view of the service's log parameters. A missing key only
			// logs a warning.
			using (var log = Registry.LocalMachine.OpenSubKey32Bit(registryPath, true))
			{
				if (log != null)
				{
					if (log.GetValue("Path", string.Empty) != null)
					{
						var pathAsStr = (string)log.GetValue("Path") ?? string.Empty;
						var toPath = Path.Combine(SettingsCommonWrapper.LogsDir, "Elasticsearch");
						// The path is changed only when one is set and it differs, ignoring case,
						// from LogsDir\Elasticsearch. The files left in the old folder are then
						// purged.
						if (!string.IsNullOrEmpty(pathAsStr) && !string.Equals(pathAsStr, toPath, StringComparison.OrdinalIgnoreCase))
						{
							log.SetValue("Path", toPath, RegistryValueKind.String);
							Logger.Log(Level.Information, "Elasticsearch log path has been set to [{0}]", toPath);

							// Purge the existing Elasticsearch service logs folder
							ElasticsearchUtil.PurgeOldServiceLogs(new DirectoryInfo(pathAsStr));
						}
						else
						{
							Logger.Log(Level.Information, "Elasticsearch log path has already been updated to [{0}]", toPath);
						}
					}
					else
					{
						Logger.Log(Level.Warning, "Path not found in Elasticsearch service registry key");
					}
				}
				else
				{
					Logger.Log(Level.Warning, "No registry key found for Elasticsearch service to update");
				}
			}
		}

		/// <summary>
		/// Purges old Elasticsearch service log files
		/// </summary>
		/// <param name="folder"></param>
		private static void PurgeOldServiceLogs(DirectoryInfo folder)
		{
			try
			{
				Logger.Log(Level.Information, "Purging old Elasticsearch service log files in [{0}]", folder);
				// Deletes only files directly in the folder, not subfolders. The first failure
				// stops the loop and is logged as a warning.
				foreach (var file in folder.GetFiles())
				{
					file.Delete();
				}
			}
			catch (Exception ex)
			{
				Logger.Log(Level.Warning, "Failed to purge old Elasticsearch service log files. {0}", ex.Message);
			}
		}

		#endregion Private Methods

		#region Enums

		/// <summary>
		/// Old selects the legacy install under the chocolatey folder, with its site-key and
		/// nodes\0 data layout. New selects the version 8 install under Services\Elasticsearch.
		/// </summary>
		public enum Version
		{
			Old,
			New
		}
		#endregion Enums
	}
}
