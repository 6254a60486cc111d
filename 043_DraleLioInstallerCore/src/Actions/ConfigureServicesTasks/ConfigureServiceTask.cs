/*
 * Decides whether one Windows service should exist on this machine, then installs, reconfigures or
 * removes it. Process first reads the task parameters in Initialize and validates them. It then
 * runs the requirements check and derives installService from uninstall mode, the selected and
 * licensed features, and the license conditions. When installing, a service whose log-on account
 * was changed by hand is kept unless its name, display name or path differ; otherwise the service
 * is created with up to five attempts and then gets credentials, recovery options and a
 * dependency. When not installing, or when requirements are unmet, the service is stopped and
 * uninstalled. Most failures are recorded in the shared mErrors buffer instead of propagating,
 * while RestartRequiredException is rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using System.ServiceModel;
using System.ServiceProcess;
using jaltaRen.ZENVAFEN;
using jaltaRen.Configuration.TaskManagement;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Management;
using jaltaRen.Framework.Common.Security;
using jaltaRen.Framework.Common.ServiceMonitoring;
using jaltaRen.Framework.Common.ServiceProcess;
using jaltaRen.BAL.Settings;
using System.Text.RegularExpressions;
using DraleLio.Installer.Core.Data;
using DraleLio.Installer.Core.Utilities;
using DraleLio.Installer.Core.Utilities.Exceptions;
using DraleLio.Installer.Core.Utilities.SystemCheck;
using jaltaRen.Common;
using System.Threading;
using Utility = DraleLio.Installer.Core.Utilities.Utility;

namespace DraleLio.Installer.Core.Actions.ConfigureServicesTasks
{
    /// <summary>
    /// This task will check the current state of a service and then either
    /// remove the service or installs it with the new service account credentials.
    /// </summary>
    public class ConfigureServiceTask : BaseActionTask
    {
        /// <summary>
        /// Performs the service operations (install, uninstall, startup type, log-on account,
        /// recovery); every constructor sets it except the one that takes only an
        /// INTAccountManager.
        /// </summary>
        private readonly IServiceInstaller mServiceInstaller;
        private readonly INTAccountManager mNTAccountManager;
        private string mDisplayName;
        private string mServiceName;
        private string mDescription;
        private List<DraleLioFeature> mFeatureList;
        private string mPathToService;
        private string mStartupType;
        private List<string> mLicenseRequirements;
        /// <summary>
        /// Optional WMI wrapper used only by AssociatedSetServiceCredsWithService; when it is null
        /// that method builds a wrapper around a fresh Win32_Service object for mServiceName.
        /// </summary>
        private readonly IManagementObject mManagementObjectWrapper;
        private readonly ILicenseUtility mLicenseUtility;
        private readonly IServiceControllerFactory mServiceControllerFactory;
        private readonly IOperatingSystemUtility mOperatingSystemUtility;
        /// <summary>
        /// Set from hasAdminPriviledges or hasAdminPriviledgesIf; when true the service is given
        /// the configured credentials, and when false ServiceIsManuallyConfigured inspects the
        /// service's current log-on account instead.
        /// </summary>
        private bool mHasAdminPriviledges;
        private readonly IPowershellTask mPowershellTask;
        private string mRecoveryArguments;
        private string mServiceDependency;
        /// <summary>
        /// Stays at default(ActionType) unless an actionType parameter parses; only
        /// ActionType.Install triggers the marked-for-deletion check before installing.
        /// </summary>
        private ActionType mActionType;

        #region Constructors
        /// <summary>
        /// Wires concrete implementations for every collaborator except the WMI wrapper; the
        /// narrower constructors leave any collaborator they do not receive as null.
        /// </summary>
        public ConfigureServiceTask() :
            this(new ServiceInstallerFactory(), new NTAccountManagerWrapper(), new LicenseUtility(), new ServiceControllerFactory(), new OperatingSystemUtility(), new PowershellTask())
        {
        }

        public ConfigureServiceTask(IServiceInstallerFactory serviceInstallerFactory, INTAccountManager accountManager)
        {
            mServiceInstaller = serviceInstallerFactory.Create();
            mNTAccountManager = accountManager;
        }

        public ConfigureServiceTask(IServiceInstallerFactory serviceInstallerFactory, INTAccountManager accountManager, IManagementObject managementObject) : this(serviceInstallerFactory, accountManager)
        {
            mManagementObjectWrapper = managementObject;
        }

        public ConfigureServiceTask(IServiceInstallerFactory serviceInstallerFactory, INTAccountManager accountManager, ILicenseUtility aLicenseUtility, IServiceControllerFactory aServiceControllerFactory, IOperatingSystemUtility operatingSystemUtility, IPowershellTask aPowershellTask = null) : this(serviceInstallerFactory, accountManager)
        {
            mServiceControllerFactory = aServiceControllerFactory;
            mLicenseUtility = aLicenseUtility;
            mOperatingSystemUtility = operatingSystemUtility;
            mPowershellTask = aPowershellTask;

        }

        public ConfigureServiceTask(IServiceInstaller serviceInstaller)
        {
            mServiceInstaller = serviceInstaller;
        }

        public ConfigureServiceTask(IServiceInstaller serviceInstaller, IServiceControllerFactory serviceControllerFactory)
        {
            mServiceInstaller = serviceInstaller;
            mServiceControllerFactory = serviceControllerFactory;
        }

        public ConfigureServiceTask(IServiceInstallerFactory serviceInstallerFactory, IServiceControllerFactory serviceControllerFactory) :this(serviceInstallerFactory)
        {
            mServiceControllerFactory = serviceControllerFactory;
        }

        public ConfigureServiceTask(IServiceInstallerFactory serviceInstallerFactory)
        {
            mServiceInstaller = serviceInstallerFactory.Create();
        }

        public ConfigureServiceTask(INTAccountManager accountManager)
        {
            mNTAccountManager = accountManager;
        }
        #endregion

        public override void Process()
        {
            ClearErrorDetail();
            Logger.Log(Level.Info, "Started ConfigureServiceTask");
            try
            {
                Initialize();
                ValidateParameters();

                //requirements check
                CheckRequirementsAndThrow(mOperatingSystemUtility, mLicenseUtility);

                // installService starts true and every check below can only turn it false, so the
                // service is installed only if no check rejects it.
                bool installService = true;
                // In uninstall mode no feature or license check runs and control goes straight to
                // stopping and removing the service.
                if (GlobalData.ConfigurationData.UninstallMode)
                {
                    installService = false;
                }
                else
                {
                    //check if any of the services' features are enabled
                    if (mFeatureList != null && mFeatureList.Any())
                    {
                        EnableFeatureData enableFeatureData =
                            GlobalData.ConfigurationData.GetDataForType<EnableFeatureData>();
                        // Missing selection data ends the task through the generic handler rather
                        // than skipping the feature check.
                        if (enableFeatureData == null || enableFeatureData.SelectorData == null)
                        {
                            Logger.Log(Level.Info, "ConfigureServiceTask couldn't fetch any SelectionData");
                            throw new Exception("ConfigureServiceTask couldn't fetch any SelectionData");
                        }
                        //check if any of the features is enabled and is enabled by the feature license settings
                        if (!enableFeatureData.SelectorData.ItemDetails.Where(detail =>
                        {
                            if (mFeatureList.Contains(detail.Identifier))
                            {
                                try
                                {
                                    // A failing license still returns true below, so the item
                                    // still takes part in the Any check while installService is
                                    // already false.
                                    if (!string.IsNullOrEmpty(detail.License) && !
                                        mLicenseUtility.ValidateLicenseConditionString(
                                            detail.License))
                                    {
                                        installService = false;
                                    }
                                }
                                catch (EndpointNotFoundException ex)
                                {
                                    // Without a connection to the license server the item is still
                                    // counted, so its selection alone decides.
                                    Logger.Log(Level.Warn, "Features. There is no connection to the Enterprise Server: {0}", ex);
                                }
                                catch (Exception ex)
                                {
                                    throw ex;
                                }

                                return true;
                            }
                            return false;
                        }).Any(detail => detail.Selected))
                        {
                            installService = false;
                        }
                    }
                    //check if any of the Services' licenses are enabled
                    if (mLicenseRequirements != null && mLicenseRequirements.Any())
                    {
                        try
                        {
                            // At least one listed condition must validate, and Any stops at the
                            // first one that passes; for a license value of X,Y, X failing and Y
                            // passing keeps the service.
                            if(!mLicenseRequirements.Any(licenseCheck => mLicenseUtility.ValidateLicenseConditionString(licenseCheck)))
                            {
                                installService = false;
                            }
                        }
                        catch (EndpointNotFoundException ex)
                        {
                            // An unreachable server leaves installService as it was, so the
                            // license list does not block installation in that case.
                            Logger.Log(Level.Warn, "Requirements. There is no connection to the Enterprise Server: {0}", ex);
                        }
                        catch (Exception ex)
                        {
                            throw ex;
                        }
                    }
                }

                if (installService)
                {
                    // Check if service was set to startup manually.
                    // This will be disregarded if the service has been upgraded or relocated.
                    bool wasManuallyConfigured = ServiceIsManuallyConfigured();
                    // ServiceIsManuallyConfigured can be true only without admin privileges and
                    // with a non-LocalSystem account; ServiceHasChanged is true when the installed
                    // service cannot be read or differs in name, display name or path.
                    bool serviceHasChanged = ServiceHasChanged();
                    Logger.Log(this, Level.Info, "Service '{0}' was manually configured:[{1}], has changed:[{2}]", mServiceName, wasManuallyConfigured, serviceHasChanged);
                    if (wasManuallyConfigured && !serviceHasChanged) {
                        // Keep the manual startup configuration.
                        Logger.Log(Level.Warn, "'{0}' Log On As user has been manually changed. Service will NOT be reinstalled to maintain configuration.", mServiceName);
                        Logger.Log(Level.Warn, "Changing startupType back to '{0}' for service '{1}'", mStartupType, mServiceName);
                        // Only the startup type is rewritten here; the existing account, path and
                        // other settings are left as they are.
                        mServiceInstaller.SetServiceStartupType(mServiceName, Utility.ToServiceStartupType(mStartupType));
                    } 
                    else {
                        Logger.Log(Level.Info, "Configuring service {0}", mServiceName);
                        //atempting to install service that is marked for deletion should abort deployment instead of breaking the computer
                        if (mActionType == ActionType.Install && CheckIfServiceIsMarkedForDeletion())
                        {
                            mErrors.AppendLine(string.Format("A service to be configured has been marked by the Operating System for deletion.  Please reboot your machine and resume the deployment."));

                            // The reboot message is already in mErrors; the
                            // RestartRequiredException handler below rethrows this exception, so
                            // the generic handler does not add a second message.
                            throw new RestartRequiredException();
                        }
                        // For the PFWallboarder service this runs its executable with /Service and
                        // waits for it to exit before the service is created; other services skip
                        // this step.
                        RunWallboarderTasks(installService);
                        // Up to five attempts with a 10-second pause after each failure. Success
                        // sets i to 10 to leave the loop, and the fifth failure (i == 4) rethrows
                        // after its pause, reaching the outer handler that checks for FAILED 1072.
                        for (int i = 0; i < 5; i++)
                        {
                            try
                            {
                                Logger.Log(Level.Info, "Trying to install service {0}", mServiceName);
                                // The installer receives the path wrapped by
                                // Utility.SurroundWithString, while mPathToService itself stays
                                // unwrapped for the comparison in ServiceHasChanged.
                                mServiceInstaller.InstallScService(mServiceName, Utility.SurroundWithString(mPathToService,"\\\""),
                                                               mDisplayName, mStartupType, mDescription);
                                i = 10;
                            }
                            catch(Exception ex)
                            {
                                Logger.Log(Level.Error, "Could not install instance due to-will wait 10 seconds to try again {0}", ex);
                                Thread.Sleep(10000);
                                if (i == 4)
                                {
                                    throw;
                                }
                            }
                        }

                        // Both steps record failures in mErrors without throwing, so recovery
                        // options and dependencies are still applied when setting credentials
                        // fails.
                        if (mHasAdminPriviledges)
                        {
                            Logger.Log(Level.Info, "Updating credentials of {0}", mServiceName);
                            SetLogOnAsServicePermissionsWithCreds();
                            AssociatedSetServiceCredsWithService();
                        }

                        if (!string.IsNullOrEmpty(mRecoveryArguments))
                        {
                            mServiceInstaller.SetRecoveryOptions(mServiceName, mRecoveryArguments);
                        }

                        // Runs after installation because sc.exe config can only change a service
                        // that already exists.
                        AddDependencies();
                    }
                }
                else
                {
                    Logger.Log(Level.Info, "{0} is being removed if present", mServiceName);
                    Logger.Log(Level.Info, "Attempting to stop {0} before removing it", mServiceName);
                    // The service is stopped before UninstallScService is called; the same
                    // stop-then-uninstall sequence is repeated in the
                    // RequirementsWereNotMetException handler.
                    StopServicesTask task = new StopServicesTask(mServiceControllerFactory)
                    {
                        Parameters = new List<TaskParameter>
                        {
                            new TaskParameter(mServiceName, "stop")
                        }
                    };
                    task.Process();
                    mServiceInstaller.UninstallScService(mServiceName);
                }
            }
            catch (RequirementsWereNotMetException rwnme)
            {
                // Unmet requirements are treated like an uninstall: the service is stopped and
                // removed, and this handler adds nothing to mErrors.
                Utility.LogRequirementsWereNotMetException(rwnme);
                Logger.Log(Level.Info, "{0} is being removed if present", mServiceName);
                Logger.Log(Level.Info, "Attempting to stop {0} before removing it", mServiceName);
                StopServicesTask task = new StopServicesTask(mServiceControllerFactory)
                {
                    Parameters = new List<TaskParameter>
                    {
                        new TaskParameter(mServiceName, "stop")
                    }
                };
                task.Process();
                mServiceInstaller.UninstallScService(mServiceName);
            }
            catch (RestartRequiredException)
            {
                // catch RestartRequiredException early to prevent misleading error message from being displayed
                throw;
            }
            catch (Exception ex)
            {
                //check if service could not be created because it is marked for deletion.  This should abort deployment
                if (ex.Message.ToLower().Contains("FAILED 1072".ToLower()))
                {
                    // Matches the text FAILED 1072 in the exception message case-insensitively,
                    // the same test CheckIfServiceIsMarkedForDeletion uses, and records the reboot
                    // message instead of the generic one.
                    Logger.Log(Level.Error,
                        "Service has been marked for deletion and couldn't be created: {0}", ex);
                    mErrors.AppendLine(
                        "A service to be configured has been marked by the Operating System for deletion.  Please reboot your machine and resume the deployment.");
                }
                else
                {
                    // The exception is not rethrown; callers see the failure only through mErrors
                    // and the error detail set in the finally block.
                    Logger.Log(Level.Error,
                        "Exception caught while attempting to configure service: " + ex);
                    mErrors.AppendLine(
                        "Exception caught while attempting to configure service. Please click Retry, and if the problem persists check the log for more details.");
                }
            
            }
            finally
            {
                // Runs on every exit from the try, including the rethrow of
                // RestartRequiredException and the exception raised by ValidateParameters.
                ConfigureErrorDetail();
            }

            Logger.Log(Level.Info, "Finished ConfigureServiceTask");
        }

        /// <summary>
        /// Reads the service's current log-on account (startname) through WMI, and only when this
        /// task will not set credentials itself. Any account other than LocalSystem, compared
        /// case-insensitively, counts as manual: LocalSystem gives false, a domain user gives true,
        /// and an empty startname becomes an empty string, which also gives true. Errors while
        /// reading are logged and give false.
        /// </summary>
        private bool ServiceIsManuallyConfigured()
        {
            if (!mHasAdminPriviledges) {
                try {
                    string queryString = string.Format("Win32_Service.Name='{0}'", mServiceName);
                    ManagementObject managementObject = new ManagementObject(queryString);
                    string startName = ((managementObject != null) && !string.IsNullOrEmpty(managementObject["startname"].ToString()) ? managementObject["startname"].ToString() : "" );
                    return (!startName.Equals("LocalSystem", StringComparison.OrdinalIgnoreCase));
                } 
                catch (Exception ex) { 
                    Logger.Log(this, Level.Error, "Error in ServiceIsManuallyConfigured. {0}", ex); 
                }
            }
            return false;
        }

        /// <summary>
        /// Compares the installed service's name, display name and path (with double quotes
        /// removed) against the parameters, ignoring case. It starts at true, so a query failure
        /// counts as changed and lets the reinstall go ahead. Example: an installed path of
        /// "C:\App\Svc.exe" in quotes becomes C:\App\Svc.exe and matches a pathToService of
        /// c:\app\svc.exe.
        /// </summary>
        private bool ServiceHasChanged() 
        {
            bool serviceHasChanged = true;
            try {
                string queryString = string.Format("Win32_Service.Name='{0}'", mServiceName);
                ManagementObject managementObject = new ManagementObject(queryString);
                if (managementObject != null) {
                    // Verify if service has changed by comparing:
                    // 1) name
                    // 2) display name
                    // 3) path name
                    string name = (string.IsNullOrEmpty(managementObject["name"].ToString()) ? "" : managementObject["name"].ToString());
                    string displayName = (string.IsNullOrEmpty(managementObject["displayname"].ToString()) ? "" : managementObject["displayname"].ToString());
                    string pathName = (string.IsNullOrEmpty(managementObject["pathname"].ToString()) ? "" : managementObject["pathname"].ToString().Replace("\"", ""));
                    serviceHasChanged = (!name.Equals(mServiceName, StringComparison.OrdinalIgnoreCase) || !displayName.Equals(mDisplayName, StringComparison.OrdinalIgnoreCase) || !pathName.Equals(mPathToService, StringComparison.OrdinalIgnoreCase));
                }
            } 
            catch (Exception ex) { 
                Logger.Log(this, Level.Error, "Error checking service '{0}' parameters. {1}", mServiceName, ex); 
            }
            return serviceHasChanged;
        }
        
        /// <summary>
        /// Some services could get stuck being marked for delete.
        /// - The pc will need to be rebooted before installing that action.
        /// </summary>
        private bool CheckIfServiceIsMarkedForDeletion()
        {
            // Detects a pending deletion by trying to uninstall the service, so an uninstall that
            // succeeds removes the existing service before the install loop. Only an error message
            // containing FAILED 1072, in any case, returns true; other errors are logged and
            // return false.
            try
            {
                mServiceInstaller.UninstallScService(mServiceName);
            }
            catch (Exception e)
            {
                if (e.Message.ToLower().Contains("FAILED 1072".ToLower()))
                {
                    Logger.Log(Level.Error,
                        "Service has been marked for deletion and couldn't be uninstalled: {0}",  e);
                    return true;
                }
                Logger.Log(Level.Error,
                        "Unknown error while service could not be uninstalled: {0}", e);
            }

            return false;
        }

        /// <summary>
        /// Acts only for a service named PFWallboarder, compared without regard to case. It runs
        /// the executable at mPathToService with /Service when installing, or with /UnregServer
        /// otherwise, and waits for that process to exit. Returns true only when the name matched.
        /// </summary>
        private bool RunWallboarderTasks(bool installService)
        {
            bool isSuccess = false;
            if (string.Equals(mServiceName, "PFWallboarder", StringComparison.InvariantCultureIgnoreCase))
            {
                if (installService)
                {
                    var task = new CommandLineTask
                    {
                        Parameters = new List<TaskParameter>
                        {
                            new TaskParameter("Filename", mPathToService),
                            new TaskParameter("Arguments", "/Service"),
                            new TaskParameter("WaitForExit", "True")
                        }
                    };
                    task.Process();
                }
                else
                {
                    var task = new CommandLineTask
                    {
                        Parameters = new List<TaskParameter>
                        {
                            new TaskParameter("Filename", mPathToService),
                            new TaskParameter("Arguments", "/UnregServer"),
                            new TaskParameter("WaitForExit", "True")
                        }
                    };
                    task.Process();
                }

                isSuccess = true;
            }

            return isSuccess;
        }

        /// <summary>
        /// Collects every missing required value before throwing, so one exception lists all of
        /// them; the generic handler in Process then appends its own message as well.
        /// </summary>
        private void ValidateParameters()
        {
            if (string.IsNullOrEmpty(mDisplayName))
            {
                mErrors.AppendLine("No displayName supplied to configure service");
            }
            if (string.IsNullOrEmpty(mServiceName))
            {
                mErrors.AppendLine("No serviceName supplied to configure service");
            }
            if (string.IsNullOrEmpty(mPathToService))
            {
                mErrors.AppendLine("No pathToService supplied to configure service");
            }
            if (string.IsNullOrEmpty(mStartupType))
            {
                mErrors.AppendLine("No startupType supplied to configure service");
            }

            if (mErrors.Length > 0)
            {
                throw new Exception(mErrors.ToString());
            }
        }

        /// <summary>
        /// Grants the configured account the Log on as a service right, and only after that
        /// succeeds switches the service to run as that account. A failed grant is added to
        /// mErrors, while a non-zero result from LogOnAsUser is only logged.
        /// </summary>
        private void SetLogOnAsServicePermissionsWithCreds()
        {
            //set logon as service permissions
            ServiceCredsData serviceCredsData =
                GlobalData.ConfigurationData.GetDataForType<ServiceCredsData>();
            bool logonAsServiceSuccess = false;
            Logger.Log(Level.Info, "Setting log on as service permissions to {0}.",
                       serviceCredsData.Username);
            if (mNTAccountManager.SetServiceLogonRight(serviceCredsData.Username))
            {
                Logger.Log(Level.Info, "Set {0} with \"Log on as Service\" permission successfully!",
                           serviceCredsData.Username);
                logonAsServiceSuccess = true;
            }
            else
            {
                Logger.Log(Level.Error, "Setting {0} with \"Log on as Service\" failed",
                       serviceCredsData.Username);
                mErrors.AppendLine(string.Format("Setting {0} with \"Log on as Service\" failed. Please click Retry, and if the problem persists check the log for more details.", serviceCredsData.Username));
            }

            //set the system to log on as user
            if (logonAsServiceSuccess)
            {
                if (mServiceInstaller.LogOnAsUser(mServiceName, serviceCredsData.Username, serviceCredsData.Password) == 0)//returns ERROR_SUCCESS
                {
                    Logger.Log(Level.Info, "{0} set to log on as user successfully!", mServiceName);
                }
                else
                {
                    Logger.Log(Level.Info, "Internal error occurred while setting {0} to log on as user.", mServiceName);
                }
            }
        }

        /// <summary>
        /// Calls the WMI Win32_Service Change method with only StartName and StartPassword filled,
        /// at positions 7 and 8 of its 11 arguments; the null entries leave the other service
        /// settings unchanged.
        /// </summary>
        private void AssociatedSetServiceCredsWithService()
        {
            Logger.Log(Level.Info, "Attempting to set service credentials on {0}", mServiceName);
            ServiceCredsData serviceCredsData =
                GlobalData.ConfigurationData.GetDataForType<ServiceCredsData>();
            try
            {
                (this.mManagementObjectWrapper ?? new ManagementObjectWrapper(new ManagementObject(
                    string.Format("Win32_Service.Name='{0}'", mServiceName)))).InvokeMethod("Change",
                    new object[] {null, null, null, null, null, null, serviceCredsData.Username, serviceCredsData.Password, null, null, null});

                Logger.Log(Level.Info, "Credentials have been associated with {0}", mServiceName);
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Exception caught attempting to set service creds on {0}: {1}", mServiceName, ex.ToString());
                mErrors.AppendLine(string.Format("Error occurred while attempting to configure {0}. Please click Retry, and if the problem persists check the log for more details.",
                        mServiceName));
            }
        }

        /// <summary>
        /// Reads task parameters by case-insensitive key. A key that appears more than once keeps
        /// its last value, and unknown keys are ignored.
        /// </summary>
        private void Initialize()
        {
            if (Parameters != null)
            {
                foreach (var parameter in Parameters)
                {
                    if (String.Compare(parameter.Key, "displayName", StringComparison.InvariantCultureIgnoreCase) == 0)
                    {
                        mDisplayName = parameter.Value;
                    }
                    if (String.Compare(parameter.Key, "serviceName", StringComparison.InvariantCultureIgnoreCase) == 0)
                    {
                        mServiceName = parameter.Value;
                    }
                    if (String.Compare(parameter.Key, "features", StringComparison.InvariantCultureIgnoreCase) == 0)
                    {
                        // If no name in the features value parses, the list stays empty, and
                        // Process treats that the same as having no features parameter.
                        mFeatureList = new List<DraleLioFeature>();
                        
                        foreach (string featureString in parameter.Value.Split(','))
                        {
                            try
                            {
                                var feature = (DraleLioFeature)Enum.Parse(typeof(DraleLioFeature), featureString, true);
                                mFeatureList.Add(feature);
                            }
                            catch (Exception)
                            {
                                Logger.Log(Level.Error, "Couldn't index the following feature: {0}", featureString);
                            }
                        }
                    }
                    if (String.Compare(parameter.Key, "license", StringComparison.InvariantCultureIgnoreCase) == 0)
                    {
                        // Entries are kept as written, without trimming, and each is passed on its
                        // own to ValidateLicenseConditionString.
                        mLicenseRequirements = new List<string>();
                        var strings = parameter.Value.Split(',');
                        foreach (string s in strings)
                        {
                            mLicenseRequirements.Add(s);
                        }
                    }
                    if (String.Compare(parameter.Key, "pathToService", StringComparison.InvariantCultureIgnoreCase) == 0)
                    {
                        mPathToService = parameter.Value;
                        // The bracketed token is escaped so it matches literally, and doubled
                        // backslashes are then collapsed. Example: [INSTALLDIR]\Svc.exe with an
                        // install directory of C:\App\ becomes C:\App\\Svc.exe and then
                        // C:\App\Svc.exe.
                        mPathToService = Regex.Replace(mPathToService, @"\[INSTALLDIR\]",
                                                       jaltaRen.BAL.Settings.Common.InstallDir);
                        mPathToService = mPathToService.Replace("\\\\", "\\");
                    }
                    if (String.Compare(parameter.Key, "startupType", StringComparison.InvariantCultureIgnoreCase) == 0)
                    {
                        mStartupType = parameter.Value;
                    }
                    if (String.Compare(parameter.Key, "hasAdminPriviledges", StringComparison.InvariantCultureIgnoreCase) == 0)
                    {
                        // bool.Parse throws on anything other than true or false in any case, and
                        // that exception ends Process through its generic handler.
                        mHasAdminPriviledges = bool.Parse(parameter.Value);
                    }
                    if (String.Compare(parameter.Key, "description", StringComparison.InvariantCultureIgnoreCase) == 0)
                    {
                        mDescription = parameter.Value;
                    }
                    if (String.Compare(parameter.Key, "recovery", StringComparison.InvariantCultureIgnoreCase) == 0)
                    {
                        mRecoveryArguments = parameter.Value;
                    }
                    // Ignored in uninstall mode. It can only raise the flag to true, and because
                    // the loop follows parameter order, a later hasAdminPriviledges entry
                    // overwrites it. Values other than windowsauth and sqlwindowsauth have no
                    // effect.
                    if (String.Compare(parameter.Key, "hasAdminPriviledgesIf", StringComparison.InvariantCultureIgnoreCase) == 0 && !GlobalData.ConfigurationData.UninstallMode)
                    {
                        switch (parameter.Value)
                        {
                            case "windowsauth":
                                if (GlobalData.ConfigurationData.GetDataForType<ServiceCredsData>().AuthType.Equals(AuthenticationType.Windows))
                                {
                                    mHasAdminPriviledges = true;
                                }
                                break;
                                case "sqlwindowsauth":
                                if (GlobalData.ConfigurationData.GetDataForType<SqlInfoData>().Authentication.Equals(SqlAuthenticationMode.WindowsAuthentication))
                                {
                                    mHasAdminPriviledges = true;
                                }
                                break;
                        }
                    }
                    if (String.Compare(parameter.Key, "adddependencyonservice", StringComparison.InvariantCultureIgnoreCase) == 0)
                    {
                        mServiceDependency = parameter.Value;
                    }
                    if (String.Compare(parameter.Key, "actionType", StringComparison.InvariantCultureIgnoreCase) == 0)
                    {
                        // Parses case-sensitively; when parsing fails, TryParse sets mActionType
                        // to default(ActionType).
                        Enum.TryParse(parameter.Value, out mActionType);
                    }
                }
            }
        }

        /// <summary>
        /// Builds an sc.exe config command and runs it through the PowerShell task. Single quotes
        /// in the names are doubled to suit PowerShell single-quoted strings, so My'Svc becomes
        /// 'My''Svc'. Script errors are only logged as warnings and never reach mErrors.
        /// </summary>
        private void AddDependencies()
        {

            if (!string.IsNullOrWhiteSpace(mServiceDependency))
            {
                Logger.Log(Level.Info, string.Format("Adding {0} dependency on {1}", mServiceName, mServiceDependency));
                mPowershellTask.Parameters =
                    new List<TaskParameter>()
                    {
                        new TaskParameter(
                            "script", string.Format("sc.exe config '{0}' depend= '{1}'", mServiceName.Replace("'", "''"), mServiceDependency.Replace("'", "''")))
                    };

                mPowershellTask.Process();
                if (mPowershellTask.HasErrors)
                {
                    Logger.Log(Level.Warn, "There was an error during the execution of powershell script. Output:");
                    mPowershellTask.NonAsyncOutput.ForEach(message => Logger.Log(Level.Warn, message));
                }

            }
        }
    }
}
