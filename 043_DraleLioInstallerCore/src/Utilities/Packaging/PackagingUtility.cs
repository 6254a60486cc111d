/*
 * Builds deployment manifests and file lists for installer packages, and can merge a patch folder
 * into the 7z deployment package found beside the running assembly.
 * MergePatchInto7zAndUpdateManifest and UpdateManifest both locate the package through
 * GetDeploymentPackagePath and extract it with 7za.exe into a fresh temporary folder. They then
 * build a manifest from that folder's top-level directories through CreateManifest and write it
 * next to the assembly. CreateAndSerializeManifest instead builds a client or remote server
 * manifest from embedded path lists under the install directory. The Append methods fill a
 * caller-owned dictionary keyed by package-relative path, and Dictionary.Add throws on a repeated
 * key, so overlapping entries fail.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using DeploymentVerificationLibrary;
using DeploymentVerificationLibrary.ManifestInformation;
using DraleLio.Installer.Core.Actions;
using DraleLio.Installer.Core.Utilities;
using DraleLio.Installer.Core.Utilities.Packaging;
using jaltaRen.BAL.Settings;
using jaltaRen.Configuration.TaskManagement;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.DraleLioSetup;
using jaltaRen.Framework.Common.Utils;

namespace DraleLio.Installer.Core.Utilities.Packaging
{
    using DraleLio.Installer.Core.Properties;

    public class PackagingUtility : IPackagingUtility
    {
        /// <summary>
        /// Collaborators set once by the constructor; the parameterless constructor supplies the
        /// concrete implementations, the other lets a caller inject its own.
        /// </summary>
        readonly IManifestStreamReader mManifestStreamReader;
        readonly IManifestCreator mManifestCreator;
        readonly IManifestSerializer mManifestSerializer;
        readonly IFileAndDirectoryManager mFileAndDirectoryManager;
        /// <summary>
        /// Cache for ManifestNames, filled on first read and never reset.
        /// </summary>
        IEnumerable<string> mManifestNames;

        /// <summary>
        /// The four manifest file names known to the installer; AppendPFInstallerFileDictionary
        /// uses them to keep every manifest out of the general file list.
        /// </summary>
        public IEnumerable<string> ManifestNames
        {
            get { return mManifestNames ?? (mManifestNames = new List<string>() { Resources.ClientComponentPackManifestName, Resources.RemoteServerManifestName, Resources.EnterpriseServerManifestName, Resources.HotFixManifestName }); }
  
        }
        public PackagingUtility(IManifestStreamReader aManifestStreamReader, IManifestCreator aManifestCreator, IManifestSerializer aManifestSerializer, IFileAndDirectoryManager aFileAndDirectoryManager)
        {
            mManifestStreamReader = aManifestStreamReader;
            mManifestCreator = aManifestCreator;
            mManifestSerializer = aManifestSerializer;
            mFileAndDirectoryManager = aFileAndDirectoryManager;
        }
        public PackagingUtility()
            : this(new ManifestStreamReader(), new ManifestCreator(), new ManifestSerializer(), new FileAndDirectoryManager())
        {
        }
        /// <summary>
        /// Rebuilds the deployment package with patch files copied over it, then regenerates its
        /// manifest; each missing input or failed step logs and returns early, and any exception is
        /// logged and swallowed instead of propagated.
        /// </summary>
        public void MergePatchInto7zAndUpdateManifest()
        {
            try
            {
                Logger.Log(Level.Notification, "Patch merge starting...");
                string workingDirectory = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
                // The patch folder is resolved relative to the assembly folder, one level up, so
                // the layout of the extracted installer decides whether a merge can happen at all.
                string patchDirectory = Path.Combine(workingDirectory, @"..\Support\Patch");
                if (Directory.Exists(patchDirectory) == false)
                {
                    Logger.Log(Level.Error, "Merge patch requested but patch folder was not found in {0}", patchDirectory);
                    Logger.Log(Level.Error, "SKIPPING patch merge");
                    return;
                }

                string zipPackagePath = GetDeploymentPackagePath();
                if (string.IsNullOrEmpty(zipPackagePath))
                {
                    Logger.Log(Level.Error, "The deployment package was not found.");
                    Logger.Log(Level.Error, "SKIPPING patch merge");
                    return;
                }

                string sevenZipExeLocation = Path.Combine(workingDirectory, @"PreReqs\7za.exe");
                string fileName = Path.GetFileNameWithoutExtension(zipPackagePath);
                // For a package named X.7z this gives the folder "Elderix X" in the system temp
                // path; a leftover folder from an earlier run is deleted first so extraction
                // starts empty.
                string tempDirectory = Path.Combine(Path.GetTempPath(), "Elderix " + fileName);
                if (mFileAndDirectoryManager.DirectoryExists(tempDirectory))
                {
                    mFileAndDirectoryManager.DeleteDirectory(tempDirectory, true);
                }

                mFileAndDirectoryManager.CreateDirectory(tempDirectory);


                bool success = SevenZipUtility.ExtractPackageToDirectory(sevenZipExeLocation, zipPackagePath, tempDirectory);
                if (success == false)
                {
                    Logger.Log(Level.Error, "Unable to extract files to temporary directory. Please check log for more detail.");
                    return;
                }

                // The single parameter pairs the patch folder with the temp folder, so the patch
                // files are migrated into the extracted package contents.
                MigrateFilesTask copyToTempCopyFilesAction = new MigrateFilesTask()
                                                           {
                                                               Parameters =
                                                                   new List<TaskParameter>()
                                                                       {
                                                                           new TaskParameter(patchDirectory
                                                                                           , tempDirectory)
                                                                       }
                                                           };
                copyToTempCopyFilesAction.Process();

                if (copyToTempCopyFilesAction.HasErrors)
                {
                    Logger.Log(Level.Error, "Could not add patch files to 7z. Please check log for more detail.");
                    return;
                }
                // The original archive is moved aside before re-zipping so it can be restored if
                // compression fails; for X.7z the backup is X.7z.previous.
                string backupDeploymentFile = zipPackagePath + ".previous";
                mFileAndDirectoryManager.Move(zipPackagePath, backupDeploymentFile);

                success = SevenZipUtility.ZipUpLocation(sevenZipExeLocation, tempDirectory, zipPackagePath);
                if (success == false)
                {
                    Logger.Log(Level.Error, "Could not convert {0} to 7z", tempDirectory);
                    // Compression failed, so the backup is moved back to its original name and the
                    // merge stops without producing a manifest.
                    mFileAndDirectoryManager.Move(backupDeploymentFile, zipPackagePath);
                    return;
                }

                // The backup is removed only after the new archive is confirmed on disk; otherwise
                // it stays next to the package.
                if (mFileAndDirectoryManager.FileExists(zipPackagePath))
                {
                    mFileAndDirectoryManager.DeleteFile(backupDeploymentFile);   
                }

                var manifest = CreateManifest(tempDirectory);
                // No separator is added, so for package X the manifest is written as
                // "Xenterpriseservermanifest.xml" in the assembly folder.
                string manifestDestination = Path.Combine(workingDirectory, fileName + @"enterpriseservermanifest.xml");
                Logger.Log(Level.Notification, "Serializing manifest to {0}", manifestDestination);
                new ManifestSerializer().Serialize(manifest, manifestDestination);

                if (mFileAndDirectoryManager.DirectoryExists(tempDirectory))
                {
                    mFileAndDirectoryManager.DeleteDirectory(tempDirectory, true);    
                }

                // After a successful merge the whole Support folder one level above the assembly,
                // including the patch folder, is deleted so the patch cannot be merged twice.
                string patchFileLocations = Path.Combine(workingDirectory, @"..\Support\");
                if (mFileAndDirectoryManager.DirectoryExists(patchFileLocations))
                {
                    mFileAndDirectoryManager.DeleteDirectory(patchFileLocations, recursive: true);    
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, "Unknown error occurred while attempting to update manifest: {0}", e);
            }
        }

        /// <summary>
        /// Returns the first *.7z file in the assembly folder, top level only, or null when there
        /// is none; callers test for null or empty and skip their work.
        /// </summary>
        public string GetDeploymentPackagePath()
        {
            Logger.Log(Level.Notification, "Looking for deployment package...");
            string workingDirectory = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);

            IEnumerable<string> files = mFileAndDirectoryManager.GetFiles(workingDirectory, "*.7z", SearchOption.TopDirectoryOnly);
            if (files.Any())
            {
                Logger.Log(Level.Notification, "Found deployment package! {0}", files.First());
                return files.First();
            }

            Logger.Log(Level.Error, "No *.7z zip files were found in {0}, unable to update manifest.", workingDirectory);
            return null;
        }

        /// <summary>
        /// Regenerates the manifest for the existing deployment package without changing the
        /// archive, using the same temp folder naming and output file name as the patch merge.
        /// </summary>
        public void UpdateManifest()
        {
            try
            {
                Logger.Log(Level.Notification, "Update manifest requested...");
                string workingDirectory = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
                
                string sevenZipExeLocation = Path.Combine(workingDirectory, @"PreReqs\7za.exe");

                string zipPackagePath = GetDeploymentPackagePath();
                if (string.IsNullOrEmpty(zipPackagePath))
                {
                    return;
                }
                
                Logger.Log(Level.Notification, "Found deployment package! {0}", zipPackagePath);

                string fileName = Path.GetFileNameWithoutExtension(zipPackagePath);
                string tempDirectory = Path.Combine(Path.GetTempPath(), "Elderix " + fileName);
                if (mFileAndDirectoryManager.DirectoryExists(tempDirectory))
                {
                    mFileAndDirectoryManager.DeleteDirectory(tempDirectory, true);
                }

                mFileAndDirectoryManager.CreateDirectory(tempDirectory);
                SevenZipUtility.ExtractPackageToDirectory(sevenZipExeLocation, zipPackagePath, tempDirectory);

                var manifest = CreateManifest(tempDirectory);
                string manifestDestination = Path.Combine(workingDirectory, fileName + @"enterpriseservermanifest.xml");
                Logger.Log(Level.Notification, "Serializing manifest to {0}", manifestDestination);
                new ManifestSerializer().Serialize(manifest, manifestDestination);
                
                if (mFileAndDirectoryManager.DirectoryExists(tempDirectory))
                {
                    mFileAndDirectoryManager.DeleteDirectory(tempDirectory, true);    
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, "Unknown error occurred while attempting to update manifest: {0}", e);
            }
        }
        /// <summary>
        /// Builds a manifest from every top-level directory of the extracted package, makes its
        /// locations relative, then clears each path's location to an empty string so the manifest
        /// carries no extraction folder.
        /// </summary>
        Manifest CreateManifest(string location)
        {
            Logger.Log(Level.Notification, "Generating manifest");
            Manifest manifest = mManifestCreator.CreateManifest(Directory.GetDirectories(location, "*", SearchOption.TopDirectoryOnly));
            manifest.SetLocationToRelative(true);
            manifest.Paths.ForEach(path => path.location = System.String.Empty);
            return manifest;
        }

        /// <summary>
        /// Only Client and Remote are handled; any other deployment type throws
        /// InvalidOperationException before anything is deleted or written.
        /// </summary>
        public void CreateAndSerializeManifest(DeploymentType type)
        {
            Manifest manifest;
            string manifestNameAppendix;

            switch (type)
            {
                case DeploymentType.Client:
                    manifest = CreateCCPManifest();
                    manifestNameAppendix = Resources.ClientComponentPackManifestName;
                    break;
                case DeploymentType.Remote:
                    manifest = CreateRemoteServerManifest();
                    manifestNameAppendix = Resources.RemoteServerManifestName;
                    break;
                default:
                    throw new InvalidOperationException("Please specify which component requires a manifest.");
            }

            string tempDirectoryForManifest = Path.Combine(SettingsCommonWrapper.InstallDir,"PFInstaller");
            // Earlier manifests of the same kind are removed first; the output name is the server
            // version followed by the manifest name, so version changes leave no stale files.
            DeleteOldManifests(tempDirectoryForManifest, manifestNameAppendix);
            mManifestSerializer.Serialize(manifest, Path.Combine(tempDirectoryForManifest,SettingsCommonWrapper.ServerVersion + manifestNameAppendix));
        }

        /// <summary>
        /// Builds the client component pack manifest from the embedded path list, each entry
        /// combined with the install directory, and leaves out the updater service files folder.
        /// </summary>
        public Manifest CreateCCPManifest()
        {
            List<string> ccpFilesToPackage = mManifestStreamReader.ReadIntoList(typeof(PackageCCPTask), "DraleLio.Installer.Core.Supplemental.ElderixClientComponentPack.txt");
            string[] ccpFilesToExclude = new[] { Path.Combine(SettingsCommonWrapper.InstallDir,@"Services\UpdaterService\UpdaterService Files") };

            var manifest = mManifestCreator.CreateManifest(ccpFilesToPackage.Select(path=> Path.Combine(SettingsCommonWrapper.InstallDir, path)).ToArray(), new[] { ".log", },null, ccpFilesToExclude);
            // The install folder's own name is passed to SetLocationToRelative, so locations are
            // expressed from that folder.
            manifest.SetLocationToRelative(true, new[] { Path.GetFileName(SettingsCommonWrapper.InstallDir) });

            return manifest;
        }
        /// <summary>
        /// Builds the remote server pack manifest from three embedded lists: files to package,
        /// package exclusions, and manifest-only exclusions.
        /// </summary>
        public Manifest CreateRemoteServerManifest()
        {
            List<string> rspFilesToPackage = mManifestStreamReader.ReadIntoList(typeof(PackageCCPTask), "DraleLio.Installer.Core.Supplemental.ElderixRemoteServerPack.txt");
            List<string> rspFilesToExclude = mManifestStreamReader.ReadIntoList(typeof(PackageCCPTask), "DraleLio.Installer.Core.Supplemental.ElderixRemoteServerPackExclusionList.txt");
            List<string> rspManifestFilesToExclude = mManifestStreamReader.ReadIntoList(typeof(PackageCCPTask), "DraleLio.Installer.Core.Supplemental.ElderixRemoteServerPackManifestExclusionList.txt");
            
            string installDir = SettingsCommonWrapper.InstallDir;
            // Exclusion entries ending in a backslash are treated as directories and all others as
            // files, each combined with the install directory.
            string[] rspFilesDirectoryExclusion = rspFilesToExclude.Where(path => path.EndsWith(@"\")).Select(path => Path.Combine(installDir, path)).ToArray();
            string[] rspFilesFileExclusion = rspFilesToExclude.Where(path => path.EndsWith(@"\") == false).Select(path => Path.Combine(installDir, path)).ToArray();
            // Only file entries of the manifest exclusion list are used; its entries ending in a
            // backslash are dropped.
            string[] rspManifestExclusion = rspManifestFilesToExclude.Where(path => path.EndsWith(@"\") == false).Select(path => Path.Combine(installDir, path)).ToArray();

            rspFilesFileExclusion = rspFilesFileExclusion.Concat(rspManifestExclusion).ToArray();

            Manifest manifest = mManifestCreator.CreateManifest(rspFilesToPackage.Select(path => Path.Combine(installDir, path)).ToArray(), new[] { ".log" }, rspFilesFileExclusion, rspFilesDirectoryExclusion);
            // Trailing backslashes are trimmed before taking the last segment, so an install
            // directory of C:\Program Files\App\ gives App.
            string root = Path.GetFileName(SettingsCommonWrapper.InstallDir.TrimEnd('\\'));
            string driveLetter= Path.GetPathRoot(SettingsCommonWrapper.InstallDir);  // in case SettingsCommonWrapper.InstallDir returns something like "D:\" path is null or empty, thus using drive letter

            manifest.SetLocationToRelative(true, new[] {string.IsNullOrEmpty(root) ? driveLetter: root});
            return manifest;
        }

        /// <summary>
        /// Adds every file under the PFInstallerSetupFiles folder, searched recursively, keyed by
        /// its path relative to that folder; nothing is added when the folder is absent.
        /// </summary>
        public void AppendPFInstallerSetupFilesToFileDictionary(Dictionary<string, string> fileDictionary)
        {
            if (mFileAndDirectoryManager.DirectoryExists(Path.Combine(SettingsCommonWrapper.InstallDir, "PFInstallerSetupFiles")))
            {
                string[] setupFilesDirectory = mFileAndDirectoryManager.GetFiles(Path.Combine(SettingsCommonWrapper.InstallDir, "PFInstallerSetupFiles"), "*.*", SearchOption.AllDirectories).ToArray();
                foreach (var directoryEntry in setupFilesDirectory)
                {
                    string relativeDirectory = directoryEntry.Replace(Path.Combine(SettingsCommonWrapper.InstallDir, @"PFInstallerSetupFiles\"), string.Empty);
                    fileDictionary.Add(relativeDirectory, directoryEntry);
                }
            }
        }
        /// <summary>
        /// Adds the PFInstaller folder's files keyed by their lowercased path with the install
        /// directory removed, for example \pfinstaller\a.txt when the install directory has no
        /// trailing separator.
        /// </summary>
        public void AppendPFInstallerFileDictionary(Dictionary<string, string> fileDictionary, DeploymentType component)
        {
            foreach (string installDirEntry in mFileAndDirectoryManager.GetFiles(Path.Combine(SettingsCommonWrapper.InstallDir, "PFInstaller")))
            {
                string relativeDirectory = installDirEntry.Replace(SettingsCommonWrapper.InstallDir, string.Empty).ToLower();
                string directory = installDirEntry;
                // Archives, .deploy files, logs and every known manifest are excluded here, so the
                // manifest checks below can add a manifest without creating a duplicate key.
                if (relativeDirectory.EndsWith(".7z") == false && relativeDirectory.EndsWith(".deploy") == false &&
                    ManifestNames.Any(name => relativeDirectory.EndsWith(name)) == false && relativeDirectory.EndsWith(".log") == false)
                {
                    fileDictionary.Add(relativeDirectory, directory);
                }
                // Only the manifest belonging to the requested component is added; the other
                // component's manifest stays out of the dictionary.
                if (relativeDirectory.EndsWith(Resources.ClientComponentPackManifestName) && component == DeploymentType.Client)
                {
                    fileDictionary.Add(relativeDirectory, directory);
                }
                else if (relativeDirectory.EndsWith(Resources.RemoteServerManifestName) && component == DeploymentType.Remote)
                {
                    fileDictionary.Add(relativeDirectory, directory);
                }
            }

            // The component's .deploy file comes from the Supplemental subfolder but is keyed as
            // if it sat directly in PFInstaller; Hotfix and other types add nothing here.
            switch (component)
            {
                case DeploymentType.Client:
                    fileDictionary.Add(@"PFInstaller\Client Component Pack.deploy", Path.Combine(SettingsCommonWrapper.InstallDir, @"PFInstaller\Supplemental\Client Component Pack.deploy"));
                    break;
                case DeploymentType.Remote:
                    fileDictionary.Add(@"PFInstaller\Remote Server Pack.deploy", Path.Combine(SettingsCommonWrapper.InstallDir, @"PFInstaller\Supplemental\Remote Server Pack.deploy"));
                    break;
            }
        }

        /// <summary>
        /// Adds the remote server 7z package, named from the server version followed by " rsp.7z",
        /// from the website downloads folder.
        /// </summary>
        public void AppendRemote7zPackageToFileDictionary(Dictionary<string, string> fileDictionary)
        {
            string downloadDirectory = Path.Combine(SettingsCommonWrapper.InstallDir, @"Websites\ZENVAFENWeb\Downloads");
            string packageName = string.Format("{0} rsp.7z", SettingsCommonWrapper.ServerVersion);
            fileDictionary.Add(string.Format(@"PFInstaller\{0}", packageName), Path.Combine(downloadDirectory, Path.Combine(downloadDirectory, packageName)));
        }

        /// <summary>
        /// Adds the client component 7z package, named from the server version followed by "
        /// ccp.7z", from the website downloads folder.
        /// </summary>
        public void AppendCcp7zPackageToFileDictionary(Dictionary<string, string> fileDictionary)
        {
            string downloadDirectory = Path.Combine(SettingsCommonWrapper.InstallDir, @"Websites\ZENVAFENWeb\Downloads");
            string packageName = string.Format("{0} ccp.7z", SettingsCommonWrapper.ServerVersion);
            fileDictionary.Add(string.Format(@"PFInstaller\{0}", packageName), Path.Combine(downloadDirectory, packageName));
        }
        
        /// <summary>
        /// Hotfix deployments are checked by hotfix number alone; for others the configured version
        /// must equal the product version, and an empty deployment version skips the date
        /// comparison.
        /// </summary>
        public bool HasDeployPackageAlreadyBeenApplied(string mProductVersionForDeployment)
        {
            if (Data.GlobalData.ConfigurationData.DeploymentType == DeploymentType.Hotfix)
            {
                return Hotfix.HasBeenApplied(Data.GlobalData.ConfigurationData.HotfixNumber);
            }

            // Version parsing throws when either string is not a valid dotted version, and the
            // exception is not caught here.
            bool isVersionMatching = new Version(Data.GlobalData.ConfigurationData.Version) == new Version(SettingsCommonWrapper.ProductVersion);
            if (string.IsNullOrEmpty(mProductVersionForDeployment))
            {
                return isVersionMatching;   
            }

            return isVersionMatching && IsThisVersionNewerThanDeployedVersion(mProductVersionForDeployment);
        }

        /// <summary>
        /// Compares the third dot-separated segment of both version strings as a packed date, then
        /// the last segment as an iteration number; a single-character server segment is taken as a
        /// fresh install and returns true.
        /// </summary>
        static bool IsThisVersionNewerThanDeployedVersion(string mProductVersionForDeployment)
        {
            Logger.Log(Level.Notification, "Detecting if deployment should occur comparing {0} to {1}", mProductVersionForDeployment, SettingsCommonWrapper.ServerVersion);
            string productVersionForDeployment = mProductVersionForDeployment.Split('.')[2];
            string serverVersion = SettingsCommonWrapper.ServerVersion.Split('.')[2];

            if (serverVersion.Length == 1)
            {
                Logger.Log(Level.Notification, "Server Version is too short.  This is a fresh install.");
                return true;    
            }

            // The segment is read as two month digits, two day digits, then the remaining
            // characters as the year: 12345678 gives month 12, day 34, year 5678.
            int deployingYear = Convert.ToInt32(productVersionForDeployment.Substring(4));
            int deployingMonth = Convert.ToInt32(productVersionForDeployment.Substring(0, 2));
            int deployingDay = Convert.ToInt32(productVersionForDeployment.Substring(2, 2));
            // The iteration is the last dot-separated segment of the full deployment version, not
            // of the date segment.
            int deployingIteration = Convert.ToInt32(mProductVersionForDeployment.Split('.').Last());

            int deployedYear = Convert.ToInt32(serverVersion.Substring(4));
            int deployedMonth = Convert.ToInt32(serverVersion.Substring(0, 2));
            int deployedDay = Convert.ToInt32(serverVersion.Substring(2, 2));
            int deployedIteration = Convert.ToInt32(SettingsCommonWrapper.ServerVersion.Split('.').Last());

            // The fields are compared as one date, year first: a field decides only when every
            // earlier field is equal. A newer deploying build returns false.
            if (deployingYear > deployedYear)
            {
                Logger.Log(Level.Notification, "Deploying year is newer than deployed year.");
                return false;
            }

            if (deployingYear == deployedYear && deployingMonth > deployedMonth)
            {
                Logger.Log(Level.Notification, "Deploying month is newer than deployed month.");
                return false;
            }

            if (deployingYear == deployedYear && deployingMonth == deployedMonth && deployingDay > deployedDay)
            {
                Logger.Log(Level.Notification, "Deploying day is newer than deployed day.");
                return false;
            }

            if (deployingYear == deployedYear && deployingMonth == deployedMonth && deployingDay == deployedDay && deployingIteration > deployedIteration)
            {
                Logger.Log(Level.Notification, "Deploying iteration is newer than deployed iteration.");
                return false;
            }
           
            return true;
        }
    
        /// <summary>
        /// Deletes every file in the folder whose name ends with the given manifest name; failures
        /// are logged and swallowed so serialization still runs afterwards.
        /// </summary>
        void DeleteOldManifests(string directory, string filename)
        {
            try
            {
                string[] files = mFileAndDirectoryManager.GetFiles(directory, "*" + filename, SearchOption.TopDirectoryOnly).ToArray();
                foreach (var file in files)
                {
                    mFileAndDirectoryManager.DeleteFile(file);
                }
            }
            catch (Exception aException)
            {

                Logger.Log(Level.Error, "Error occured while attempting to delete old manifests. Exception: {0}", aException);
            }
        }
    }
}
