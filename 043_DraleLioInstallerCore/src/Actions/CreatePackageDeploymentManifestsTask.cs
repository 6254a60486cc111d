/*
 * Creates and serializes deployment manifests for the Client Component Pack and the Remote Server
 * Pack through an IPackagingUtility. Process first reads optional task parameters in Initialize to
 * decide which of the two manifests to build. It then runs each build in its own try block, so a
 * failure in one still lets the other run. Failures are collected as user-facing text in mErrors,
 * and ConfigureErrorDetail is called once at the end.
 */
using System;
using DraleLio.Installer.Core.Utilities.Packaging;
using jaltaRen.Configuration.TaskManagement;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.DraleLioSetup;
using jaltaRen.Framework.Common.Utils;

namespace DraleLio.Installer.Core.Actions
{
    public class CreatePackageDeploymentManifestsTask : BaseActionTask
    {
        /// <summary>
        /// Does the actual manifest work; it is supplied by the caller or, through the
        /// parameterless constructor, is a new PackagingUtility.
        /// </summary>
        private readonly IPackagingUtility mPackagingUtility;

        // Optional parameters

        /// <summary>
        /// Tells if the task should create CCP packaging. Default value is true.
        /// </summary>
        private bool mCreateManifestForCCP = true;

        /// <summary>
        /// Tells if the task should create RSP packaging. Default value is true.
        /// </summary>
        private bool mCreateManifestForRSP = true;

        public CreatePackageDeploymentManifestsTask(IPackagingUtility packagingUtility)
        {
            mPackagingUtility = packagingUtility;
        }

        public CreatePackageDeploymentManifestsTask() : this(new PackagingUtility()) {}

        public override void Process()
        {
            Logger.Log(Level.Info, "Started CreatePackageDeploymentManifestsTask");
        
            ClearErrorDetail();

            // Must run before the two builds, because it may switch either flag off based on the
            // task parameters.
            Initialize();

            try
            {
                if (mCreateManifestForCCP)
                {
                    Logger.Log(Level.Info, "Started creating manifest for Client Component Pack");

                    mPackagingUtility.CreateAndSerializeManifest(DeploymentType.Client);
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, "Exception occured while trying to create manifest for Client Component Pack: {0}", e);

                mErrors.AppendLine("There was an error while trying to create manifest for Client Component Pack.");
            }

            try
            {
                if (mCreateManifestForRSP)
                {
                    Logger.Log(Level.Info, "Started creating manifest for Remote Server Pack");

                    mPackagingUtility.CreateAndSerializeManifest(DeploymentType.Remote);
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, "Exception occured while trying to create manifest for Remote Server Pack: {0}", e);

                mErrors.AppendLine("There was an error while trying to create manifest for Remote Server Pack.");
            }
            // The Retry hint is added once, and only when at least one of the two builds appended
            // an error.
            if (mErrors.Length > 0)
            {
                mErrors.AppendLine("Please click Retry, and if the problem persists check the log for more details.");
            }

            ConfigureErrorDetail();

            Logger.Log(Level.Info, "Finished CreatePackageDeploymentManifestsTask");
        }

        private void Initialize()
        {
            try
            {
                // Keys are matched case-insensitively, so "CreateManifestForCCP" also works. A key
                // that is absent leaves its flag at its current value, and unknown keys are
                // ignored.
                foreach (TaskParameter parameter in Parameters)
                {
                    // Create CCP manifest (this is optional)
                    if (string.Compare(parameter.Key, "createManifestForCCP", StringComparison.InvariantCultureIgnoreCase) == 0)
                    {
                        mCreateManifestForCCP = bool.Parse(parameter.Value);
                    }

                    // Create RSP manifest (this is optional)
                    if (string.Compare(parameter.Key, "createManifestForRSP", StringComparison.InvariantCultureIgnoreCase) == 0)
                    {
                        mCreateManifestForRSP = bool.Parse(parameter.Value);
                    }
                }
            }
            catch (Exception e)
            {
                // Any parse failure lands here, for example a value of "yes", which bool.Parse
                // rejects. It resets both flags to true, even one that an earlier parameter had
                // already set to false.
                Logger.Log(Level.Error,
                    "Exception occured while trying to process parameters. Using defaults. {0}", e);

                mCreateManifestForCCP = true;
                mCreateManifestForRSP = true;
            }
        }
    }
}
