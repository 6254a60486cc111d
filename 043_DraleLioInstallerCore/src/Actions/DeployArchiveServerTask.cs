/*
 * Deploys the archive server from a .7z package shipped next to the installer assemblies, or
 * removes its folders in uninstall mode. An install copies 7-Zip, the Elasticsearch zip and the
 * commons-daemon zip into InstallDir\PreReqs. It then extracts Support/ElasticSearchManager from
 * the package through a PowerShell script and advances the stored product and previous versions
 * when the configured version is newer. Script output starting with "Error" sets a flag that turns
 * into a failure after the script returns. An uninstall deletes optional backup, log and
 * Elasticsearch folders according to UninstallSelectionData, then the fixed install folders.
 * Failures go into mErrors rather than propagating, and the finally block publishes them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using jaltaRen.BAL.Settings;
using jaltaRen.Configuration.TaskManagement;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Utils;
using jaltaRen.MCC.Server.Common.Elasticsearch;
using DraleLio.Installer.Core.Data;
using DraleLio.Installer.Core.Utilities;
using jaltaRen.MCC.Server.Common.Elasticsearch.Helpers;
using Utility = DraleLio.Installer.Core.Utilities.Utility;
using ErrorSeverity = DraleLio.Installer.Core.Data.ErrorSeverity;

namespace DraleLio.Installer.Core.Actions
{
    public class DeployArchiveServerTask : BaseActionTask
    {
        private readonly IPowershellTask mPowershellTask;
        private readonly IFileAndDirectoryManager mFileAndDirectoryManager;
        private readonly ICommandLineTask mCommandLineTask;
        /// <summary>
        /// Set only after a package is found. The finally block reads it to derive ServerVersion.
        /// </summary>
        internal string mPackageLocation;
        /// <summary>
        /// Written by the output handler or the non-async output loop. Reset at the start of each
        /// Process so a Retry does not inherit an earlier failure.
        /// </summary>
        private bool mExtractionFailed;
        /// <summary>
        /// Set only after extraction succeeds, so ServerVersion is written only for a package that
        /// was actually unpacked.
        /// </summary>
        private bool mFilesWereDeployed;
        /// <summary>
        /// Never changed in the code shown, so output is streamed through the event handler rather
        /// than read from NonAsyncOutput.
        /// </summary>
        private bool mAsyncLogging = true;

        public DeployArchiveServerTask(IPowershellTask aPowershellTask, IFileAndDirectoryManager aFileAndDirectoryManager, ICommandLineTask aCommandLineTask)
        {
            mPowershellTask = aPowershellTask;
            mFileAndDirectoryManager = aFileAndDirectoryManager;
            mCommandLineTask = aCommandLineTask;
        }

        public DeployArchiveServerTask() : this(new PowershellTask(), new FileAndDirectoryManager(), new CommandLineTask()) { }

        public override void Process()
        {
            mFilesWereDeployed = false;
            mExtractionFailed = false;
            ClearErrorDetail();
            try
            {
                Logger.Log(this, Level.INFO, "Started DeployArchiveServerTask...");
                // Uninstall returns from inside the try, so the finally block still runs.
                // ServerVersion stays untouched because mFilesWereDeployed is false.
                // ConfigureErrorDetail runs once here and again in finally with the log-file name.
                if (GlobalData.ConfigurationData.UninstallMode)
                {
                    DeleteDraleLioFolders();
                    if (mErrors.Length > 0)
                    {
                        mErrors.AppendLine("Please click Retry, and if the problem persists check the log for more details.");
                    }
                    ConfigureErrorDetail();
                    return;
                }

                // Throws FileNotFoundException when no .7z exists. The generic handler below turns
                // that into a retryable error before any PreReqs are copied.
                mPackageLocation = GetPathToDefaultPackage();

                //Extract support/common files
                var currentPath = new FileInfo(Assembly.GetAssembly(typeof(DeployArchiveServerTask)).Location).DirectoryName;
                var destinationFolder = Path.Combine(jaltaRen.BAL.Settings.Common.InstallDir, "PreReqs");
                var sevenZipExecutable = "7za.exe";
                var elasticsearchZipName = ElasticsearchUtil.GetElasticsearchZipName();
                var commonDaemonExecutableZipName = "commons-daemon-1.3.4-bin-windows.zip";
                var pathToSevenZipExe = Path.Combine(destinationFolder, sevenZipExecutable);
                var preReqs = new List<string> { sevenZipExecutable, elasticsearchZipName, commonDaemonExecutableZipName };

                if (!Directory.Exists(destinationFolder))
                {
                    Logger.Log(this, Level.INFO, "Creating [{0}] directory...", destinationFolder);
                    Directory.CreateDirectory(destinationFolder);
                }

                foreach (var currentFile in preReqs)
                {
                    var originalFile = Path.Combine(currentPath, "PreReqs", currentFile);
                    var outputFile = Path.Combine(destinationFolder, currentFile);
                    // Existing copies are kept, so a Retry or reinstall does not fail in
                    // File.Copy, which throws when the target exists.
                    if (File.Exists(outputFile))
                    {
                        Logger.Log(this, Level.WARN, "Skipping copy [{0}] to [{1}] because it already exists.", originalFile, outputFile);
                        continue;
                    }

                    Logger.Log(this, Level.INFO, "Copying [{0}] to [{1}]...", originalFile, outputFile);
                    File.Copy(originalFile, outputFile);
                }

                NotifyTaskProgressStatus("Deploying Elasticsearch Manager", false);
                // Builds a script that aliases sz to the copied 7za.exe and extracts only
                // Support/ElasticSearchManager, with its paths kept, into the working directory.
                // The -y switch answers yes to every 7-Zip prompt, such as overwrite questions, so
                // the script cannot stall.
                var script = string.Format("set-alias sz \"{0}\"; sz x \"{1}\" Support/ElasticSearchManager -y;", pathToSevenZipExe, mPackageLocation);
                
                mPowershellTask.Parameters = new List<TaskParameter>
                {
                    new TaskParameter("workingdirectory", SettingsCommonWrapper.InstallDir),
                    new TaskParameter("script", script),
                    new TaskParameter("async", mAsyncLogging.ToString())
                };
                
                // The cast requires the injected task to be the concrete PowershellTask; any other
                // implementation throws here and is reported as a deployment error. Removing the
                // handler before adding it keeps a repeated Process call from subscribing twice
                // and logging every line twice.
                if (mAsyncLogging)
                {
                    ((PowershellTask)mPowershellTask).PowershellOutputEvent -= PstOnPowershellOutputEvent;
                    ((PowershellTask)mPowershellTask).PowershellOutputEvent += PstOnPowershellOutputEvent; //Stream records as they are generated
                }
                
                mPowershellTask.Process();

                if (!mAsyncLogging)
                {
                    //This stores output of script and logs once it is completed. The output cannot be streamed.
                    foreach (var outputObject in mPowershellTask.NonAsyncOutput)
                    {
                        if (outputObject.StartsWith("Error", StringComparison.InvariantCultureIgnoreCase))
                        {
                            mExtractionFailed = true;
                        }
                        Logger.Log(this, Level.INFO, outputObject);
                    }
                }

                // Checked before HasErrors because 7-Zip reports errors as output lines, and those
                // may not mark the PowerShell task as failed.
                if (mExtractionFailed)
                {
                    throw new Exception("Errors encountered while trying to unzip package.");
                }
                if (mPowershellTask.HasErrors)
                {
                    throw new Exception(mPowershellTask.ErrorDetail.Message);
                }
                // Set before the version update, so a malformed version string that throws in the
                // Version constructor still lets finally record ServerVersion.
                mFilesWereDeployed = true;
                // Versions are compared numerically, not as strings. With configured 2.10.0 and
                // stored 2.9.1, PreviousVersion becomes 2.9.1 and ProductVersion becomes 2.10.0.
                // With equal versions, neither setting changes.
                if (new Version(GlobalData.ConfigurationData.Version) > new Version(jaltaRen.BAL.Settings.SettingsCommonWrapper.ProductVersion))
                {
                    Logger.Log(Level.INFO, "Changing Previous Version from {0} to {1}", jaltaRen.BAL.Settings.SettingsCommonWrapper.PreviousVersion, jaltaRen.BAL.Settings.SettingsCommonWrapper.ProductVersion);
                    jaltaRen.BAL.Settings.SettingsCommonWrapper.PreviousVersion = jaltaRen.BAL.Settings.SettingsCommonWrapper.ProductVersion;

                    Logger.Log(Level.INFO, "Changing Product Version from {0} to {1}", jaltaRen.BAL.Settings.SettingsCommonWrapper.ProductVersion, GlobalData.ConfigurationData.Version);
                    jaltaRen.BAL.Settings.SettingsCommonWrapper.ProductVersion = GlobalData.ConfigurationData.Version;
                }
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.EXCEPTION, "Exception caught while attempting to install deploy archive server: {0}", e);
                mErrors.AppendLine("Exception caught while attempting to deploy archive server. Please click Retry, and if the problem persists check the log for more details.");
            }
            finally
            {
                if (mFilesWereDeployed)
                {
                    // Takes the package file name up to its first space. For example, "5.2.1
                    // Archive Server.7z" gives ServerVersion "5.2.1".
                    jaltaRen.BAL.Settings.SettingsCommonWrapper.ServerVersion = mFileAndDirectoryManager.GetFilenameWithoutExtension(mPackageLocation).Split(' ').First();
                }
                ConfigureErrorDetail(ErrorSeverity.Error, Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().Location) + " - Deployment.log");
            }
            Logger.Log(this, Level.INFO, "Finished DeployArchiveServerTask");

        }

        /// <summary>
        /// Searches only the top level of the directory holding the assembly that contains
        /// DeployPackageTask and takes the first *.7z the file manager returns. With several
        /// packages present, the enumeration order decides which one is used.
        /// </summary>
        private string GetPathToDefaultPackage()
        {
            string pathToDefaultPackage = null;

            #region  Get default deployment package
            var deploymentPackagesDirectory = mFileAndDirectoryManager.GetFileInfo(Assembly.GetAssembly(typeof(DeployPackageTask)).Location).DirectoryName;
            pathToDefaultPackage = mFileAndDirectoryManager.GetFiles(deploymentPackagesDirectory, "*.7z", SearchOption.TopDirectoryOnly)
                                                           .FirstOrDefault();
            if (string.IsNullOrEmpty(pathToDefaultPackage))
            {
                Logger.Log(this, Level.EXCEPTION, "There were no deployment packages detected!");
                throw new FileNotFoundException("There were no deployment packages detected!");
            }
            Logger.Log(this, Level.INFO, "Found the following deployment package: {0}", pathToDefaultPackage);
            #endregion

            return pathToDefaultPackage;
        }

        /// <summary>
        /// Runs once per streamed output line. Every line is logged, and any line starting with
        /// "Error", in any letter case, marks the extraction as failed for the check after Process
        /// returns.
        /// </summary>
        private void PstOnPowershellOutputEvent(object sender, PowershellOutputEventArgs powershellOutputEventArgs)
        {
            if (powershellOutputEventArgs.Output.StartsWith("Error", StringComparison.InvariantCultureIgnoreCase))
            {
                mExtractionFailed = true;
            }
            Logger.Log(this, Level.INFO, powershellOutputEventArgs.Output);
        }

        private void DeleteDraleLioFolders()
        {
            // A missing selection falls back to a new UninstallSelectionData, so the three
            // optional removals follow that type's defaults.
            var uninstallSelectionData = GlobalData.ConfigurationData.GetDataForType<UninstallSelectionData>() ?? new UninstallSelectionData();

            Logger.Log(this, Level.INFO, "Uninstall mode detected.  Removing Archive Server packages.");

            NotifyTaskProgressStatus("Removing files", true);

            if (uninstallSelectionData.RemoveBackups)
            {
                Logger.Log(Level.INFO, "Removing Backup files");
                RemoveSubfolder(SettingsCommonWrapper.InstallDir, "BackupFiles");
                RemoveSubfolder(SettingsCommonWrapper.BackupDir);               
            }
            else
            {
                Logger.Log(Level.INFO, "User has opted for Backups folder to be persisted.");
            }

            if (uninstallSelectionData.RemoveLogs)
            {
                Logger.Log(Level.INFO, "Removing Log files");
                var installLogsDir = Path.Combine(SettingsCommonWrapper.InstallDir, "Logs\\");
                RemoveSubfolder(SettingsCommonWrapper.InstallDir, "Logs", true, true);
                // InstallDir\Logs is already removed above, so LogsDir is deleted separately only
                // when it points elsewhere. A trailing backslash is added to LogsDir so the two
                // paths compare equally. For example, InstallDir C:\App and LogsDir C:\App\Logs
                // match, and the second delete is skipped.
                if (!installLogsDir.Equals(SettingsCommonWrapper.LogsDir.AppendIfDoesNotEndWith("\\"), StringComparison.CurrentCultureIgnoreCase))
                {
                    RemoveSubfolder(SettingsCommonWrapper.LogsDir, "", true, true);
                }
            }
            else
            {
                Logger.Log(Level.INFO, "User has opted for Logs folder to be persisted.");
            }

            if (uninstallSelectionData.RemoveElastic)
            {
                Logger.Log(Level.INFO, "Removing Elasticsearch files");
                RemoveSubfolder(SettingsCommonWrapper.ElasticDataDir);
            }
            else
            {
                Logger.Log(Level.INFO, "User has opted for Elasticsearch data to be persisted.");
            }

            // The three install subfolders are independent, so they are removed concurrently. Each
            // call handles its own exceptions, so Parallel.Invoke finishes all three.
            Parallel.Invoke(new Action(() => RemoveSubfolder(SettingsCommonWrapper.InstallDir, "PreReqs")), new Action(() => RemoveSubfolder(SettingsCommonWrapper.InstallDir, "Services")),
                new Action(() => RemoveSubfolder(SettingsCommonWrapper.InstallDir, "Support")));

            // aIsInstallDirRooted is false, so the empty directory argument is ignored and the
            // subfolder string itself is expanded into the %programdata% path.
            RemoveSubfolder(string.Empty, "%programdata%\\Elderix\\DraleLioSetup", false, true);
            RemoveSubfolder(SettingsCommonWrapper.InstallDir, "PFInstallerSetupFiles", true, true);
            RemoveSubfolder(SettingsCommonWrapper.InstallDir, "PFInstaller", true, true);
        }

        /// <summary>
        /// Resolves the target either under directory or by expanding environment and special
        /// folders. Passing an empty subfolder removes directory itself. Every file is set to
        /// Normal first, clearing read-only flags that would make the recursive delete fail. Any
        /// error except DirectoryNotFoundException is either handed to the deferred cleanup task or
        /// added to mErrors, depending on runOnExitIfFailed.
        /// </summary>
        internal void RemoveSubfolder(string directory, string subfolder = "", bool aIsInstallDirRooted = true, bool runOnExitIfFailed= false)
        {
            try
            {
                // Reassigns subfolder, so log messages and the catch blocks report the resolved
                // path rather than the relative name.
                subfolder = aIsInstallDirRooted ? Path.Combine(directory, subfolder) : Utility.ExpandEnvironmentAndSpecialFolders(subfolder);                            
                Logger.Log(Level.INFO, "Checking if {0} exists", subfolder);
                if (mFileAndDirectoryManager.DirectoryExists(subfolder))
                {
                    foreach (var fileName in mFileAndDirectoryManager.GetFiles(subfolder, "*.*", SearchOption.AllDirectories))
                    {
                        mFileAndDirectoryManager.SetAttributes(fileName, FileAttributes.Normal);
                    }
                    Logger.Log(Level.INFO, "Deleting {0}", subfolder);
                    try
                    {
                        mFileAndDirectoryManager.DeleteDirectory(subfolder, true);
                    }
                    catch (IOException exc)
                    {
                        Logger.Log(Level.WARN, "IOException occured while attempting to delete folder. Will try to delete it one more time. Exception: {0}", exc);
                        // Sleep(0) gives up the rest of the time slice before the single retry. A
                        // second IOException falls through to the generic catch below.
                        System.Threading.Thread.Sleep(0);
                        //Try to delete one more time. If not success, lets just go with exception.
                        mFileAndDirectoryManager.DeleteDirectory(subfolder, true);
                    }
                }
                else
                {
                    Logger.Log(Level.INFO, "{0} does not exist. No need to remove.", subfolder);
                }
            }
            catch (DirectoryNotFoundException)
            {
                Logger.Log(this, Level.INFO, "subfolder {0} not present.", subfolder);
            }
            catch (Exception exception)
            {
                if (runOnExitIfFailed)
                {
                    Logger.Log(Level.ERROR, "Failed to delete {0} due to {1}", subfolder, exception);
                    Logger.Log(Level.INFO, "Failed to delete {0}. Will attempt to delete on exit of this process.", subfolder);
                    // The CleanupExtractedFilesTask receives the resolved path as its "location"
                    // parameter. When no command-line task was injected, a new one is created.
                    // This error path does not write to mErrors, so the uninstall is not reported
                    // as failed.
                    var task = new CleanupExtractedFilesTask(mCommandLineTask ?? new CommandLineTask())
                    {
                        Parameters = new List<TaskParameter>() 
                            { 
                                new TaskParameter("location", subfolder) 
                            }
                    };
                    task.Process();
                }
                else
                {
                    Logger.Log(Level.WARN, "Exception caught while attempting to remove {0}, Exception: {1}", subfolder, exception);
                    mErrors.AppendLine(string.Format("An error occured while attempting to remove {0}.", subfolder));
                }
            }
        }
    }
}
