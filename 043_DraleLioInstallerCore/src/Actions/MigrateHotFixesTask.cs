/*
 * Outside uninstall mode, asks the injected registry utility to move hotfix registry entries under
 * the previous version; RegistryUtility is the default. A failure is logged along with the
 * previous version from the settings wrapper and reported to the user through mErrors.
 */
using System;
using DraleLio.Installer.Core.Data;
using DraleLio.Installer.Core.Utilities.Registry;
using jaltaRen.BAL.Settings;
using jaltaRen.Framework.Common.Logging;

namespace DraleLio.Installer.Core.Actions
{
    public class MigrateHotFixesTask : BaseActionTask
    {
        #region Members

        #region Static Fields

        private readonly IRegistryUtility mRegistryUtility;

        #endregion

        #endregion

        #region cTors

        public MigrateHotFixesTask(IRegistryUtility registryUtility)
        {
            mRegistryUtility = registryUtility;
        }

        public MigrateHotFixesTask() : this(new RegistryUtility())
        {
        }

        #endregion

        #region Functions

        #region Other Functions

        public override void Process()
        {
            ClearErrorDetail();
            // The uninstall path returns before the try, so ConfigureErrorDetail is not reached on
            // that path.
            if (GlobalData.ConfigurationData.UninstallMode)
            {
                Logger.Log(Level.Info, "Uninstall mode detected -- Skipping migrating hotfix entries");
                return;
            }

            try
            {
                mRegistryUtility.MigrateHotfixEntriesToPreviousVersion();
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error,
                           "Error occurred while attempting to migrate hotfix entries to previous version {0}, Exception: {1}",
                           SettingsCommonWrapper.PreviousVersion, ex);
                // The exception details go only to the log; the user sees a generic message asking
                // them to Retry.
                mErrors.AppendLine("There was an error logging the previous build's hotfixes. Please click Retry, and if the problem persists check the log for more details.");
            }
            finally
            {
                ConfigureErrorDetail();
            }
        }

        #endregion

        #endregion
    }
}
