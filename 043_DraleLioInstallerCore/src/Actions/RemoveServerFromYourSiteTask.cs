/*
 * During uninstall, removes the named computers from the enterprise server's computer collection.
 * GetComputerNames collects the target names from the task parameters. When there is at least one
 * name, the task logs in to the enterprise address and configures the client context, then calls
 * RemoveComputer for each name. Per-computer failures are collected rather than thrown and are
 * reported at warning severity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DraleLio.Installer.Core.Utilities;
using DraleLio.Installer.Core.Utilities.BusinessObjects;
using DraleLio.Installer.Core.Utilities.Security;
using DraleLio.Installer.Core.Utilities.SystemConfiguration;
using DraleLio.Installer.Core.Utilities.Wrappers;
using jaltaRen.BAL.Settings;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Configuration.TaskManagement;
using DraleLio.Installer.Core.Data;

namespace DraleLio.Installer.Core.Actions
{
    public class RemoveServerFromYourSiteTask : BaseActionTask
    {
        #region Constructor(s)

        public RemoveServerFromYourSiteTask(
            IComputerCollectionWrapper computerCollectionWrapper,
            IAuthenticationUtility authenticationUtility,
            IClientContextUtility clientContextUtility,
            IConfigurationManagerWrapper configurationManagerWrapper)
        {
            mComputerCollectionWrapper = computerCollectionWrapper;
            mAuthenticationUtility = authenticationUtility;
            mClientContextUtility = clientContextUtility;
            mConfigurationManager = configurationManagerWrapper;
        }
        /// <summary>
        /// The parameterless constructor wires in the default wrapper and utility implementations.
        /// </summary>
        public RemoveServerFromYourSiteTask() : this(
            new ComputerCollectionWrapper(),
            new AuthenticationUtility(),
            new ClientContextUtility(), 
            new ConfigurationManagerWrapper())
        { }
        #endregion

        #region Overrides of BaseTask

        public override void Process()
        {
            ClearErrorDetail();

            // Outside uninstall mode, the task only clears its error detail and never calls
            // ConfigureErrorDetail.
            if (GlobalData.ConfigurationData.UninstallMode)
            {
                SetCslaRemoteAccessSettings(mConfigurationManager);

                var computerIdentifiers = GetComputerNames();

                // Login happens only when there are names to remove, and Configure only after a
                // successful login. A failed login does not skip the loop below, so each removal
                // is still attempted.
                if (computerIdentifiers.Any())
                {
                    var loginStatus = mAuthenticationUtility.LoginProcess(SettingsCommonWrapper.EnterpriseIPAddress);
                    Logger.Log(Level.Info, "Registering computer with the Enterprise Server");

                    if (loginStatus == LoginStatus.Success)
                    {
                        mClientContextUtility.Configure(SettingsCommonWrapper.EnterpriseIPAddress);
                    }
                }

                // Each computer is handled independently: a false return and an exception are both
                // recorded, and the loop moves on to the next name.
                foreach (var computerIdentifier in computerIdentifiers)
                {
                    try
                    {
                        if (!mComputerCollectionWrapper.RemoveComputer(computerIdentifier))
                        {
                            mErrors.AppendLine(string.Format("Could not remove computer {0} from enterprise.", computerIdentifier));
                        }
                    }
                    catch (Exception e)
                    {
                        Logger.Log(Level.Warn, "Exception occurred while attempting to delete computer businessobject from enterprise: {0}", e);
                        mErrors.AppendLine(string.Format("Error occurred while attempting to remove Server {0} from YourSite", computerIdentifier));
                    }
                }

                // The Retry hint is appended once, after all names have been tried, and only if
                // any removal failed.
                if (mErrors.Length > 0)
                {
                    mErrors.AppendLine("Please click Retry, and if the problem persists check the log for more details.");
                }

                ConfigureErrorDetail(ErrorSeverity.Warning, null);
            }
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// Only parameters whose key is exactly "name" (a case-sensitive == comparison) are taken,
        /// and each value is expanded for environment variables and special folders. Null
        /// Parameters yields an empty list. Because the result is a materialized list, the Any
        /// check and the foreach above see the same values without expanding them twice.
        /// </summary>
        private IEnumerable<string> GetComputerNames()
        {
            var computerNames = new List<string>();

            if (Parameters != null)
            {
                var values = Parameters.Where(parameter => parameter.Key == "name").Select(parameter => DraleLio.Installer.Core.Utilities.Utility.ExpandEnvironmentAndSpecialFolders(parameter.Value));
                computerNames.AddRange(values);
            }

            return computerNames;
        }
        #endregion

        #region Fields
        private readonly IComputerCollectionWrapper mComputerCollectionWrapper;
        private readonly IAuthenticationUtility mAuthenticationUtility;
        private readonly IClientContextUtility mClientContextUtility;
        private readonly IConfigurationManagerWrapper mConfigurationManager;
        #endregion
    }
}
