/*
 * Runs an Elasticsearch install, upgrade or uninstall through Chocolatey as one installer action
 * task. Process picks a path from the uninstall flag and two Chocolatey package checks: uninstall,
 * register and start the service for the newer package, install fresh when no package is found, or
 * upgrade the older one. A non-clean upgrade starts the service and disables shard allocation. It
 * then flushes, takes and checks a snapshot over the REST API, swaps the packages, re-enables
 * allocation and checks cluster health. Each path shares one WebClientEx across its HTTP calls,
 * and helpers report failure by throwing, which Process turns into error text.
 */
namespace DraleLio.Installer.Core.Actions
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Threading;

    using DraleLio.Installer.Core.Data;
    using DraleLio.Installer.Core.Properties;
    using DraleLio.Installer.Core.Utilities;

    using Newtonsoft.Json;
    using WebClient = System.Net.WebClient;
    using jaltaRen.BAL.Settings;
    using jaltaRen.Framework.Common.Logging;
    using jaltaRen.Framework.Common.Registry;
    using jaltaRen.Framework.Common.Utils;
    using jaltaRen.Framework.Common.WebClient;

    using DraleLio.Installer.Core.Utilities.SystemCheck;
    using jaltaRen.Configuration.TaskManagement;

    /// <summary>
    /// Task for upgrading ElasticSearch to required version
    /// </summary>
    public class UpgradeElasticSearchTask : BaseActionTask
    {
        /// <summary>
        /// Injected collaborator, used here only for the Chocolatey package checks at the start of
        /// Process.
        /// </summary>
        private IOperatingSystemUtility mOperatingSystemUtility;

        /// <summary>
        /// Used to resolve the Elasticsearch folder for the service install and to find and delete
        /// state files before the new package is installed.
        /// </summary>
        private IFileAndDirectoryManager mFileAndDirectoryManager;

        /// <summary>
        /// Only passed to ConfigureElasticSearchTask.GetElasticPath when locating the bin folder
        /// for service.bat.
        /// </summary>
        private IRegistryManager mRegistryManager;

        /// <summary>
        /// Initializes a new instance of the <see cref="UpgradeElasticSearchTask" /> class.
        /// </summary>
        /// <param name="operatingSystemUtility">The operating system utility.</param>
        /// <param name="fileAndDirectoryManager">The file and directory manager.</param>
        /// <param name="registryManager">The registry manager.</param>
        public UpgradeElasticSearchTask(IOperatingSystemUtility operatingSystemUtility, IFileAndDirectoryManager fileAndDirectoryManager, IRegistryManager registryManager)
        {
            // No null checks are made, so a null collaborator fails with a NullReferenceException
            // only when first used.
            this.mOperatingSystemUtility = operatingSystemUtility;
            this.mFileAndDirectoryManager = fileAndDirectoryManager;
            this.mRegistryManager = registryManager;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UpgradeElasticSearchTask"/> class.
        /// </summary>
        public UpgradeElasticSearchTask():this(new OperatingSystemUtility(),new FileAndDirectoryManager(),new RegistryManager())
        {
        }

        /// <summary>
        /// Process this instance.
        /// </summary>
        public override void Process()
        {
            // Everything runs inside this try, so any failure except RestartRequiredException
            // becomes error text instead of propagating to the caller.
            try
            {
                // Clears errors from any earlier run so that ConfigureErrorDetail in the finally
                // block reflects only this run.
                ClearErrorDetail();

                // Uninstall mode returns before either package check runs; the finally block still
                // runs.
                if (GlobalData.ConfigurationData.UninstallMode)
                {
                    UninstallElasticSearch();
                    return;
                }
   

                Logger.Log(Level.Debug, "Checking if elasticsearch 1.4.1 exists");
                // Both package checks run before any branching. If both report true, the
                // newer-package branch below wins and the older package is left alone.
                var elasticSearchV1Installed =
                    this.mOperatingSystemUtility.ContainsChocolateyPackage(
                        new TaskParameter(Settings.Default.ContainsChocoPackageKeyWord,
                            Settings.Default.ElasticSearchSearchKeyword));

                var elasticSearchV2Installed =
                    this.mOperatingSystemUtility.ContainsChocolateyPackage(
                        new TaskParameter(Settings.Default.ContainsChocoPackageKeyWord,
                            Settings.Default.ElasticSearch2SearchKeyword));

                // Newer package present: work is done only when the service is missing, in which
                // case service.bat install runs from the bin folder, then the service is started
                // and the post-upgrade checks run. If the service already exists, nothing happens.
                if (elasticSearchV2Installed)
                {
                    if (!Utility.DoesServiceExists(Settings.Default.ElasticSearchServiceName))
                    {
                        Logger.Log(Level.Debug, "Elasticsearch 2.4.1 is installed but no service exists yet. Attempting to install elasticsearch service.");

                        // install the elasticsearch service
                        var installServiceTask = new CommandLineTask()
                                                     {
                                                         Parameters = new System.Collections.Generic.List<TaskParameter>()
                                                                          {
                                                                              new TaskParameter("WaitForExit", "True"),
                                                                              new TaskParameter(
                                                                                  "WorkingDirectory",
                                                                                  Path.Combine(
                                                                                      ConfigureElasticSearchTask.GetElasticPath(
                                                                                          mRegistryManager,
                                                                                          mFileAndDirectoryManager),
                                                                                      "bin")),
                                                                              new TaskParameter("Filename", "service.bat"),
                                                                              new TaskParameter("Arguments", @"install")
                                                                          }
                                                     };
                        // WaitForExit is True so that service registration has finished before
                        // TryStartService is attempted.
                        installServiceTask.Process();
                        // The TimeSpan setting is converted to whole milliseconds for the client;
                        // for example a two-minute setting gives a Timeout of 120000.
                        using (var elasticSearchDiplomat = new WebClientEx() { Timeout = (int)Settings.Default.WebClientTimeout.TotalMilliseconds })
                        {
                            if (!Utility.TryStartService(Settings.Default.ElasticSearchServiceName))
                            {
                                throw new Exception(
                                    "Could not start elasticsearch-service. Please see logs for more details.");
                            }

                            // Fixed pause, taken from settings, so the node has time to accept
                            // HTTP requests before the shard allocation and health calls.
                            Thread.Sleep(Settings.Default.ElasticSearchServiceStartWaitTime);
                            RunPostUpgradeTasks(elasticSearchDiplomat);
                        }
                    }

                    // Returns whether or not the service had to be installed, so the older-package
                    // logic never runs once the newer package is found.
                    return;
                }

                // Neither package found: this is treated as a fresh install and goes straight to
                // the cup install without any snapshot or service-package removal.
                if (!elasticSearchV1Installed)
                {
                    Logger.Log(Level.Debug, "elasticsearch 1.4.1 is not installed, attempting to install elasticsearch 2.4.1");
                    InstallElasticSearchChocolateyPackage();
                    return;
                }

                // For a clean install the REST steps (shard allocation, flush, snapshot, health)
                // are skipped and only the package swap in UpgradeElasticSearch runs.
                if (Utility.IsCleanInstall)
                {
                    UpgradeElasticSearch();
                }
                else
                {
                    // upgrade from 1.4.1 to 2.4.1
                    using (var elasticSearchDiplomat = new WebClientEx() { Timeout = (int)Settings.Default.WebClientTimeout.TotalMilliseconds })
                    {
                        // Name is built from local time in the pattern seconds, minutes, day,
                        // month, four-digit year, prefixed with snapshot_.
                        var snapshotName = string.Format("snapshot_{0}", DateTime.Now.ToString("ssmm_ddMMyyyy"));
                        Logger.Log(Level.Debug, "elasticsearch 1.4.1 is installed, beginning upgrade");

                        // The service must be running because every following step talks to it
                        // over HTTP.
                        if (!Utility.TryStartService(Settings.Default.ElasticSearchServiceName))
                        {
                            throw new Exception("Could not start elasticsearch-service. Please see logs for more details.");
                        }

                        Thread.Sleep(Settings.Default.ElasticSearchServiceStartWaitTime);

                        // Allocation is disabled before the flush and snapshot. An unacknowledged
                        // request throws, which the outer catch records, and the upgrade stops
                        // before any package is removed.
                        DisableShardAllocation(elasticSearchDiplomat);
                        FlushIndexMemoryToDisk(elasticSearchDiplomat);

                        // This inner try absorbs only a 404 from the snapshot calls; every other
                        // failure still stops the upgrade.
                        try
                        {
                            TakeSnapshot(this, elasticSearchDiplomat, snapshotName);
                            NotifyTaskProgressStatus("Verifying snapshot health", true);
                            VerifySnapshotHealth(snapshotName, elasticSearchDiplomat);
                        }
                        catch (WebException e)
                        {
                            // For errors with no HTTP response, such as timeouts or refused
                            // connections, e.Response is null, so those fall to the rethrow.
                            var response = e.Response as HttpWebResponse;
                            if (response != null && response.StatusCode == HttpStatusCode.NotFound)
                            {
                                // the repository must not exist on disk yet. We must be good to go

                                Logger.Log(Level.Debug, "Could not locate the snapshot repository. Continuing without taking a snapshot. Exception: {0}", e);
                            }
                            else
                            {
                                // Rethrown to the outer catch, which records the error; the
                                // package swap below is then never reached.
                                throw;
                            }
                        }

                        // If we got here it means that we've pulled a snapshot fine
                        UpgradeElasticSearch();
                        // Reached only after the older service package was removed and the new
                        // package installed without error.
                        NotifyTaskProgressStatus("Deploying Elasticsearch", true);

                        // now test that we can start the new elasticsearch2.4.1 correctly
                        if (!Utility.TryStartService(Settings.Default.ElasticSearchServiceName))
                        {
                            // When the service cannot start after the swap,
                            // RestartRequiredException is thrown and the outer handler lets it
                            // escape. The post-upgrade tasks, including re-enabling shard
                            // allocation, are not run on this path.
                            Logger.Log(
                                Level.Warning,
                                "Finished upgrade to elasticsearch 2.4.1 but service cannot be installed. Assuming there is a lock. Requesting reboot.");
                            throw new RestartRequiredException();
                        }
                        else
                        {
                            Thread.Sleep(Settings.Default.ElasticSearchServiceStartWaitTime);
                            RunPostUpgradeTasks(elasticSearchDiplomat);
                        }
                    }
                }
            }
            catch (RestartRequiredException)
            {
                // Rethrown unchanged so it reaches the caller instead of being recorded as error
                // text; the finally block still runs first.
                throw;
            }
            catch (Exception e)
            {
                // Any other exception is logged and its message appended to mErrors but not
                // rethrown, so Process returns normally.
                Logger.Log(Level.Error, "Unknown error was caught: {0}", e);
                mErrors.AppendLine(e.Message);
            }
            finally
            {
                // Runs on every exit, including the early returns and the rethrown restart
                // request.
                ConfigureErrorDetail();
            }
        }

        /// <summary>
        /// Runs the post upgrade tasks.
        /// </summary>
        /// <param name="elasticSearchDiplomat">The elastic search diplomat.</param>
        private static void RunPostUpgradeTasks(WebClientEx elasticSearchDiplomat)
        {
            // Allocation is re-enabled before the health check. If enabling throws, the health
            // check is skipped.
            EnableShardAllocation(elasticSearchDiplomat);
            VerifyClusterHealth(elasticSearchDiplomat);
        }

        /// <summary>
        /// Uninstalls the elastic search.
        /// </summary>
        /// <exception cref="System.Exception">Error uninstall elasticsearch. Please see logs for more details.</exception>
        private static void UninstallElasticSearch()
        {
            // Removes the elasticsearch package with cuninst using --force and ForceRun. HasErrors
            // is read only after Process returns, and an error becomes an exception for the outer
            // catch in Process.
            var unInstallElasticSearchTask = new CommandLineTask()
            {
                Parameters = new System.Collections.Generic.List<TaskParameter>()
                                                 {
                                                     new TaskParameter(
                                                         "Filename",
                                                         @"%chocolateyinstall%\bin\cuninst.exe"),
                                                     new TaskParameter("Arguments", "elasticsearch -y --force"),
                                                     new TaskParameter("WaitForExit", "true"),
                                                     new TaskParameter("Timeout", "default")
                                                 },ForceRun = true
            };
            unInstallElasticSearchTask.Process();
            if(unInstallElasticSearchTask.HasErrors)
            {
                throw new Exception("Error uninstall elasticsearch. Please see logs for more details.");
            }
        }

        /// <summary>
        /// Removes the elasticsearch-service package, deletes state files, then installs the new
        /// package; each step runs only if the one before succeeded, because a failed removal
        /// throws before the rest.
        /// </summary>
        private void UpgradeElasticSearch()
        {
            NotifyTaskProgressStatus("Upgrading ElasticSearch", true);
            var uninstallESServiceTask = new ChocolateyInstaller()
            {
                Parameters = new System.Collections.Generic.List<TaskParameter>()
                                                 {
                                                     new TaskParameter(
                                                         "Filename",
                                                         @"%chocolateyinstall%\bin\cuninst.exe"),
                                                     new TaskParameter("Arguments", "elasticsearch-service -y"),
                                                     new TaskParameter("WaitForExit", "true"),
                                                     new TaskParameter("Timeout", "default")
                                                 }
            };
            uninstallESServiceTask.Process();
            if (uninstallESServiceTask.HasErrors)
            {
                throw new Exception("Error uninstall elasticsearch service 1.4.1 , upgrade failed. Please see logs for more details.");
            }
            // State files are deleted after the service package is removed and before the new
            // package is installed.
            RunPreInstallTasks();
            InstallElasticSearchChocolateyPackage();
        }

        private void RunPreInstallTasks()
        {
            DeleteGlobalStateFile();
        }

        private void DeleteGlobalStateFile()
        {
            // Searches a fixed Database\Elasticsearch folder beneath the configured install
            // directory.
            var elasticSearchFolder = Path.Combine(SettingsCommonWrapper.InstallDir, @"Database\Elasticsearch");
            Logger.Log(Level.Debug, "Looking for elasticsearch state file here: {0}", elasticSearchFolder);

            if (mFileAndDirectoryManager.DirectoryExists(elasticSearchFolder))
            {
                // Recursive search using the pattern from settings; ToList fixes the result so
                // that the emptiness check and the delete loop see the same files.
                var elasticSearchStateFiles = mFileAndDirectoryManager.GetFiles(
                    elasticSearchFolder,
                    Settings.Default.ElasticSearchStateFileSearchPattern,
                    SearchOption.AllDirectories).ToList();

                // Finding no files only logs a warning; the loop below then does nothing and the
                // upgrade continues.
                if (!elasticSearchStateFiles.Any())
                {
                    Logger.Log(Level.Warning, "We didn't find any elasticsearch state file to delete!");
                }

                foreach (var elasticSearchStateFile in elasticSearchStateFiles)
                {
                    Logger.Log(Level.Debug, "Deleting elasticsearch state file: {0}", elasticSearchStateFile);
                    // Attributes are reset to Normal before deletion so that a read-only file can
                    // still be deleted.
                    mFileAndDirectoryManager.SetAttributes(elasticSearchStateFile, FileAttributes.Normal);
                    mFileAndDirectoryManager.DeleteFile(elasticSearchStateFile);
                }
            }
            else
            {
                // A missing folder is only a warning and does not stop the install.
                Logger.Log(Level.Warning, "Unable to find elasticsearch state file in this path: {0}", elasticSearchFolder);
            }
        }

        /// <summary>
        /// Both the fresh-install and upgrade paths end here. cup takes its package from a PreReqs
        /// folder given by a bracketed INSTALLDIR token, and a JAVA_HOME environment parameter is
        /// passed to the installer task.
        /// </summary>
        private static void InstallElasticSearchChocolateyPackage()
        {
            Logger.Log(Level.Debug, "Upgrading to elasticsearch 2.4.1");
            var elasticSearchInstallTask = new ChocolateyInstaller()
            {
                Parameters = new System.Collections.Generic.List<TaskParameter>()
                {
                    new TaskParameter("Filename", @"%chocolateyinstall%\bin\cup.exe"),
                    new TaskParameter("Arguments", @"elasticsearch -source ""[INSTALLDIR]PreReqs"" -y"),
                    new TaskParameter("WaitForExit", "true"),
                    new TaskParameter("Timeout", "default"),
                    new TaskParameter("Environment","JAVA_HOME")
                }
            };

            elasticSearchInstallTask.Process();
            if (elasticSearchInstallTask.HasErrors)
            {
                throw new Exception("Elasticsearch failed to upgrade. Please see logs for more details.");
            }
        }

        private static void VerifyClusterHealth(WebClientEx elasticSearchDiplomat)
        {
            Logger.Log(Level.Debug, "Verifying cluster health");
            // Reads the plain-text _cat/health output from the configured base URL.
            var response = elasticSearchDiplomat.DownloadString(string.Format("{0}/_cat/health", Settings.Default.ElasticSearchUrl));
            Logger.Log(Level.Debug, "Cluster health response was: {0}", response);
            // Healthy means the text red appears nowhere, ignoring case; a row reporting green or
            // yellow passes, while one reporting red throws.
            var isHealthy = response.IndexOf("red", StringComparison.CurrentCultureIgnoreCase) < 0;
            if (!isHealthy)
            {
                Logger.Log(
                    Level.Warning,
                    string.Format("Something wrong with ElasticSearch. For more information navigate to {0}/_cat/health for more information.", Settings.Default.ElasticSearchUrl));
                // This exception reaches the outer catch in Process and is recorded as error text.
                throw new Exception("There are errors in elasticsearch after the upgrade. Please see logs for more details.");
            }
        }

        /// <summary>
        /// Sets the persistent cluster.routing.allocation.enable setting to none and requires the
        /// exact substring "acknowledged":true, with no spaces, in the response.
        /// </summary>
        private static void DisableShardAllocation(WebClientEx elasticSearchDiplomat)
        {
            Logger.Log(Level.Debug, "Disabling elasticsearch shard allocation");
            var response =
                SendPutToElasticSearch(
                    elasticSearchDiplomat,
                    "{\"persistent\": {\"cluster.routing.allocation.enable\": \"none\"}}",
                    "/_cluster/settings");
            if (response.IndexOf(@"""acknowledged"":true", StringComparison.CurrentCultureIgnoreCase) < 0)
            {
                Logger.Log(Level.Warning, "Elastic search did not acknowledge request. Response was: {0}", response);
                throw new Exception("Could not disable shard allocation. Upgrade failed. Please see logs for more details.");
            }
        }

        /// <summary>
        /// Mirrors DisableShardAllocation with the value all; the same exact acknowledged check
        /// decides success.
        /// </summary>
        private static void EnableShardAllocation(WebClientEx elasticSearchDiplomat)
        {
            Logger.Log(Level.Debug, "Enabling elasticsearch shard allocation");
            var response =
                SendPutToElasticSearch(
                    elasticSearchDiplomat,
                    "{\"persistent\": {\"cluster.routing.allocation.enable\": \"all\"}}",
                    "/_cluster/settings");
            if (response.IndexOf(@"""acknowledged"":true", StringComparison.CurrentCultureIgnoreCase) < 0)
            {
                Logger.Log(Level.Warning, "Elastic search did not acknowledge request. Response was: {0}", response);
                throw new Exception("Could not enable shard allocation. Upgrade failed. Please see logs for more details.");
            }
        }

        /// <summary>
        /// Accepts the base WebClient type, so any client can be passed. Success requires the
        /// substring "failed":0 somewhere in the snapshot info; for example "failed":2 does not
        /// match and throws.
        /// </summary>
        private static void VerifySnapshotHealth(string snapshotName, System.Net.WebClient elasticSearchDiplomat)
        {
            Logger.Log(Level.Debug, "Verifying snapshot health");
            var address = string.Format("{0}/_snapshot/{1}/{2}", Settings.Default.ElasticSearchUrl, Settings.Default.ElasticSearchMainRepository, snapshotName);
            var response = elasticSearchDiplomat.DownloadString(address);
            Logger.Log(Level.Debug, "Response to snapshot health request was {0}", response);
            if (response.IndexOf(@"""failed"":0", StringComparison.CurrentCultureIgnoreCase) < 0)
            {
                Logger.Log(Level.Error, "Error while taking snapshot at address {0}", address);
                throw new Exception("Could not backup elasticsearch data before upgrade. Please see logs for more details.");
            }
        }

        /// <summary>
        /// Starts a snapshot without waiting, then polls its status once a minute until the state
        /// is no longer STARTED. Progress is reported to the given task while polling.
        /// </summary>
        private static void TakeSnapshot(
            BaseActionTask task,
            WebClientEx elasticSearchDiplomat,
            string snapshotName)
        {
            Logger.Log(Level.Debug, "Taking Elasticsearch snapshot");
            Logger.Log(Level.Debug, "Checking for any currently running Elasticsearch snapshots..");
            // This status listing is only logged and does not affect any decision. If the
            // repository is missing, this GET raises the 404 WebException that Process treats as
            // "continue without a snapshot".
            var allCurrentSnapshots = elasticSearchDiplomat.DownloadString(string.Format("{0}/_snapshot/{1}/_status", Settings.Default.ElasticSearchUrl, Settings.Default.ElasticSearchMainRepository));
            Logger.Log(Level.Debug, "List of all currently running snapshots for repository {0}: {1}", Settings.Default.ElasticSearchMainRepository, allCurrentSnapshots);

            task.NotifyTaskProgressStatus("Initializing Elasticsearch Snapshot...", true);
            // PUT with an empty body and wait_for_completion=false, so the call returns at once
            // and completion is tracked by the polling loop below.
            var response = SendPutToElasticSearch(
                elasticSearchDiplomat,
                string.Empty,
                string.Format("/_snapshot/{0}/{1}?wait_for_completion=false", Settings.Default.ElasticSearchMainRepository, snapshotName));

            task.NotifyTaskProgressStatus("Elasticsearch Snapshot has started...", true);

            // A response without "accepted":true only logs a warning; polling still proceeds and
            // VerifySnapshotHealth decides the outcome.
            if (response.IndexOf(@"""accepted"":true", StringComparison.CurrentCultureIgnoreCase) < 0)
            {
                Logger.Log(Level.Warning, "Elasticsearch snapshot failed, response was: {0}", response);
            }

            var snapshotStatus = string.Empty;
            bool snapshotCompleted;
            do
            {
                snapshotStatus = elasticSearchDiplomat.DownloadString(
                    string.Format("{0}/_snapshot/{1}/{2}/_status", Settings.Default.ElasticSearchUrl, Settings.Default.ElasticSearchMainRepository, snapshotName));
                Logger.Log(Level.Debug, "Status of snapshot: {0}", snapshotStatus);

                // If an error is encountered while attempting to determine percent completion just
                // continue checking the status of the snapshot.  
                try
                {
                    // Check snapshot progress
                    dynamic results = JsonConvert.DeserializeObject(snapshotStatus);
                    // Progress parsing uses dynamic JSON access. A parse failure or missing
                    // property falls to the catch, which shows a generic message, and polling
                    // continues either way.
                    foreach (var snapshot in results.snapshots)
                    {
                        dynamic newSnapshot = new System.Dynamic.ExpandoObject();

                        newSnapshot.snapshot = snapshot.snapshot;
                        newSnapshot.state = snapshot.state;
                        newSnapshot.initializing = snapshot.shards_stats.initializing;
                        newSnapshot.started = snapshot.shards_stats.started;
                        newSnapshot.finalizing = snapshot.shards_stats.finalizing;
                        newSnapshot.done = snapshot.shards_stats.done;
                        newSnapshot.failed = snapshot.shards_stats.failed;
                        newSnapshot.total = snapshot.shards_stats.total;

                        // Percentage is done over total times 100 in doubles. For example, 3 of 12
                        // shards gives 25, and 1 of 3 gives an unrounded 33.33 and so on. A total
                        // of 0 yields NaN or Infinity rather than an exception.
                        double percentageCompleted = (((double)newSnapshot.done / (double)newSnapshot.total) * 100);
                        task.NotifyTaskProgressStatus(string.Format("Creating Elasticsearch Snapshot ({0}%)", percentageCompleted), true);

                    }
                }
                catch
                {
                    task.NotifyTaskProgressStatus("Creating Elasticsearch Snapshot...", true);
                }
                
                // Completion is judged only by the absence of the exact substring
                // "state":"STARTED". Any other state, including a failure state, ends the loop and
                // leaves the check to VerifySnapshotHealth.
                snapshotCompleted = snapshotStatus.IndexOf(@"""state"":""STARTED""", StringComparison.CurrentCultureIgnoreCase) < 0;
                if (!snapshotCompleted)
                {
                    Logger.Log(Level.Debug, "Snapshot {0} is not completed yet. Checking status again in 1 minute...", snapshotName);
                    // One-minute wait between polls; the loop has no attempt limit and keeps
                    // polling while the state stays STARTED.
                    Thread.Sleep(TimeSpan.FromMinutes(1));
                }
            }
            while (!snapshotCompleted);
        }

        private static void FlushIndexMemoryToDisk(WebClientEx elasticSearchDiplomat)
        {
            // Flush is issued as a GET on _flush. A response lacking "failed":0 only logs a
            // warning and the upgrade continues.
            var response = elasticSearchDiplomat.DownloadString(string.Format("{0}/_flush", Settings.Default.ElasticSearchUrl));
            Logger.Log(Level.Debug, "Elasticsearch flush request responded with: {0}", response);
            if (response.IndexOf(@"""failed"":0", StringComparison.CurrentCultureIgnoreCase) < 0)
            {
                Logger.Log(Level.Warning, "Warning, flushing indexes did not succeed.");
            }
        }

        /// <summary>
        /// The URL is the base URL joined directly to location with no separator, so location must
        /// begin with a slash. Exceptions from UploadString propagate to the caller.
        /// </summary>
        private static string SendPutToElasticSearch(WebClientEx elasticSearchDiplomat, string data, string location)
        {
            Logger.Log(Level.Debug, "Sending data {0} to {1}", data, Settings.Default.ElasticSearchUrl + location);
            // Uses the PUT method with data as the request body and returns the raw response text
            // for the callers' substring checks.
            var response = elasticSearchDiplomat.UploadString(string.Format("{0}{1}", Settings.Default.ElasticSearchUrl, location), "Put", data);
            Logger.Log(Level.Debug, "Response was: {0}", response);
            return response;
        }
    }
}
