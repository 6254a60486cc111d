/*
 * Builds the self-extracting Remote Server Pack in the Downloads folder under the install
 * directory, from files already deployed there. Process first sets the Downloads path. It then
 * packages unless the installer is in uninstall mode, or the executable already exists and nothing
 * forces a rebuild. Packaging compresses the listed folders and the initial manifests into an
 * inner 7z named by server version. It then compresses installer files and a remote package, both
 * supplied by the packaging utility, into an outer 7z, wraps that as an SFX executable and deletes
 * both intermediate archives. Both compressors report progress through handlers that share one
 * last-percentage field.
 */
using SevenZip;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using DraleLio.Installer.Core.Utilities.Packaging;
using DraleLio.Installer.Core.Utilities.Wrappers;
using DraleLio.Installer.Core.Properties;
using jaltaRen.BAL.Settings;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.DraleLioSetup;
using jaltaRen.Framework.Common.Utils;
using DraleLio.Installer.Core.Utilities;
using DraleLio.Installer.Core.Data;

namespace DraleLio.Installer.Core.Actions
{
    public class PackageRSPTask : BaseActionTask
    {
        /// <summary>
        /// Set only by ProcessParameters; every path that Process builds, including the skip check,
        /// is relative to it, so ProcessParameters must run first.
        /// </summary>
        private string mDownloadsDirectory;

        private readonly IFileAndDirectoryManager mFileAndDirectoryManager;
        private readonly IManifestStreamReader mManifestStreamReader;
        private readonly IPackagingUtility mPackagingUtility;

        /// <summary>
        /// There are two distinct compressors: this one builds the inner file archive and is the
        /// only one given a library path, while the full one builds the outer deployment archive,
        /// so settings and subscriptions on one never touch the other.
        /// </summary>
        private readonly ISevenZipCompressor mSevenZipCompressor;
        private readonly ISevenZipCompressor mFullSevenZipCompressor;
        private readonly ISevenZipSfx mSevenZipSfx;

        /// <summary>
        /// Relative to InstallDir; the *manifest.xml files at its top level are copied into the
        /// archive under mInitialManifestSubfolder\InitialManifests.
        /// </summary>
        internal const string mManifestFileSubfolder = @"WebSites\ZenvafenWeb\applications";
        internal const string mInitialManifestSubfolder = @"Services\UpdaterService\UpdaterService Files";
        /// <summary>
        /// Format pattern for the inner archive; a ServerVersion of "5.2" yields "5.2 rsp.7z".
        /// </summary>
        internal const string mInternalRSP7zFilename = "{0} rsp.7z";
        /// <summary>
        /// Name of the final executable; whether it already exists in the Downloads folder decides
        /// if packaging may be skipped.
        /// </summary>
        internal const string mRSPSelfExtractorFilename = "Elderix Remote Server Pack.exe";

        /// <summary>
        /// Last percentage passed on by either compression handler; starting at -1 guarantees that
        /// the first report, even 0%, gets through.
        /// </summary>
        private int mPercentageExtracted = -1; 

        /// <summary>
        /// aSevenZipCompressor handles the inner archive and aFullSevenZipCompressor the outer one;
        /// the order of the two compressor arguments matters.
        /// </summary>
        public PackageRSPTask(IFileAndDirectoryManager aFileAndDirectoryManager, IManifestStreamReader aManifestStreamReader, IPackagingUtility aPackagingUtility, ISevenZipCompressor aSevenZipCompressor, ISevenZipSfx aSevenZipSfx, ISevenZipCompressor aFullSevenZipCompressor)
        {
            mFileAndDirectoryManager = aFileAndDirectoryManager;
            mManifestStreamReader = aManifestStreamReader;
            mPackagingUtility = aPackagingUtility;

            mSevenZipSfx = aSevenZipSfx;
            mSevenZipCompressor = aSevenZipCompressor;
            mFullSevenZipCompressor = aFullSevenZipCompressor;
        }

        /// <summary>
        /// Default wiring with concrete implementations, creating two separate SevenZipCompressor
        /// instances.
        /// </summary>
        public PackageRSPTask() : this(new FileAndDirectoryManager(), new ManifestStreamReader(), new PackagingUtility(), new SevenZipCompressor(), new SevenZipSfx(), new SevenZipCompressor())
        {
        }

