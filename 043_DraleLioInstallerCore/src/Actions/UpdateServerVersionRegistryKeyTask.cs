/*
 * Outside uninstall mode, writes the server version to settings, taken from the deployment package
 * file name. Initialize reads the deploymentLocation parameter and finds the package, throwing
 * when none exists. ValidateParameters then adds an error when no deployment location was given.
 * The version is written only when mErrors is empty after both steps and the deployment type is
 * not SilentUninstall. Exceptions are logged and turned into a Retry message in mErrors instead of
 * being rethrown.
 */
using System;
using System.Linq;
using System.Reflection;
using System.IO;
using System.Text.RegularExpressions;
using DraleLio.Installer.Core.Data;
using DraleLio.Installer.Core.Utilities;
using jaltaRen.BAL.Settings;
using jaltaRen.Configuration.TaskManagement;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.DraleLioSetup;
using jaltaRen.Framework.Common.Utils;

namespace DraleLio.Installer.Core.Actions
{
    /// <summary>
    ///     This class is used by the Deployment Setup executable. If the Deployment Setup executable is used to uninstall
    ///     this task will not be executed.
    /// </summary>
    public class UpdateServerVersionRegistryKeyTask : BaseActionTask
    {
        internal string mPackageLocation;
        internal string mDeploymentLocation;
        /// <summary>
        /// Reset at the start of every Process so a previous run's result never carries over; set
        /// to true only when no error text has been collected.
        /// </summary>
        private bool mFilesWereDeployed;
        private readonly IFileAndDirectoryManager mFileAndDirectoryManager;

        public UpdateServerVersionRegistryKeyTask(IFileAndDirectoryManager fileAndDirectoryManager)
        {
            mFileAndDirectoryManager = fileAndDirectoryManager;
        }

        public UpdateServerVersionRegistryKeyTask() : this(new FileAndDirectoryManager())
        {
        }

        public override void Process()
        {
            mFilesWereDeployed = false;
            Logger.Log(Level.Info, "UpdateServerVersionRegistryKeyTask started");
            ClearErrorDetail();

            if (GlobalData.ConfigurationData.UninstallMode)
            {
                Logger.Log(Level.Info, "This task will not be performed during uninstall.");
                return;
            }

            try
            {
                Initialize();
                ValidateParameters();

                // Any text already in mErrors, such as the message from ValidateParameters, stops
                // the version from being written.
                if (mErrors.Length <= 0)
                {
                    mFilesWereDeployed = true;
                }

                if (mFilesWereDeployed && GlobalData.ConfigurationData.DeploymentType != DeploymentType.SilentUninstall)
                {
                    // The version is the file name without its extension, cut at the first space;
                    // for example, 10.2.0 Deployment.7z gives 10.2.0, and a name with no spaces is
                    // used whole.
                    SettingsCommonWrapper.ServerVersion = mFileAndDirectoryManager.GetFilenameWithoutExtension(mPackageLocation).Split(' ').First();
                }

                Logger.Log(Level.Info, "Finished UpdateServerVersionRegistryKeyTask");
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, "Exception caught while executing UpdateServerVersionRegistryKeyTask: {0}", e);
                mErrors.AppendLine("An error was encountered while executing UpdateServerVersionRegistryKeyTask. Please click Retry, and if the problem persists check the log for more details.");
            }
        }

        private void Initialize()
        {
            // Without parameters, neither location field is refreshed and the package search is
            // skipped.
            if (Parameters == null)
            {
                return;
            }

            foreach (var parameter in Parameters)
            {
                // Matching is case-insensitive and by substring, so any key containing
                // deploymentLocation counts and the last matching parameter wins; environment
                // variables and special folders in the value are expanded.
                if (Regex.IsMatch(parameter.Key, "deploymentLocation", RegexOptions.IgnoreCase))
                {
                    mDeploymentLocation = Utility.ExpandEnvironmentAndSpecialFolders(parameter.Value);
                    Logger.Log(Level.Debug, "deploymentLocation is converted to: {0}", mDeploymentLocation);
                }
            }

            mPackageLocation = GetPathToDefaultPackage();

            if (string.IsNullOrEmpty(mPackageLocation))
            {
                // A missing package ends this run: the exception propagates to the catch in
                // Process.
                var ex = new FileNotFoundException("There were no deployment packages detected!");
                Logger.Log(this, Level.Error, ex.Message);
                throw ex;
            }

            Logger.Log(this, Level.Info, "Found the following deployment package: {0}", mPackageLocation);
        }

        private void ValidateParameters()
        {
            if (string.IsNullOrEmpty(mDeploymentLocation))
            {
                Logger.Log(this, Level.Error, "No deployment location supplied to the UpdateServerVersionRegistryKeyTask");
                mErrors.AppendLine("No deployment location supplied in the workflow.");
            }
        }

        private string GetPathToDefaultPackage()
        {
            // Unlike the similar lookup in RemoveTemporaryDeploymentPackageTask, this one has no
            // catch, so file system errors propagate to Process.
            var directory = mFileAndDirectoryManager.GetFileInfo(Assembly.GetAssembly(typeof(UpdateServerVersionRegistryKeyTask)).Location).DirectoryName;
            return mFileAndDirectoryManager.GetFiles(directory, "*.7z", SearchOption.TopDirectoryOnly).FirstOrDefault();
        }
    }
}
