/*
 * Builds the client component pack as a self-extracting executable in the install's Downloads
 * folder, unless that executable already exists and nothing asks for a rebuild. Process first
 * compresses the files named by an embedded folder list into an inner archive named after the
 * server version. Log files are left out, and the updater's initial manifests are replaced by the
 * current application manifests. It then builds a second file dictionary from the installer files,
 * removes entries on an embedded exclusion list, and adds the inner package and setup files. A
 * separate compressor packs that dictionary, and the result is turned into an .exe, after which
 * both intermediate archives are deleted.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using DraleLio.Installer.Core.Data;
using DraleLio.Installer.Core.Utilities;
using DraleLio.Installer.Core.Utilities.Packaging;
using DraleLio.Installer.Core.Utilities.Wrappers;
using jaltaRen.BAL.Settings;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.DraleLioSetup;
using jaltaRen.Framework.Common.Utils;
using SevenZip;
using Utility = DraleLio.Installer.Core.Utilities.Utility;

namespace DraleLio.Installer.Core.Actions
{
    public class PackageCCPTask : BaseActionTask
    {
        /// <summary>
        /// Last percentage reported by either progress handler, shared by both; starting at -1
        /// keeps the first event of a run from being treated as a repeat.
        /// </summary>
        private int mPercentageExtracted = -1;
        /// <summary>
        /// Set by Initialize; every output path in Process is built from it, so Initialize must run
        /// before them.
        /// </summary>
        private string mDownloadsDirectory;
        private readonly IFileAndDirectoryManager mFileAndDirectoryManager;
        private readonly IManifestStreamReader mManifestStreamReader;
        private readonly IPackagingUtility mPackagingUtility;
        private readonly ISevenZipCompressor mSevenZipCompressor;
        /// <summary>
        /// Second compressor for the outer archive, so its settings and progress handler stay apart
        /// from the inner archive's.
        /// </summary>
        private readonly ISevenZipCompressor mFullSevenZipCompressor;
        private readonly ISevenZipSfx mSevenZipSfx;
        /// <summary>
        /// Relative to InstallDir; only top-level *manifest.xml files in this folder are copied
        /// into the pack.
        /// </summary>
        internal const string mManifestFileSubfolder = "WebSites\\ZenvafenWeb\\applications";
        /// <summary>
        /// Archive folder the copied manifests are placed under; any entries already under it are
        /// removed before the copies are added.
        /// </summary>
        internal const string mInitialManifestSubfolder = "Services\\UpdaterService\\UpdaterService Files\\InitialManifests";
        /// <summary>
        /// Inner archive name, where {0} is the server version, so version V gives "V ccp.7z".
        /// </summary>
        internal const string mInternalCCP7zFilename = "{0} ccp.7z";

        public PackageCCPTask(IFileAndDirectoryManager aFileAndDirectoryManager, IManifestStreamReader aManifestStreamReader, IPackagingUtility aPackagingUtility, ISevenZipCompressor aSevenZipCompressor, ISevenZipSfx aSevenZipSfx, ISevenZipCompressor aFullSevenZipCompressor)
        {
            mFileAndDirectoryManager = aFileAndDirectoryManager;
            mManifestStreamReader = aManifestStreamReader;
            mPackagingUtility = aPackagingUtility;
            mSevenZipSfx = aSevenZipSfx;
            mSevenZipCompressor = aSevenZipCompressor;
            mFullSevenZipCompressor = aFullSevenZipCompressor;
        }

        /// <summary>
        /// Wires concrete implementations, creating two distinct SevenZipCompressor instances for
        /// the inner and outer archives.
        /// </summary>
        public PackageCCPTask() : this(new FileAndDirectoryManager(), new ManifestStreamReader(), new PackagingUtility(), new SevenZipCompressor(), new SevenZipSfx(), new SevenZipCompressor())
        {
        }

        public override void Process()
        {
            ClearErrorDetail();
            try
            {
                Logger.Log(Level.Info, "Started " + "PackageCCPTask" + ".  See - Repackage log for more details");

                // The return is inside the try, so the finally block still runs
                // ConfigureErrorDetail, but no archive is touched.
                if (GlobalData.ConfigurationData.UninstallMode)
                {
                    Logger.Log(Level.Info, "Uninstall mode detected.  Bypassing CCP packaging.");
                    return;
                }

                if (DefaultSettingsWrapper.ForceRepackageRedistributables)
                {
                    Logger.Log(this, Level.Info, "ForceRepackageRedistributables has been enabled.");
                }

                Initialize();
                // Rebuilds when forced, when a repackage list was supplied (a non-null but empty
                // list still counts), or when the final .exe is missing; otherwise the existing
                // pack is kept.
                if (DefaultSettingsWrapper.ForceRepackageRedistributables || GlobalData.ConfigurationData.UpdaterPackagesToRepackage != null || !mFileAndDirectoryManager.FileExists(Path.Combine(mDownloadsDirectory, "Elderix Client Component Pack.exe")))
                {
                    Utility.UpdateDeployFile(Path.Combine(SettingsCommonWrapper.InstallDir, DefaultResourcesWrapper.InstallerFolderName), DefaultResourcesWrapper.CCPDeployFileNameWithExtension, mFileAndDirectoryManager);
                    List<string> foldersToZip = mManifestStreamReader.ReadIntoList(typeof(PackageCCPTask), "DraleLio.Installer.Core.Supplemental.ElderixClientComponentPack.txt");
                    Dictionary<string, string> fileDictionary = new Dictionary<string, string>();

                    NotifyTaskProgressStatus(Level.Debug, "Indexing CSP files", true);
                    Logger.Log(this, Level.Debug, "The following folders will be included:");
                    foldersToZip.ForEach(x => Logger.Log(this, Level.Debug, x));

                    AddFilesFromFolderListToBeZipped(foldersToZip, ref fileDictionary);

                    // Order matters: entries under the initial-manifest folder that came from the
                    // folder list are removed first, because the manifest copies are added with
                    // Dictionary.Add and would throw on a key already present.
                    RemoveUpdaterServiceFilesIfPresent(ref fileDictionary);
                    AddInitialManifestsFromUpdaterSource(ref fileDictionary);

                    mSevenZipCompressor.CompressionLevel = DefaultSettingsWrapper.CompressionLevel;
                    mSevenZipCompressor.CompressionMethod = CompressionMethod.Lzma2;
                    // The native 7z library must match the process bitness, so 7z64.dll is chosen
                    // in a 64-bit process; both are looked for beside this assembly.
                    string sevenZipLocation = Path.Combine(new FileInfo(Assembly.GetAssembly(typeof(PackageCCPTask)).Location).DirectoryName, Environment.Is64BitProcess ? "7z64.dll" : "7z.dll");
                    Logger.Log(Level.Info, "loading 7z from {0}", sevenZipLocation);
                    mSevenZipCompressor.SetLibraryPath(sevenZipLocation);
                    // The handler is attached only for this compression; the finally block
                    // detaches it again if compression throws.
                    mSevenZipCompressor.Compressing += ZipOnCompressingFiles;
                    mSevenZipCompressor.CompressFileDictionary(fileDictionary, Path.Combine(mDownloadsDirectory, string.Format(mInternalCCP7zFilename, SettingsCommonWrapper.ServerVersion)));
                    mSevenZipCompressor.Compressing -= ZipOnCompressingFiles;

                    Dictionary<string, string> ccpRepackageDictionary = new Dictionary<string, string>();
                    // The outer dictionary starts from the installer files for a full deployment;
                    // the exclusion list is applied before the inner package and setup files are
                    // appended, so those later entries are never filtered out.
                    mPackagingUtility.AppendPFInstallerFileDictionary(ccpRepackageDictionary, DeploymentType.Full);

                    List<string> foldersToExclude = mManifestStreamReader.ReadIntoList(typeof(PackageCCPTask), "DraleLio.Installer.Core.Supplemental.ElderixClientComponentPackExclusionList.txt");

                    Logger.Log(this, Level.Debug, "The following files and folders will be excluded:");
                    foldersToExclude.ForEach(x => Logger.Log(this, Level.Debug, x));
                    Utility.RemoveExcludedFilesAndFolders(ref ccpRepackageDictionary, foldersToExclude);

                    mPackagingUtility.AppendCcp7zPackageToFileDictionary(ccpRepackageDictionary);
                    mPackagingUtility.AppendPFInstallerSetupFilesToFileDictionary(ccpRepackageDictionary);

                    mFullSevenZipCompressor.CompressionLevel = DefaultSettingsWrapper.CompressionLevel;
                    mFullSevenZipCompressor.CompressionMethod = CompressionMethod.Lzma2;
                    mFullSevenZipCompressor.Compressing += ZipOnCompressingDeployment;
                    mFullSevenZipCompressor.CompressFileDictionary(ccpRepackageDictionary, Path.Combine(mDownloadsDirectory, "Elderix Client Component Pack.7z"));
                    mFullSevenZipCompressor.Compressing -= ZipOnCompressingDeployment;
                    // Self-extractor settings: extract to the full-deployment pack location and
                    // run setup.exe from it.
                    Dictionary<string, string> externalSfxSettings = new Dictionary<string, string>()
                    {
                        { "OverwriteMode", "0" },
                        { "InstallPath", Utility.GetExtractedPackLocation(DeploymentType.Full) },
                        { "ExecuteFile", "setup.exe" }
                    };

                    NotifyTaskProgressStatus(Level.Verbose, "Converting the Client Component Pack", true);
                    mSevenZipSfx.MakeSfx(Path.Combine(mDownloadsDirectory, "Elderix Client Component Pack.7z"), externalSfxSettings, Path.Combine(mDownloadsDirectory, "Elderix Client Component Pack.exe"));

                    // Intermediate archives are deleted only after MakeSfx returns; an exception
                    // earlier leaves them in Downloads.
                    mFileAndDirectoryManager.DeleteFile(Path.Combine(mDownloadsDirectory, string.Format(mInternalCCP7zFilename, SettingsCommonWrapper.ServerVersion)));
                    mFileAndDirectoryManager.DeleteFile(Path.Combine(mDownloadsDirectory, "Elderix Client Component Pack.7z"));
                }
                else
                {
                    Logger.Log(this, Level.Info, "Package CCP has been skipped because {0}", $"{Path.Combine(mDownloadsDirectory, "Elderix Client Component Pack.exe")} already exists and no new files have been deployed this run.");
                }
            }
            catch (Exception e)
            {
                // The error is recorded for the retry prompt and rethrown, so the caller also sees
                // the failure; the finally block runs before it propagates.
                Logger.Log(this, Level.Error, "Exception caught while attempting to package the client component pack: " + e);
                mErrors.AppendLine("An error has occured while attempting to package the client component pack. Key folders could be missing. Please click Retry, and if the problem persists check the log for more details.");
                throw;
            }
            finally
            {
                mSevenZipCompressor.Compressing -= ZipOnCompressingFiles;
                mFullSevenZipCompressor.Compressing -= ZipOnCompressingDeployment;
                ConfigureErrorDetail();
            }

            // Not reached on the uninstall early return or when an exception is rethrown.
            Logger.Log(Level.Info, $"Finished {nameof(PackageCCPTask)}");
        }

        public void Initialize()
        {
            Logger.Log(this, Level.Info, "processing parameters");

            mDownloadsDirectory = Path.Combine(SettingsCommonWrapper.InstallDir, @"Websites\ZENVAFENWeb\Downloads");
        }

        /// <summary>
        /// Reports inner-archive progress, skipping events whose percentage equals the last one
        /// reported by either handler.
        /// </summary>
        private void ZipOnCompressingFiles(object sender, ProgressEventArgs e)
        {
            if (e.PercentDone == mPercentageExtracted)
            {
                return;
            }

            mPercentageExtracted = e.PercentDone;

            NotifyTaskProgressStatus(Level.Debug, $"Compressing CCP Files ({e.PercentDone}%)", true);
        }

        /// <summary>
        /// Reports outer-archive progress the same way; because the field is shared, a first outer
        /// event equal to the last inner percentage is not reported.
        /// </summary>
        private void ZipOnCompressingDeployment(object sender, ProgressEventArgs e)
        {
            if (e.PercentDone == mPercentageExtracted)
            {
                return;
            }

            mPercentageExtracted = e.PercentDone;

            NotifyTaskProgressStatus(Level.Debug, $"Compressing CCP Deployment ({e.PercentDone}%)", true);
        }

        private void AddInitialManifestsFromUpdaterSource(ref Dictionary<string, string> fileDictionary)
        {
            // Copies each top-level manifest under the initial-manifest folder using its file
            // name, so ...\applications\a manifest.xml becomes
            // Services\UpdaterService\UpdaterService Files\InitialManifests\a manifest.xml; two
            // files with the same name would throw on Add.
            string manifestSourceDirectory = Path.Combine(SettingsCommonWrapper.InstallDir, mManifestFileSubfolder);

            string[] ManifestFilesToInclude = mFileAndDirectoryManager.GetFiles(manifestSourceDirectory, "*manifest.xml", SearchOption.TopDirectoryOnly).ToArray();
            foreach (string manifestFile in ManifestFilesToInclude)
            {
                fileDictionary.Add($"{mInitialManifestSubfolder}\\{manifestFile.Substring(manifestFile.LastIndexOf("\\") + 1)}", manifestFile);
            }
        }

        private static void RemoveUpdaterServiceFilesIfPresent(ref Dictionary<string, string> fileDictionary)
        {
            // Keys from the folder list may start with a backslash left after InstallDir was cut
            // off, so it is trimmed before comparing; ToArray takes a snapshot so entries can be
            // removed while looping.
            foreach (KeyValuePair<string, string> file in fileDictionary.Where(file => file.Key.TrimStart('\\').StartsWith(mInitialManifestSubfolder)).ToArray())
            {
                fileDictionary.Remove(file.Key);
            }
        }

        private void AddFilesFromFolderListToBeZipped(IEnumerable<string> foldersToZip, ref Dictionary<string, string> fileDictionary)
        {
            foreach (string folder in foldersToZip)
            {
                Logger.Log(this, Level.Info, "Getting files in {0}", folder);
                // Each listed folder is resolved relative to InstallDir, and its files are
                // filtered by ShouldAddFileToClientComponentPack.
                string[] filesToAdd = mFileAndDirectoryManager.GetFiles(Path.Combine(SettingsCommonWrapper.InstallDir, folder)).ToArray();
                foreach (var file in filesToAdd)
                {
                    if (ShouldAddFileToClientComponentPack(file))
                    {
                        Logger.Log(this, Level.Verbose, "adding {0} as {1}", file.Replace(SettingsCommonWrapper.InstallDir, string.Empty), file);
                        // The key is the path with every occurrence of InstallDir removed, e.g.
                        // InstallDir C:\P and file C:\P\Web\a.dll give \Web\a.dll; the same file
                        // reached through two listed folders makes Add throw.
                        fileDictionary.Add(file.Replace(SettingsCommonWrapper.InstallDir, string.Empty), file);
                    }
                    else
                    {
                        Logger.Log(this, Level.Verbose, "will NOT be adding {0} as {1}", file.Replace(SettingsCommonWrapper.InstallDir, string.Empty), file);
                    }
                }
            }
        }

        private static bool ShouldAddFileToClientComponentPack(string file)
        {
            // Only log files are left out, matched case-insensitively, so install.LOG is skipped
            // and every other file is kept.
            return !file.EndsWith(".log", StringComparison.CurrentCultureIgnoreCase);
        }
    }
}
