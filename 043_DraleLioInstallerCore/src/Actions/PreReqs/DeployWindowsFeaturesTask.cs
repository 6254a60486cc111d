/*
 * Enables Windows features such as MSMQ, IIS and QWAVE by picking the system's package tool,
 * building an argument string for it and running it through a command-line task. Process first
 * checks requirements. Initialize then reads the include and exclude parameters into two fields,
 * and the argument builders read those fields, so Initialize has to run before any arguments are
 * built. The operating system version picks both the tool (pkgmgr on Vista, dism elsewhere) and
 * the per-OS dictionary that maps short feature keys to tool-specific names. Failures are gathered
 * in mErrors, and ConfigureErrorDetail is called in the finally block.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Windows;
using jaltaRen.Configuration.TaskManagement;

using Level = jaltaRen.Framework.Common.Logging.Level;
using DraleLio.Installer.Core.Utilities;
using DraleLio.Installer.Core.Data;
using DraleLio.Installer.Core.Utilities.SystemCheck;
using DraleLio.Installer.Core.Utilities.Exceptions;
using System.Xml.Serialization;

namespace DraleLio.Installer.Core.Actions.PreReqs
{
    public class DeployWindowsFeaturesTask : BaseActionTask
    {
        /// <summary>
        /// Collaborators are set only by the constructors below and used only inside Process.
        /// </summary>
        private readonly IOperatingSystemVersion mOperatingSystemVersion;
        private readonly IEnvironment mEnvironment;
        private readonly ICommandLineTask mCommandLineTask;

        public readonly IConfigurationData mConfigurationData;
        /// <summary>
        /// These two are only handed to CheckRequirementsAndThrow at the start of Process.
        /// </summary>
        private readonly IOperatingSystemUtility mOperatingSystemUtility;
        private readonly ILicenseUtility mLicenseUtility;

        /// <summary>
        /// Short keys from "include" parameters. The field starts empty, so a first run with null
        /// Parameters falls into the all-features mode. Keys are matched against the dictionaries
        /// case-sensitively, so "MSMQ" does not match "msmq".
        /// </summary>
        private IEnumerable<string> mRequestedFeatures = new List<string>();
        /// <summary>
        /// Keys from "exclude" parameters, consulted only when no include keys were given.
        /// </summary>
        private IEnumerable<string> mExcludedFeatures = new List<string>();

        /// <summary>
        /// Keys are the short names used in include and exclude parameters. Values are bare feature
        /// names, because the pkgmgr builder joins them with semicolons after /iu:. XmlIgnore makes
        /// XmlSerializer skip these public lookup tables.
        /// </summary>
        [XmlIgnore]
        public readonly Dictionary<string, List<string>> WindowsVistaFeaturesDictionary = new Dictionary<string, List<string>>
        {
            {
                "msmq",
                new List<string> {
                    "MSMQ-Container",
                    "MSMQ-Server",
                    "MSMQ-Multicast"
                }
            },
			{
                "iis",
                new List<string> {
                    "IIS-WebServerRole",
                    "IIS-RequestMonitor",
                    "IIS-WebServer",
                    "IIS-CommonHttpFeatures",
                    "IIS-StaticContent",
                    "IIS-DefaultDocument",
                    "IIS-HttpRedirect",
                    "IIS-ApplicationDevelopment",
                    "IIS-ASPNET",
                    "IIS-NetFxExtensibility",
                    "IIS-ASP",
                    "IIS-ISAPIExtensions",
                    "IIS-ISAPIFilter",
                    "IIS-RequestFiltering",
                    "IIS-WebServerManagementTools",
                    "IIS-ManagementConsole",
                    "IIS-ManagementService",
                    "IIS-IIS6ManagementCompatibility",
                    "IIS-Metabase",
                    "IIS-WMICompatibility",
                    "IIS-LegacyScripts",
                    "IIS-WindowsAuthentication"
                }
            }
        };

        /// <summary>
        /// Values already carry the /featurename: switch, so the dism builder only joins them with
        /// spaces. This table and the 2012 one also offer a "qwave" key; requesting it on Win7 or
        /// Win8 only produces a warning.
        /// </summary>
        [XmlIgnore]
        public readonly Dictionary<string, List<string>> Windows2008R2FeaturesDictionary = new Dictionary<string, List<string>>
        {
            {
                "msmq",
                new List<string> {
                    "/featurename:MSMQ-Server",
                    "/featurename:MSMQ-Multicast"
                }
            },
            {
                "iis",
                new List<string> {
                    "/featurename:IIS-WebServerRole",
                    "/featurename:IIS-RequestMonitor",
                    "/featurename:IIS-WebServer",
                    "/featurename:IIS-CommonHttpFeatures",
                    "/featurename:IIS-StaticContent",
                    "/featurename:IIS-DefaultDocument",
                    "/featurename:IIS-HttpRedirect",
                    "/featurename:IIS-ApplicationDevelopment",
                    "/featurename:IIS-ASPNET",
                    "/featurename:IIS-NetFxExtensibility",
                    "/featurename:IIS-ASP",
                    "/featurename:IIS-ISAPIExtensions",
                    "/featurename:IIS-ISAPIFilter",
                    "/featurename:IIS-RequestFiltering",
                    "/featurename:IIS-WebServerManagementTools",
                    "/featurename:IIS-ManagementConsole",
                    "/featurename:IIS-ManagementService",
                    "/featurename:IIS-IIS6ManagementCompatibility",
                    "/featurename:IIS-Metabase",
                    "/featurename:IIS-WMICompatibility",
                    "/featurename:IIS-LegacyScripts",
                    "/featurename:IIS-WindowsAuthentication",
                    "/featurename:IIS-ManagementScriptingTools"
                }
            },
            {
                "qwave",
                new List<string> {
                    "/featurename:QWAVE"
                }
            }
        };

        /// <summary>
        /// Used only for Win7, with the default format that has no /all.
        /// </summary>
        [XmlIgnore]
        public readonly Dictionary<string, List<string>> Windows7FeaturesDictionary = new Dictionary<string, List<string>>
        {
            {
                "msmq",
                new List<string> {
                    "/featurename:MSMQ-Container",
                    "/featurename:MSMQ-Server",
                    "/featurename:MSMQ-Multicast",
                }
            },
            {
                "iis",
                new List<string> {
                    "/featurename:IIS-WebServerRole",
                    "/featurename:IIS-RequestMonitor",
                    "/featurename:IIS-WebServer",
                    "/featurename:IIS-CommonHttpFeatures",
                    "/featurename:IIS-StaticContent",
                    "/featurename:IIS-DefaultDocument",
                    "/featurename:IIS-HttpRedirect",
                    "/featurename:IIS-ApplicationDevelopment",
                    "/featurename:IIS-ASPNET",
                    "/featurename:IIS-NetFxExtensibility",
                    "/featurename:IIS-ASP",
                    "/featurename:IIS-ISAPIExtensions",
                    "/featurename:IIS-ISAPIFilter",
                    "/featurename:IIS-RequestFiltering",
                    "/featurename:IIS-WebServerManagementTools",
                    "/featurename:IIS-ManagementConsole",
                    "/featurename:IIS-ManagementService",
                    "/featurename:IIS-IIS6ManagementCompatibility",
                    "/featurename:IIS-Metabase",
                    "/featurename:IIS-WMICompatibility",
                    "/featurename:IIS-LegacyScripts",
                    "/featurename:IIS-WindowsAuthentication",
                    "/featurename:IIS-ManagementScriptingTools"
                }
            }
        };

        /// <summary>
        /// Shared by Win2012, Win2012R2 and Win2016, and used with the /all format so DISM also
        /// enables the parent features of each listed feature.
        /// </summary>
        [XmlIgnore]
        public readonly Dictionary<string, List<string>> Windows2012FeaturesDictionary = new Dictionary<string, List<string>>
        {
            {
                "msmq",
                new List<string> {
                    "/featurename:MSMQ",
                    "/featurename:MSMQ-Multicast"
                }
            },
            {
                "iis",
                new List<string> {
                    "/featurename:IIS-WebServerRole",
                    "/featurename:IIS-RequestMonitor",
                    "/featurename:IIS-WebServer",
                    "/featurename:IIS-CommonHttpFeatures",
                    "/featurename:IIS-StaticContent",
                    "/featurename:IIS-DefaultDocument",
                    "/featurename:IIS-HttpRedirect",
                    "/featurename:IIS-ApplicationDevelopment",
                    "/featurename:IIS-ASPNET",
                    "/featurename:IIS-NetFxExtensibility",
                    "/featurename:IIS-ASP",
                    "/featurename:IIS-ISAPIExtensions",
                    "/featurename:IIS-ISAPIFilter",
                    "/featurename:IIS-RequestFiltering",
                    "/featurename:IIS-WebServerManagementTools",
                    "/featurename:IIS-ManagementConsole",
                    "/featurename:IIS-ManagementService",
                    "/featurename:IIS-IIS6ManagementCompatibility",
                    "/featurename:IIS-Metabase",
                    "/featurename:IIS-WMICompatibility",
                    "/featurename:IIS-LegacyScripts",
                    "/featurename:IIS-WindowsAuthentication",
                    "/featurename:IIS-NetFxExtensibility",
                    "/featurename:NetFx4Extended-ASPNET45",
                    "/featurename:IIS-NetFxExtensibility45",
                    "/featurename:IIS-ASPNET45",
                    "/featurename:WCF-HTTP-Activation45",
                    "/featurename:IIS-ManagementScriptingTools",
                    "/featurename:IIS-LegacySnapIn",
                    "/featurename:IIS-ApplicationInit",
                    "/featurename:IIS-WebSockets"
                }
            },
            {
                "qwave",
                new List<string> {
                    "/featurename:QWAVE"
                }
            }
        };

        /// <summary>
        /// Used for Win8 and Win81 with the same /all format as the 2012 table.
        /// </summary>
        [XmlIgnore]
        public readonly Dictionary<string, List<string>> Windows8FeaturesDictionary = new Dictionary<string, List<string>>
        {
            {
                "msmq",
                new List<string> {
                    "/featurename:MSMQ-Container",
                    "/featurename:MSMQ-Server",
                    "/featurename:MSMQ-Multicast",
                }
            },
            {
                "iis",
                new List<string> {
                    "/featurename:IIS-WebServerRole",
                    "/featurename:IIS-RequestMonitor",
                    "/featurename:IIS-WebServer",
                    "/featurename:IIS-CommonHttpFeatures",
                    "/featurename:IIS-StaticContent",
                    "/featurename:IIS-DefaultDocument",
                    "/featurename:IIS-HttpRedirect",
                    "/featurename:IIS-ApplicationDevelopment",
                    "/featurename:IIS-ASPNET",
                    "/featurename:IIS-NetFxExtensibility",
                    "/featurename:IIS-ASP",
                    "/featurename:IIS-ISAPIExtensions",
                    "/featurename:IIS-ISAPIFilter",
                    "/featurename:IIS-RequestFiltering",
                    "/featurename:IIS-WebServerManagementTools",
                    "/featurename:IIS-ManagementConsole",
                    "/featurename:IIS-ManagementService",
                    "/featurename:IIS-IIS6ManagementCompatibility",
                    "/featurename:IIS-Metabase",
                    "/featurename:IIS-WMICompatibility",
                    "/featurename:IIS-LegacyScripts",
                    "/featurename:IIS-WindowsAuthentication",
                    "/featurename:IIS-NetFxExtensibility",
                    "/featurename:NetFx4Extended-ASPNET45",
                    "/featurename:IIS-NetFxExtensibility45",
                    "/featurename:IIS-ASPNET45",
                    "/featurename:NetFx4-AdvSrvs",
                    "/featurename:WCF-HTTP-Activation45",
                    "/featurename:IIS-ApplicationInit",
                    "/featurename:IIS-WebSockets"
                }
            }
        };

        /// <summary>
        /// Each collaborator is passed as an interface, so a caller can substitute the OS query,
        /// the environment, the process runner and the requirement checks.
        /// </summary>
        public DeployWindowsFeaturesTask(
            IOperatingSystemVersion aOperatingSystemVersion,
            IEnvironment aEnvironment,
            ICommandLineTask aCommandLineTask,
            IOperatingSystemUtility operatingSystemUtility,
            ILicenseUtility licenseUtility)
        {
            mOperatingSystemVersion = aOperatingSystemVersion;
            mCommandLineTask = aCommandLineTask;
            mEnvironment = aEnvironment;
            mOperatingSystemUtility = operatingSystemUtility;
            mLicenseUtility = licenseUtility;
        }

        /// <summary>
        /// Default wiring with the concrete implementations.
        /// </summary>
        public DeployWindowsFeaturesTask()
            : this(
                new OperatingSystemVersion(),
                new EnvironmentWrapper(),
                new CommandLineTask(),
                new OperatingSystemUtility(),
                new LicenseUtility())
        {
        }

		public override void Process()
        {
            // This check returns before ClearErrorDetail and outside the try, so in uninstall mode
            // neither ClearErrorDetail nor ConfigureErrorDetail is called.
            if (GlobalData.ConfigurationData.UninstallMode)
            {
                Logger.Log(Level.Info, "This task will not be performed during uninstall.");
                return;
            }

            ClearErrorDetail();

            try
            {
                CheckRequirementsAndThrow(mOperatingSystemUtility, mLicenseUtility);

                // Parse and validate parameters
                Initialize();

                var osVersion = mOperatingSystemVersion.Current;

                // These are set by the OS switch below; its default case throws, so an empty
                // filename never reaches the command-line task.
                var executableFilename = string.Empty;
                var executableArguments = string.Empty;
				var executableFolder = string.Empty;

                // WOW64 redirects a 32-bit process on 64-bit Windows from system32 to SysWOW64, so
                // the sysnative alias is used to reach the native tool. A 64-bit process, or any
                // process on 32-bit Windows, uses system32 directly.
                if (mEnvironment.Is64BitOperatingSystem)
                {
                    executableFolder = mEnvironment.Is64BitProcess ? "system32" : "sysnative";
                }
                else
                {
                    executableFolder = "system32";
                }

                // Each case picks the tool and the dictionary for that OS. Any version not listed
                // throws InvalidOSException, which is caught below as an unsupported-OS error.
                switch (osVersion.OSVersion)
                {
					case OSVersion.Vista:
						// On Vista, pkgmgr receives a semicolon list after /iu:. For example,
						// including "msmq" gives "/iu:MSMQ-Container;MSMQ-Server;MSMQ-Multicast
						// /norestart".
						executableFilename = Path.Combine(mEnvironment.GetFolderPath(Environment.SpecialFolder.Windows), string.Format("{0}\\pkgmgr.exe", executableFolder));
                        executableArguments = GetPackageManagerArgumentFromRequestedFeatures(this.mRequestedFeatures, WindowsVistaFeaturesDictionary, mExcludedFeatures);
                        break;
                    case OSVersion.Win2008R2:
                        executableFilename = Path.Combine(mEnvironment.GetFolderPath(Environment.SpecialFolder.Windows), string.Format("{0}\\dism.exe", executableFolder));
                        executableArguments = GetDismArgumentFromRequestedFeatures(this.mRequestedFeatures, Windows2008R2FeaturesDictionary, mExcludedFeatures);
                        break;
                    case OSVersion.Win8:
                    case OSVersion.Win81:
                        executableFilename = Path.Combine(mEnvironment.GetFolderPath(Environment.SpecialFolder.Windows), string.Format("{0}\\dism.exe", executableFolder));
                        // The /all format string also enables parent features. Win7 and 2008 R2
                        // use the builder's default format, which has no /all.
                        executableArguments = GetDismArgumentFromRequestedFeatures(this.mRequestedFeatures, Windows8FeaturesDictionary, mExcludedFeatures, "/online /enable-feature /all {0} /NoRestart");
                        break;
                    case OSVersion.Win7:
                        executableFilename = Path.Combine(mEnvironment.GetFolderPath(Environment.SpecialFolder.Windows), string.Format("{0}\\dism.exe", executableFolder));
                        executableArguments = GetDismArgumentFromRequestedFeatures(this.mRequestedFeatures, Windows7FeaturesDictionary, mExcludedFeatures);
                        break;
                    case OSVersion.Win2012:
                    case OSVersion.Win2012R2:
                    case OSVersion.Win2016:
                        executableFilename = Path.Combine(mEnvironment.GetFolderPath(Environment.SpecialFolder.Windows), string.Format("{0}\\dism.exe", executableFolder));
                        executableArguments = GetDismArgumentFromRequestedFeatures(this.mRequestedFeatures, Windows2012FeaturesDictionary, mExcludedFeatures, "/online /enable-feature /all {0} /NoRestart");
                        break;
                    default:
                        throw new InvalidOSException();
                }

                Logger.Log(Level.Info, "Attempting to run: {0} {1}", executableFilename, executableArguments);

                // These named parameters replace any earlier parameters on the shared command-line
                // task.
                mCommandLineTask.Parameters = new List<TaskParameter>
                {
                    new TaskParameter("Filename", executableFilename),
                    new TaskParameter("Arguments", executableArguments),
                    new TaskParameter("WaitForExit", bool.TrueString)
                };

                mCommandLineTask.Process();

                // 0 is success, and 3010 is the Windows success code that signals a restart is
                // required, so both pass. Any other code appends a user message but does not
                // throw, and execution continues to the HasErrors check.
                switch (mCommandLineTask.ExitCode)
                {
                    case 0: break;
                    case 3010: break;
                    default:
                        Logger.Log(Level.Error, "An error was encountered while attempting to deploy windows features.");

                        mErrors.AppendLine("An error was encountered while attempting to deploy windows features. Please click Retry, and if the problem persists check the log for more details.");
                        break;
                }

                // A runner error is rethrown so that the general catch appends its own message; a
                // bad exit code and a runner error can therefore each add a message.
                if (mCommandLineTask.HasErrors)
                    throw new Exception(mCommandLineTask.ErrorDetail.Message);
            }
            catch (RequirementsWereNotMetException ex)
            {                
                // This path only logs and adds no text to mErrors, unlike the other two catches.
                Utility.LogRequirementsWereNotMetException(ex);
            }
            catch (InvalidOSException)
            {
                mErrors.AppendLine("The current operating system is not supported.");
                Logger.Log(Level.Error, "The current operating system is not supported.: {0}", mOperatingSystemVersion.Current);
            }
            catch (Exception ex)
            {
                // Catches everything else, including the rethrown runner error and failures from
                // parameter parsing or path building.
                mErrors.AppendLine("Exception occurred while attempting to enable windows services. Please click Retry, and if the problem persists check the log for more details.");
                Logger.Log(Level.Error, "Exception occurred while attempting to enable windows services: {0}", ex);
            }
            finally
            { 
                // Called on every path that entered the try, including after each catch.
                ConfigureErrorDetail();
            }            
        }

        #region HelperMethods

        /// <summary>
        /// Builds the pkgmgr /iu: list in one of three modes. Include keys win over exclude keys,
        /// and with neither, every feature in the dictionary is listed. Include keys keep their
        /// given order, unknown ones are dropped and reported, and duplicates repeat their names.
        /// If every include key is unknown, the result is "/iu: /norestart".
        /// </summary>
        private static string GetPackageManagerArgumentFromRequestedFeatures(IEnumerable<string> requestedFeatures,
            Dictionary<string, List<string>> featuresDictionary, IEnumerable<string> excludedFeatures)
        {
            if (requestedFeatures.Any())
            {
                // Joining a one-element array returns the name unchanged. Each key therefore
                // expands to its list joined by semicolons, and the lists of all kept keys are
                // joined by semicolons as well.
                var executableArguments = string.Format(
                "/iu:{0} /norestart", string.Join(";", requestedFeatures
                    .Where(featuresDictionary.ContainsKey)
                        .Select(featureKey => 
				        	string.Join(";", featuresDictionary[featureKey]
                                .Select(list =>
						            string.Join(";", new[] { list }))))));

                LogWarningIfMissingFeatures(requestedFeatures, featuresDictionary);
                return executableArguments;
            }

            // Exclusion uses the sequence's Contains, which compares strings case-sensitively, and
            // excluded keys missing from the table have no effect. For example, excluding "iis" on
            // Vista leaves "/iu:MSMQ-Container;MSMQ-Server;MSMQ-Multicast /norestart".
            if (excludedFeatures.Any())
            {
                var executableArguments = string.Format(
                "/iu:{0} /norestart", string.Join(";", featuresDictionary.Keys
                    .Where(key => !excludedFeatures.Contains(key))
                        .Select(featureKey =>
				        	string.Join(";", featuresDictionary[featureKey]
                                .Select(list =>
						            string.Join(";", new[] { list}))))));
                return executableArguments;
            }
            

		// With neither include nor exclude keys, every feature in the table is listed.
		return string.Format(
                "/iu:{0} /norestart", string.Join(";", featuresDictionary.Values
				        .Select(list => 
                            string.Join(";", list))));
        }

        /// <summary>
        /// Uses the same three modes as the pkgmgr builder, but joins names with spaces and places
        /// them into formatString, whose default omits /all. For example, including "qwave" with
        /// the 2008 R2 table gives "/online /enable-feature /featurename:QWAVE /NoRestart". With
        /// the Win7 table it logs a warning and gives "/online /enable-feature  /NoRestart".
        /// </summary>
        private static string GetDismArgumentFromRequestedFeatures(IEnumerable<string> requestedFeatures, 
            Dictionary<string, List<string>> featuresDictionary, IEnumerable<string> excludedFeatures, string formatString = "/online /enable-feature {0} /NoRestart")
        {
            if (requestedFeatures.Any())
            {
                var executableArguments = string.Format(formatString, string.Join(" ", requestedFeatures
                    .Where(featuresDictionary.ContainsKey)
                        .Select(featureKey =>
				        	string.Join(" ", featuresDictionary[featureKey]
                                .Select(list =>
						            string.Join(" ", new[] { list }))))));

                LogWarningIfMissingFeatures(requestedFeatures, featuresDictionary);
                return executableArguments;
            }

            // Reached only when no include keys were given. For example, excluding "msmq" and
            // "qwave" on 2012 leaves just the IIS names in the /all format.
            if (excludedFeatures.Any())
            {
                return string.Format(formatString, string.Join(" ", featuresDictionary.Keys
                    .Where(key => !excludedFeatures.Contains(key))
                        .Select(featureKey =>
				        	string.Join(" ", featuresDictionary[featureKey]
                                .Select(list =>
						            string.Join(" ", new[] {list}))))));
            }
                       
           // With neither list set, the names from every key are used.
           return string.Format(formatString, string.Join(" ", featuresDictionary.Values
                        .Select(list =>
                            string.Join(" ", list))));
        }

        /// <summary>
        /// Reports requested keys that are missing from the table as one comma-separated warning;
        /// for example, including "iis" and "foo" logs "foo". It is called only from the include
        /// branches, so unknown exclude keys are never reported.
        /// </summary>
        private static void LogWarningIfMissingFeatures(IEnumerable<string> requestedFeatures,
            Dictionary<string, List<string>> featuresDictionary)
        {
            if (requestedFeatures.Any(feature => !featuresDictionary.ContainsKey(feature)))
            {
                var missingFeatures = requestedFeatures.Where(feature => !featuresDictionary.ContainsKey(feature));

                Logger.Log(Level.Warn,
                    "Warning, the following requested windows feature components were not found: {0}",
                    string.Join(",", missingFeatures));
            }
        }

        /// <summary>
        /// Fills the include and exclude lists from parameters whose keys equal "include" or
        /// "exclude", ignoring case; several parameters with the same key give several entries.
        /// When Parameters is null, both lists keep their current values. The values are not
        /// checked here; unknown ones are reported later by LogWarningIfMissingFeatures.
        /// </summary>
        private void Initialize()
        {
            if (Parameters != null)
            {
                mRequestedFeatures = (from param in Parameters
                                    where param.Key.Equals("include", StringComparison.CurrentCultureIgnoreCase)
                                    select param.Value).ToList();

                mExcludedFeatures = (from param in Parameters
                                    where param.Key.Equals("exclude", StringComparison.CurrentCultureIgnoreCase)
                                    select param.Value).ToList();
            }

            if (mRequestedFeatures.Any())
                Logger.Log(Level.Info, "Include Features: {0}",
                    string.Join(",", mRequestedFeatures));

            if (mExcludedFeatures.Any())
                Logger.Log(Level.Info, "Exclude Features: {0}",
                    string.Join(",", mExcludedFeatures));

            // When both lists are empty, the argument builders take their all-features branch.
            if (!mRequestedFeatures.Any() && !mExcludedFeatures.Any())    
                Logger.Log(Level.Info, "No features requested nor excluded.  Using all for this OS.");
        }

        #endregion
    }
}
