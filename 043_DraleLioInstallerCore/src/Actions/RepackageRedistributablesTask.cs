/*
 * Rebuilds the updater archives for a fixed list of applications and services, then stamps each
 * package's manifest with a fresh ID and the archive's hash. Process first calls ProcessParameters
 * to resolve the source and destination roots, then calls Repackage once per package. Repackage
 * decides whether a package needs work, calls PackageRedist to run 7za.exe through a PowerShell
 * task into a temporary archive that is then moved into place, and calls UpdateManifestFile to
 * rewrite the manifest and copy it into the updater service's InitialManifests folder. The helpers
 * record failures in the shared mErrors buffer instead of throwing, and Process turns a non-empty
 * buffer into an exception once every package has been attempted.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using jaltaRen.Configuration.TaskManagement;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.FileReaderWriter;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Utils;
using DraleLio.Installer.Core.Data;
using DraleLio.Installer.Core.Utilities;
using DraleLio.Installer.Core.Utilities.Wrappers;
using jaltaRen.BAL.Settings;
using jaltaRen.MCC.Server.Common.Elasticsearch.Helpers;
using Utility = DraleLio.Installer.Core.Utilities.Utility;
using ErrorSeverity = DraleLio.Installer.Core.Data.ErrorSeverity;

namespace DraleLio.Installer.Core.Actions
{
    /// <summary>
    /// Action task that packages each redistributable from its source folder into an archive under
    /// the destination root, and keeps each package's manifest in step with that archive.
    /// </summary>
    public class RepackageRedistributablesTask : BaseActionTask
    {
        #region private members
        /// <summary>
        /// Root of the source folders. ProcessParameters sets it from the "source" parameter with
        /// environment and special folders expanded, or falls back to InstallDir.
        /// </summary>
        private string mSourceDir;
        /// <summary>
        /// Always mSourceDir plus Websites\ZENVAFENWeb\Applications once ProcessParameters has run.
        /// Every archive and manifest path is built under it, and UpdateManifestFile swaps this
        /// prefix out to find the InitialManifests copy.
        /// </summary>
        internal string mDestinationDir;
        /// <summary>
        /// Matches manifestId="{...}" where the braces hold only letters, digits and hyphens. The
        /// braces are escaped so the regex treats them as literal characters.
        /// </summary>
        internal const string cManifestIdSearchText = "manifestId=\"\\{[0-9A-Za-z-]+\\}\"";
        /// <summary>
        /// The doubled braces are format escapes, so the result wraps the value in literal braces.
        /// For example, a Guid formatted as 1b2c...-... becomes manifestId="{1b2c...-...}", which
        /// the search pattern above matches again on the next run.
        /// </summary>
        internal const string cManifestIdReplacementPattern = "manifestId=\"{{{0}}}\"";
        /// <summary>
        /// Matches a hash attribute only when its value is made of letters and digits.
        /// Regex.Replace rewrites every such attribute in the manifest, not just the first.
        /// </summary>
        internal const string cHashCodeSearchText = "hash=\"[0-9A-Za-z]+\"";
        internal const string cHashCodeReplacementPattern = "hash=\"{0}\"";
        /// <summary>
        /// Taken from the "asynclogging" parameter. It is passed to the PowerShell task as "async"
        /// and decides whether 7-Zip output is streamed to the log through
        /// PstOnPowershellOutputEvent.
        /// </summary>
        internal bool mAsyncLogging;

        private readonly IFileAndDirectoryManager mFileAndDirectoryManager;
        private readonly IPowershellTask mPowershellTask;
        private readonly IFileReaderWriter mFileReaderWriter;

        private readonly IFileAnalyzer mFileAnalyzerWrapper;
        private readonly IGuidWrapper mGuidWrapper;
        private readonly IManifestStreamReader mManifestStreamReader;
        /// <summary>
        /// When true, Repackage leaves the archives untouched and only refreshes the manifest ID
        /// and hash. This flag can be set only through the constructor.
        /// </summary>
        private bool mOnlyRehash;
        #endregion

        /// <summary>
        /// Used only in rehash-only mode. A null or empty list lets every package that passes the
        /// other checks be rehashed; otherwise only the listed packages are rehashed.
        /// </summary>
        [XmlIgnore]
        public IEnumerable<UpdaterPackageEnum> ApplicationsToReHash { get; set; }

        /// <summary>
        /// A null value lets every package be considered. A non-null list limits both repackaging
        /// and rehashing to its members, so an empty list skips them all.
        /// </summary>
        [XmlIgnore]
        public IEnumerable<UpdaterPackageEnum> RequestedApplicationsToRePack { get; set; }

        #region constructors

        /// <summary>
        /// Collaborators are injected so file, PowerShell, hashing and GUID work can be replaced.
        /// mAsyncLogging and the directories are not set here; they come from ProcessParameters.
        /// </summary>
        public RepackageRedistributablesTask(
            IFileAndDirectoryManager aFileAndDirectoryManager,
            IPowershellTask aPowershellTask,
            IFileReaderWriter aFileReaderWriter,
            IGuidWrapper aGuidWrapper, IFileAnalyzer aFileAnalyzer,
            IManifestStreamReader aManifestStreamReader,
            bool aOnlyRehash = false)
        {
            mFileAndDirectoryManager = aFileAndDirectoryManager;
            mPowershellTask = aPowershellTask;
            mFileReaderWriter = aFileReaderWriter;
            mGuidWrapper = aGuidWrapper;
            mOnlyRehash = aOnlyRehash;
            mFileAnalyzerWrapper = aFileAnalyzer;
            mManifestStreamReader = aManifestStreamReader;
        }

        /// <summary>
        /// Builds the concrete collaborators. The async-logging path in PackageRedist reaches the
        /// output event through a cast to PowershellTask, so that path relies on the concrete type
        /// supplied here.
        /// </summary>
        public RepackageRedistributablesTask() : this(
            new FileAndDirectoryManager(),
            new PowershellTask(),
            new FileReaderWriter(),
            new GuidWrapper(),
            new FileAnalyzer(),
            new ManifestStreamReader(),
            false)
        {
        }

        #endregion

        /// <summary>
        /// Runs the whole packaging pass. Failures recorded by the helpers do not stop later
        /// packages; they surface together as one exception in the finally block.
        /// </summary>
        public override void Process()
        {
            // Resets error state left over from a previous run, so a Retry starts clean.
            ClearErrorDetail();

            if (GlobalData.ConfigurationData.UninstallMode)
            {
                Logger.Log(this, Level.Info, "Uninstall mode.  Bypassing Repackaging redistributables.");
                return;
            }

            // Here the flag only produces a log entry; its effect on which packages are rebuilt is
            // applied inside Repackage.
            if (DefaultSettingsWrapper.ForceRepackageRedistributables)
            {
                Logger.Log(this, Level.Info, "ForceRepackageRedistributables has been enabled.");
            }
            try
            {
                Logger.Log(Level.Info, "Started RepackageRedistributablesTask.  See - Repackage log for details.");

                // Must run before any Repackage call, because every path below is built from
                // mSourceDir and mDestinationDir.
                ProcessParameters();

                // UpdaterService runs first and is the only package that passes
                // deleteInitialManifests. The InitialManifests folder is therefore cleared before
                // later packages copy their refreshed manifests into it. Its .zip extension makes
                // PackageRedist use zip format instead of 7z.
                Repackage(UpdaterPackageEnum.UpdaterService, Path.Combine(mDestinationDir, @"UpdaterService\UpdaterService.zip"),
                    Path.Combine(mDestinationDir, @"UpdaterServiceManifest.xml"),
                    Path.Combine(mSourceDir, @"Services\UpdaterService"),
                    true);

                Repackage(UpdaterPackageEnum.DraleLioSetup, Path.Combine(mDestinationDir, @"DraleLioSetup\DraleLioSetup.7z"),
                    Path.Combine(mDestinationDir, @"DraleLioSetupManifest.xml"),
                    Path.Combine(mSourceDir, @"PFInstaller"));

                Repackage(UpdaterPackageEnum.AppStart, Path.Combine(mDestinationDir, @"AppStart\AppStart.7z"),
                    Path.Combine(mDestinationDir, @"AppStartManifest.xml"),
                    Path.Combine(mSourceDir, @"Applications\AppStart"));

                Repackage(UpdaterPackageEnum.FlexibleReporting, Path.Combine(mDestinationDir, @"FlexibleReporting\FlexibleReporting.7z"),
                    Path.Combine(mDestinationDir, @"FlexibleReportingManifest.xml"),
                    Path.Combine(mSourceDir, @"Applications\FlexibleReporting"));

                Repackage(UpdaterPackageEnum.RemoteZENVAFENWeb, Path.Combine(mDestinationDir, @"RemoteZENVAFENWeb\RemoteZENVAFENWeb.7z"),
                    Path.Combine(mDestinationDir, @"RemoteZENVAFENWebManifest.xml"),
                    Path.Combine(mSourceDir, @"Websites\RemoteZENVAFENWeb"));

                Repackage(UpdaterPackageEnum.Ignite, Path.Combine(mDestinationDir, @"Ignite\Ignite.7z"),
                    Path.Combine(mDestinationDir, @"IgniteManifest.xml"),
                    Path.Combine(mSourceDir, @"Applications\Ignite"));

                Repackage(UpdaterPackageEnum.MbgConnector, Path.Combine(mDestinationDir, @"MbgConnector\MbgConnector.7z"),
                    Path.Combine(mDestinationDir, @"MbgConnectorManifest.xml"),
                    Path.Combine(mSourceDir, @"Applications\MbgConnector"));

                Repackage(UpdaterPackageEnum.SalesForce, Path.Combine(mDestinationDir, @"SalesForce\SalesForce.7z"),
                    Path.Combine(mDestinationDir, @"SalesForceManifest.xml"),
                    Path.Combine(mSourceDir, @"Applications\SalesforceIntegration"));

                Repackage(UpdaterPackageEnum.CcsClient, Path.Combine(mDestinationDir, @"CcsClient\CcsClient.7z"),
                    Path.Combine(mDestinationDir, @"CcsClientManifest.xml"),
                    Path.Combine(mSourceDir, @"Applications\CcsClient"));

                Repackage(UpdaterPackageEnum.RoutingInboundService, Path.Combine(mDestinationDir, @"RoutingInboundService\RoutingInboundService.7z"),
                    Path.Combine(mDestinationDir, @"RoutingInboundServiceManifest.xml"),
                    Path.Combine(mSourceDir, @"Services\RoutingInboundService"));

                Repackage(UpdaterPackageEnum.RoutingOutboundService, Path.Combine(mDestinationDir, @"RoutingOutboundService\RoutingOutboundService.7z"),
                    Path.Combine(mDestinationDir, @"RoutingOutboundServiceManifest.xml"),
                    Path.Combine(mSourceDir, @"Services\RoutingOutboundService"));

                Repackage(UpdaterPackageEnum.RoutingUPiQService, Path.Combine(mDestinationDir, @"RoutingUPiQService\RoutingUPiQService.7z"),
                    Path.Combine(mDestinationDir, @"RoutingUPiQServiceManifest.xml"),
                    Path.Combine(mSourceDir, @"Services\RoutingUPiQService"));

                Repackage(UpdaterPackageEnum.RoutingHPiQService, Path.Combine(mDestinationDir, @"RoutingHPiQService\RoutingHPiQService.7z"),
                    Path.Combine(mDestinationDir, @"RoutingHPiQServiceManifest.xml"),
                    Path.Combine(mSourceDir, @"Services\RoutingHPiQService"));

                Repackage(UpdaterPackageEnum.RoutingMediaService, Path.Combine(mDestinationDir, @"RoutingMediaService\RoutingMediaService.7z"),
                    Path.Combine(mDestinationDir, @"RoutingServiceManifest.xml"),
                    Path.Combine(mSourceDir, @"Services\RoutingMediaService"));

                Repackage(UpdaterPackageEnum.ContactCenterClient, Path.Combine(mDestinationDir, @"ContactCenterClient\ContactCenterClient.7z"),
                    Path.Combine(mDestinationDir, @"CCCmanifest.xml"),
                    Path.Combine(mSourceDir, @"Applications\ContactCenterClient"));

                Repackage(UpdaterPackageEnum.EmployeePortalStub, Path.Combine(mDestinationDir, @"EmployeePortalStub\EmployeePortalStub.7z"),
                    Path.Combine(mDestinationDir, @"EmployeePortalStubManifest.xml"),
                    Path.Combine(mSourceDir, @"Applications\EmployeePortalStub"));

                // The source is a randomly named folder under mSourceDir. PackageRedist creates it
                // empty and deletes it afterwards, so an empty placeholder CCCPlugin.zip is built
                // only when none already exists. This archive shares the ContactCenterClient
                // folder.
                Repackage(UpdaterPackageEnum.CCCPlugins, Path.Combine(mDestinationDir, @"ContactCenterClient\CCCPlugin.zip"),
                    Path.Combine(mDestinationDir, @"CCCPluginsManifest.xml"),
                    Path.Combine(mSourceDir, mFileAndDirectoryManager.GetRandomFileName()));

                Repackage(UpdaterPackageEnum.YSE, Path.Combine(mDestinationDir, @"YSE\YSE.7z"),
                    Path.Combine(mDestinationDir, @"YSEManifest.xml"),
                    Path.Combine(mSourceDir, @"Applications\YSE"));

                Repackage(UpdaterPackageEnum.Collector, Path.Combine(mDestinationDir, @"Collector\Collector.7z"),
                    Path.Combine(mDestinationDir, @"CollectorManifest.xml"),
                    Path.Combine(mSourceDir, @"Services\Collector"));

                Repackage(UpdaterPackageEnum.IvrMusic, Path.Combine(mDestinationDir, @"IvrMusic\IvrMusic.7z"),
                    Path.Combine(mDestinationDir, @"IvrMusicManifest.xml"),
                    Path.Combine(mSourceDir, @"Services\IvrMusic"));

                Repackage(UpdaterPackageEnum.MiAudioEmulationServer, Path.Combine(mDestinationDir, @"MiAudioEmulationServer\MiAudioEmulationServer.7z"),
                    Path.Combine(mDestinationDir, @"MiAudioEmulationServerManifest.xml"),
                    Path.Combine(mSourceDir, @"Services\MiAudioEmulationServer"));

                Repackage(UpdaterPackageEnum.MiTAIProxyServer, Path.Combine(mDestinationDir, @"MiTAIProxyServer\MiTAIProxyServer.7z"),
                    Path.Combine(mDestinationDir, @"MitaiProxyServerManifest.xml"),
                    Path.Combine(mSourceDir, @"Services\MiTAIProxyServer"));

                Repackage(UpdaterPackageEnum.ServerMonitoringAgent, Path.Combine(mDestinationDir, @"ServerMonitoringAgent\ServerMonitoringAgent.7z"),
                    Path.Combine(mDestinationDir, @"ServerMonitoringAgentManifest.xml"),
                    Path.Combine(mSourceDir, @"Services\ServerMonitoringAgent"));

                Repackage(UpdaterPackageEnum.Wallboarder, Path.Combine(mDestinationDir, @"Wallboarder\Wallboarder.7z"),
                    Path.Combine(mDestinationDir, @"WallboarderManifest.xml"),
                    Path.Combine(mSourceDir, @"Services\Wallboarder"));

                Repackage(UpdaterPackageEnum.SipBroadcaster, Path.Combine(mDestinationDir, @"SipBroadcaster\SipBroadcaster.7z"),
                    Path.Combine(mDestinationDir, @"SipBroadcasterManifest.xml"),
                    Path.Combine(mSourceDir, @"Services\SipBroadcaster"));

                // PreReqs also ends in .zip, so it is archived in zip format.
                Repackage(UpdaterPackageEnum.PreReqs, Path.Combine(mDestinationDir, @"PreReqs\PreReqs.zip"), Path.Combine(mDestinationDir, @"PreReqsManifest.xml"), Path.Combine(mSourceDir, @"PreReqs"));
                // mErrors holds the messages appended by PackageRedist and UpdateManifestFile. The
                // Retry hint is added once, after every package has been attempted.
                if (mErrors.Length > 0)
                {
                    mErrors.AppendLine("Please click Retry, and if the problem persists check the log for more details.");
                }
            }
            catch (Exception ex)
            {
                // Only exceptions that escape Repackage reach this point. Examples are a failing
                // deletion of initial manifests, the hash computation, or a bad asynclogging value
                // in ProcessParameters; failures inside PackageRedist and UpdateManifestFile are
                // recorded there instead.
                Logger.Log(this, Level.Fatal, "Exception encountered while attempting to package redistributables: {0}", ex);
                mErrors.AppendLine("Error occurred while attempting to package redistributables. Please click Retry, and if the problem persists check the log for more details.");
                // The rethrown exception does not reach the caller. mErrors is non-empty by now,
                // so the throw in the finally block replaces it.
                throw;
            }
            finally
            {
                // Runs on both the success and failure paths, so error detail is configured from
                // mErrors before any exception leaves the task.
                ConfigureErrorDetail(ErrorSeverity.Error);
                if (mErrors.Length > 0)
                {
                    // The exception carries no message; the user-facing text is the error detail
                    // configured just above. Because of this throw, the "Finished" log below is
                    // reached only when no error was recorded.
                    throw new Exception();
                }
            }
            Logger.Log(Level.Info, "Finished RepackageRedistributablesTask");
        }

        /// <summary>
        /// Applies three gates in order: the requested-package filter, then force, configured or
        /// missing-archive, then the rehash filter. For example, with no request list, force off,
        /// the package not configured and its archive present, the call only logs the skip message.
        /// </summary>
        private void Repackage(
            UpdaterPackageEnum updaterPackageEnum,
            string locationOfZipFile,
            string locationOfManifestFile,
            string locationOfSourceFiles,
            bool deleteInitialManifests = false)
        {
            // A package excluded by RequestedApplicationsToRePack also falls through to the skip
            // log below.
            if (RequestedApplicationsToRePack == null || RequestedApplicationsToRePack.Contains(updaterPackageEnum))
            {
                if (DefaultSettingsWrapper.ForceRepackageRedistributables
                    || (GlobalData.ConfigurationData.UpdaterPackagesToRepackage != null && GlobalData.ConfigurationData.UpdaterPackagesToRepackage.Contains(updaterPackageEnum))
                    || !mFileAndDirectoryManager.FileExists(locationOfZipFile))
                {
                    // Rebuilding happens only outside rehash-only mode; in that mode the existing
                    // archive is hashed as it is.
                    if (!mOnlyRehash)
                    {
                        if (deleteInitialManifests)
                        {
                            //remove any initial manifests
                            foreach (var initialManifest in mFileAndDirectoryManager.GetFiles(Path.Combine(SettingsCommonWrapper.InstallDir, @"Services\UpdaterService\UpdaterService Files\InitialManifests")))
                            {
                                // The read-only attribute is cleared first so that DeleteFile can
                                // remove write-protected manifests.
                                mFileAndDirectoryManager.SetAttributes(initialManifest, System.IO.FileAttributes.Normal);
                                mFileAndDirectoryManager.DeleteFile(initialManifest);
                            }
                        }
                        NotifyTaskProgressStatus(Level.Info, string.Format("Starting repackaging {0} redistributable", updaterPackageEnum), true);
                        PackageRedist(locationOfSourceFiles, locationOfZipFile, updaterPackageEnum);
                    }

                    // The ApplicationsToReHash filter applies only in rehash-only mode; in normal
                    // mode every package that passed the gates above has its manifest updated.
                    if(mOnlyRehash)
                    {
                        if (!CollectionUtil.IsNullOrEmpty(ApplicationsToReHash) && !ApplicationsToReHash.Contains(updaterPackageEnum))
                        {
                            return; //skip this one
                        }
                    }

                    // Each update gets a new GUID. The hash is taken from whatever archive sits at
                    // locationOfZipFile after PackageRedist; if packaging recorded an error and
                    // returned early, any previous archive was left there. An exception from
                    // GetHash is raised outside UpdateManifestFile's try block, so it propagates
                    // to Process.
                    UpdateManifestFile(locationOfManifestFile, mGuidWrapper.NewGuid(), mFileAnalyzerWrapper.GetHash(locationOfZipFile));
                    return;
                }
            }
            Logger.Log(this, Level.Info, "Skipping repackaging the {0} redistributable because force repackage switch is OFF, and the specified redistributable was not requested, and the redistributable zip file exists.", updaterPackageEnum);
        }
        /// <summary>
        /// Rewrites the ID and hash in the manifest text, saves it, and copies it into the updater
        /// service's InitialManifests folder. Any failure is logged and added to mErrors rather
        /// than thrown, so the remaining packages still run.
        /// </summary>
        internal void UpdateManifestFile(string manifestFile, Guid newGuid, string newHashCode)
        {
            try
            {
                //read the manifest file
                var curManifestContents = mFileReaderWriter.ReadFileToEnd(manifestFile);

                //update the ID
                curManifestContents = Regex.Replace(curManifestContents, cManifestIdSearchText,
                                                    string.Format(cManifestIdReplacementPattern, newGuid));
                //update the hash
                curManifestContents = Regex.Replace(curManifestContents, cHashCodeSearchText,
                                                    string.Format(cHashCodeReplacementPattern, newHashCode));

                //update the manifest file
                if (mFileAndDirectoryManager.FileExists(manifestFile))
                {
                    // Clears a read-only attribute so the write below can overwrite the file.
                    mFileAndDirectoryManager.SetAttributes(manifestFile, System.IO.FileAttributes.Normal);
                }
                mFileReaderWriter.WriteToFile(curManifestContents, manifestFile);

                //copy the manifest over to the initial manifests
                Logger.Log(Level.Info, "copying manifest to initial manifests");
                // The copy's path comes from an ordinal, case-sensitive string replace of the
                // mDestinationDir prefix. For example, <dest>\IgniteManifest.xml becomes
                // <InstallDir>\Services\UpdaterService\UpdaterService
                // Files\InitialManifests\IgniteManifest.xml. An existing copy is overwritten.
                mFileAndDirectoryManager.Copy(manifestFile, manifestFile.Replace(mDestinationDir, Path.Combine(SettingsCommonWrapper.InstallDir, @"Services\UpdaterService\UpdaterService Files\InitialManifests")), true);
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Fatal, "Exception caught while updating manifest file: {0}", ex);
                // The message names the manifest path so the user can tell which package failed.
                mErrors.AppendLine(string.Format("Couldn't update manifest {0}", manifestFile));
            }
        }

        /// <summary>
        /// Archives sourcePath into destinationFile.temp and replaces destinationFile only after
        /// 7-Zip succeeds. Errors are recorded in mErrors, and the finally block always removes the
        /// temporary archive.
        /// </summary>
        internal void PackageRedist(string sourcePath, string destinationFile, UpdaterPackageEnum package = UpdaterPackageEnum.Unknown)
        {
            try
            {
                // For example, Ignite\Ignite.7z is built first as Ignite\Ignite.7z.temp, so a
                // failed run never leaves a half-written archive under the real name.
                var tmpLocationOfOutputFile = destinationFile + ".temp";

                // CCCPlugins has no real source: an existing archive is kept, and otherwise a
                // fresh empty folder is archived to produce a placeholder.
                if (package == UpdaterPackageEnum.CCCPlugins)
                {
                    if (mFileAndDirectoryManager.FileExists(destinationFile))
                    {
                        Logger.Log(Level.Info, "The updater package for CCC plugins already exists. Won't replace it with a dummy one.");
                        return;
                    }
                    if (mFileAndDirectoryManager.DirectoryExists(sourcePath))
                    {

                        // The folder is deleted recursively so the placeholder archive is built
                        // from an empty folder.
                        mFileAndDirectoryManager.DeleteDirectory(sourcePath, true);

                    }

                    mFileAndDirectoryManager.CreateDirectory(sourcePath);
                }


                //make sure there is not a zipfile in the way
                if (mFileAndDirectoryManager.FileExists(tmpLocationOfOutputFile))
                {
                    // Removes a temporary archive left by an earlier run; otherwise 7-Zip's "a"
                    // command would add to that old archive.
                    mFileAndDirectoryManager.SetAttributes(tmpLocationOfOutputFile, System.IO.FileAttributes.Normal);
                    mFileAndDirectoryManager.DeleteFile(tmpLocationOfOutputFile);
                }

                //make sure the destination directory exists
                var destFolder = mFileAndDirectoryManager.GetContainingFolder(destinationFile);
                if (!mFileAndDirectoryManager.DirectoryExists(destFolder))
                {
                    // 7-Zip writes the temporary archive into this folder, so the folder must
                    // exist before the script runs.
                    mFileAndDirectoryManager.CreateDirectory(destFolder);
                }

                // Supplemental files are copied into the setup source root before archiving so
                // they ship at the top level of DraleLioSetup.7z, overwriting any file of the same
                // name.
                if (package == UpdaterPackageEnum.DraleLioSetup)
                {
                    //copy any supplemental files
                    foreach (var supplementalFile in
                        mFileAndDirectoryManager.GetFiles(Path.Combine(sourcePath,
                                                                       @"Supplemental")))
                    {
                        //Make sure that we don't distribute any of the hotfix.deploy files
                        if (!Regex.IsMatch(supplementalFile, @"hotfix.deploy", RegexOptions.IgnoreCase)
                            && !Regex.IsMatch(supplementalFile, @"HotfixWithSqlScripts.deploy", RegexOptions.IgnoreCase))
                        {
                            // Only the file name is kept, so each supplemental file lands at the
                            // top level of the source folder.
                            var destFileName = Path.Combine(sourcePath,
                                                            mFileAndDirectoryManager.GetFileName(
                                                                supplementalFile));

                            if (mFileAndDirectoryManager.FileExists(destFileName))
                            {
                                // Clears read-only so the overwriting copy can succeed.
                                mFileAndDirectoryManager.SetAttributes(destFileName, System.IO.FileAttributes.Normal);
                            }

                            mFileAndDirectoryManager.Copy(supplementalFile, destFileName, true);
                        }
                    }
                }

                //create the zip file
                var arguments = "-t7z";
                // The suffix check is case-sensitive; any destination not ending in ".zip" is
                // built as a 7z archive.
                if (destinationFile.EndsWith(".zip"))
                {
                    arguments = "-tzip";
                }

                Logger.Log(Level.Info, "Repackaging redist located at {0}", destinationFile);

                // The exclusion list is always read from InstallDir, even when the "source"
                // parameter points elsewhere.
                var exclusionListFileName = Path.Combine(SettingsCommonWrapper.InstallDir, @"PFInstaller\Supplemental\UpdaterExclusionList.txt");

                // The script aliases sz to 7za.exe and runs "a" (add) with the chosen archive
                // type. It excludes paths listed in the exclusion file recursively (-xr@), writes
                // to the quoted temporary path, and answers yes to all prompts (-y). Paths are
                // escaped for PowerShell; the working directory is sourcePath, so archive entries
                // are relative to it.
                mPowershellTask.Parameters = new List<TaskParameter>
                        {
                            new TaskParameter("workingdirectory", sourcePath),
                            new TaskParameter("script", String.Format(@"set-alias sz ""{0}""; sz a {1} -xr@""{2}"" ""{3}"" -y;", EscapeForPowershell(Path.Combine(SettingsCommonWrapper.InstallDir, @"PreReqs\7za.exe")), arguments, EscapeForPowershell(exclusionListFileName), EscapeForPowershell(tmpLocationOfOutputFile))),
                            new TaskParameter("async", mAsyncLogging.ToString())
                        };

                // The handler is removed before it is added, so repeated calls on the same task
                // never attach it twice or log each line more than once.
                if (mAsyncLogging)
                {
                    (mPowershellTask as PowershellTask).PowershellOutputEvent -= PstOnPowershellOutputEvent;
                    (mPowershellTask as PowershellTask).PowershellOutputEvent += PstOnPowershellOutputEvent;
                }

                mPowershellTask.Process();

                // On failure, the existing destination archive is left untouched. The return still
                // runs the finally block, which deletes the temporary file.
                if (mPowershellTask.HasErrors)
                {
                    AppendLineToErrorAndLog(Level.Fatal, mPowershellTask.ErrorDetail.Message ?? string.Empty);
                    return;
                }

                //now that its zipped move the zip file where its supposed to be
                if (mFileAndDirectoryManager.FileExists(destinationFile))
                {
                    // The old archive is cleared, including any read-only attribute, so that Move
                    // has a free target.
                    mFileAndDirectoryManager.SetAttributes(destinationFile, System.IO.FileAttributes.Normal);
                    mFileAndDirectoryManager.DeleteFile(destinationFile);
                }

                mFileAndDirectoryManager.Move(tmpLocationOfOutputFile, destinationFile);
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Fatal, "Exception caught while Packaging redist: {0}", ex);
                // The message names the source folder, not the package, so the user can see which
                // input failed.
                mErrors.AppendLine(string.Format("Couldn't package the {0} redist.", sourcePath));
                return;
            }
            finally
            {
                // Runs on every exit path: the placeholder CCCPlugins folder is removed, and any
                // temporary archive is deleted after clearing read-only.
                if (package == UpdaterPackageEnum.CCCPlugins && mFileAndDirectoryManager.DirectoryExists(sourcePath))
                {
                    mFileAndDirectoryManager.DeleteDirectory(sourcePath, true);
                }
                if (mFileAndDirectoryManager.FileExists(destinationFile + ".temp"))
                {
                    mFileAndDirectoryManager.SetAttributes(destinationFile  + ".temp", System.IO.FileAttributes.Normal);
                    mFileAndDirectoryManager.DeleteFile(destinationFile + ".temp");
                }
            }
        }

        /// <summary>
        /// Escapes text for a double-quoted PowerShell string. Backticks are doubled first so that
        /// the escapes added afterwards are not doubled too. For example, C:\a$b"c becomes
        /// C:\a`$b`"c. Null is returned unchanged.
        /// </summary>
        private static string EscapeForPowershell(string aValue)
        {
            if (aValue == null)
            {
                return aValue;
            }
            return aValue.Replace("`", "``").Replace("$", "`$").Replace("\"", "`\"");
        }

        void PstOnPowershellOutputEvent(object sender, PowershellOutputEventArgs powershellOutputEventArgs)
        {
            // Writes each chunk of PowerShell output to the log at Info level while 7-Zip is still
            // running.
            Logger.Log(this, Level.Info, powershellOutputEventArgs.Output);
        }

        /// <summary>
        /// Parameter keys are compared case-insensitively; when a key appears more than once, the
        /// last value wins. Convert.ToBoolean returns false for a null value and throws for text
        /// other than true or false.
        /// </summary>
        public void ProcessParameters()
        {
            Logger.Log(this, Level.Info, "processing parameters");
            if (Parameters != null && Parameters.Any())
            {
                foreach (var param in Parameters)
                {
                    if (String.Compare(param.Key, "source", StringComparison.InvariantCultureIgnoreCase) == 0)
                    {
                        mSourceDir = Utility.ExpandEnvironmentAndSpecialFolders(param.Value);
                    }
                    if (String.Compare(param.Key, "asynclogging", StringComparison.InvariantCultureIgnoreCase) == 0)
                    {
                        mAsyncLogging = System.Convert.ToBoolean(param.Value);
                    }

                    Logger.Log(this, Level.Trace, string.Format("postProcessed parameter:\r\nKey: {0}\r\nValue: {1}",
                        param.Key, param.Value));
                }
            }

            if (String.IsNullOrEmpty(mSourceDir))
            {
                // With no "source" parameter, or an empty expansion of it, the install directory
                // is the source root.
                mSourceDir = SettingsCommonWrapper.InstallDir;
            }
            // For example, a source of C:\Prod gives C:\Prod\Websites\ZENVAFENWeb\Applications as
            // the place for every archive and manifest.
            mDestinationDir = Path.Combine(mSourceDir, @"Websites\ZENVAFENWeb\Applications");
        }
    }
}
