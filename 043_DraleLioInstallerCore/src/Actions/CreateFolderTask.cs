/*
 * Creates each folder listed in the task's parameters during install, and skips folders that
 * already exist. Process checks OS and license requirements, expands every parameter value into a
 * path, then creates the paths in order through the injected file manager. Errors are collected
 * and reported at the default severity. Nothing happens in uninstall mode.
 */
using System.Collections.Generic;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Utils;
using DraleLio.Installer.Core.Utilities;
using DraleLio.Installer.Core.Utilities.Exceptions;
using DraleLio.Installer.Core.Utilities.SystemCheck;
using DraleLio.Installer.Core.Data;

namespace DraleLio.Installer.Core.Actions
{
    public class CreateFolderTask : BaseActionTask
    {
        #region private vars

        private readonly IFileAndDirectoryManager mFileAndDirectoryManager;
        private readonly IOperatingSystemUtility mOperatingSystemUtility;
        private readonly ILicenseUtility mLicenseUtility;
        private List<string> mFolderList;

        #endregion private vars

        #region constructors

        /// <summary>
        /// Dependencies are injected for testing; the parameterless constructor below supplies the
        /// concrete implementations.
        /// </summary>
        public CreateFolderTask(
            IFileAndDirectoryManager fileAndDirectoryManager, 
            IOperatingSystemUtility operatingSystemVersion, 
            ILicenseUtility licenseUtility)
        {
            mFileAndDirectoryManager = fileAndDirectoryManager;
            mOperatingSystemUtility = operatingSystemVersion;
            mLicenseUtility = licenseUtility;
        }

        public CreateFolderTask()
            :this (new FileAndDirectoryManager(), new OperatingSystemUtility(), new LicenseUtility())
        {
        }

        #endregion constructors

        #region public overrides
        /// <summary>
        /// Override which iterates the list of folders and calls CreateFolder() for each of them
        /// </summary>
        public override void Process()
        {
            Logger.Log(Level.Info, "CreateFolderTask started");
            ClearErrorDetail();

            // Returning before the try means ConfigureErrorDetail in the finally block is not
            // reached on uninstall.
            if (GlobalData.ConfigurationData.UninstallMode)
            {
                Logger.Log(Level.Info, "This task will not be performed during uninstall.");
                return;
            }

            try
            {
                // Both the OS and license utilities are checked; an unmet requirement is only
                // logged by the first catch.
                CheckRequirementsAndThrow(mOperatingSystemUtility, mLicenseUtility);

                NotifyTaskProgressStatus("CreateFolderTask started", true);

                ProcessParameters();

                // All folders share one try, so an exception on one folder stops the remaining
                // folders and reports a single generic error.
                foreach (string folder in mFolderList)
                {
                    CreateFolder(folder);
                }
            }
            catch(RequirementsWereNotMetException x)
            {
                Utility.LogRequirementsWereNotMetException(x);
            }
            catch (System.Exception x)
            {
                Logger.Log(Level.Error, "Exception caught while attempting to create folders: {0}", x);
                mErrors.AppendLine("An error was encountered while attempting to create folders. Please click Retry, and if the problem persists check the log for more details.");
            }
            finally
            {
                // Called without a severity, unlike the firewall task, which passes Warning.
                ConfigureErrorDetail();
            }
        }
        #endregion public overrides

        #region private methods
        /// <summary>
        /// Iterate this.Parameters expanding the value of each, adding it to a local List for later processing.
        ///
        /// "Path": 
        /// </summary>
        private void ProcessParameters()
        {
            // A new list is built on each call. Every parameter's value is used whatever its key,
            // after expanding environment variables and special folders.
            mFolderList = new List<string>();

            foreach (var taskParameter in Parameters)
            {
                mFolderList.Add(Utility.ExpandEnvironmentAndSpecialFolders(taskParameter.Value));
            }
        }

        private void CreateFolder(string path)
        {
            Logger.Log(Level.Info, "Attempting to create {0}.", path);

            // An existing folder is left untouched, so re-running the task is harmless.
            if (!mFileAndDirectoryManager.DirectoryExists(path))
            {
                Logger.Log(Level.Info, "{0} doesn't exist... creating.", path);
                mFileAndDirectoryManager.CreateDirectory(path);
            }
        }
        #endregion private methods
    }
}
