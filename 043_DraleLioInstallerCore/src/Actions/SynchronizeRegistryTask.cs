/*
 * Writes installer configuration into the product's settings wrappers, or deletes every key
 * through Common.DeleteAllKeys in uninstall mode. In install mode, Process goes through fixed
 * sections in order: install paths, remote paths, service credentials, SQL connection strings,
 * location, computer name and the installed flag for the deployment type. Each section reads one
 * data type from GlobalData.ConfigurationData and is skipped when that data is null. Later
 * sections can overwrite values written by earlier ones, such as InstallDir and
 * EnterpriseIPAddress. Any exception stops the remaining sections and is recorded in mErrors; a
 * retry hint is added once if any error was recorded.
 */
using System;
using System.IO;
using System.Net;
using System.ComponentModel.Composition;
using jaltaRen.BAL.Settings;
using jaltaRen.DataAccess;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Registry;
using DraleLio.Installer.Core.Data;
using DraleLio.Installer.Core.Utilities;
using DraleLio.Installer.Core.Utilities.Wrappers;
using jaltaRen.Framework.Common.DraleLioSetup;

namespace DraleLio.Installer.Core.Actions
{
    public class SynchronizeRegistryTask : BaseActionTask
    {
        private readonly IRegistryManager mRegistryManager;

        public SynchronizeRegistryTask(IRegistryManager registryManager)
        {
            mRegistryManager = registryManager;
        }

        public SynchronizeRegistryTask()
            : this(new RegistryManager())
        {
        }

