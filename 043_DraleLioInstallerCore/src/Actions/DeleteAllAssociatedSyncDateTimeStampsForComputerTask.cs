/*
 * During uninstall, signs in to the Enterprise Server and asks it to delete every sync date-time
 * stamp tied to this computer's record. The first constructor takes the four collaborators, and
 * the parameterless one wires in the concrete wrappers. Process runs a fixed order: remote-access
 * settings, login, client-context configuration, computer lookup, then deletion. An exception
 * anywhere in that chain is logged and turned into a user-facing Retry message in mErrors, and
 * ConfigureErrorDetail runs at the end in every case.
 */
using System;
using DraleLio.Installer.Core.Data;
using DraleLio.Installer.Core.Utilities.BusinessObjects;
using DraleLio.Installer.Core.Utilities.SystemConfiguration;
using DraleLio.Installer.Core.Utilities.Wrappers;
using DraleLio.Installer.Core.Utilities.Security;
using jaltaRen.BAL.Settings;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;

namespace DraleLio.Installer.Core.Actions
{
    /// <summary>
    /// This class is used to delete all associated sync date time stamps for a computer
    /// </summary>
    public class DeleteAllAssociatedSyncDateTimeStampsForComputerTask : BaseActionTask
    {
        private readonly IComputerCollectionWrapper mComputerCollectionWrapper;
        private readonly IAuthenticationUtility mAuthenticationUtility;
        private readonly IClientContextUtility mClientContextUtility;
        private readonly IConfigurationManagerWrapper mConfigurationManager;

        #region cTors
        /// <summary>
        /// Lets tests or callers supply their own wrappers; the arguments are stored as given, with
        /// no null checks.
        /// </summary>
        public DeleteAllAssociatedSyncDateTimeStampsForComputerTask(IComputerCollectionWrapper computerCollectionWrapper, IAuthenticationUtility authenticationUtility, IClientContextUtility clientContextUtility, IConfigurationManagerWrapper configurationManagerWrapper)
        {
            mComputerCollectionWrapper = computerCollectionWrapper;
            mAuthenticationUtility = authenticationUtility;
            mClientContextUtility = clientContextUtility;
            mConfigurationManager = configurationManagerWrapper;
        }

        public DeleteAllAssociatedSyncDateTimeStampsForComputerTask() : this(new ComputerCollectionWrapper(), new AuthenticationUtility(), new ClientContextUtility(), new ConfigurationManagerWrapper())
        {
        }
        #endregion

        #region Functions
        public override void Process()
        {            
            ClearErrorDetail();

            try
            {
                // Outside uninstall mode the task does nothing apart from the two error-detail
                // calls.
                if (GlobalData.ConfigurationData.UninstallMode)
                {
                    // Applied first so that the login and the server calls that follow run with
                    // these settings in place.
                    SetCslaRemoteAccessSettings(mConfigurationManager);

                    var loginStatus = mAuthenticationUtility.LoginProcess(SettingsCommonWrapper.EnterpriseIPAddress);                   

                    Logger.Log(Level.Info, "Registering computer with the Enterprise Server");

                    if (loginStatus == LoginStatus.Success)
                    {
                        // The client context is configured only after a successful login, and
                        // before the computer lookup.
                        mClientContextUtility.Configure(SettingsCommonWrapper.EnterpriseIPAddress);

                        var computer = mComputerCollectionWrapper.GetComputer(SettingsCommonWrapper.ComputerName);
                        // A computer missing from the server is only a warning, so the task
                        // reports no error for it.
                        if (computer != null)
                        {
                            Logger.Log(Level.Info, "Deleting all associated sync datetime stamps on the Enterprise Server for {0}", computer.Name);
                            computer.DeleteAllAssociatedSyncDateTimeStampsForComputer();
                        }
                        else
                        {
                            Logger.Log(Level.Warning, "Possible issue: Computer {0} was not found.", SettingsCommonWrapper.ComputerName);
                        }
                    }
                    else
                    {
                        // A failed login is also only logged as a warning and leaves mErrors
                        // untouched.
                        Logger.Log(Level.Warning,
                            "Could not login process at {0}", SettingsCommonWrapper.EnterpriseIPAddress);
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.Warning, "Error while attempting to delete associated sync date time stamps for {0}. Exception: {1}", 
                    SettingsCommonWrapper.ComputerName, e);
                // Only an exception adds text to mErrors here; the two warning paths above do not.
                mErrors.AppendLine("An error encountered while attempting to delete sync datetime stamps. Please click Retry, and if the problem persists check the log for more details.");
            }
            finally
            {
                ConfigureErrorDetail();
            }
        }
        #endregion
    }
}
