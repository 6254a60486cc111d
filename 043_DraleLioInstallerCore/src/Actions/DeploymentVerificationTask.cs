/*
 * Runs as an installer step that checks installed files against a deployment manifest, builds a
 * new manifest from scanned folders, or does both, as the task parameters direct. Process reads
 * the parameters, runs verification before creation, and records each failure as user-facing text
 * in mErrors. Its finally block then picks the error severity and the log name. For hotfix
 * deployments, any error raises the severity to Error, while a run with no errors records the
 * hotfix number. Verification finds a manifest when no path is given, rebases its paths on the
 * scanned folder, and passes the verifier's static progress and exception events on to the task's
 * progress display and log.
 */
using DeploymentVerificationLibrary;
using DeploymentVerificationLibrary.Reporting;
using DraleLio.Installer.Core.Data;
using DraleLio.Installer.Core.Properties;
using DraleLio.Installer.Core.Utilities;
using DraleLio.Installer.Core.Utilities.Packaging;
using jaltaRen.BAL.Settings;
using jaltaRen.Configuration.TaskManagement;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using System;
using System.Linq;
using System.Management.Automation;
using System.Reflection;
using System.IO;

namespace DraleLio.Installer.Core.Actions
{
    /// <summary>
    /// The verify, create, locationtoscan and locationofmanifest task parameters drive this action;
    /// the parameterless constructor supplies concrete collaborators, and the other constructor
    /// lets callers pass their own.
    /// </summary>
    public class DeploymentVerificationTask : BaseActionTask
    {
        /// <summary>
        /// Both flags are assigned only when their parameter is present, so on a reused instance a
        /// flag keeps its value from the previous Process call.
        /// </summary>
        private bool mVerifyManifest;
        private bool mCreateManifest;

        /// <summary>
        /// Holds every expanded locationtoscan value, in parameter order, and is empty when there
        /// are none; only CreateManifest reads it.
        /// </summary>
        private string[] mLocationToScan;
        /// <summary>
        /// Null when the parameter is absent. VerifyManifest may then overwrite it with the path of
        /// the manifest it found, and CreateManifest writes to that path when both flags are set.
        /// </summary>
        private string mLocationOfManifest;

        private readonly IPackagingUtility mPackagingUtility;
        private readonly IManifestSerializer mManifestSerializer;
        private readonly IManifestCreator mManifestCreator;


        public DeploymentVerificationTask(IPackagingUtility aPackagingUtility, IManifestSerializer aManifestSerializer, IManifestCreator aManifestCreator)
        {
            mPackagingUtility = aPackagingUtility;
            mManifestSerializer = aManifestSerializer;
            mManifestCreator = aManifestCreator;
        }

        public DeploymentVerificationTask() : this(new PackagingUtility(), new ManifestSerializer(), new ManifestCreator()) { }

        public override void Process()
        {
            try
            {
                // Returning here still runs the finally block, so the error detail is configured
                // with Warning severity and, because UninstallMode is checked again there, no
                // hotfix is recorded.
                if (GlobalData.ConfigurationData.UninstallMode) return;
                // mErrors must hold only this run's messages, because the finally block's hotfix
                // decision tests its length.
                ClearErrorDetail();

                InitializeParameters();

                // This throw is caught below like any other exception, so the user sees the
                // generic message and not this text.
                if (!mVerifyManifest && !mCreateManifest)
                    throw new ItemNotFoundException("Neither Verify nor Create manifest specified.");

                // Verification runs first, so if both flags are set, creation can write to a
                // manifest path that verification discovered.
                if (mVerifyManifest)
                    VerifyManifest();

                if (mCreateManifest)
                    CreateManifest();
               
            }
            catch (Exception ex)
            {
                // Only errors raised outside VerifyManifest and CreateManifest reach this point.
                // For example, a verify value of "yes" makes Convert.ToBoolean throw a
                // FormatException.
                mErrors.AppendLine($"Unknown error occurred during deployment verification. Please click Retry, and if the problem persists check the log for more details.");

                Logger.Log(this, Level.Error, "Exception caught during deployment verification: {0}", ex);
            }
            finally
            {
                // Warning is kept for every deployment type except Hotfix, and for a Hotfix with
                // an empty mErrors.
                ErrorSeverity severity = ErrorSeverity.Warning;

                if (GlobalData.ConfigurationData.DeploymentType == jaltaRen.Framework.Common.DraleLioSetup.DeploymentType.Hotfix)
                {
                    if (mErrors.Length > 0)
                    {
                        severity = ErrorSeverity.Error;
                    }
                    else if (!GlobalData.ConfigurationData.UninstallMode)
                    {
                        // Reached only for a hotfix deployment that produced no error text, so a
                        // missing manifest or failed verification keeps the hotfix from being
                        // recorded.
                        jaltaRen.BAL.Settings.Hotfix.AddHotfix(GlobalData.ConfigurationData.HotfixNumber);
                    }
                }
                

                // The log name comes from the running assembly's file name; an assembly Setup.exe
                // gives "Setup - Deployment Verification.log".
                ConfigureErrorDetail(severity, $"{Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().Location)} - Deployment Verification.log");
            }
        }

