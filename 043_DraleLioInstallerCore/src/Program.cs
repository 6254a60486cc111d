/*
 * Entry point of the installer: it sends the command line to one of several paths. These are help
 * text, a silent license update, the interactive App, packaging maintenance (manifest update or
 * patch merge), or a silent install, repair or uninstall driven by a workflow file. For a silent
 * install, Main reads the workflow into GlobalData.ConfigurationData, checks the argument values,
 * and folds them in through the Set*Data helpers. RunPrereqsAndDeploymentSteps then processes the
 * prerequisite, deployment and SSL task lists in that order. ActionListTaskComplete runs after
 * every task to rewrite the repair workflow, decide whether to abort and compute progress. On
 * cloud instances the static status and progress fields are shared by that handler, a timer and
 * Main's finally block, and all three publish them to Compute Engine instance metadata through
 * SetUpgradeStatus.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.InteropServices;
using System.ServiceModel;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using Desaware.MachineLicense35;
using Google.Apis.Auth.OAuth2;
using Google.Apis.Compute.v1;
using Google.Apis.Compute.v1.Data;
using Google.Apis.Services;
using DraleLio.Installer.Core.Data;
using DraleLio.Installer.Core.Utilities;
using DraleLio.Installer.Core.Utilities.Packaging;
using DraleLio.Installer.Core.Utilities.Registry;
using DraleLio.Installer.Core.Utilities.Wrappers;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using jaltaRen.BAL;
using jaltaRen.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Utils;
using jaltaRen.Configuration.EnterpriseServices.Client;
using Application = System.Windows.Forms.Application;
using ThreadState = System.Threading.ThreadState;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.DraleLioSetup;
using DraleLio.Installer.Core.Validators;
using jaltaRen.Framework.Common.TimeServices;
using jaltaRen.Lookup;
using jaltaRen.ZENVAFEN;
using Utility = DraleLio.Installer.Core.Utilities.Utility;
using Settings = jaltaRen.BAL.Settings;

namespace DraleLio.Installer.Core
{
    /// <summary>
    /// Static holder for the whole command-line flow. Apart from the mutex and the upgrade fields,
    /// all state lives in GlobalData.ConfigurationData and the Settings wrappers, which Main fills
    /// before the task lists run.
    /// </summary>
    public class Program
    {
        /// <summary>
        /// Named system-wide mutex, created asking for initial ownership. If another process
        /// already holds it, this process does not get ownership. IsAnotherInstanceRunning then
        /// detects that with a zero-timeout wait.
        /// </summary>
        static readonly Mutex mSingleApplicationMutex = new Mutex(true, "{AADDAD15-537C-4AC4-8619-0D6A3E273822}");
        /// <summary>
        /// Folder of the installer assembly itself. It is used as the fallback log folder when
        /// standard logging or the registry log location cannot be used.
        /// </summary>
        private static readonly string mDefaultLogsFolder = new FileInfo(Assembly.GetAssembly(typeof(Program)).Location).DirectoryName;
        /// <summary>
        /// Counts completed tasks for the cloud progress figure. Only ActionListTaskComplete
        /// advances it, and nothing in this class resets it, so tasks from every processed list add
        /// to the same count.
        /// </summary>
        private static int mCurrentGcpTaskStepIndex = 0;
        /// <summary>
        /// Current upgrade status pushed to the cloud instance metadata. It is written by
        /// ActionListTaskComplete and RunPrereqsAndDeploymentSteps and read by the 30-second timer
        /// callback on a thread-pool thread, so the timer publishes whatever value was last stored.
        /// </summary>
        private static string gcpUpgradeStatus = "upgrading";
        /// <summary>
        /// Progress text paired with gcpUpgradeStatus, in the form of an integer followed by "%".
        /// It starts at "100%" and ActionListTaskComplete overwrites it after each task on cloud
        /// instances.
        /// </summary>
        private static string gcpUpgradeProgress = "100%";
        /// <summary>
        /// Win32 AttachConsole. Passing -1 attaches to the console of the parent process, so a
        /// GUI-subsystem executable started from a command prompt can write help and log text
        /// there.
        /// </summary>
        [DllImport("Kernel32.dll")]
        public static extern bool AttachConsole(int processId);

        /// <summary>
        /// Runs on an STA thread, as the Windows Forms and WPF UI requires. Exceptions from the
        /// argument checks end in the catch blocks below and are logged, not shown. The finally
        /// block waits for the log queue to drain and, on cloud instances, stops the timer and
        /// publishes the final upgrade status.
        /// </summary>
        [STAThread]
        private static void Main(string[] args)
        {
            // Allows TLS 1.0 through 1.3 for every HttpWebRequest-based call made later, including
            // the license service and Google API requests.
            ServicePointManager.SecurityProtocol = (SecurityProtocolType)(
                SecurityProtocolType.Tls13
                | SecurityProtocolType.Tls12
                | SecurityProtocolType.Tls11
                | SecurityProtocolType.Tls);

            // for unhandled UI-Thread exceptions
            Application.ThreadException += Application_ThreadException;
            // Automatic mode sends UI-thread exceptions to Application_ThreadException unless the
            // application configuration file chooses otherwise.
            Application.SetUnhandledExceptionMode(System.Windows.Forms.UnhandledExceptionMode.Automatic);
            
            // for unhandled exceptions in other threads
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;

            // gcpUpgrade timer.
            Timer gcpUpgradeTimer = null;

            try
            {
                // Show help
                if (args.Any(arg => Regex.IsMatch(arg, @"^(/\?|-\?|/help|-help|/h|-h)$")))
                {
                    // Help is printed before logging is set up, so asking for help creates no log
                    // files.
                    EnableWritingToConsole();
                    // Any extra arguments next to the help switch pick topic lists, such as
                    // countries, time zones or language codes, instead of the general help text.
                    PrintHelpToConsole(args);
                    return;
                }

                // Sets up logging with per-task redirect files. If that fails, SetupLogging falls
                // back to the executable's folder.
                SetupLogging(true);

                // Read once here and reused later: it decides both the license-only shortcut and,
                // further down, whether a workflow runs headless or in the App window.
                var silentFlagPresent = Utility.GetValuePresenceFromArg(args, @"^(/silent|/s)");
                // Used only together with the silent flag; without the silent flag this switch has
                // no effect in Main.
                var updateLicenseFlagPresent = Utility.GetValuePresenceFromArg(args, @"^(/updatelicense)");

                if (silentFlagPresent)
                {
                    // Attaches to the parent console so silent runs can report on the command line
                    // that started them.
                    EnableWritingToConsole();
                    if (updateLicenseFlagPresent)
                    {
                        Logger.Log(Level.Info, "Silent update license.");
                        // Asks the license client to refresh the license without any UI. After a
                        // success the cached license information is rebuilt, so later reads see
                        // the new state.
                        if (LicenseUtility.ClientLicense.UpdateLicense(false) == InstallErrorResults.Success)
                        {
                            Logger.Log(Level.Info, "Successfully silent update license.");
                            LicenseUtility.ReCacheLicenseInformation();
                        }
                        else
                        {
                            Logger.Log(Level.Info, "Unable to silent update license.");
                        }
                        // The license-only run ends here, before the single-instance check, so it
                        // can run while the interactive installer is open.
                        return;
                    }
                }
                // Must come after the help and license shortcuts and before any UI or workflow
                // work, so a second launch only signals the first one.
                if (IsAnotherInstanceRunning())
                {
                    Logger.Log(Level.Info, "Process is already running.  sending SHOWME.");
                    // Broadcasts the private WM_SHOWME message to all top-level windows so the
                    // running instance can bring itself to the front; this process then exits.
                    NativeMethods.PostMessage(
                        (IntPtr)NativeMethods.HWND_BROADCAST,
                        NativeMethods.WM_SHOWME,
                        IntPtr.Zero,
                        IntPtr.Zero);
                    return;
                }

                // With no arguments at all the full interactive App starts with no preset
                // workflow.
                if (!args.Any())
                {
                    try
                    {
                        var menu = new App();
                        menu.InitializeComponent();
                        menu.Run();
                    }
                    catch (Exception ex)
                    {
                        // Exceptions escaping the App's run loop are logged at Info level and Main
                        // then goes on to its finally block.
                        Logger.Log(Level.Info, "Unhandled exception: {0}", ex);
                    }
                }
                else
                {
                    // update the manifest with the latest hashes for each file included in the
                    if (UpdateManifestRequested(args))
                    {
                        // Packaging maintenance: recomputes file hashes into the manifest; no
                        // workflow is read on this path.
                        var packagingUtility = new PackagingUtility();
                        packagingUtility.UpdateManifest();
                    }
                    else if (MergePatchRequested(args))
                    {
                        var packagingUtility = new PackagingUtility();
                        // Merges a patch into the 7z package and then refreshes the manifest for
                        // it.
                        packagingUtility.MergePatchInto7zAndUpdateManifest();
                    }
                    else
                    {
                        // Check to see if a workflow was provided.
                        var workflow = Utility.GetValueFromArg(args, Properties.Settings.Default.WorkflowArgumentPattern);
                        // Uninstall is detected by presence only. The same flag picks the silent
                        // uninstall branch below or is handed to the App in interactive mode.
                        bool uninstallRequested = Utility.GetValuePresenceFromArg(args, Properties.Settings.Default.UninstallArgumentPattern);

                        // Logs a masked copy so the real args array keeps the actual passwords.
                        // For example "/sqlpw=abc" appears in the log as "/sqlpw=******".
                        Logger.Log(Level.Info, "Running with the following arguments: {0}", String.Join("|", MaskPasswords((string[])args.Clone())));
                        // A missing workflow only logs an error; Main then falls through to its
                        // finally block.
                        if (String.IsNullOrEmpty(workflow))
                        {
                            Logger.Log(Level.Error, "You must supply a workflow to be executed.");
                        }
                        else
                        {
                            if (!Path.IsPathRooted(workflow))
                            {
                                // Relative workflow paths are resolved against the installer's own
                                // folder, not the current working directory.
                                workflow = Path.Combine(new FileInfo(Assembly.GetAssembly(typeof(Program)).Location).DirectoryName, workflow);
                            }
                            
                            // If the path does not exist it is lowercased and "repair " is removed
                            // from it. For example "C:\Setup\Repair Server.xml" becomes
                            // "c:\setup\server.xml". The ArgumentException for a still-missing
                            // file is caught by Main and logged as its message.
                            if (!File.Exists(workflow))
                            {
                                // possibly a repair
                                workflow = workflow.ToLower().Replace("repair ", string.Empty);
                                if (!File.Exists(workflow))
                                {
                                    throw new ArgumentException(String.Format("The workflow does not exist at: {0}", workflow), "workflow");
                                }
                            }
                            Logger.Log(Level.Info, "Executing workflow {0} silently.", workflow);

                            // Everything after this point reads and writes the configuration
                            // loaded here. CloudInstance then comes from the stored settings,
                            // whatever the workflow file held.
                            GlobalData.ConfigurationData = ConfigurationData.Read(workflow);
                            GlobalData.ConfigurationData.CloudInstance = Settings.Common.GCPInstance;

                            // Finds any listed processes still running. Without the force-kill
                            // argument nothing is stopped, so the second poll still finds them and
                            // the install stops.
                            var runningProcesses = Pages.MetroInUsePage.PollForProcesses(GlobalData.ConfigurationData.ProcessesToShutDown);
                            if (runningProcesses.Any())
                            {
                                // The processes were confirmed in use by the user, shut them down.
                                if (Utility.GetValuePresenceFromArg(args, Properties.Settings.Default.ForceKillApplicationsArgumentPattern))
                                {
                                    // Only runs when the force-kill argument is present.
                                    Pages.MetroInUsePage.KillAllProcesses(runningProcesses);
                                }

                                // poll again to see if our kill actions worked
                                if ( (runningProcesses = Pages.MetroInUsePage.PollForProcesses(GlobalData.ConfigurationData.ProcessesToShutDown)).Any() )
                                {
                                    // Names every process that survived the kill attempt; the
                                    // install returns here without touching the system.
                                    Logger.Log(Level.Error, "The following processes were not shutdown, the installation cannot continue: {0}", String.Join(",", runningProcesses.Select(x => x.Name)));
                                    return;
                                }
                            }
                            // Applies the workflow's proxy transport before any network work,
                            // including license and cloud calls.
                            ProxyHelper.SetProxyTransport(GlobalData.ConfigurationData.TransportType);
                            
                            if (!silentFlagPresent)
                            {
                                Logger.Log(Level.Info, "Executing workflow {0}.", workflow);
                                // start up the app with the specified workflow
                                try
                                {
                                    // Interactive mode with a preset workflow; uninstallRequested
                                    // decides whether the App starts in uninstall mode.
                                    var menu = new App(workflow, uninstallRequested);
                                    menu.InitializeComponent();
                                    menu.Run();
                                }
                                catch (Exception ex)
                                {
                                    Logger.Log(Level.Info, "Unhandled exception: {0}", ex);
                                }
                            }
                            else
                            {
                                if (uninstallRequested)
                                {
                                    // were specific items set to be selected in the uninstall page via an arg
                                    if (!String.IsNullOrEmpty(Utility.GetValueFromArg(args, Properties.Settings.Default.UninstallSelectionData)))
                                    {
                                        // Splits the comma list and converts each item to an
                                        // UninstallItems value, with the second argument true. The
                                        // query is lazy, so the conversion runs only if
                                        // ToggleBasedOnItems below enumerates it.
                                        var uninstallItemList = Utility.GetValueFromArg(args, Properties.Settings.Default.UninstallSelectionData).Split(',').Select(item => Utility.ConvertToEnum<UninstallSelectionData.UninstallItems>(item, true));

                                        // The requested items are applied only when the workflow
                                        // holds no UninstallSelectionData yet. If the workflow
                                        // already has one, its selection is kept and the request
                                        // is only logged.
                                        var uninstallSelectionData = GlobalData.ConfigurationData.GetDataForType<UninstallSelectionData>();
                                        Logger.Log(Level.Info, "Uninstall items have been requested: {0}", Utility.GetValueFromArg(args, Properties.Settings.Default.UninstallSelectionData));
                                        if (uninstallSelectionData == null)
                                        {
                                            uninstallSelectionData = new UninstallSelectionData();

                                            uninstallSelectionData.ToggleBasedOnItems(uninstallItemList);

                                            GlobalData.ConfigurationData.Data.Add(uninstallSelectionData);
                                        }
                                    }

                                    // Uninstall skips all parameter validation and the license,
                                    // SQL and credential setup used by installs.
                                    GlobalData.ConfigurationData.SilentMode = true;
                                    GlobalData.ConfigurationData.UninstallMode = true;

                                    // Reorders the deployment tasks for uninstall before they run.
                                    // Only the deployment list is processed here, with the same
                                    // per-task handler as an install.
                                    Pages.DeploymentPage.ReorderTasksForUninstall();
                                    GlobalData.ConfigurationData.DeploymentSteps.TaskComplete += ActionListTaskComplete;
                                    GlobalData.ConfigurationData.DeploymentSteps.Process();
                                    // The handler is removed right after processing so a later run
                                    // does not fire it twice per task.
                                    GlobalData.ConfigurationData.DeploymentSteps.TaskComplete -= ActionListTaskComplete;

                                    // Failures are only logged; no status or server version is
                                    // changed on this path.
                                    if (GlobalData.ConfigurationData.DeploymentSteps.HasErrors(ErrorSeverity.Error))
                                    {
                                        Logger.Log(Level.Error, "Uninstall was NOT successful");
                                    }
                                }
                                else
                                {
                                    // Every value is read up front. A missing argument gives null
                                    // or empty, and later code either fills a default, derives a
                                    // value or throws ArgumentNullException.
                                    var serialKey = Utility.GetValueFromArg(args, Properties.Settings.Default.LicenseKeyArgumentPattern);
                                    var installDir = Utility.GetValueFromArg(args, Properties.Settings.Default.InstallationPathArgumentPattern);
                                    var sqlUser = Utility.GetValueFromArg(args, Properties.Settings.Default.UsernameArgumentPattern);
                                    var sqlPassword = Utility.GetValueFromArg(args, Properties.Settings.Default.PasswordArgumentPattern);
                                    var adminUser = Utility.GetValueFromArg(args, Properties.Settings.Default.InstantAdminUsernameArgument);
                                    var adminPassword = Utility.GetValueFromArg(args, Properties.Settings.Default.InstantAdminPasswordArgument);
                                    var authentication = Utility.GetValueFromArg(args, Properties.Settings.Default.AuthenticationArgumentPattern);
                                    var sqlUsername = Utility.GetValueFromArg(args, Properties.Settings.Default.SqlUsernameArgumentPattern);
                                    var sqlPw = Utility.GetValueFromArg(args, Properties.Settings.Default.SqlPasswordArgumentPattern);
                                    var sqlAuth = Utility.GetValueFromArg(args, Properties.Settings.Default.SqlAuthenticationArgumentPattern);
                                    var instanceName = Utility.GetValueFromArg(args, Properties.Settings.Default.SqlInstanceNameArgumentPattern);
                                    var features = Utility.GetValueFromArg(args, Properties.Settings.Default.FeaturesArgumentPattern);
                                    var roles = Utility.GetValueFromArg(args, Properties.Settings.Default.RoleArgumentPattern);
                                    var ip = Utility.GetValueFromArg(args, Properties.Settings.Default.EnterpriseIPArgumentPattern);
                                    var updaterIP = Utility.GetValueFromArg(args, Properties.Settings.Default.UpdaterIPArgumentPattern);
                                    var platform = Utility.GetValueFromArg(args, Properties.Settings.Default.PlatformArgumentPattern);
                                    var useSSL = Utility.GetValuePresenceFromArg(args, Properties.Settings.Default.SSLArgumentPattern);
                                    var certificateThumbprint = Utility.GetValueFromArg(args, Properties.Settings.Default.CertificateThumbprintArgumentPattern);
                                    var country = Utility.GetValueFromArg(args, Properties.Settings.Default.CountryArgumentPattern);
                                    var timezone = Utility.GetValueFromArg(args, Properties.Settings.Default.TimezoneArgumentPattern);
                                    var languageCode = Utility.GetValueFromArg(args, Properties.Settings.Default.LanguagecodeArgumentPattern);
                                    var gcpInstance = Utility.GetValueFromArg(args, Properties.Settings.Default.GcpInstanceArgumentPattern);
                                    var gcpProject = Utility.GetValueFromArg(args, Properties.Settings.Default.GcpProjectArgumentPattern);
                                    string gcpZone = Utility.GetValueFromArg(args, Properties.Settings.Default.GcpZoneArgumentPattern);
                                    var cloudLinkAdminAccountUsername = Utility.GetValueFromArg(args, Properties.Settings.Default.CloudLinkAdminAccountUsernameArgumentPattern);
                                    var elasticUsername = Utility.GetValueFromArg(args, Properties.Settings.Default.ElasticsearchUsernameArgumentPattern);
                                    var elasticPassword = Utility.GetValueFromArg(args, Properties.Settings.Default.ElasticsearchPasswordArgumentPattern);
                                    var keepOldSnapshots = Utility.GetValueFromArg(args, Properties.Settings.Default.ElasticsearchKeepOldSnapshotsArgumentPattern);
                                    var migrationOption = Utility.GetValueFromArg(args, Properties.Settings.Default.ElasticsearchMigrationOptionArgumentPattern);


                                    // True only when the full remote set is present: key, install
                                    // folder, both credential pairs, both authentication modes,
                                    // instance, features, roles and enterprise IP. With cloudlink
                                    // authentication the CloudLink admin account username is
                                    // needed as well. It decides whether the repair shortcut below
                                    // applies.
                                    var remoteParamsHaveBeenProvided = 
                                        !String.IsNullOrEmpty(serialKey)
                                        && !String.IsNullOrEmpty(installDir)
                                        && !String.IsNullOrEmpty(sqlUser)
                                        && !String.IsNullOrEmpty(sqlPassword)
                                        && !String.IsNullOrEmpty(authentication)
                                        && !String.IsNullOrEmpty(sqlUsername)
                                        && !String.IsNullOrEmpty(sqlPw)
                                        && !String.IsNullOrEmpty(sqlAuth)
                                        && !String.IsNullOrEmpty(instanceName)
                                        && !String.IsNullOrEmpty(features)                                        
                                        && !String.IsNullOrEmpty(roles)
                                        && !String.IsNullOrEmpty(ip)
                                        && (!authentication.EqualsIgnoreCase("cloudlink") || !String.IsNullOrEmpty(cloudLinkAdminAccountUsername))
                                        ;

                                    // Update GlobalData.ConfigurationData
                                    GlobalData.ConfigurationData.SilentMode = true;
                                    // Always false at this point, since the uninstall case is
                                    // handled in the branch above.
                                    GlobalData.ConfigurationData.UninstallMode = uninstallRequested;
                                    // The GCP project, zone and instance are stored for
                                    // SetUpgradeStatus, which names the Compute Engine instance
                                    // with them.
                                    GlobalData.ConfigurationData.GcpInstance = gcpInstance;
                                    GlobalData.ConfigurationData.GcpProject = gcpProject;
                                    GlobalData.ConfigurationData.GcpZone = gcpZone;

                                    if (GlobalData.ConfigurationData.CloudInstance)
                                    {
                                        // On cloud instances LDAP searching defaults to disabled;
                                        // elsewhere null leaves the choice unset.
                                        GlobalData.ConfigurationData.DisableLdapSearching = true;
                                    }
                                    else
                                    {
                                        GlobalData.ConfigurationData.DisableLdapSearching = null;
                                    }
                                    // The argument overrides the default only when its value
                                    // parses as a boolean, such as "true" or "False". A bare flag
                                    // or any other text leaves the default in place.
                                    if (Utility.GetValuePresenceFromArg(args, Properties.Settings.Default.DisableLdapSearchingArgumentPattern))
                                    {
                                        string disableLdapSearchingFromArgValue = Utility.GetValueFromArg(args, Properties.Settings.Default.DisableLdapSearchingArgumentPattern);
                                        bool disableLdapSearching = false;
                                        if (Boolean.TryParse(disableLdapSearchingFromArgValue, out disableLdapSearching))
                                        {
                                            GlobalData.ConfigurationData.DisableLdapSearching = disableLdapSearching;
                                        }
                                    }

                                    // The deployment name, not a switch, marks an authentication
                                    // update. That mode reuses the current installation's settings
                                    // in place of most arguments.
                                    var isUpdateAuthentication = GlobalData.ConfigurationData.DeploymentName.Contains("Update Authentication");

                                    if (isUpdateAuthentication)
                                    {
                                        // Reads the existing server connection string so the SQL
                                        // details can be taken from the running installation.
                                        var connectionStringBuilder = new jaltaRen.DataAccess.ConnectionStringBuilder(jaltaRen.BAL.Settings.SettingsServerWrapper.ConnectionString);

                                        // Update SQL Instance
                                        instanceName = connectionStringBuilder.DataSource;

                                        // Update SQL Credential
                                        if (string.IsNullOrEmpty(sqlAuth))
                                        {
                                            // Without a SQL authentication argument, the
                                            // credentials come from the connection string. An
                                            // empty UserID means integrated security, so sqlAuth
                                            // becomes "windows"; otherwise it becomes "sql".
                                            instanceName = connectionStringBuilder.DataSource;
                                            sqlUsername = connectionStringBuilder.UserID;
                                            sqlPw = connectionStringBuilder.Password;
                                            sqlAuth = string.IsNullOrEmpty(connectionStringBuilder.UserID) ? "windows" : "sql";
                                        }

                                        // Update WebService Credential
                                        if (string.IsNullOrEmpty(authentication))
                                        {
                                            // With no authentication argument, the type stored in
                                            // the enterprise database picks it: DraleLio maps to
                                            // "basic", Windows to "windows" and CloudLink to
                                            // "cloudlink". Any other value leaves it empty.
                                            var connection = new EnterpriseDbWrapper();

                                            switch (connection.AuthenticationType)
                                            {
                                                case AuthenticationType.DraleLio:
                                                    authentication = "basic";
                                                    break;
                                                case AuthenticationType.Windows:
                                                    authentication = "windows";
                                                    break;
                                                case AuthenticationType.CloudLink:
                                                    authentication = "cloudlink";
                                                    break;
                                                default:
                                                    break;
                                            }
                                        }

                                        // This comparison is case-sensitive, unlike the other
                                        // authentication checks.
                                        if (authentication == "windows")
                                        {
                                            // For Windows authentication, when either admin value
                                            // is missing both are replaced by the service account
                                            // user and password.
                                            if (String.IsNullOrEmpty(adminUser) || String.IsNullOrEmpty(adminPassword))
                                            {
                                                adminUser = sqlUser;
                                                adminPassword = sqlPassword;
                                            }
                                        }

                                        // Update Features and administrationMethodType and platform
                                        var featuresForKeyValuePair = Settings.Common.FeatureList.Where(kvp => kvp.Value).Select(kvp => kvp.Key.ToString().ToLower()).ToArray();
                                        // Rebuilds the feature list from the features marked
                                        // enabled in settings, lowercased and joined. For example
                                        // two enabled features A and B give "a,b". The role is
                                        // forced to Administrator and the platform comes from the
                                        // license.
                                        features = string.Join(",", featuresForKeyValuePair);
                                        roles = "Administrator";
                                        platform = LicenseUtility.GetDraleLioPlatformType(null).ToString();
                                    }

                                    // Repair shortcut: it applies when the workflow file name
                                    // starts with "repair" or when the workflow version equals the
                                    // installed product version. Without the full parameter set it
                                    // then runs the steps directly, skipping validation and the
                                    // data setup below.
                                    if (Path.GetFileNameWithoutExtension(workflow).StartsWith("repair", StringComparison.CurrentCultureIgnoreCase)
                                        || (new Version(GlobalData.ConfigurationData.Version).Equals(new Version(jaltaRen.BAL.Settings.SettingsCommonWrapper.ProductVersion) )))
                                    {
                                        // we can allow this process to continue without having the full set of configuration parameters if we're uninstalling
                                        if (!remoteParamsHaveBeenProvided && !isUpdateAuthentication)
                                        {
                                            // if this workflow is an update license flow, make sure serverservice parameters are set
                                            if (Path.GetFileNameWithoutExtension(workflow).StartsWith("Update License", StringComparison.CurrentCultureIgnoreCase))
                                            {
                                                // Update License workflows still need service
                                                // credentials, so they are stored from whatever
                                                // arguments were given.
                                                SetServiceCredsData(authentication, sqlPassword, sqlUser, cloudLinkAdminAccountUsername);
                                            }

                                            try
                                            {
                                                // Any exception from the task lists is logged here,
                                                // and the return below keeps it away from Main's
                                                // argument handlers.
                                                RunPrereqsAndDeploymentSteps();
                                            }
                                            catch (Exception ex)
                                            {
                                                Logger.Log(ex);
                                            }
                                            return;
                                        }
                                    }

                                    // Checks only the arguments that carry values, so defaults
                                    // already in the workflow are left alone.
                                    ValidateParameters(args);

                                    // Enterprise is the server deployment type; it and
                                    // authentication updates are the only cases that configure
                                    // SQL, service credentials and the license.
                                    bool isServerInstall = GlobalData.ConfigurationData.DeploymentType == DeploymentType.Enterprise;
                                    if (isServerInstall || isUpdateAuthentication)
                                    {
                                        // Checks derived values, so for authentication updates the
                                        // instance comes from the connection string read above.
                                        if (String.IsNullOrEmpty(instanceName))
                                            throw new ArgumentNullException("sqliname", @"No sql instance name supplied.");

                                        if (String.IsNullOrEmpty(sqlAuth))
                                            throw new ArgumentNullException("sqlauthentication", @"No sql authentication supplied.");

                                        // Matches anywhere in the text without case, so "sql" or
                                        // "SQL" needs a username and password, while "windows"
                                        // does not.
                                        if (Regex.IsMatch(sqlAuth, "sql", RegexOptions.IgnoreCase))
                                        {
                                            if (String.IsNullOrEmpty(sqlUsername))
                                                throw new ArgumentNullException("sqlusername", @"No sql username supplied.");

                                            if (String.IsNullOrEmpty(sqlPw))
                                                throw new ArgumentNullException("sqlpassword", @"No sql password supplied.");
                                        }
                                    }

                                    // Service account credentials are required for server installs
                                    // and authentication updates. The CloudLink admin account
                                    // username is required only with cloudlink authentication.
                                    if (GlobalData.ConfigurationData.DeploymentType == DeploymentType.Enterprise || isUpdateAuthentication)
                                    {
                                        if (String.IsNullOrEmpty(sqlUser))
                                            throw new ArgumentNullException("username", @"No username supplied.");

                                        if (String.IsNullOrEmpty(sqlPassword))
                                            throw new ArgumentNullException("password", @"No password supplied.");
                                        
                                        // Dereferences authentication directly; the
                                        // required-argument checks above leave it non-null for
                                        // server installs.
                                        if (authentication.EqualsIgnoreCase("cloudlink") && String.IsNullOrEmpty(cloudLinkAdminAccountUsername))
                                            throw new ArgumentNullException("cloudlinkadminaccountusername", @"No CloudLink Admin Account Username supplied.");
                                    }

                                    if (!String.IsNullOrEmpty(installDir))
                                    {
                                        Logger.Log(Level.Info, @"Overriding installdir to {0}", installDir);

                                        // Ensures a trailing backslash so later path joins on
                                        // InstallDir keep the separator.
                                        Settings.Common.InstallDir = installDir.AppendIfDoesNotEndWith(@"\");
                                    }

                                    Logger.Log(Level.Info, @"Installdir set to {0}", Settings.Common.InstallDir);

                                    if (!Directory.Exists(Settings.Common.InstallDir))
                                    {
                                        // Creates the target folder before any task runs; on an
                                        // existing folder this call is skipped.
                                        Directory.CreateDirectory(Settings.Common.InstallDir);
                                    }

                                    if (GlobalData.ConfigurationData.CloudInstance)
                                    {
                                        var gcpUpgradeTimerStartTime = TimeSpan.Zero;
                                        var gcpUpgradeTimerInterval = TimeSpan.FromSeconds(30);
                                        // A zero due time fires the callback at once and then
                                        // every 30 seconds. It republishes the current shared
                                        // status and progress until Main's finally block disposes
                                        // the timer.
                                        gcpUpgradeTimer = new Timer(delegate (Object o)
                                                                    {
                                                                        SetUpgradeStatus(gcpUpgradeStatus, gcpUpgradeProgress);
                                                                    }, null, gcpUpgradeTimerStartTime, gcpUpgradeTimerInterval);
                                    }

                                    if (GlobalData.ConfigurationData.DeploymentType == DeploymentType.Enterprise || isUpdateAuthentication)
                                    {
                                        // The admin user and password are passed only here; the
                                        // repair shortcut above stores service credentials without
                                        // them.
                                        SetServiceCredsData(authentication, sqlPassword, sqlUser, cloudLinkAdminAccountUsername, adminUser, adminPassword);
                                    }

                                    if (isServerInstall || isUpdateAuthentication)
                                    {
                                        // SQL data is written for the same cases that passed the
                                        // SQL checks above.
                                        SetSqlInfoData(sqlPw, sqlAuth, instanceName, sqlUsername);
                                    }
                                    if (GlobalData.ConfigurationData.DeploymentType == DeploymentType.Enterprise)
                                    {
                                        // Elasticsearch credentials are mandatory for enterprise
                                        // installs; SetElasticsearchCredsData throws
                                        // ArgumentNullException when either is missing or invalid.
                                        SetElasticsearchCredsData(elasticUsername, elasticPassword);
                                        SetElasticsearchData(migrationOption, keepOldSnapshots);
                                        // Empty location values get defaults inside
                                        // SetLocationData; a missing IP falls back to the first
                                        // IPv4 address of this machine.
                                        SetLocationData(ip, country, timezone, languageCode, useSSL);

                                        if (useSSL)
                                        {
                                            // The thumbprint was already checked against the
                                            // certificate store in ValidateParameters.
                                            SetSslData(certificateThumbprint);
                                        }

                                    }
                                    else if (!isUpdateAuthentication)
                                    {
                                        // Remote and client installs need the enterprise server
                                        // address, since SetRemoteInstallData stores it for the
                                        // installed components.
                                        if (String.IsNullOrEmpty(ip))
                                            throw new ArgumentNullException("enterpriseIp", @"No enterprise IP address supplied.");

                                        // Writes the IPs and SSL choice both to the shared
                                        // settings and to the workflow data.
                                        SetRemoteInstallData(ip, updaterIP, useSSL);
                                    }

                                    if (!isUpdateAuthentication)
                                    {
                                        // Set Installed flags
                                        Settings.Client.Installed = GlobalData.ConfigurationData.DeploymentType == DeploymentType.Client;
                                        // Exactly one of the three Installed flags is set true,
                                        // chosen by deployment type. Authentication updates leave
                                        // the flags as the installation already has them.
                                        Settings.Server.Installed = GlobalData.ConfigurationData.DeploymentType == DeploymentType.Enterprise;
                                        Settings.RemoteServer.Installed = GlobalData.ConfigurationData.DeploymentType == DeploymentType.Remote;
                                    }

                                    Logger.Log(Level.Info, "Deployment Type {0}", GlobalData.ConfigurationData.DeploymentType);
                                    // Read after the flags are set, so only remote deployments
                                    // that received a GCP instance name are marked as cloud
                                    // hosted.
                                    if (Settings.RemoteServer.Installed && !String.IsNullOrEmpty(gcpInstance))
                                    {
                                        // on a remote server, if the gcp params were set, we're installing on cloud infrastructure
                                        Settings.Common.GCPInstance = true;
                                    }

                                    if (isServerInstall)
                                    {
                                        // Licensing runs only for server installs, after the SQL
                                        // and service data are in place.
                                        InstallLicense(serialKey);
                                    }

                                    // Applies feature and role choices before the repair workflow
                                    // is written, so the repair file records them.
                                    Utility.ConfigureFeatureSelection(features, roles, platform);
                                    // The repair workflow is created before the tasks run;
                                    // ActionListTaskComplete rewrites it after each task.
                                    Utility.CreateRepairWorkflow();

                                    RunPrereqsAndDeploymentSteps();
                                }
                            }
                        }
                    }
                }
            }
            catch (ArgumentNullException e)
            {
                // ArgumentNullException derives from ArgumentException, so it must be caught
                // first. Both log only the message, such as "No sql username supplied."
                Logger.Log(Level.Error, e.Message);
            }
            catch (ArgumentException e)
            {
                Logger.Log(Level.Error, e.Message);
            }
            catch (Exception e)
            {
                // Any other failure is logged with its full exception text.
                Logger.Log(Level.Error, "Unhandled exception caught: {0}", e);
            }
            finally
            {
                // Blocks until queued log entries are written, so a short silent run does not exit
                // with lines still pending.
                Logger.Detailed.WaitUntilFinishedProcessing();
                // On cloud instances the timer is stopped first, so it cannot overwrite the final
                // value sent next. "Completed" after success, the failure text, or the initial
                // "upgrading" if no tasks ran.
                if (GlobalData.ConfigurationData.CloudInstance)
                {
                    // if it's non-null, kill it.
                    if (gcpUpgradeTimer != null)
                        gcpUpgradeTimer.Dispose();
                    // finish update
                    SetUpgradeStatus(gcpUpgradeStatus, gcpUpgradeProgress);
                }
            }
        }

        // this method will validate only the arguments that have values as they will be sometimes defaulted if they are not explicitly sent in.
        // this is required to avoid being breaking certain features like repair/uninstall where usually everything else is defaulted.
        private static void ValidateParameters(string[] args)
        {
            // Each check below runs only when the argument has a value; absent arguments keep
            // workflow defaults.
            var installationPath = Utility.GetValueFromArg(args, Properties.Settings.Default.InstallationPathArgumentPattern);
            if (!String.IsNullOrEmpty(installationPath) && 
                !new ValidatePath().Validate(installationPath, null).IsValid)
            {
                // ValidatePath decides what counts as a valid folder; an invalid one stops the run
                // with this message.
                throw new ArgumentException("Invalid installation path provided", "path");
            }

            if (GlobalData.ConfigurationData.DeploymentType == DeploymentType.Enterprise)
            {
                var authentication = Utility.GetValueFromArg(args, Properties.Settings.Default.AuthenticationArgumentPattern);
                // Only basic, windows and cloudlink are accepted, compared without case.
                if (!String.IsNullOrEmpty(authentication) 
                    && !(authentication.Equals("basic", StringComparison.CurrentCultureIgnoreCase) 
                    || authentication.Equals("windows", StringComparison.CurrentCultureIgnoreCase)
                    || authentication.Equals("cloudlink", StringComparison.CurrentCultureIgnoreCase)))
                {
                    throw new ArgumentException(@"Invalid authentication method provided.", "authentication");
                }

                var sqlAuthentication = Utility.GetValueFromArg(args, Properties.Settings.Default.SqlAuthenticationArgumentPattern);
                if (!String.IsNullOrEmpty(sqlAuthentication)
                    && !(sqlAuthentication.Equals("sql", StringComparison.CurrentCultureIgnoreCase)
                    || sqlAuthentication.Equals("windows", StringComparison.CurrentCultureIgnoreCase)))
                {
                    throw new ArgumentException(@"Invalid SQL authentication method provided", "sqlauthentication");
                }

                var country = Utility.GetValueFromArg(args, Properties.Settings.Default.CountryArgumentPattern);
                // The country must match one entry of the configured Countries list, the same list
                // /country help prints.
                if (!String.IsNullOrEmpty(country)
                    && !Properties.Settings.Default.Countries.Cast<string>().ToList().Any(s => s.Equals(country, StringComparison.CurrentCultureIgnoreCase)))
                {
                    throw new ArgumentException(@"Invalid country provided.", "country");
                }

                var timezone = Utility.GetValueFromArg(args, Properties.Settings.Default.TimezoneArgumentPattern);
                TimeZoneRegionFromDB tZone;
                // Must parse as a TimeZoneRegionFromDB name, without case; Enum.TryParse also
                // accepts numeric text.
                if (!String.IsNullOrEmpty(timezone)
                    && !Enum.TryParse(timezone, true, out tZone))
                {
                    throw new ArgumentException(@"Invalid timezone provided.", "timezone");
                }

                var languageCode = Utility.GetValueFromArg(args, Properties.Settings.Default.LanguagecodeArgumentPattern);

                // The language code must be a key of the supported language list, such as "en-US".
                if (!String.IsNullOrEmpty(languageCode)
                    && !Helper.GetSupportedLanguageList().Any(language => language.Key.Equals(languageCode, StringComparison.CurrentCultureIgnoreCase)))
                {
                    throw new ArgumentException(@"Invalid language code provided.", "languagecode");
                }

                var useSSL = Utility.GetValuePresenceFromArg(args, Properties.Settings.Default.SSLArgumentPattern);
                var certificateThumbprint = Utility.GetValueFromArg(args, Properties.Settings.Default.CertificateThumbprintArgumentPattern);
                // With /ssl a thumbprint is required and must name a certificate SslUtility can
                // find.
                if (useSSL)
                {
                    if (String.IsNullOrEmpty(certificateThumbprint))
                        throw new ArgumentNullException("certificate", @"No certificate thumbprint supplied.");

                    if (!SslUtility.CertificateExists(certificateThumbprint))
                    {
                        throw new ArgumentException(@"Invalid certificate thumbprint provided.", "certificate");
                    }
                }

            }
            else if (!GlobalData.ConfigurationData.DeploymentName.Contains("Update Authentication"))
            {
                // Non-server installs, other than authentication updates, need a valid enterprise
                // IP even though the argument itself is optional; null fails here.
                var ip = Utility.GetValueFromArg(args, Properties.Settings.Default.EnterpriseIPArgumentPattern);
                var validateIP = new ValidateIpAddress();
                if (ip == null || !validateIP.Validate(ip, null).IsValid)
                {
                    throw new ArgumentException(@"Invalid enterprise IP provided.", "enterpriseIP");
                }
            }

            // A missing features argument gives null and skips the check.
            var features = Utility.GetValueFromArg(args, Properties.Settings.Default.FeaturesArgumentPattern);
            DraleLioFeature result;
            // Every comma-separated feature must parse as a DraleLioFeature. Surrounding spaces or
            // an empty entry, such as a trailing comma, fail this check.
            if (features != null && features.Split(',').Any(feat => !Enum.TryParse(feat, true, out result)))
            {
                throw new ArgumentException(@"One or more features specified were invalid", "features");
            }
        }

        private static void EnableWritingToConsole()
        {
            // The result is ignored; when there is no parent console, console writes simply go
            // nowhere.
            AttachConsole(-1);
        }

        private static void PrintHelpToConsole(string[] args)
        {
            Console.WriteLine();
            // With more than one argument, each topic switch present prints its list, so "/?
            // /country /timezone" prints both. Extra arguments that name no topic print only the
            // blank line.
            if (args.Length > 1)
            {
                // Print appropriate help to the console.
                // Countries...
                if (args.Any(arg => Regex.IsMatch(arg, @"^(/country)")))
                {
                    // Loop over country collection and print
                    Properties.Settings.Default.Countries.Cast<string>().ForEach(Console.WriteLine);
                }
                // Timezones...
                if (args.Any(arg => Regex.IsMatch(arg, @"^(/timezone|/tzone)")))
                {
                    Console.WriteLine("Value - Description");
                    // Time zones are printed in order of their UTC offset, each with its display
                    // text.
                    Enum.GetValues(typeof(TimeZoneRegionFromDB)).Cast<TimeZoneRegionFromDB>().OrderBy(tzone => TimeUtil.ToTimeSpan(tzone)).ForEach(tzone => Console.WriteLine("{0} - {1}", tzone, tzone.TypeConverterToString()));
                }
                // Languages...
                if (args.Any(arg => Regex.IsMatch(arg, @"^(/languagecode)")))
                {
                    Console.WriteLine("Please use only the language code. Example: /languagecode=\"en-US\"");
                    Helper.GetSupportedLanguageList().ForEach(language => Console.WriteLine(language.Key + " - " + language.Value));
                }
            }
            else
            {
                // The general help text is an embedded resource inside the installer assembly.
                Console.WriteLine(new StreamReader(Assembly.GetAssembly(typeof(Program)).GetManifestResourceStream("DraleLio.Installer.Core.Supplemental.commandlinehelp.txt")).ReadToEnd());
            }

            // Needed if console dialog doesn't have focus
            System.Windows.Forms.SendKeys.SendWait("{ENTER}");
        }

        /// <summary>
        /// Returns true only when the mutex is held by another process. A zero timeout never waits,
        /// and a thread that already owns the mutex, as this one does after the constructor,
        /// succeeds again.
        /// </summary>
        private static bool IsAnotherInstanceRunning()
        {
            var isOwned = mSingleApplicationMutex.WaitOne(TimeSpan.Zero, true);

            return isOwned == false;
        }
        
        /// <summary>
        /// Like the other Set*Data helpers, it removes the existing object of its type, updates it
        /// and adds it back. A fresh object is created only when none exists, so the update adds no
        /// second entry of the type.
        /// </summary>
        private static void SetRemoteInstallData(string enterpriseIp, string updaterIp, bool useSSL)
        {
            Logger.Log(Level.Info, @"Setting remote server installation path and IP...");

            var data = GlobalData.ConfigurationData.GetDataForType<RemoteInstallationPathsData>();
            if (data != null)
            {
                GlobalData.ConfigurationData.Data.Remove(data);
            }
            else
            {
                data = new RemoteInstallationPathsData();
            }

            // Chained assignment: each value goes into both the global settings and the workflow
            // data.
            data.EnterpriseServerIP = Settings.Common.EnterpriseIPAddress = enterpriseIp;
            data.UpdaterIP = Settings.Common.UpdaterIPAddress = updaterIp;
            data.SSL = Settings.Common.SSL = useSSL;

            GlobalData.ConfigurationData.Data.Add(data);
        }

        /// <summary>
        /// Licenses the server only when the current license is neither demo nor okay. An existing
        /// valid or demo license is kept, so upgrades reuse it.
        /// </summary>
        private static void InstallLicense(string serialKey)
        {
            //1. License where possible - no license info will be included in the config file
            //    - Client - new installations will not install a license, upgrading client will use any existing license data
            //    - Server  - fresh installations will install a 30 day trial license, upgrading the engine will use any existing license data
            var licStatus = LicenseUtility.ClientLicense.VerifyLicense(false);
            Logger.Log(Level.Verbose, "Initial license check reports: {0}", licStatus);
            if (licStatus != ValidationStatus.Demo && licStatus != ValidationStatus.Okay)
            {
                if (!String.IsNullOrEmpty(serialKey))
                {
                    Logger.Log(Level.Info, "Attempting to register license.");
                    // The install result is only logged; a failed key does not stop the run.
                    Logger.Log(Level.Info, "Register license result: {0}", LicenseUtility.ClientLicense.InstallLicense(serialKey, InstallationModes.Regular));
                }
                else
                {
                    // now attempt to install a DEMO
                    Logger.Log(Level.Info, "Attempting to install demo license.");
                    var registerSoftwareRequest = new jaltaRen.Configuration.EnterpriseServices.Management.Messages.RegisterSoftwareRequest()
                    {
                        RegisterSoftwareAs = jaltaRen.Configuration.EnterpriseServices.Management.Types.RegistrationType.Demo,
                    };

                    // With no key, asks the license service for a demo registration.
                    // CheckErrorsAndThrow raises any reported error before the expiry test below.
                    var registerSoftwareResponse = new Facade().LicenseService.RegisterSoftware(registerSoftwareRequest);
                    Logger.Log(Level.Info, "Demo license registration result: {0}", registerSoftwareResponse.InstallErrorResults);
                    registerSoftwareResponse.CheckErrorsAndThrow();

                    if (registerSoftwareResponse.InstallErrorResults == jaltaRen.Configuration.EnterpriseServices.Management.Types.InstallErrorResults.DemoExpired)
                    {
                        // An expired demo ends the run through Main's ArgumentException handler,
                        // which logs this message.
                        throw new ArgumentException("Unable to install demo license, demo trial period has ended. Please provide a license key.", @"key");
                    }
                }
            }
        }

        /// <summary>
        /// Stores enterprise location settings, filling defaults for empty values.
        /// </summary>
        private static void SetLocationData(string ipAddress, string country, string timezone, string languageCode, bool useSSL)
        {
            Logger.Log(Level.Info, "Setting enterprise location information...");

            var data = GlobalData.ConfigurationData.GetDataForType<LocationData>();
            if (data != null)
            {
                GlobalData.ConfigurationData.Data.Remove(data);
            }
            else
            {
                data = new LocationData();
            }

            // Without an IP argument, the first IPv4 address from DNS for this machine's host name
            // is used.
            data.IPAddress = String.IsNullOrEmpty(ipAddress) ? Dns.GetHostAddresses(Dns.GetHostName()).ToList().Find(ip => ip.AddressFamily == AddressFamily.InterNetwork).ToString() : ipAddress;
            // Country, time zone and language default to "Canada", Eastern (Montreal's) and "en-US".
            data.Country = String.IsNullOrEmpty(country) ? "Canada" : country;
            // The default time zone is stored as the enum name text.
            data.TimeZone = String.IsNullOrEmpty(timezone) ? TimeZoneRegionFromDB.Eastern.ToString() : timezone;
            data.Language = String.IsNullOrEmpty(languageCode) ? "en-US" : languageCode;
            data.UseSSL = useSSL;

            GlobalData.ConfigurationData.Data.Add(data);
        }

        /// <summary>
        /// Copies the certificate's name and thumbprint as SslUtility returns them, rather than the
        /// argument text, into the SSL data.
        /// </summary>
        private static void SetSslData(string certificateThumbprint)
        {
            Logger.Log(Level.Info, "Setting SSL Configuration information...");

            var data = GlobalData.ConfigurationData.GetDataForType<SslConfigurationData>();
            if (data != null)
            {
                GlobalData.ConfigurationData.Data.Remove(data);
            }
            else
            {
                data = new SslConfigurationData();
            }

            var cert = SslUtility.GetCertificate(certificateThumbprint);
            data.CertificateName = cert.Name;
            data.CertificateThumbprint = cert.ThumbPrint;

            GlobalData.ConfigurationData.Data.Add(data);
        }

        private static void SetElasticsearchCredsData(string username, string password)
        {
            // Missing credentials throw ArgumentNullException, which Main logs as a message and
            // stops on.
            if (String.IsNullOrEmpty(username))
            {
                throw new ArgumentNullException("elasticUsername", @"No Elasticsearch username provided.");
            }

            if (String.IsNullOrEmpty(password))
            {
                throw new ArgumentNullException("elasticPassword", @"No Elasticsearch password provided.");
            }

            // The password is masked before logging; the username is logged as given.
            Logger.Log(Level.Info, "Setting Elasticsearch Creds Data information. username: [{0}], password: [{1}]",
                username, jaltaRen.MCC.Server.Common.Elasticsearch.Security.CredentialManager.Mask(password));

            try
            {
                // Validator exceptions are rethrown as ArgumentNullException carrying the
                // validator's message, so Main's first handler logs only that text.
                jaltaRen.MCC.Server.Common.Elasticsearch.Security.CredentialManager.ValidateUsername(username);
            }
            catch (Exception ex)
            {
                throw new ArgumentNullException(@"elasticUsername", ex.Message);
            }

            try
            {
                // The second argument false is passed as given to ValidatePassword.
                jaltaRen.MCC.Server.Common.Elasticsearch.Security.CredentialManager.ValidatePassword(password, false);
            }
            catch (Exception ex)
            {
                throw new ArgumentNullException(@"elasticPassword", ex.Message);
            }


            var data = GlobalData.ConfigurationData.GetDataForType<ElasticsearchCredsData>();
            if (data != null)
            {
                GlobalData.ConfigurationData.Data.Remove(data);
            }
            else
            {
                data = new ElasticsearchCredsData();
            }

            data.Username = username;
            data.Password = password;
            // The confirmation field is set to the same password so later checks on the pair pass.
            data.PasswordConfirm = password;

            GlobalData.ConfigurationData.Data.Add(data);

            Logger.Log(Level.Info, "Set Elasticsearch Creds Data. {0}", data);
        }

        /// <summary>
        /// Stores the index migration choice and the keep-snapshots flag for the enterprise
        /// Elasticsearch setup.
        /// </summary>
        private static void SetElasticsearchData(string migrationOption, string keepSnapshots)
        {
            Logger.Log(Level.Info, "Setting Elasticsearch Data information. " +
                "migrationOption: [{0}], keepSnapshots: [{1}]. Defaults to [MigrationOption.DeleteIndexesAsMigrated] and [true]",
                migrationOption, keepSnapshots);

            MigrationOption indexMigrationOption;
            // Case-sensitive parse. An empty or unknown value gives DeleteIndexesAsMigrated; for
            // example "deleteindexesasmigrated" would also fall back because of its case.
            if (!Enum.TryParse(migrationOption, out indexMigrationOption))
            {
                indexMigrationOption = MigrationOption.DeleteIndexesAsMigrated;
            }

            // default to true as "true"
            keepSnapshots = String.IsNullOrEmpty(keepSnapshots) ? "true" : keepSnapshots;

            var data = GlobalData.ConfigurationData.GetDataForType<ElasticsearchData>();
            if (data != null)
            {
                GlobalData.ConfigurationData.Data.Remove(data);
            }
            else
            {
                data = new ElasticsearchData();
            }

            data.MigrationOption = indexMigrationOption;
            // Boolean.Parse accepts "true" or "false" in any case. Other text, such as "yes",
            // throws FormatException, which Main's general handler logs.
            data.KeepOldSnapshots = Boolean.Parse(keepSnapshots);

            GlobalData.ConfigurationData.Data.Add(data);

            Logger.Log(Level.Info, "Set Elasticsearch Data. {0}", data);
        }

        /// <summary>
        /// Optional parameters default to empty strings, so callers without admin or CloudLink
        /// values store empties, not nulls.
        /// </summary>
        private static void SetServiceCredsData(string authentication, string password, string username, 
            string cloudLinkAdminAccountUsername = "", string adminUsername = "", string adminPassword = "")
        {
            Logger.Log(Level.Info, @"Setting service credentials...");

            var data = GlobalData.ConfigurationData.GetDataForType<ServiceCredsData>();
            if (data != null)
            {
                GlobalData.ConfigurationData.Data.Remove(data);
            }
            else
            {
                data = new ServiceCredsData();
            }

            // DraleLio is the default type, used for "basic" and any unrecognised value.
            data.AuthType = AuthenticationType.DraleLio;

            // Matched as lowercase substrings, so "Windows" or "cloudlink" of any case select
            // their types. Only the CloudLink case stores the admin account username.
            if (authentication.ToLower().Contains("windows"))
            {
                data.AuthType = AuthenticationType.Windows;
            }
            else if (authentication.ToLower().Contains("cloudlink"))
            {
                data.AuthType = AuthenticationType.CloudLink;
                data.CloudLinkAdminAccountUsername = cloudLinkAdminAccountUsername.IsNullOrEmpty() ? string.Empty : cloudLinkAdminAccountUsername;
            }

            data.Password = password;
            data.Username = username;
            // Admin credentials are stored as passed; windows authentication updates may have
            // filled them from the service account in Main.
            data.AdminUsername = adminUsername;
            data.AdminPassword = adminPassword;

            GlobalData.ConfigurationData.Data.Add(data);
        }

        /// <summary>
        /// Stores SQL connection settings for the deployment tasks.
        /// </summary>
        private static void SetSqlInfoData(string sqlpassword, string sqlauthentication, string instanceName, string sqlusername)
        {
            Logger.Log(Level.Info, @"Setting SQL information...");

            var data = GlobalData.ConfigurationData.GetDataForType<SqlInfoData>();
            if (data != null)
            {
                GlobalData.ConfigurationData.Data.Remove(data);
            }
            else
            {
                data = new SqlInfoData();
            }

            // Empty text means Windows authentication. Otherwise any text containing "sql",
            // without case, selects SQL authentication and everything else selects Windows.
            if (string.IsNullOrEmpty(sqlauthentication))
            {
                data.Authentication = SqlAuthenticationMode.WindowsAuthentication;
            }
            else
            {
                data.Authentication = Regex.IsMatch(sqlauthentication, "sql", RegexOptions.IgnoreCase) ? SqlAuthenticationMode.SqlAuthentication : SqlAuthenticationMode.WindowsAuthentication;
            }
            data.InstanceName = instanceName;
            data.Password = sqlpassword;
            data.Username = sqlusername;
            // The database file location is not user-chosen in silent installs.
            data.SpecifyDBLocation = false;

            GlobalData.ConfigurationData.Data.Add(data);

            // Logs the instance and mode but not the credentials.
            Logger.Log(Level.Info, @"SQL information set in memory: Instance Name {0} Sql Authentication mode {1}", data.InstanceName, Enum.GetName(typeof(SqlAuthenticationMode), data.Authentication));
        }

        /// <summary>
        /// Runs prerequisites, then deployment steps, then SSL tasks for enterprise installs,
        /// stopping at the first list that reports an Error-severity failure. A failure also sets
        /// the failure status for the cloud and restores the previous server version.
        /// </summary>
        private static void RunPrereqsAndDeploymentSteps()
        {
            // The handler is attached to all three lists before any runs and detached in finally,
            // so repeated calls never stack subscriptions.
            GlobalData.ConfigurationData.PreReqs.TaskComplete += ActionListTaskComplete;
            GlobalData.ConfigurationData.DeploymentSteps.TaskComplete += ActionListTaskComplete;
            GlobalData.ConfigurationData.SslTasks.TaskComplete += ActionListTaskComplete;

            try
            {
                // Execute pre-requisite steps
                GlobalData.ConfigurationData.PreReqs.Process();

                // If in silent mode work, stop if not successful
                if (GlobalData.ConfigurationData.PreReqs.HasErrors(ErrorSeverity.Error))
                {
                    Logger.Log(Level.Error, @"Some of the prerequisite tasks have failed. Please resolve any errors and restart the installation.");

                    gcpUpgradeStatus = @"Failed - please see DraleLio.Installer.Core.log";
                    gcpUpgradeProgress = "100%";
                    // Restores ServerVersion from PreviousVersion so a failed upgrade does not
                    // report the new version as installed.
                    RevertServerVersionToPreviousVersion();

                    return;
                }

                // Deployment steps run only after every prerequisite passed without an
                // Error-severity failure.
                GlobalData.ConfigurationData.DeploymentSteps.Process();

                // If in silent mode work, stop if not successful
                if (GlobalData.ConfigurationData.DeploymentSteps.HasErrors(ErrorSeverity.Error))
                {
                    Logger.Log(Level.Error, @"Some of the deployment tasks have failed. Please resolve any errors and restart the installation.");

                    gcpUpgradeStatus = @"Failed - please see DraleLio.Installer.Core.log";
                    gcpUpgradeProgress = "100%";
                    RevertServerVersionToPreviousVersion();

                    return;
                }

                if (GlobalData.ConfigurationData.DeploymentType == DeploymentType.Enterprise)
                {
                    // Get the SSL Configuration data.
                    var sslConfigData = GlobalData.ConfigurationData.GetDataForType<SslConfigurationData>();
                    // Set it on all tasks.
                    GlobalData.ConfigurationData.SslTasks.Where(x => x is Actions.IISTasks.ISslTask).Cast<Actions.IISTasks.ISslTask>().ForEach((t) =>
                    {
                        // Each SSL task is reset and then configured with the stored SSL data. If
                        // no SslConfigurationData was added, Configure receives null.
                        t.Reset();
                        t.Configure(sslConfigData);
                    });

                    GlobalData.ConfigurationData.SslTasks.Process();

                    // If in silent mode work, stop if not successful
                    if (GlobalData.ConfigurationData.SslTasks.HasErrors(ErrorSeverity.Error))
                    {
                        Logger.Log(Level.Error, @"Some of the SSL Configuration tasks have failed. Please resolve any errors and restart the installation.");

                        gcpUpgradeStatus = @"Failed - please see DraleLio.Installer.Core.log";
                        gcpUpgradeProgress = "100%";
                        RevertServerVersionToPreviousVersion();

                        return;
                    }
                }

                // On full success the repair workflow is no longer needed and is removed; on
                // failure it stays for a later repair run.
                Utility.DeleteRepairWorkflowFile();

                Logger.Log(Level.Info, "Silent configuration run complete.");
                // Read by the timer and by Main's finally block, which publishes it to the
                // instance metadata.
                gcpUpgradeStatus = "Completed";
                gcpUpgradeProgress = "100%";
            }
            finally
            {
                GlobalData.ConfigurationData.PreReqs.TaskComplete -= ActionListTaskComplete;
                GlobalData.ConfigurationData.DeploymentSteps.TaskComplete -= ActionListTaskComplete;
                GlobalData.ConfigurationData.SslTasks.TaskComplete -= ActionListTaskComplete;
            }
        }

        /// <summary>
        /// Runs after every task in whichever list is processing. It keeps the repair workflow
        /// current, aborts the list on an Error-severity failure unless a setting says to continue,
        /// and on cloud instances updates the progress figure.
        /// </summary>
        private static void ActionListTaskComplete(object sender, Actions.BaseActionTaskFinishedEventArgs e)
        {
            // Rewritten after every task so the repair file reflects progress up to the last
            // finished task.
            Utility.CreateRepairWorkflow();

            if (e.Task != null && e.Task.ErrorDetail != null && e.Task.ErrorDetail.ErrorSeverity == ErrorSeverity.Error)
            {
                if (Properties.Settings.Default.DontStopOnErrorsNoMatterWhat)
                {
                    Logger.Log(Level.Info, "CONTINUING SILENT INSTALL regardless of the error found in: " + e.Task.Name);
                }
                else
                {
                    Logger.Log(Level.Error, "ABORTING SILENT INSTALL due to error caught in task: " + e.Task.Name);
                    // Setting Abort tells the processing list to stop after this task; the list's
                    // HasErrors check then decides the outcome.
                    e.Abort = true;
                }
            }

            if (e.Task != null && GlobalData.ConfigurationData.CloudInstance)
            {
                // Progress divides by the total of all three lists, whichever are actually
                // processed.
                var scriptTaskCount = GlobalData.ConfigurationData.DeploymentSteps.Count + GlobalData.ConfigurationData.PreReqs.Count + GlobalData.ConfigurationData.SslTasks.Count;
                // Uses the count before incrementing. For example with 40 tasks in total, the
                // tenth completed task uses 9: 9 / 40 * 100 = 22.5, truncated to 22, giving "22%".
                var percentage = (int)((float)(mCurrentGcpTaskStepIndex++) / scriptTaskCount * 100);
                gcpUpgradeStatus = "upgrading";
                // A value of exactly 100 is reported as "0%".
                gcpUpgradeProgress = percentage == 100 ? "0%" : percentage + "%";

                Logger.Log(Level.Info, "GCP update status: upgrading");
                Logger.Log(Level.Info, "GCP update progress: {0}", gcpUpgradeProgress);
            }
        }


        /// <summary>
        /// Standard logging goes to the logs directory. If that setup or the redirects fail,
        /// logging restarts at Verbose level in the installer's own folder without redirects.
        /// </summary>
        private static void SetupLogging(bool withRedirects = false)
        {
            try
            {
                Logger.Detailed.SetupStandardLoggingToLogsDir();

                if (withRedirects)
                {
                    SetupLogRedirects();
                }
            }
            catch (Exception)
            {
                Logger.Detailed.SetupStandardLogging(mDefaultLogsFolder, Level.Verbose);
            }
        }

        private static void SetupLogRedirects()
        {
            // Uses the log folder from the registry when present, otherwise the installer's
            // folder.
            var dir = RegistryUtility.GetRegistryKeyDir();
            SetupLogRedirects(!String.IsNullOrEmpty(dir) ? dir : mDefaultLogsFolder);
        }

        private static void SetupLogRedirects(string logFolder)
        {
            // Log file names start with the executable's own name, so renaming it renames the
            // logs.
            var appName = Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().Location);

            // Setup Redirects for DraleLio.Installer.Core - Deployment.log ( Deployment Log )
            var deploymentLogName = appName + " - Deployment.log";
            var deploymentLogFile = new FileInfo(Path.Combine(logFolder, deploymentLogName));
            // Routes log output from the DeployPackageTask source into its own file, in addition
            // to the standard log.
            Logger.RuntimeRedirects.SetupRedirects(deploymentLogFile,
                typeof(Actions.DeployPackageTask).ToString());

            // Setup Redirects for DraleLio.Installer.Core - Deployment Verification.log (Deployment Verification Log)
            var deploymentVerificationLogName = appName + " - Deployment Verification.log";
            var deploymentVerificationLogFile = new FileInfo(Path.Combine(logFolder, deploymentVerificationLogName));
            Logger.RuntimeRedirects.SetupRedirects(deploymentVerificationLogFile, 
                typeof(Actions.DeploymentVerificationTask).ToString());

            // Setup Redirects for DraleLio.Installer.Core - Migrating Documentation.log (Migrating Documentation Log)
            var documentationLogName = appName + " - Migrating Documentation.log";
            var documentationLogFile = new FileInfo(Path.Combine(logFolder, documentationLogName));
            Logger.RuntimeRedirects.SetupRedirects(documentationLogFile,
                "DraleLio.Installer.Core.Actions.MigrateDocumentationTask"); // the task is out of the build

            // Setup Redirects for DraleLio.Installer.Core - System Check.log (System Check Log)
            var systemCheckLogName = appName + " - System Check.log";
            var systemCheckLogFile = new FileInfo(Path.Combine(logFolder, systemCheckLogName));
            Logger.RuntimeRedirects.SetupRedirects(systemCheckLogFile,
                "System.Check");
        }

        /// <summary>
        /// Logs any exception that escapes a non-UI thread as critical. It then rethrows it, and
        /// the finally block asks the application to exit.
        /// </summary>
        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            try
            {
                var exception = (Exception)e.ExceptionObject;
                Logger.Log(Level.CriticalError, "DraleLioSetup Unhandled Exception {0}", exception);

                throw exception;
            }
            finally
            {
                Application.Exit();
            }
        }

        /// <summary>
        /// Logs UI-thread exceptions routed here by Automatic mode, rethrows them and calls
        /// Application.Exit in finally.
        /// </summary>
        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            try
            {
                var exception = e.Exception;
                Logger.Log(Level.Error, "DraleLioSetup Thread Exception {0}", e.Exception);

                throw exception;
            }
            finally
            {
                Application.Exit();
            }
        }

        private static bool UpdateManifestRequested(string[] args)
        {
            // The pattern is anchored only at the start, so "/updatemanifest" with any suffix also
            // matches.
            return Utility.GetValuePresenceFromArg(args, "^(/updatemanifest)");
        }

        private static bool MergePatchRequested(string[] args)
        {
            // Unlike the manifest switch, the merge-patch pattern comes from application settings.
            return Utility.GetValuePresenceFromArg(args, Properties.Settings.Default.MergePatchArgumentPattern);
        }

        private static GoogleCredential GetCredential()
        {
            // Loads Application Default Credentials and blocks the calling thread until done.
            // Running the async call through Task.Run keeps its continuation off the caller's
            // synchronization context.
            var credential = Task.Run(() => GoogleCredential.GetApplicationDefaultAsync()).Result;
            if (credential.IsCreateScopedRequired)
            {
                // Credentials that need scopes are given the cloud-platform scope so Compute
                // Engine calls are allowed.
                credential = credential.CreateScoped(new[]
                {
                    @"https://www.googleapis.com/auth/cloud-platform"
                });
            }

            return credential;
        }

        /// <summary>
        /// Writes status and progress into the upgradeStatus and upgradeProgress metadata entries
        /// of this Compute Engine instance. Authentication updates are skipped, and any failure is
        /// logged and swallowed so the install continues.
        /// </summary>
        private static void SetUpgradeStatus(string status, string progress)
        {
            if (GlobalData.ConfigurationData.DeploymentName.Contains("Update Authentication"))
            {
                return;
            }

            try
            {
                Logger.Log(Level.Info, "SetUpgradeStatus, status: {0}, progress: {1}", status, progress);

                // A new service and credential are built on every call, including each timer tick.
                var gcpComputeEngineService = new ComputeService(new BaseClientService.Initializer
                {
                    HttpClientInitializer = GetCredential()
                });

                var fooInstance = gcpComputeEngineService.Instances.Get(
                    GlobalData.ConfigurationData.GcpProject,
                    GlobalData.ConfigurationData.GcpZone,
                    GlobalData.ConfigurationData.GcpInstance).Execute();

                // The instance is turned into JSON so the metadata items and fingerprint can be
                // read as plain tokens.
                JObject jFooInstance = JObject.Parse(JsonConvert.SerializeObject(fooInstance));
                JArray metadataItems = (JArray)jFooInstance.SelectToken("metadata.items");
                // Compute Engine accepts SetMetadata only with the current fingerprint; if
                // metadata changed since the read, the call is rejected and the catch logs it.
                string fingerprint = (string)jFooInstance.SelectToken("metadata.fingerprint");
                Logger.Log(Level.Info, "GCP metadata fingerprint is {0}", fingerprint);

                var metadata = new Metadata();
                metadata.Fingerprint = fingerprint;
                metadata.Items = new List<Metadata.ItemsData>();
                // Copies every existing item so SetMetadata, which replaces the whole set, keeps
                // unrelated keys. Only the two upgrade keys get new values, and keys that do not
                // exist yet are not added.
                foreach (JToken item in metadataItems)
                {
                    var key = (string)item.SelectToken("key");
                    var value = (string)item.SelectToken("value");
                    switch (key)
                    {
                        case "upgradeStatus":
                            value = status;
                            break;
                        case "upgradeProgress":
                            value = progress;
                            break;
                    }
                    metadata.Items.Add(new Metadata.ItemsData { Key = key, Value = value });
                }

                var setMetadata = gcpComputeEngineService.Instances.SetMetadata(metadata,
                    GlobalData.ConfigurationData.GcpProject,
                    GlobalData.ConfigurationData.GcpZone,
                    GlobalData.ConfigurationData.GcpInstance).Execute();
                // The operation's HTTP error message is logged when present; no retry is made.
                if (setMetadata != null && !setMetadata.HttpErrorMessage.IsNullOrEmpty())
                {
                    Logger.Log(Level.Error, "Exception while setting GCP upgrade metadata: {0}", setMetadata.HttpErrorMessage);
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, "Exception while setting GCP DraleLio server upgrade status: {0}", e.Message);
            }
        }

        private static void RevertServerVersionToPreviousVersion()
        {
            // Undoes the version bump of a failed upgrade by restoring the stored previous
            // version.
            jaltaRen.BAL.Settings.SettingsCommonWrapper.ServerVersion = jaltaRen.BAL.Settings.SettingsCommonWrapper.PreviousVersion;
        }

        /// <summary>
        /// Mask Passwords
        /// </summary>
        private static string[] MaskPasswords(string[] args)
        {
            // Edits the array in place, which is why Main passes a clone. An exception is logged
            // and the partly masked array is still returned.
            try
            {
                // Names compared without case; only arguments whose text before the first "="
                // equals one of these are masked.
                List<string> PasswordFields = new List<string>() { "/password", "/pw", "/sqlpassword", "/sqlpw", "/adminpassword", "/apw", "/elasticPassword" };

                for (int i = 0; i < args.Length; i++)
                {
                    if (!string.IsNullOrEmpty(args[i]))
                    {
                        // Splits on every "=". A value containing "=" still gives more than one
                        // part, and the whole value is masked; for example "/pw=a=b" becomes
                        // "/pw=******".
                        string[] argvalues = args[i].Split('=');

                        if ((argvalues.Length > 1) && (PasswordFields.Contains(argvalues[0], StringComparer.OrdinalIgnoreCase)))
                        {
                            args[i] = argvalues[0] + "=******";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Error in MaskPasswords() - {0}", ex.Message);
            }

            return args;
        }

    }
}