        public override void Process()
        {
            ClearErrorDetail();
            try
            {
                Logger.Log(Level.Info, "Started PackageRSPTask.  See - Repackage log for more details.");

                // The bypass returns from inside try, so finally still detaches the handlers and
                // configures error detail, but the closing Finished message is not logged.
                if (GlobalData.ConfigurationData.UninstallMode)
                {
                    Logger.Log(this, Level.Info, "Uninstall mode detected.  Bypassing RSP packaging.");
                    return;
                }

                if (DefaultSettingsWrapper.ForceRepackageRedistributables)
                {
                    Logger.Log(this, Level.Info, "ForceRepackageRedistributables has been enabled.");
                }

                ProcessParameters();
                // Repackaging runs when a setting forces it, when any updater package list is
                // present (non-null), or when the self-extracting executable is missing; otherwise
                // the existing pack is kept.
                if (DefaultSettingsWrapper.ForceRepackageRedistributables ||
                    GlobalData.ConfigurationData.UpdaterPackagesToRepackage != null ||
                    !mFileAndDirectoryManager.FileExists(Path.Combine(mDownloadsDirectory,
                        mRSPSelfExtractorFilename)))
                {
                    Utility.UpdateDeployFile(Path.Combine(SettingsCommonWrapper.InstallDir,
                            DefaultResourcesWrapper.InstallerFolderName),
                        DefaultResourcesWrapper.RSPDeployFileNameWithExtension, mFileAndDirectoryManager);


                    // The folder list, the full exclusion list and the manifest exclusion list
                    // come from resources embedded in this assembly, and each is logged at Debug
                    // before use.
                    var rspFolders = mManifestStreamReader.ReadIntoList(typeof(PackageRSPTask),
                        "DraleLio.Installer.Core.Supplemental.ElderixRemoteServerPack.txt");
                    // Maps the path inside the archive (key) to the source file on disk (value).
                    var foldersToZip = new Dictionary<string, string>();

                    NotifyTaskProgressStatus(Level.Debug, "Indexing Remote Server files", true);
                    Logger.Log(this, Level.Debug, "The following folders will be included:");
                    rspFolders.ForEach(x => Logger.Log(this, Level.Debug, x));

                    var rspExlusions = mManifestStreamReader.ReadIntoList(typeof(PackageRSPTask),
                        "DraleLio.Installer.Core.Supplemental.ElderixRemoteServerPackExclusionList.txt");
                    Logger.Log(this, Level.Debug, "The following files and folders will be excluded:");
                    rspExlusions.ForEach(x => Logger.Log(this, Level.Debug, x));

                    var rspManifestExlusions = mManifestStreamReader.ReadIntoList(typeof(PackageRSPTask),
                        "DraleLio.Installer.Core.Supplemental.ElderixRemoteServerPackManifestExclusionList.txt");
                    Logger.Log(this, Level.Debug, "The following files will be excluded:");
                    rspManifestExlusions.ForEach(x => Logger.Log(this, Level.Debug, x));

                    // Exclusions are applied after all folders are collected, so they remove
                    // entries whichever folder added them; the initial manifests are added
                    // afterwards and are not filtered.
                    AddFilesFromFolderListToBeZipped(rspFolders, ref foldersToZip);

                    Utility.RemoveExcludedFilesAndFolders(ref foldersToZip, rspExlusions);
                    Utility.RemoveExcludedFilesAndFolders(ref foldersToZip, rspManifestExlusions);

                    AddInitialManifestsFromUpdaterSource(ref foldersToZip);

                    mSevenZipCompressor.CompressionLevel = DefaultSettingsWrapper.CompressionLevel;
                    mSevenZipCompressor.CompressionMethod = CompressionMethod.Lzma2;
                    mSevenZipCompressor.Compressing += ZipOnCompressingFiles;

                    // Loads the native 7-Zip library from this assembly's directory: 7z64.dll in a
                    // 64-bit process, 7z.dll otherwise.
                    mSevenZipCompressor.SetLibraryPath(Path.Combine(
                        new FileInfo(Assembly.GetAssembly(typeof(PackageRSPTask)).Location).DirectoryName,
                        Environment.Is64BitProcess
                            ? "7z64.dll"
                            : "7z.dll"));

                    mSevenZipCompressor.CompressFileDictionary(foldersToZip,
                        Path.Combine(mDownloadsDirectory,
                            string.Format(mInternalRSP7zFilename, SettingsCommonWrapper.ServerVersion)));

                    // Detached right after use; finally repeats the removal so that an exception
                    // during compression still leaves no subscription behind.
                    mSevenZipCompressor.Compressing -= ZipOnCompressingFiles;

                    // Installer files for the Remote deployment type are filtered by the folder
                    // exclusions only, not the manifest list; the remote package and setup files
                    // are appended after filtering, so exclusions never remove them.
                    var setupExeFilesToZip = new Dictionary<string, string>();

                    mPackagingUtility.AppendPFInstallerFileDictionary(setupExeFilesToZip,
                        DeploymentType.Remote);
                    Utility.RemoveExcludedFilesAndFolders(ref setupExeFilesToZip, rspExlusions);

                    mPackagingUtility.AppendRemote7zPackageToFileDictionary(setupExeFilesToZip);
                    mPackagingUtility.AppendPFInstallerSetupFilesToFileDictionary(setupExeFilesToZip);

                    // The outer archive takes its level from Settings.Default, while the inner one
                    // uses DefaultSettingsWrapper.
                    mFullSevenZipCompressor.CompressionLevel = Settings.Default.CompressionLevel;
                    mFullSevenZipCompressor.CompressionMethod = CompressionMethod.Lzma2;
                    mFullSevenZipCompressor.Compressing += ZipOnCompressingDeployment;

                    mFullSevenZipCompressor.CompressFileDictionary(setupExeFilesToZip,
                        Path.Combine(mDownloadsDirectory, "Elderix Remote Server Pack.7z"));

                    mFullSevenZipCompressor.Compressing -= ZipOnCompressingDeployment;

                    // Passed to MakeSfx: the install path is the extracted-pack location for the
                    // Remote type, and setup.exe is the file named to execute.
                    var configValues = new Dictionary<string, string>
                    {
                        {"OverwriteMode", "0"},
                        {"InstallPath", Utility.GetExtractedPackLocation(DeploymentType.Remote)},
                        {"ExecuteFile", "setup.exe"}
                    };

                    NotifyTaskProgressStatus(Level.Verbose, "Converting the Remote Server Pack", true);
                    mSevenZipSfx.MakeSfx(Path.Combine(mDownloadsDirectory, "Elderix Remote Server Pack.7z"), configValues,
                        Path.Combine(mDownloadsDirectory, mRSPSelfExtractorFilename));

                    // Both intermediate 7z files are deleted only after MakeSfx has built the
                    // executable from the outer one, leaving just the executable in Downloads.
                    mFileAndDirectoryManager.DeleteFile(Path.Combine(mDownloadsDirectory,
                        string.Format(mInternalRSP7zFilename, SettingsCommonWrapper.ServerVersion)));

                    mFileAndDirectoryManager.DeleteFile(Path.Combine(mDownloadsDirectory,
                        "Elderix Remote Server Pack.7z"));
                }
                else
                {
                    Logger.Log(this, Level.Info, "Package RSP has been skipped because {0}",
                        $"{Path.Combine(mDownloadsDirectory, mRSPSelfExtractorFilename)} already exists and no new files have been deployed this run.");
                }
            }
            catch (Exception e)
            {
                // The failure is logged, a retry message is added to mErrors, and the exception is
                // rethrown so the caller sees the task fail.
                Logger.Log(this, Level.Error, "Exception caught while attempting to package the remote server pack: " + e);
                mErrors.AppendLine("An error has occured while attempting to package the remote server pack. Key folders could be missing. Please click Retry, and if the problem persists check the log for more details.");
                throw;
            }
            finally
            {
                // These removals ensure the handlers are detached even when an exception
                // interrupted compression before the normal removal ran.
                mSevenZipCompressor.Compressing -= ZipOnCompressingFiles;
                mFullSevenZipCompressor.Compressing -= ZipOnCompressingDeployment;
                ConfigureErrorDetail();
            }

            Logger.Log(Level.Info, "Finished PackageRSPTask");
        }