        private void InitializeParameters()
        {
            foreach (TaskParameter param in Parameters)
            {
                // These two keys match in any case, but locationtoscan and locationofmanifest
                // below use exact ==, so a key such as "LocationToScan" is ignored.
                if (string.Compare(param.Key, "verify", StringComparison.InvariantCultureIgnoreCase) == 0)
                    mVerifyManifest = Convert.ToBoolean(param.Value);
                else if (string.Compare(param.Key, "create", StringComparison.InvariantCultureIgnoreCase) == 0)
                    mCreateManifest = Convert.ToBoolean(param.Value);
            }

            // Each locationtoscan parameter adds one path, so repeated keys scan several folders.
            mLocationToScan = (from param in Parameters where param.Key == "locationtoscan" select param.Value.ExpandEnvironmentAndSpecialFolders()).ToArray();

            if (Parameters.FirstOrDefault(param => param.Key == "locationofmanifest") == null)
            {
                mLocationOfManifest = null;
                return;
            }

            // If several locationofmanifest parameters exist, the first one is used.
            mLocationOfManifest = Parameters.First(param => param.Key == "locationofmanifest").Value.ExpandEnvironmentAndSpecialFolders();
        }

        private void CreateManifest()
        {
            try
            {
                // The manifest is built from all scanned locations and then written to
                // mLocationOfManifest; a failure in either step is caught here, so Process
                // continues.
                Manifest manifest = mManifestCreator.CreateManifest(mLocationToScan);


                mManifestSerializer.Serialize(manifest, mLocationOfManifest);
            }
            catch (Exception ex)
            {
                mErrors.AppendLine($"Error occurred while attempting to create a deployment manifest. Please click Retry, and if the problem persists check the log for more details.");
                Logger.Log(this, Level.Error, "Error occurred while attempting to create a manifest. Exception: {0}", ex);
            }
        }

