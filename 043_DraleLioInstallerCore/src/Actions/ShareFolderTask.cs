/*
 * Shares a directory over the network, or removes that share, depending on whether the installer's
 * requirements check passes. Process skips everything in uninstall mode, reads the share name and
 * directory from Parameters, then calls CheckRequirements to set mShouldShareDir. When the
 * requirements are met, it makes sure the WMI service is running, creates the directory if needed
 * and creates the share. When they are not met, it removes the share if the directory exists.
 * Share return codes other than success or already-shared are turned into exceptions with a
 * readable reason, and the catch converts them into a retry message.
 */
using System;
using System.Collections.Generic;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Utils;
using jaltaRen.Framework.Common.ServiceMonitoring;
using DraleLio.Installer.Core.Data;
using DraleLio.Installer.Core.Utilities;
using DraleLio.Installer.Core.Utilities.Wrappers;
using DraleLio.Installer.Core.Utilities.Exceptions;
using DraleLio.Installer.Core.Utilities.SystemCheck;
using System.ComponentModel.Composition;
using jaltaRen.Framework.Common.DraleLioSetup;


namespace DraleLio.Installer.Core.Actions
{
    /// <summary>
    /// Shares a folder so other users can access records.
    /// </summary>
    public class ShareFolderTask : BaseActionTask
    {
        #region Members

        private string mShareName;
        private string mShareDir;
        private readonly IFileAndDirectoryManager mFileAndDirectoryManager;
        /// <summary>
        /// Readable text for the nonzero share return codes that the switches below treat as
        /// failures; code 22 is handled as success before this map is consulted.
        /// </summary>
        private readonly Dictionary<uint, string> mErrorCodes = new Dictionary<uint, string> { { 2, "Access Denied" }, { 8, "Unknown Failure" }, { 9, "Invalid Name" }, { 10, "Invalid Level" }, { 21, "Invalid Parameter" }, { 23, "Redirected Path" }, { 24, "Unknown Device or Directory" }, { 25, "Net Name Not Found" } };
        /// <summary>
        /// Written only by CheckRequirements; it decides whether Process creates or removes the
        /// share.
        /// </summary>
        private bool mShouldShareDir = false;
        private readonly IServiceControllerFactory mServiceControllerFactory;
        private readonly ILicenseUtility mLicenseUtility;
        private readonly IOperatingSystemUtility mOperatingSystemUtility;
        #endregion