        /// <summary>
        /// Passes on inner-archive progress only when the percentage changes; reports of 5, 5 and 6
        /// produce notifications for 5% and 6%.
        /// </summary>
        private void ZipOnCompressingFiles(object sender, ProgressEventArgs e)
        {
            if (e.PercentDone == mPercentageExtracted)
            {
                return;
            }

            mPercentageExtracted = e.PercentDone;

            NotifyTaskProgressStatus(Level.Debug, $"Compressing RSP Files ({e.PercentDone}%)", true);
        }

        /// <summary>
        /// Uses the same filter for the outer archive; because mPercentageExtracted is shared, a
        /// first report equal to the inner archive's last percentage is skipped.
        /// </summary>
        private void ZipOnCompressingDeployment(object sender, ProgressEventArgs e)
        {
            if (e.PercentDone == mPercentageExtracted)
            {
                return;
            }

            mPercentageExtracted = e.PercentDone;

            NotifyTaskProgressStatus(Level.Debug, $"Compressing RSP Deployment ({e.PercentDone}%)", true);
        }

        /// <summary>
        /// Takes only the top level of the applications folder and keys each file by its name under
        /// a fixed archive folder; ...\applications\app.manifest.xml becomes
        /// Services\UpdaterService\UpdaterService Files\InitialManifests\app.manifest.xml. A key
        /// already in the dictionary makes Add throw.
        /// </summary>
        private void AddInitialManifestsFromUpdaterSource(ref Dictionary<string, string> fileDictionary)
        {
            foreach (string filePath in mFileAndDirectoryManager.GetFiles(
                Path.Combine(SettingsCommonWrapper.InstallDir, mManifestFileSubfolder), "*manifest.xml",
                SearchOption.TopDirectoryOnly))
            {
                Logger.Log(this, Level.Debug, "Adding {0} at {1}", filePath,
                    filePath.Replace(SettingsCommonWrapper.InstallDir, string.Empty));
                fileDictionary.Add($"{mInitialManifestSubfolder}\\InitialManifests\\{filePath.Substring(filePath.LastIndexOf("\\") + 1)}",
                    filePath);
            }
        }