        private void VerifyManifest()
        {
            try
            {
                // An explicit manifest path skips the search entirely.
                if (string.IsNullOrEmpty(mLocationOfManifest))
                {
                    // Enterprise's name is the starting value, so any deployment type the switch
                    // does not list also looks for the enterprise manifest.
                    var manifestFileName = Properties.Resources.EnterpriseServerManifestName;
                    switch (GlobalData.ConfigurationData.DeploymentType)
                    {
                        case jaltaRen.Framework.Common.DraleLioSetup.DeploymentType.Client:
                            {
                            manifestFileName = Properties.Resources.ClientComponentPackManifestName;
                            break;
                            }
                        case jaltaRen.Framework.Common.DraleLioSetup.DeploymentType.Enterprise:
                            {
                            manifestFileName = Properties.Resources.EnterpriseServerManifestName;
                            break;
                            }
                        case jaltaRen.Framework.Common.DraleLioSetup.DeploymentType.Remote:
                            {
                            manifestFileName = Properties.Resources.RemoteServerManifestName;
                            break;
                            }
                        case jaltaRen.Framework.Common.DraleLioSetup.DeploymentType.Hotfix:
                            {
                            manifestFileName = Properties.Resources.HotFixManifestName;
                            break;
                            }
                    }

                    var locationOfManifest = "[currentdirectory]".ExpandEnvironmentAndSpecialFolders();

                    // The server version is prefixed to the name for every type except Hotfix,
                    // which searches for the bare resource name.
                    var manifestPattern = SettingsCommonWrapper.ServerVersion + manifestFileName;
                    if (GlobalData.ConfigurationData.DeploymentType == jaltaRen.Framework.Common.DraleLioSetup.DeploymentType.Hotfix)
                    {
                        manifestPattern = manifestFileName;
                    }
                    Logger.Log(this, Level.Info, "Looking for manifest with name {0} in location {1}", manifestPattern, locationOfManifest);

                    // The leading wildcard allows any prefix, and only the top folder is searched.
                    // With several matches the first is taken, and Directory.GetFiles gives no
                    // ordering guarantee.
                    var matchingManifests = Directory.GetFiles(locationOfManifest, $"*{manifestPattern}", SearchOption.TopDirectoryOnly);
                    if (matchingManifests.Any())
                        mLocationOfManifest = matchingManifests.First();
                    else
                    {
                        Logger.Log(this, Level.Warn, "A deployment manifest was not found in {0} , skipping deployment verification.", "[currentdirectory]".ExpandEnvironmentAndSpecialFolders());
                        // A missing manifest counts as an error in mErrors, so a hotfix deployment
                        // ends with Error severity and no hotfix is recorded.
                        mErrors.AppendLine($"A deployment manifest was not found in {"[currentdirectory]".ExpandEnvironmentAndSpecialFolders()} , skipping deployment verification.");
                        return;
                    }
                }

                Logger.Log(this, Level.Info, "Found manifest! Deserializing...");
                var manifest = mManifestSerializer.DeSerialize(mLocationOfManifest.ExpandEnvironmentAndSpecialFolders());


                var locationToScanParameter = Parameters.FirstOrDefault(param => param.Key == "locationtoscan");
                // Only the first locationtoscan value is used as the base here; with none, the
                // install directory is used.
                var pathToCheck = locationToScanParameter != null ? locationToScanParameter.Value.ExpandEnvironmentAndSpecialFolders() : Common.InstallDir;
                // Paths whose location is "zenvafen" are blanked, so after SetLocationToAbsolute they
                // resolve to the base folder itself.
                manifest.Paths.Where(path => path.location.Equals("zenvafen", StringComparison.CurrentCultureIgnoreCase)).ForEach(path => { path.location = string.Empty;});
                // Absolute manifests are left as they are; only relative ones are rebased on
                // pathToCheck.
                if (manifest.IsRelative)
                    manifest.SetLocationToAbsolute(pathToCheck);

                Logger.Log(this, Level.Info, "Verifying manifest on current machine...");
                // The handlers are attached to static events. If verification throws, the removal
                // below is skipped, so the catch block removes them instead.
                ManifestVerifier.ProgressNotification += ManifestVerifierOnProgressNotification;
                ManifestVerifier.ExceptionNotification += ManifestVerifierOnExceptionNotification;

                // ForceDeployAllFiles overrides the already-applied check, forcing a full
                // verification.
                bool hotFixPackageAlreadyApplied = mPackagingUtility.HasDeployPackageAlreadyBeenApplied() && !Settings.Default.ForceDeployAllFiles;

                // When the package is already applied, the verifier gets the configured partial
                // file types; otherwise it gets null.
                var verificationReport = ManifestVerifier.VerifyManifestOnCurrentMachine(manifest, hotFixPackageAlreadyApplied ? Settings.Default.PartialDeploymentFileTypes.Cast<string>() : null);

                ManifestVerifier.ProgressNotification -= ManifestVerifierOnProgressNotification;
                ManifestVerifier.ExceptionNotification -= ManifestVerifierOnExceptionNotification;

                if (!verificationReport.Passed)
                {
                    Logger.Log(this, Level.Error, "Deployment verification failed.");
                    // The user sees only the count; the details of each element go to the log at
                    // Warn level.
                    mErrors.AppendLine($"There were {verificationReport.ErrorElements.Count} issues found. Please check deployment verification log for more details.");
                    foreach (var errorElement in verificationReport.ErrorElements)
                    {
                        Logger.Log(this, Level.Warn, "{0} with Name: {1} in Location {2} is {3}", errorElement.Involving, errorElement.Name, errorElement.Location, errorElement.ErrorType);
                    }
                }
                else
                {
                    Logger.Log(this, Level.Debug, "Deployment verification SUCCESS!");
                }
            }
            catch (Exception ex)
            {
                ManifestVerifier.ProgressNotification -= ManifestVerifierOnProgressNotification;
                ManifestVerifier.ExceptionNotification -= ManifestVerifierOnExceptionNotification;
                mErrors.AppendLine($"Error occurred while attempting to verify deployment. Please click Retry, and if the problem persists check the log for more details.");
                Logger.Log(this, Level.Error, "Error occurred while attempting to verify deployment manifest. Exception: {0}", ex);
            }
        }

        private void ManifestVerifierOnExceptionNotification(Exception exception)
        {
            Logger.Log(this, Level.Error, "Exception occurred during manifest verification: {0}", exception);
        }

        private void ManifestVerifierOnProgressNotification(object sender, ProgressEventArgs e)
        {

            // The percentage is truncated by the int cast, so position 37 of 150 gives 24.66 and
            // shows "Verifying deployment (24%)".
            var message = $"Verifying deployment ({(int) (((double) e.PositionInProgress/e.TotalPositions)*100)}%)";
            NotifyTaskProgressStatus(message);
        }
    }
}
