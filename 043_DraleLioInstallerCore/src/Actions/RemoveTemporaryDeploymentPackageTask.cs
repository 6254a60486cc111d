/*
 * Deletes the folder under the temp path that a deployment package was extracted to. The package
 * is the first .7z file found next to the assembly that contains DeployPackageTask. The extraction
 * folder is the temp path joined with the package file name without its extension. All file system
 * work goes through the injected IFileAndDirectoryManager, and no exception escapes: a failed
 * lookup returns an empty string and a failed removal is only logged, so this task never writes to
 * mErrors.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Utils;

namespace DraleLio.Installer.Core.Actions
{
    public class RemoveTemporaryDeploymentPackageTask : BaseActionTask
    {
        /// <summary>
        /// Internal so it can be read after Process; it holds the package path found by the last
        /// run, or null or empty when none was found.
        /// </summary>
        internal string mPackageLocation;
        private readonly IFileAndDirectoryManager mFileAndDirectoryManager;

        public RemoveTemporaryDeploymentPackageTask(IFileAndDirectoryManager aFileAndDirectoryManager)
        {
            mFileAndDirectoryManager = aFileAndDirectoryManager;
        }

        public RemoveTemporaryDeploymentPackageTask() : this(new FileAndDirectoryManager())
        {
        }

        public override void Process()
        {
            Logger.Log(Level.Info, "Started RemoveTemporaryDeploymentPackageTask");

            mPackageLocation = GetPathToDefaultPackage();

            if (string.IsNullOrEmpty(mPackageLocation))
            {
                Logger.Log(this, Level.Info, "There were no deployment packages detected!");
            }
            else
            {
                Logger.Log(Level.Info, "Package location: {0}", mPackageLocation);
                var packageName = mFileAndDirectoryManager.GetFilenameWithoutExtension(mPackageLocation);
                Logger.Log(Level.Info, "Package name: {0}", packageName);
                // For example, a package named Build 1.0.7z gives an extraction folder named Build
                // 1.0 inside the temp path.
                var extractionLocation = Path.Combine(mFileAndDirectoryManager.GetTempPath(), packageName);
                Logger.Log(Level.Info, "Extraction location: {0}", extractionLocation);

                RemoveTemporaryDeploymentPackage(extractionLocation);
            }

            Logger.Log(Level.Info, "Finished RemoveTemporaryDeploymentPackageTask");
        }

        private void RemoveTemporaryDeploymentPackage(string temporaryPath)
        {
            NotifyTaskProgressStatus("Remove temporary extraction path", true);

            try
            {
                // A missing extraction folder is not an error; in that case nothing is deleted.
                if (mFileAndDirectoryManager.DirectoryExists(temporaryPath))
                {
                    var files = mFileAndDirectoryManager.GetFiles(temporaryPath, "*.*", SearchOption.AllDirectories);

                    foreach (var file in files)
                    {
                        // Attributes are reset to Normal before each delete so read-only files do
                        // not block removal; the recursive directory delete then removes the
                        // emptied folder tree.
                        mFileAndDirectoryManager.SetAttributes(file, FileAttributes.Normal);
                        mFileAndDirectoryManager.DeleteFile(file);
                    }

                    mFileAndDirectoryManager.DeleteDirectory(temporaryPath, true);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Exception caught while attempting to remove temporary deployment package: {0}", ex);
            }
        }

        private string GetPathToDefaultPackage()
        {
            try
            {
                var directory = mFileAndDirectoryManager.GetFileInfo(Assembly.GetAssembly(typeof(DeployPackageTask)).Location).DirectoryName;
                Logger.Log(this, Level.Info, "Default directory of package: {0}", directory);

                // Only the top directory is searched, and FirstOrDefault gives null when no .7z
                // exists; the caller's IsNullOrEmpty check covers both this null and the empty
                // string from the catch.
                return mFileAndDirectoryManager.GetFiles(directory, "*.7z", SearchOption.TopDirectoryOnly).FirstOrDefault();
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Exception caught while attempting to get path to default package: {0}", ex);
                return string.Empty;
            }
        }
    }
}
