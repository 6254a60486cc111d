/*
 * Checks that the service account named in ServiceCredsData has write access to the directory
 * given by the "path" parameter. Process skips the check in uninstall mode. Otherwise Initialize
 * reads the path and account, Validate rejects either being empty, and the injected account
 * manager performs the access test. A denied check throws UnauthorizedAccessException, whose
 * message alone goes into mErrors; any other exception adds a generic retry message.
 * ConfigureErrorDetail runs in the finally block on every path.
 */
using System;
using jaltaRen.Framework.Common.Logging;
using DraleLio.Installer.Core.Data;
using DraleLio.Installer.Core.Utilities;
using System.ComponentModel.Composition;
using jaltaRen.Framework.Common.Security;
using System.Text.RegularExpressions;
using jaltaRen.BAL.Settings;

namespace DraleLio.Installer.Core.Actions
{
    public class VerifyDirectoryAccessTask : BaseActionTask
    {
        private string mNtAccountName;
        private string mPathToVerify;

        private readonly INTAccountManager mNtAccountManager;

        public VerifyDirectoryAccessTask(INTAccountManager aNtAccountManager)
        {
            mNtAccountManager = aNtAccountManager;
        }

        public VerifyDirectoryAccessTask()
            : this(new NTAccountManagerWrapper())
        {
        }

        public override void Process()
        {

            try
            {
                // The return is inside the try, so the finally still calls ConfigureErrorDetail
                // even though ClearErrorDetail below was not reached.
                if (GlobalData.ConfigurationData.UninstallMode)
                {
                    Logger.Log(Level.Info, "Uninstall mode detected, skipping checking for access to directory.");
                    return;
                }

                NotifyTaskProgressStatus("Checking for access to directory.", true);
                ClearErrorDetail();

                Initialize();
                Validate();

                Logger.Log(Level.Info, "Verifying that {0} has access to folder {1}", mNtAccountName, mPathToVerify);
                // A false result is turned into an exception so the denial is handled by the
                // dedicated catch and reported with its own text.
                if (!mNtAccountManager.DoesUserHaveWriteAccessToSharedFolder(mNtAccountName, mPathToVerify))
                {
                    throw new UnauthorizedAccessException(string.Format("{0} DOES NOT have proper access to {1}", mNtAccountName, mPathToVerify));
                }

                Logger.Log(Level.Info, "User {0} has write access to {1}", mNtAccountName, mPathToVerify);
            }
            catch (UnauthorizedAccessException ex)
            {
                // Do not log the stack trace for unauthorized access to the directory.
                Logger.Log(Level.Error, "{0} - Please view log for more details.", ex.Message);
                // Append is used rather than AppendLine, so this message carries no trailing line
                // break.
                mErrors.Append(ex.Message);
            }
            // Handles all other exceptions.
            catch (Exception ex)
            {
                mErrors.AppendLine("An error occured while attempting to verify directory access. Please click Retry, and if the problem persists check the log for more details.");
                Logger.Log(Level.Error, "Exception caught while attempting to check for directory access: {0}", ex);
            }
            finally
            {
                ConfigureErrorDetail();
            }
            return;
        }

        /// <summary>
        /// Validation to make sure the mPathToVerify is set prior to running the ntaccount checks.
        /// </summary>
        private void Validate()
        {
            if (string.IsNullOrEmpty(mPathToVerify))
            {
                // An ArgumentNullException is not an UnauthorizedAccessException, so it ends in
                // the general catch with the generic retry message.
                throw new ArgumentNullException("path");
            }

            if (string.IsNullOrEmpty(mNtAccountName))
            {
                throw new ArgumentNullException("account name");
            }
        }

        private void Initialize()
        {
            foreach (var parameter in Parameters)
            {
                // The key match ignores case; if "path" appears more than once, the last value
                // wins. A missing key leaves the value from a previous run, or null.
                if (string.Compare(parameter.Key, "path", StringComparison.InvariantCultureIgnoreCase) == 0)
                {
                    mPathToVerify = Utility.ExpandEnvironmentAndSpecialFolders(parameter.Value);

                    // Only a value that is exactly "[SEARCHSTORAGE]" after expansion is replaced
                    // by the stored multimedia storage path, which SynchronizeRegistryTask writes.
                    // The match is case-sensitive.
                    if (Regex.IsMatch(mPathToVerify, @"^\[SEARCHSTORAGE\]$"))
                        mPathToVerify = SettingsCommonWrapper.MultimediaStoragePath;

                }

            }

            // Without ServiceCredsData the account name is not set, and Validate then fails unless
            // an earlier run left a value.
            var serviceCredentials = GlobalData.ConfigurationData.GetDataForType<ServiceCredsData>();
            if (serviceCredentials != null)
            {
                mNtAccountName = serviceCredentials.Username;
            }
        }
    }
}