        public override void Process()
        {
            ClearErrorDetail();
            Logger.Log(Level.Debug, "Synchronize Registry Task started");

            if (GlobalData.ConfigurationData.UninstallMode)
            {
                // This call is outside the try, so an exception from it leaves Process before
                // ConfigureErrorDetail runs.
                Common.DeleteAllKeys(mRegistryManager);
            }
            else
            {
                try
                {
                    NotifyTaskProgressStatus(Name + "(Installation Paths)", true);
                    var pathAndFolderData = GlobalData.ConfigurationData.GetDataForType<InstallPathAndFoldersData>();
                    // Exact, case-sensitive comparison with the deployment name; it controls both
                    // the silent-mode defaults and which connection string overload is used.
                    var isUpgradeAuth = GlobalData.ConfigurationData.DeploymentName == "Update Authentication";

                    // Set defaults for our directories if not already present
                    if (pathAndFolderData == null && GlobalData.ConfigurationData.SilentMode && !isUpgradeAuth)
                    {
                        Logger.Log(Level.Info, "Silent mode detected, manually populate installPathAndFolderData.");
                        pathAndFolderData = new InstallPathAndFoldersData
                        {
                            InstallDir = Common.InstallDir,
                            ReportsDir = Path.Combine(Common.InstallDir, "PersistedReports"),
                            DataDir = Path.Combine(Common.InstallDir, "DataDirectory"),
                            BackupDir = Path.Combine(Common.InstallDir, "BackupFiles"),
                            LogsDir = Path.Combine(Common.InstallDir, "Logs"),
                            MultimediaStorageDir = Path.Combine(Common.InstallDir, "DataDirectory", "SearchStorage"),
                            SpecifyFeaturesToEnable = true
                        };
                    }

                    if (pathAndFolderData != null)
                    {
                        Logger.Log(Level.Info, "Logging InstallPathAndFoldersData");

                        // InstallDir is assigned unconditionally, even when the supplied value is
                        // empty. The other folders below use it as the base for their defaults.
                        jaltaRen.BAL.Settings.SettingsCommonWrapper.InstallDir = pathAndFolderData.InstallDir;

                        // Only replace the existing directory information if it is not already set.	
                        if (!string.IsNullOrEmpty(pathAndFolderData.LogsDir))
                        {
                            jaltaRen.BAL.Settings.SettingsCommonWrapper.LogsDir = pathAndFolderData.LogsDir;
                        }
                        else if (string.IsNullOrEmpty(SettingsCommonWrapper.LogsDir))
                        {
                            jaltaRen.BAL.Settings.SettingsCommonWrapper.LogsDir = Path.Combine(pathAndFolderData.InstallDir, "Logs");
                        }

                        if (!string.IsNullOrEmpty(pathAndFolderData.DataDir))
                        {
                            jaltaRen.BAL.Settings.SettingsCommonWrapper.DataDir = pathAndFolderData.DataDir;
                        }
                        else if (string.IsNullOrEmpty(SettingsCommonWrapper.DataDir))
                        {
                            jaltaRen.BAL.Settings.SettingsCommonWrapper.DataDir = Path.Combine(pathAndFolderData.InstallDir, "DataDirectory");
                        }

                        // Only replace the existing directory information if it is not already set.
                        if (!string.IsNullOrEmpty(pathAndFolderData.BackupDir))
                        {
                            jaltaRen.BAL.Settings.SettingsCommonWrapper.BackupDir = pathAndFolderData.BackupDir;
                        }
                        else if (string.IsNullOrEmpty(SettingsCommonWrapper.BackupDir))
                        {
                            jaltaRen.BAL.Settings.SettingsCommonWrapper.BackupDir = Path.Combine(pathAndFolderData.InstallDir, "BackupFiles");
                        }

                        // Only replace the existing directory information if it is not already set.
                        if (!string.IsNullOrEmpty(pathAndFolderData.ReportsDir))
                        {
                            jaltaRen.BAL.Settings.SettingsCommonWrapper.ReportingDir = pathAndFolderData.ReportsDir;
                        }
                        else if (string.IsNullOrEmpty(SettingsCommonWrapper.ReportingDir))
                        {
                            jaltaRen.BAL.Settings.SettingsCommonWrapper.ReportingDir = Path.Combine(pathAndFolderData.InstallDir, "PersistedReports");
                        }

                        // Only replace the existing  multimedia storage path if it is not already set.
                        if (!string.IsNullOrEmpty(pathAndFolderData.MultimediaStorageDir))
                        {
                            jaltaRen.BAL.Settings.SettingsCommonWrapper.MultimediaStoragePath = pathAndFolderData.MultimediaStorageDir;
                        }
                        else if (string.IsNullOrEmpty(SettingsCommonWrapper.MultimediaStoragePath))
                        {
                            jaltaRen.BAL.Settings.SettingsCommonWrapper.MultimediaStoragePath = Path.Combine(pathAndFolderData.InstallDir, "DataDirectory", "SearchStorage");
                        }

                        // The directory is created from the supplied MultimediaStorageDir, not
                        // from the wrapper value, so a default chosen just above is not created
                        // here.
                        CreateMultimediaStorageDirectory(pathAndFolderData);
                    }

                    // Remote Installation Configuration
                    NotifyTaskProgressStatus(Name + "(Remote Paths)", true);
                    var pathsData = GlobalData.ConfigurationData.GetDataForType<RemoteInstallationPathsData>();
                    if (pathsData != null)
                    {
                        Logger.Log(Level.Info, "Logging RemoteInstallationPathsData");
                        // Some of the remote installation scenarios don't use this data, so if the installation path is set to empty then this will fail, since you can't empty.
                        jaltaRen.BAL.Settings.SettingsCommonWrapper.InstallDir = string.IsNullOrEmpty(pathsData.InstallationPath) ? jaltaRen.BAL.Settings.SettingsCommonWrapper.InstallDir : pathsData.InstallationPath;
                        // The location section below writes EnterpriseIPAddress again when
                        // LocationData is present, so its value wins.
                        jaltaRen.BAL.Settings.SettingsCommonWrapper.EnterpriseIPAddress = pathsData.EnterpriseServerIP;
                        jaltaRen.BAL.Settings.SettingsCommonWrapper.SSL = pathsData.SSL;
                    }

                    // Service Credentials.
                    NotifyTaskProgressStatus(Name + "(Service Credentials)", true);
                    var credentialsData = GlobalData.ConfigurationData.GetDataForType<ServiceCredsData>();
                    if (credentialsData != null)
                    {
                        Logger.Log(Level.Info, "Logging ServiceCredsData");
                        jaltaRen.BAL.Settings.SettingsServerWrapper.ADUsername = credentialsData.Username;
                        jaltaRen.BAL.Settings.SettingsServerWrapper.ADPassword = credentialsData.Password;
                    }

                    // SQL Configuration
                    NotifyTaskProgressStatus(Name + "(SQL Configuration)", true);
                    var sqlData = GlobalData.ConfigurationData.GetDataForType<SqlInfoData>();
                    if (sqlData != null)
                    {
                        Logger.Log(Level.Info, "Logging SqlInfoData");
                        var authSQLMode = sqlData.Authentication == SqlAuthenticationMode.SqlAuthentication;
                        // For an authentication update, the overload that also takes
                        // DefaultSettingsWrapper.DatabaseName is used; otherwise the shorter
                        // overload is used.
                        var connString = isUpgradeAuth ? Utility.BuildSQLConnectionString(sqlData.InstanceName,
                            DefaultSettingsWrapper.DatabaseName, authSQLMode, sqlData.Username, sqlData.Password) :
                                       Utility.BuildSQLConnectionString(sqlData.InstanceName, authSQLMode, sqlData.Username, sqlData.Password);
                        jaltaRen.BAL.Settings.SettingsServerWrapper.ConnectionString = connString;
                        ConnectionUtilty.SetConnectionString(connString, false); // reset our connection factory

                        // Set the local connection string if this is not a local instance.
                        var isSqlLocal = ConnectionUtilty.IsSqlLocal(SettingsServerWrapper.ConnectionString);
                        if (isSqlLocal == false)
                        {
                            // For a remote SQL instance, authSQLMode is reused and recomputed from
                            // the local authentication choice to build a separate local connection
                            // string. For a local instance, the main string is copied.
                            authSQLMode = sqlData.LocalAuthentication == SqlAuthenticationMode.SqlAuthentication;
                            jaltaRen.BAL.Settings.SettingsServerWrapper.MCCConnectionString = Utility.BuildSQLConnectionString(sqlData.LocalInstanceName, authSQLMode, sqlData.LocalUsername, sqlData.LocalPassword);
                        }
                        else
                        {
                            jaltaRen.BAL.Settings.SettingsServerWrapper.MCCConnectionString = SettingsServerWrapper.ConnectionString;
                        }
                    }

                    // Location Configuration
                    NotifyTaskProgressStatus(Name + "(Location Configuration)", true);
                    var locationData = GlobalData.ConfigurationData.GetDataForType<LocationData>();
                    if (locationData != null)
                    {
                        Logger.Log(Level.Info, "Logging LocationData");
                        jaltaRen.BAL.Settings.SettingsCommonWrapper.EnterpriseIPAddress = locationData.IPAddress;
                        jaltaRen.BAL.Settings.SettingsServerWrapper.LanguageCode = locationData.Language;
                        jaltaRen.BAL.Settings.SettingsServerWrapper.TimeZone = locationData.TimeZone;
                        jaltaRen.BAL.Settings.SettingsServerWrapper.Country = locationData.Country;
                        jaltaRen.BAL.Settings.Common.SSL = locationData.UseSSL;
                    }

                    // Check Computer Name
                    NotifyTaskProgressStatus(Name + "(Checking Computer Name)", true);
                    string currentComputerName;
                    try
                    {
                        // If the DNS host name cannot be read for any reason,
                        // Environment.MachineName is used instead.
                        currentComputerName = System.Net.Dns.GetHostName();
                    }
                    catch
                    {
                        // Attempt to get the computer name.
                        currentComputerName = Environment.MachineName;
                    }

                    // Update the computer name if it has changed and not in uninstall mode.
                    if (string.Compare(jaltaRen.BAL.Settings.SettingsCommonWrapper.ComputerName, currentComputerName, StringComparison.CurrentCultureIgnoreCase) != 0 && GlobalData.ConfigurationData.UninstallMode == false)
                    {
                        Logger.Log(Level.Info, "ComputerName was changed from {0} to {1}", jaltaRen.BAL.Settings.SettingsCommonWrapper.ComputerName, currentComputerName);
                        jaltaRen.BAL.Settings.SettingsCommonWrapper.ComputerName = currentComputerName;
                        // Only Enterprise deployments raise the flag; other types just store the
                        // new name.
                        if (GlobalData.ConfigurationData.DeploymentType == DeploymentType.Enterprise)
                        {
                            GlobalData.ConfigurationData.IsComputerNameChanged = true;
                        }
                    }

                    // Update the status of all sub packages installed
                    NotifyTaskProgressStatus(Name + "(Registering deployment type)", true);

                    // Only the wrapper that matches the deployment type is updated. In this branch
                    // UninstallMode is false, so the flag is set to true. A deployment type
                    // without a case here leaves every flag untouched.
                    switch (GlobalData.ConfigurationData.DeploymentType)
                    {
                        case DeploymentType.Archive:
                            jaltaRen.BAL.Settings.SettingsArchiveWrapper.Installed = !GlobalData.ConfigurationData.UninstallMode;
                            break;
                        case DeploymentType.Enterprise:
                            jaltaRen.BAL.Settings.SettingsServerWrapper.Installed = !GlobalData.ConfigurationData.UninstallMode;
                            break;
                        case DeploymentType.Remote:
                            jaltaRen.BAL.Settings.SettingsRemoteServerWrapper.Installed = !GlobalData.ConfigurationData.UninstallMode;
                            break;
                        case DeploymentType.Client:
                            jaltaRen.BAL.Settings.SettingsClientWrapper.Installed = !GlobalData.ConfigurationData.UninstallMode;
                            break;
                    }
                }
                catch (Exception ex)
                {
                    // Because all sections share one try, an exception skips every section after
                    // the one that failed; values already written stay in place.
                    mErrors.AppendLine("Exception caught while attempting to synchronize registry keys.");
                    Logger.Log(Level.Error, "Exception caught while synchronizing registry keys: " + ex);
                }

                // Add additional messaging to ask the user to retry.
                if (mErrors.Length > 0)
                {
                    mErrors.AppendLine("Please click Retry, and if the problem persists check the log for more details.");
                }
            }
            // Runs in both modes, after the uninstall delete or after the install sections and any
            // retry hint.
            ConfigureErrorDetail();
            Logger.Log(Level.Info, "Finished SynchronizeRegistryTask");
            return;
        }

