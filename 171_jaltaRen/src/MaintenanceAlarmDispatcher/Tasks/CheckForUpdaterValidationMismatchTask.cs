using System;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using System.Linq;
using System.Collections.Generic;
using jaltaRen.Configuration.TaskManagement;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Utils;
using jaltaRen.BAL.Settings;
using jaltaRen.Framework.Common.FileReaderWriter;
using jaltaRen.Monitoring.Client;
using jaltaRen.Monitoring.Client.Alarms;
using jaltaRen.MaintenanceAlarmDispatcher.Properties;

namespace jaltaRen.MaintenanceAlarmDispatcher.Tasks
{
    /// <summary>
    /// Task that checks for manifest - actual file validation results to notify the
    /// client that an update needs to be run to the redist package. This should not need to happen, but with
    /// recent customer issues that have occured, its helpful to have this as a (possible) detection mechanism for
    /// the cause.
    /// </summary>
    public class CheckForUpdaterValidationMismatchTask : ITask
    {
        /// <summary>
        /// Each pattern is applied with Regex.Match, so only its first occurrence in a manifest
        /// counts, and a manifest yields at most one file to check.
        /// </summary>
        internal const string cHashCodeSearchText = @"hash=""([0-9A-Za-z]+)?""";
        internal const string cHashComparisonSearchText = @"hashComparison=""([A-Za-z]+)?""";
        internal const string cHashComparisonTrueText = @"Yes";
        /// <summary>
        /// The base address must name localhost and ZENVAFENWeb/Applications literally. Only the
        /// subfolder name is taken from it; the file is then looked for under the local install
        /// directory.
        /// </summary>
        internal const string cSubfolderSearchTest = @"files base=""http://localhost/ZENVAFENWeb/Applications/([0-9A-Za-z]+)?""";
        /// <summary>
        /// File names may hold letters, digits and dots only.
        /// </summary>
        internal const string cZipFileSearchText = @"file source=""([0-9A-Za-z.]+)?""";

        private readonly IFileAndDirectoryManager mFileAndDirectoryManager;
        private readonly IFileReaderWriter mFileReaderWriter;
        private readonly IAlarmClient mAlarmClient;
        private readonly IFileAnalyzer mFileAnalyzer;

        #region Constructors
        /// <summary>
        /// Dependencies are passed in so the file system, hashing and alarm posting can be
        /// replaced; the parameterless constructor uses the standard ones.
        /// </summary>
        public CheckForUpdaterValidationMismatchTask(
            IFileReaderWriter aFileReaderWriter, IFileAndDirectoryManager aFileAndDirectoryManager, IAlarmClient aAlarmClient, IFileAnalyzer aFileAnalyzer)
        {
            mFileReaderWriter = aFileReaderWriter;
            mFileAndDirectoryManager = aFileAndDirectoryManager;
            mAlarmClient = aAlarmClient;
            mFileAnalyzer = aFileAnalyzer;
        }

        /// <summary>
        /// Construct for general usage.
        /// </summary>
        public CheckForUpdaterValidationMismatchTask() 
            : this(new FileReaderWriter(), new FileAndDirectoryManager(), new AsyncAlarmShim(), new FileAnalyzer())
        {
        }
        #endregion

        #region Properties
        public List<TaskParameter> Parameters { get; set; }
        #endregion

        #region Events

        public event EventHandler<TaskStatusEventArgs> TaskProgressStatus;

        #endregion

