using System;
using System.IO;
using System.Linq;
using System.Reflection;
using jaltaRen.BAL.Settings;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Utils;
using DraleLio.Installer.Core.Data;
using DraleLio.Installer.Core.Properties;
using DraleLio.Installer.Core.Utilities;
using DraleLio.Installer.Core.Utilities.Packaging;

namespace DraleLio.Installer.Core.Actions
{
    /// <summary>
    /// Installer step that extracts the deployment package (its packageLocation parameter, else the
    /// first .7z beside the installer) into the install folder with the 7za.exe in PreReqs, unless
    /// that version is already applied. Written from its callers: the class was in no file.
    /// </summary>
    public class DeployPackageTask : BaseActionTask
    {
        private readonly IFileAndDirectoryManager mFileAndDirectoryManager;
        private readonly IPackagingUtility mPackagingUtility;

        public DeployPackageTask(IFileAndDirectoryManager aFileAndDirectoryManager, IPackagingUtility aPackagingUtility)
        {
            mFileAndDirectoryManager = aFileAndDirectoryManager;
            mPackagingUtility = aPackagingUtility;
        }

        public DeployPackageTask() : this(new FileAndDirectoryManager(), new PackagingUtility()) { }

        public override void Process()
        {
            ClearErrorDetail();
            Logger.Log(this, Level.INFO, "Started DeployPackageTask...");
            if (GlobalData.ConfigurationData.UninstallMode)
            {
                Logger.Log(this, Level.INFO, "This task will not be performed during uninstall.");
                return;
            }
            try
            {
                var currentPath = mFileAndDirectoryManager.GetFileInfo(Assembly.GetAssembly(typeof(DeployPackageTask)).Location).DirectoryName;
                var packageLocation = Parameters?.FirstOrDefault(param =>
                    String.Compare(param.Key, "packageLocation", StringComparison.InvariantCultureIgnoreCase) == 0)?.Value
                    ?? mFileAndDirectoryManager.GetFiles(currentPath, "*.7z", SearchOption.TopDirectoryOnly).FirstOrDefault();
                if (string.IsNullOrEmpty(packageLocation))
                {
                    throw new FileNotFoundException("There were no deployment packages detected!");
                }
                var productVersion = mFileAndDirectoryManager.GetFilenameWithoutExtension(packageLocation).Split(' ').First();
                if (mPackagingUtility.HasDeployPackageAlreadyBeenApplied(productVersion) && !Settings.Default.ForceDeployAllFiles)
                {
                    Logger.Log(this, Level.INFO, "Package {0} has already been applied.", packageLocation);
                    return;
                }

                NotifyTaskProgressStatus("Deploying files", true);
                if (!mFileAndDirectoryManager.DirectoryExists(SettingsCommonWrapper.InstallDir))
                {
                    mFileAndDirectoryManager.CreateDirectory(SettingsCommonWrapper.InstallDir);
                }
                if (!SevenZipUtility.ExtractPackageToDirectory(Path.Combine(currentPath, "PreReqs", "7za.exe"), packageLocation, SettingsCommonWrapper.InstallDir))
                {
                    throw new Exception("Errors encountered while trying to unzip package.");
                }
                SettingsCommonWrapper.ServerVersion = productVersion;
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.EXCEPTION, "Exception caught while attempting to deploy package: {0}", e);
                mErrors.AppendLine("Exception caught while attempting to deploy package. Please click Retry, and if the problem persists check the log for more details.");
            }
            finally
            {
                ConfigureErrorDetail(ErrorSeverity.Error, Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().Location) + " - Deployment.log");
            }
            Logger.Log(this, Level.INFO, "Finished DeployPackageTask");
        }
    }
}