        /// <summary>
        /// Create the directory that will contain multimedia data. (Search Storage)
        /// </summary>
        /// <param name="installPathAndFolderData">Contains the location of the multimedia data</param>
        private void CreateMultimediaStorageDirectory(InstallPathAndFoldersData installPathAndFolderData)
        {
            try
            {
                // Nothing happens when the data or path is missing or the directory already
                // exists, so repeated runs do not report errors.
                if (installPathAndFolderData != null && !string.IsNullOrEmpty(installPathAndFolderData.MultimediaStorageDir) && !Directory.Exists(installPathAndFolderData.MultimediaStorageDir))
                {
                    // UNC Path is not supported
                    if (!installPathAndFolderData.MultimediaStorageDir.StartsWith(@"\\"))
                    {
                        try
                        {
                            Directory.CreateDirectory(installPathAndFolderData.MultimediaStorageDir);
                        }
                        catch (Exception ex)
                        {
                            Logger.Log(Level.Error, "Exception occurred while attempting to create directory {0} . --Exception: {1}", installPathAndFolderData.MultimediaStorageDir, ex);
                            mErrors.AppendLine(string.Format("Could not create directory {0}", installPathAndFolderData.MultimediaStorageDir));
                        }
                    }
                    // UNC Path 
                    else
                    {
                        mErrors.AppendLine(string.Format("The location {0} either could not be accessed or does not exist.", installPathAndFolderData.MultimediaStorageDir));
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, "Exception occurred while creating multimedia storage directory. Exception: {0}", e);
                mErrors.AppendLine(string.Format("Could not create or access directory {0}", installPathAndFolderData.MultimediaStorageDir));
            }
        }
    }
}