        public ShareFolderTask(IFileAndDirectoryManager aFileAndDirectoryManager, ILicenseUtility aLicenseUtility, IOperatingSystemUtility anOperatingSystemUtility, IServiceControllerFactory aServiceControllerFactory)
        {
            mFileAndDirectoryManager = aFileAndDirectoryManager;
            mLicenseUtility = aLicenseUtility;
            mOperatingSystemUtility = anOperatingSystemUtility;
            mServiceControllerFactory = aServiceControllerFactory;

        }
        public ShareFolderTask()
            : this(new FileAndDirectoryManager(), new LicenseUtility(), new OperatingSystemUtility(), new ServiceControllerFactory())
        {
        }
        public override void Process()
        {
            ClearErrorDetail();
            Logger.Log(Level.Info, "Started SharedFolderTask.Process");
            if (GlobalData.ConfigurationData.UninstallMode)
            {
                // This return comes before the try, so in uninstall mode no share is removed and
                // ConfigureErrorDetail is not called by this task.
                return;
            }
            NotifyTaskProgressStatus("Sharing required folder", true);
            // Runs before the try block, so anything thrown while reading parameters leaves
            // Process without reaching the catch or the finally.
            ProcessParameters();
            try
            {
                CheckRequirements();
                uint returnValue;
                string errorMessage;

                // The else branch removes the share during an install when requirements are not
                // met; it is not reached in uninstall mode.
                if (mShouldShareDir)
                {
                    // The static factory is assigned before TryStartService so the service start
                    // goes through this task's injected controller factory.
                    Utility.ServiceControllerFactory = mServiceControllerFactory;
                    if (!Utility.TryStartService("Winmgmt"))
                    {
                        errorMessage = (string.Format("The Windows Management Instrumentation service is not running or did not start in the expected time."));
                        Logger.Log(Level.Error, errorMessage);
                        throw new Exception(errorMessage);
                    }
                    NotifyTaskProgressStatus(string.Format("Creating {0} share", mShareName),true);
                    Logger.Log(Level.Info, "Creating shared folder {0} path:{1}", mShareName, mShareDir);

                    // The directory is created first so CreateShare always has an existing path to
                    // share.
                    if (!mFileAndDirectoryManager.DirectoryExists(mShareDir))
                    {
                        mFileAndDirectoryManager.CreateDirectory(mShareDir);
                    }

                    returnValue = mFileAndDirectoryManager.CreateShare(mShareName, mShareDir, true);
                    switch (returnValue)
                    {
                        case 0:      // Success
                        case 22:     // Already shared.
                            Logger.Log(Level.Info, "Share created {0} path:{1}", mShareName, mShareDir);
                            NotifyTaskProgressStatus(string.Format("Share created {0} path:{1}", mShareName, mShareDir), true);
                            break;
                        default:     // Failure error. See https://msdn.microsoft.com/en-us/library/windows/desktop/bb736357(v=vs.85).aspx
                            // For example, return code 2 looks up "Access Denied". A code missing
                            // from the map, such as 99, leaves errorMessage null, and the next
                            // check replaces it with "Unknown return code".
                            mErrorCodes.TryGetValue(returnValue, out errorMessage);
                            if (string.IsNullOrEmpty(errorMessage))
                            {
                                errorMessage = "Unknown return code";
                            }
                            // This exception is caught by the catch below, which logs it and adds
                            // a generic retry message to mErrors.
                            throw new Exception(string.Format("Unable to share directory: {0} - {1} - ReturnValue: ({2}) - {3}", mShareName, mShareDir, returnValue, errorMessage));
                    }
                }
                else
                {
                    NotifyTaskProgressStatus(string.Format("Removing {0} share", mShareName), true);
                    Logger.Log(Level.Info, "Removing shared folder {0} path:{1}", mShareName, mShareDir);

                    if (!mFileAndDirectoryManager.DirectoryExists(mShareDir))
                    {
                        // If the directory doesn't exist then no point in trying to remove the share.
                        Logger.Log(Level.Info, "Share folder doesn't exist, so no need to unshare.");
                        // The finally block still runs ConfigureErrorDetail on this return, but
                        // the "Finished" log line below is skipped.
                        return;
                    }

                    // Uninstall share.
                    returnValue = mFileAndDirectoryManager.RemoveShare(mShareName);
                    switch (returnValue)
                    {
                        case 0:
                        case 22:    // If the share has already been removed.
                            break;
                        default:     // Failure error. See https://msdn.microsoft.com/en-us/library/windows/desktop/bb736357(v=vs.85).aspx
                            mErrorCodes.TryGetValue(returnValue, out errorMessage);
                            if (string.IsNullOrEmpty(errorMessage))
                            {
                                errorMessage = "Unknown return code";
                            }
                            throw new Exception(string.Format("Unable to unshare directory: {0} - {1} - ReturnValue: ({2}) - {3}", mShareName, mShareDir, returnValue, errorMessage));
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Exception caught while attempting to share directory ({0} - {1}) {2}", mShareName, mShareDir, ex);
                mErrors.AppendLine(string.Format("Exception caught while attempting to share directory ({0} - {1}). Please click Retry, and if the problem persists check the log for more details.", mShareName, mShareDir));
            }
            finally
            {
                // The severity becomes Warning only if UninstallMode is true at this point;
                // otherwise failures are reported as Error.
                ConfigureErrorDetail(GlobalData.ConfigurationData.UninstallMode ? ErrorSeverity.Warning : ErrorSeverity.Error, null);
            }
            Logger.Log(Level.Info, "Finished SharedFolderTask.Process");
            return;
        }

        private void ProcessParameters()
        {
            foreach (var parameter in Parameters)
            {
                // Keys are matched case-sensitively, so only "sharename" and "sharedir" are
                // recognised. A missing key leaves the field null, or with its value from a
                // previous run.
                switch (parameter.Key)
                {
                    case "sharename":
                        mShareName = parameter.Value;
                        break;
                    case "sharedir":
                        // Environment variables and special-folder tokens in the directory are
                        // expanded before the path is used.
                        mShareDir = Utility.ExpandEnvironmentAndSpecialFolders(parameter.Value);
                        break;
                }
            }
            Logger.Log(Level.Debug, "Performed post-processing on: {0} {1}", mShareName, mShareDir);
        }

        #region ITask Implementation

        public void CheckRequirements()
        {
            try
            {
                // If the check passes without throwing, the share is created. A
                // RequirementsWereNotMetException switches Process to removing the share, and any
                // other exception propagates to the catch in Process.
                CheckRequirementsAndThrow(mOperatingSystemUtility, mLicenseUtility);
                mShouldShareDir = true;
            }
            catch (RequirementsWereNotMetException)
            {
                mShouldShareDir = false;
            }
        }
        #endregion
    }
}