        #region Implementation
        /// <summary>
        /// An alarm status is posted on every run, so a run that finds no mismatch clears an
        /// earlier alarm.
        /// </summary>
        public void Process()
        {
            var alarmStatus = false;
            var alarmDetails = string.Empty;

            try
            {
                var isRedistPackerRunning = false;
                try
                {
                    isRedistPackerRunning = System.Diagnostics.Process.GetProcessesByName(Settings.Default.RedistPackerApplicationName).Any();
                }
                catch (Exception e)
                {
                    Logger.Log(Level.Error, "Could not determine if the application {0} is running. Exception: {1}",
                        Settings.Default.RedistPackerApplicationName, e);
                }
                
                // While the packer application runs, the comparison is skipped and the alarm is
                // posted as clear. If its process list cannot be read, the check goes ahead.
                if (!isRedistPackerRunning)
                {
                    // Step one: Read the manifest files, and compare with the current version on disk.
                    // Get all files containing "Manifest.xml" - find the hash code that the manifest 
                    // intends from the file.
                    var manifestHashFileDictionary =
                        this.PopulateExpectedManifestHashMap(Path.Combine(SettingsCommonWrapper.InstallDir, "Websites\\ZENVAFENWeb\\Applications"));

                    var mismatchFiles = new List<string>();

                    foreach (var manifestItem in manifestHashFileDictionary)
                    {
                        // string.Equals is ordinal and case-sensitive, so the manifest hash must
                        // match GetHash's output character for character.
                        if (!string.Equals(manifestItem.Value, this.mFileAnalyzer.GetHash(manifestItem.Key)))
                        {
                            Logger.Log(Level.Warn, "Hash mismatch detected on {0}", manifestItem.Key);
                            // Only the file name is reported, so the same name in two subfolders
                            // cannot be told apart in the details.
                            mismatchFiles.Add(this.mFileAndDirectoryManager.GetFileName(manifestItem.Key));
                        }
                    }

                    if (mismatchFiles.Any())
                    {
                        alarmStatus = true;
                        // For example, two mismatches give details such as "a.dll, b.dll".
                        alarmDetails = string.Join(", ", mismatchFiles);
                    }
                }
            }
            catch (Exception aEx)
            {
                Logger.Log(Level.Error, "Exception caught while attempting to check for updater validation mismatch: {0}", aEx);
                // A failure raises the alarm with empty details, since the list is joined only
                // after the loop completes.
                alarmStatus = true;
            }

            // Send alarm status to the alarm client if there is anything that can be done here.
            Logger.Log(Level.Info, "Mismatch detection complete, setting alarm to {0}", alarmStatus);
            this.mAlarmClient.PostGeneralAlarm(AlarmIdentifiers.UpdateValidationMismatch, string.Empty, alarmStatus, alarmDetails);
        }

        private Dictionary<string, string> PopulateExpectedManifestHashMap(string pathToManifestFiles)
        {
            var hashMap = new Dictionary<string, string>();

            // Only manifests directly in Applications whose names end in Manifest.xml are read.
            var manifestPaths = this.mFileAndDirectoryManager.GetFiles(pathToManifestFiles, "*Manifest.xml", SearchOption.TopDirectoryOnly);

            foreach (var path in manifestPaths)
            {
                // Grab the hash from the file - use this value, but find the file referenced, too, and mark that as a file
                // to check against.
                var fileData = this.mFileReaderWriter.ReadFileToEnd(path);

                // hashes
                var hashCodeMatch = Regex.Match(fileData, CheckForUpdaterValidationMismatchTask.cHashCodeSearchText);
                if (hashCodeMatch.Groups.Count >= 2)
                {
                    var hashCode = hashCodeMatch.Groups[1].ToString();

                    // this will be a discrete subfolder under Applications in IIS
                    var subfolderMatch = Regex.Match(fileData, CheckForUpdaterValidationMismatchTask.cSubfolderSearchTest);
                    if (subfolderMatch.Groups.Count >= 2)
                    {
                        var subfolderName = subfolderMatch.Groups[1].ToString();
                        
                        // this file contains the match to the contents of the zip file.
                        var fileMatch = Regex.Match(fileData, CheckForUpdaterValidationMismatchTask.cZipFileSearchText);
                        if (fileMatch.Groups.Count >= 2)
                        {
                            // look for this file under a folder with a matching name to the subfolder value
                            var containedFile = fileMatch.Groups[1].ToString();

                            // we don't check the hash of the manifest file itself, because it will always be different
                            var completePath = Path.Combine(SettingsCommonWrapper.InstallDir, "Websites\\ZENVAFENWeb\\Applications", subfolderName, containedFile);

                            var shouldCheckHash = false;

                            // check to see if this is a file which should be ignored - if it contains the addition: hashComparison="No", skip it
                            var hashComparisonMatch = Regex.Match(fileData, CheckForUpdaterValidationMismatchTask.cHashComparisonSearchText);
                            // A file is compared only when hashComparison is Yes, in any case. A
                            // missing attribute or any other value leaves it out.
                            if (hashComparisonMatch.Groups.Count >= 2 && 
                                hashComparisonMatch.Groups[1].ToString().Equals(CheckForUpdaterValidationMismatchTask.cHashComparisonTrueText, StringComparison.CurrentCultureIgnoreCase))
                            {
                                shouldCheckHash = true;
                            }

                            // A referenced file that is not on disk is left out, not reported as a
                            // mismatch.
                            if (shouldCheckHash && this.mFileAndDirectoryManager.FileExists(completePath))
                            {
                                // Two manifests naming the same file make Add throw; that ends up
                                // in Process's catch and raises the alarm.
                                hashMap.Add(completePath, hashCode);
                            }
                        }
                    }
                }
            }

            Logger.Log(Level.Info, "Populated {0} hash-file mappings.", hashMap.Count);
            return hashMap;
        }

        private void UpdateTaskProgressStatus(string message)
        {
            if (this.TaskProgressStatus != null)
            {
                this.TaskProgressStatus(this, new TaskStatusEventArgs(message));
            }
        }

        #endregion
    }
}