        /// <summary>
        /// Builds each key by removing every occurrence of InstallDir from the full path; with
        /// InstallDir C:\Inst, C:\Inst\Bin\a.dll becomes \Bin\a.dll. Rejected files are only
        /// logged, and a duplicate key, such as one from a folder listed twice, makes Add throw.
        /// </summary>
        private void AddFilesFromFolderListToBeZipped(IEnumerable<string> foldersToZip, ref Dictionary<string, string> fileDictionary)
        {
            foreach (string relativePath in foldersToZip)
            {
                foreach (string file in mFileAndDirectoryManager.GetFiles(Path.Combine(SettingsCommonWrapper.InstallDir, relativePath)))
                {
                    if (ShouldAddFileToRemoteServer(file))
                    {
                        Logger.Log(this, Level.Verbose, "Adding {0} at {1}", file, file.Replace(SettingsCommonWrapper.InstallDir, string.Empty));
                        fileDictionary.Add(file.Replace(SettingsCommonWrapper.InstallDir, string.Empty), file);
                    }
                    else
                    {
                        Logger.Log(this, Level.Verbose, "will NOT be adding {0} as {1}", file.Replace(SettingsCommonWrapper.InstallDir, string.Empty), file);
                    }
                }                
            }
        }

        /// <summary>
        /// Rejects log files through a case-insensitive extension check, so trace.LOG is skipped
        /// and trace.log.bak is kept.
        /// </summary>
        private static bool ShouldAddFileToRemoteServer(string file)
        {
            return !(file.EndsWith(".log", StringComparison.CurrentCultureIgnoreCase));
        }       

        /// <summary>
        /// Public and separate from Process; it only logs and sets mDownloadsDirectory to the
        /// Downloads folder under InstallDir.
        /// </summary>
        public void ProcessParameters()
        {
            Logger.Log(this, Level.Info, "processing parameters");

            mDownloadsDirectory = Path.Combine(SettingsCommonWrapper.InstallDir, @"Websites\ZENVAFENWeb\Downloads");
        }

    }
}
