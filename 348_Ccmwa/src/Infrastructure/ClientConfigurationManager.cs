/*
 * Finds and reconciles the JavaScript client configuration files for each ClientConfigurationType.
 * File locations come from IApplicationSettings properties read by reflection and are mapped to
 * physical paths. VerifyClientConfig picks the default file (a _MIGRATED copy wins if present),
 * reads its version, and for ChatPublic migrates an OldDefault file into it. It then reconciles an
 * existing customer file against that default, or copies the default to the customer location.
 * handleConfig drives each reconciliation: it fills in unknown versions, asks the version
 * comparison whether work is needed, passes both configurations to the migrator, and writes the
 * target only when migration succeeds.
 */
using Ccmwa.Common;
using Ccmwa.Common.Enums;
using Ccmwa.Models;
using Ccmwa.Services;
using jaltaRen.Framework.Common.Logging;
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Hosting;

namespace Ccmwa.Infrastructure
{
    public class ClientConfigurationManager : IClientConfigurationManager
    {
        private readonly ClientConfigurationType mClientConfigType;
        private readonly IApplicationSettings mAppSettings;
        private readonly IClientConfigurationParser mClientConfigParser;
        private readonly IClientConfigurationMigrator mClientConfigMigrator;
        private readonly IClientConfigurationWriter mClientConfigWriter;

        public ClientConfigurationManager(ClientConfigurationType ccType, IApplicationSettings appSettings, IClientConfigurationParser ccParser, IClientConfigurationMigrator ccMigrator, IClientConfigurationWriter ccWriter)
        {
            mClientConfigType = ccType;
            mAppSettings = appSettings;
            mClientConfigParser = ccParser;
            mClientConfigMigrator = ccMigrator;
            mClientConfigWriter = ccWriter;
        }

        public string GetOldDefaultConfigPath(ClientConfigurationType configType)
        {
            return GetConfigPath("OldDefault", configType);
        }

        public string GetDefaultConfigPath(ClientConfigurationType configType)
        {
            return GetConfigPath("Default", configType);
        }

        public string GetCustomerConfigPath(ClientConfigurationType configType)
        {
            return GetConfigPath("Customer", configType);
        }

        /// <summary>
        /// Turns the app-relative setting into a physical path for File.Exists and file IO.
        /// </summary>
        private string GetConfigPath(string whichOne, ClientConfigurationType configType)
        {
            string returnValue = HostingEnvironment.MapPath(GetConfigVirtualPath(whichOne, configType));
            return returnValue;
        }

        private string GetConfigVirtualPath(string whichOne, ClientConfigurationType configType)
        {
            // Example: whichOne "Customer" with ChatPublic looks up
            // CustomerChatPublicClientConfig. If the settings type has no such property,
            // GetProperty returns null and the GetValue call throws NullReferenceException.
            string propName = $"{whichOne}{configType.ToString()}ClientConfig";
            var returnValue = (string)mAppSettings.GetType().GetProperty(propName).GetValue(mAppSettings, null);
            return returnValue;
        }

        /// <summary>
        /// Checks the physical paths but returns the virtual path from settings, preferring the
        /// customer file over the shipped default.
        /// </summary>
        public string GetAvailableConfig(ClientConfigurationType configType)
        {
            // returnValue starts as a physical path only so File.Exists can test the default. Both
            // success branches replace it with a virtual path.
            string returnValue = GetDefaultConfigPath(configType);

            if (File.Exists(GetCustomerConfigPath(configType)))
            {
                returnValue = GetConfigVirtualPath("Customer", configType);
            }
            else if (File.Exists(returnValue))
            {
                returnValue = GetConfigVirtualPath("Default", configType);
            }
            else
            {
                string errMsg = $"ClientConfigurationManager :: Both the default and customer {configType.Description()} config files for chat are missing.  {configType.Description()} will not function.";
                Logger.Log(Level.Error, errMsg);
                // Logs and then throws when neither file exists, so callers never receive a path
                // for a missing configuration.
                throw new FileNotFoundException(errMsg);
            }

            return returnValue;
        }

        /// <summary>
        /// Only ChatPublic and ContactUs have a UseInternal...ClientConfig setting. Every other
        /// type throws ArgumentException.
        /// </summary>
        public bool UseInternalClientConfig(ClientConfigurationType configType)
        {
            bool returnValue = false;

            switch (configType)
            {
                case ClientConfigurationType.ChatPublic:
                case ClientConfigurationType.ContactUs:
                    string propName = $"UseInternal{configType.ToString()}ClientConfig";
                    // The unboxing cast requires the settings property to be a bool, otherwise it
                    // throws InvalidCastException.
                    returnValue = (bool)mAppSettings.GetType().GetProperty(propName).GetValue(mAppSettings, null);
                    break;
                default:
                    throw new ArgumentException("Only ChatPublic and ContactUs configurations can be internal|external");
            }

            return returnValue;
        }

        /// <summary>
        /// Besides direct calls, this is handed to the configuration writer as its logging
        /// callback.
        /// </summary>
        private void logComparrisonUpdate(string caller, string comparisonMessage, string actionMessage)
        {
            Logger.Log(Level.Info, "ClientConfigurationManager :: {0} :: {1} {2}", caller, comparisonMessage, actionMessage);
        }

        /// <summary>
        /// Acts only while ConfigVersion is Unknown. It first tries the version stamped on the
        /// file's first line and falls back to the parser's detection from file composition. It
        /// then populates the sections, so a configuration that is already known is neither re-read
        /// nor re-populated.
        /// </summary>
        private void updateFileVersion(ClientConfiguration clientConfig)
        {
            if (clientConfig.ConfigVersion == ClientConfigurationVersion.Unknown)
            {
                try
                {
                    // iteration4 starts at 1, so a version with no iteration suffix counts as
                    // iteration 1.
                    int version4 = 0;
                    int iteration4 = 1;
                    // ReadLines throws for a missing file and First throws
                    // InvalidOperationException for an empty one. Both land in the catch below.
                    string configVersion = File.ReadLines(clientConfig.ConfigLocation).First<string>();
                    if (!string.IsNullOrWhiteSpace(configVersion))
                    {
                        // Example: if the stripped text is "80103", Substring(4) gives iteration 3
                        // and Substring(0, 4) gives version 8010. With exactly four digits the
                        // iteration stays 1.
                        configVersion = jaltaRen.Ccmwa.Utilities.StripAllNonNumericChars(configVersion);
                        if (configVersion.Length > 4) // strip the iteration off
                        {
                            // TryParse always writes its out value, so a failed parse here leaves
                            // iteration4 at 0, not 1.
                            if (!int.TryParse(configVersion.Substring(4), out iteration4))
                            {
                                Logger.Log(Level.Info, "ClientConfigurationManager :: Unknown Config File Version :: {0} could not be converted to a valid version to analyze.", configVersion);
                            }
                            configVersion = configVersion.Substring(0, 4);
                        }
                    }
                    // A blank first line, or one with no digits left after stripping, fails this
                    // parse and triggers the composition-based detection.
                    if (!int.TryParse(configVersion, out version4))
                    {
                        Logger.Log(Level.Info, "ClientConfigurationManager :: The {1} {0} file is missing a version number so it's either corrupt or is previous to 8.0.1.0.  Trying to determine version based on file composition...", clientConfig.ConfigType.Description(), clientConfig.ConfigDescription);
                        mClientConfigParser.UpdateClientVersion(clientConfig);
                        Logger.Log(Level.Info, "ClientConfigurationManager :: The {2} {0} file was successfully parsed and determined to be version {1} based on it's composition.", clientConfig.ConfigType.Description(), clientConfig.ConfigVersion.Description(), clientConfig.ConfigDescription);
                    }
                    else if (Enum.IsDefined(typeof(ClientConfigurationVersion), version4))
                    {
                        clientConfig.ConfigVersion = (ClientConfigurationVersion)version4;
                        clientConfig.ConfigVersionIteration = iteration4;
                        Logger.Log(Level.Info, "ClientConfigurationManager :: The {2} {0} file was successfully parsed and determined to be version {1}, with an iteration of {3} based on the version number reported within the file.", clientConfig.ConfigType.Description(), clientConfig.ConfigVersion.Description(), clientConfig.ConfigDescription, clientConfig.ConfigVersionIteration);
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log(Level.Error, "ClientConfigurationManager :: Could not parse the version from {0}.  {1} will not function. {2}", clientConfig.ConfigLocation, clientConfig.ConfigType.Description(), ex.Message);
                }

                // This runs in its own try so that sections are still populated when version
                // detection above failed, and vice versa.
                try
                {
                    mClientConfigParser.PopulateClientConfigSections(clientConfig);
                }
                catch (Exception ex)
                {
                    Logger.Log(Level.Error, "ClientConfigurationManager :: Could not populate the client config sections for {0}.  {1} will not function. {2}", clientConfig.ConfigLocation, clientConfig.ConfigType.Description(), ex.Message + " :: " + ex.StackTrace);
                }
            }
        }

        /// <summary>
        /// Returns true when the pair needs work. That happens when the target has a lower version,
        /// or an equal version with a lower iteration. It also happens when a Default target is
        /// newer than an OldDefault or Customer source. A version whose numeric value is 0 on
        /// either side is treated as undetermined and never triggers work. The two out messages
        /// always describe the decision for logging.
        /// </summary>
        private bool isTargetConfigNewerThanSourceConfig(ClientConfiguration targetConfig, ClientConfiguration sourceConfig, out string comparisonMessage, out string actionMessage)
        {
            int targetVersion = (int)targetConfig.ConfigVersion;
            int sourceVersion = (int)sourceConfig.ConfigVersion;
            string tFullVer = $"{targetConfig.ConfigVersion.Description()}.{targetConfig.ConfigVersionIteration}";
            string sFullVer = $"{sourceConfig.ConfigVersion.Description()}.{sourceConfig.ConfigVersionIteration}";

            bool returnValue = false;
            if (targetVersion == 0 && sourceVersion == 0)
            {
                comparisonMessage = $"{targetConfig.ConfigDescription} {targetConfig.ConfigType.Description()} was unknown to be newer than, older than, or current with the {sourceConfig.ConfigDescription} {sourceConfig.ConfigType.Description()} config";
                actionMessage = "so could not perform an update.";
                returnValue = false;
            }
            else if (targetVersion == 0 && sourceVersion > 0)
            {
                comparisonMessage = $"{targetConfig.ConfigDescription} {targetConfig.ConfigType.Description()} was unknown to be newer than, older than, or current with the {sourceConfig.ConfigDescription} {sourceConfig.ConfigType.Description()} {sFullVer} config. The {sourceConfig.ConfigDescription} config version was determined but something is wrong with the default config.  Please check the contents of the file.";
                actionMessage = "Could not perform an update, but one may be neccessary.";
                returnValue = false;
            }
            else if (targetVersion > 0 && sourceVersion == 0)
            {
                comparisonMessage = $"{targetConfig.ConfigDescription} {targetConfig.ConfigType.Description()} {tFullVer} was confirmed, but the {sourceConfig.ConfigDescription} {sourceConfig.ConfigType.Description()} config could not be determined.";
                actionMessage = "Could not perform an update, but one may be neccessary. Please check the contents of the file.";
                returnValue = false;
            }
            else if (targetVersion < sourceVersion)
            {
                comparisonMessage = $"{targetConfig.ConfigDescription} {targetConfig.ConfigType.Description()} {tFullVer} config is older than {sourceConfig.ConfigDescription} {sourceConfig.ConfigType.Description()} {sFullVer} config";
                actionMessage = "so an update was required.";
                returnValue = true;
            }
            else if (targetVersion > sourceVersion)
            {
                comparisonMessage = $"{targetConfig.ConfigDescription} {targetConfig.ConfigType.Description()} {tFullVer} config is newer than {sourceConfig.ConfigDescription} {sourceConfig.ConfigType.Description()} {sFullVer} config";
                // The descriptions are compared ordinally against the strings assigned in
                // VerifyClientConfig. A target described as "MigratedDefault" therefore takes the
                // final else and returns false.
                if (targetConfig.ConfigDescription.Equals("Default", StringComparison.Ordinal)
                    && sourceConfig.ConfigDescription.Equals("OldDefault", StringComparison.Ordinal))
                {
                    actionMessage = "so a MIGRATION was required.";
                    returnValue = true;
                }
                else if (targetConfig.ConfigDescription.Equals("Default", StringComparison.Ordinal)
                    && sourceConfig.ConfigDescription.Equals("Customer", StringComparison.Ordinal))
                {
                    actionMessage = "so an UPDATE was required.";
                    returnValue = true;
                }
                else
                {
                    actionMessage = "so no migration OR update was required.";
                    returnValue = false;
                }

            }
            else if (targetVersion == sourceVersion && targetConfig.ConfigVersionIteration == sourceConfig.ConfigVersionIteration)
            {
                comparisonMessage = $"{targetConfig.ConfigDescription} {targetConfig.ConfigType.Description()} {tFullVer} config is equal to {sourceConfig.ConfigDescription} {sourceConfig.ConfigType.Description()} {sFullVer} config";
                actionMessage = "so no update was required.";
                returnValue = false;
            }
            else if (targetVersion == sourceVersion && targetConfig.ConfigVersionIteration > sourceConfig.ConfigVersionIteration)
            {
                comparisonMessage = $"{targetConfig.ConfigDescription} {targetConfig.ConfigType.Description()} {tFullVer} config is newer than {sourceConfig.ConfigDescription} {sourceConfig.ConfigType.Description()} {sFullVer} config";
                actionMessage = "however an update may be required. If you want to have your config synchronize with the default template, change the version at the top of the config file to be one less than {2}, save and then restart ZENVAFENWa.";
                returnValue = false;
            }
            else if (targetVersion == sourceVersion && targetConfig.ConfigVersionIteration < sourceConfig.ConfigVersionIteration)
            {
                comparisonMessage = $"{targetConfig.ConfigDescription} {targetConfig.ConfigType.Description()} {tFullVer} config is older than {sourceConfig.ConfigDescription} {sourceConfig.ConfigType.Description()} {sFullVer} config";
                actionMessage = "so an update was required.";
                returnValue = true;
            }
            else
            {
                comparisonMessage = $"{targetConfig.ConfigDescription} {targetConfig.ConfigType.Description()} {tFullVer} config could not be compared to {sourceConfig.ConfigDescription} {sourceConfig.ConfigType.Description()} {sFullVer} config";
                actionMessage = "and a determination as to why is unknown so no update was performed. Please check the contents of both files.";
                returnValue = false;
            }

            return returnValue;
        }

        /// <summary>
        /// In both calls from VerifyClientConfig the target is the default configuration object.
        /// The migrator may change it and the writer persists it.
        /// </summary>
        private async Task handleConfig(ClientConfiguration sourceConfiguration, ClientConfiguration targetConfiguration, ClientConfigurationType configType, ClientConfigUpdateType configUpdateType)
        {
            if (configUpdateType == ClientConfigUpdateType.Undefined)
            {
                Logger.Log(Level.Error, "ClientConfigurationManager :: No valid configuration update type was provided. Cannot migrate or update.");
                return;
            }

            // Versions and sections are filled in lazily so that the comparison and the migrator
            // see parsed data. Objects that already carry a version are not re-read.
            if (sourceConfiguration.ConfigVersion == ClientConfigurationVersion.Unknown)
            {
                updateFileVersion(sourceConfiguration);
            }
            if (targetConfiguration.ConfigVersion == ClientConfigurationVersion.Unknown)
            {
                updateFileVersion(targetConfiguration);
            }

            string comparisonMessage = string.Empty;
            string actionMessage = string.Empty;
            if (isTargetConfigNewerThanSourceConfig(targetConfiguration, sourceConfiguration, out comparisonMessage, out actionMessage))
            {
                // The target is written only when the migrator reports success. The comparison and
                // action messages travel with it so the writer can log the outcome through
                // logComparrisonUpdate.
                if (mClientConfigMigrator.Migrate(sourceConfiguration, targetConfiguration, configUpdateType))
                {
                    await mClientConfigWriter.WriteConfigAsync(targetConfiguration, true, comparisonMessage, actionMessage, logComparrisonUpdate);
                }
                else
                {
                    logComparrisonUpdate("isTargetConfigNewerThanSourceConfig **NO MIGRATION**", comparisonMessage, actionMessage);
                }
            }
            else
            {
                logComparrisonUpdate("isTargetConfigNewerThanSourceConfig **NO UPDATE REQUIRED**", comparisonMessage, actionMessage);
            }
        }

        /// <summary>
        /// ChatPublic and ContactUs return early when the settings select an external
        /// configuration. Every other type is always processed.
        /// </summary>
        public async Task VerifyClientConfig(ClientConfigurationType configType)
        {
            if (configType == ClientConfigurationType.ChatPublic || configType == ClientConfigurationType.ContactUs)
            {
                if (!UseInternalClientConfig(configType))
                {
                    return;
                }
            }
            // Only ChatPublic gets an OldDefault path. For other types the empty path leaves
            // oldDefaultConfig null, so no migration from it can run.
            string oldDefaultConfigPath = configType == ClientConfigurationType.ChatPublic ? GetOldDefaultConfigPath(configType) : string.Empty;
            string defaultConfigPath = GetDefaultConfigPath(configType);
            string customerConfigPath = GetCustomerConfigPath(configType);
            // Example: ".../chat.js" becomes ".../chat_MIGRATED.js". String.Replace rewrites every
            // ".js" occurrence in the path, not only the extension.
            string migratedDefaultConfigPath = string.IsNullOrWhiteSpace(defaultConfigPath) ? string.Empty : defaultConfigPath.Replace(".js", "_MIGRATED.js");

            ClientConfiguration oldDefaultConfig = null;
            if (!string.IsNullOrWhiteSpace(oldDefaultConfigPath))
            {
                oldDefaultConfig = new ClientConfiguration() { ConfigDescription = "OldDefault", ConfigLocation = oldDefaultConfigPath, ConfigType = configType };
            }
            ClientConfiguration defaultConfig = new ClientConfiguration() { ConfigDescription = "Default", ConfigLocation = defaultConfigPath, ConfigType = configType };
            ClientConfiguration migratedDefaultConfig = null;
            if (!string.IsNullOrWhiteSpace(migratedDefaultConfigPath))
            {
                migratedDefaultConfig = new ClientConfiguration() { ConfigDescription = "MigratedDefault", ConfigLocation = migratedDefaultConfigPath, ConfigType = configType };
            }
            ClientConfiguration customerConfig = new ClientConfiguration() { ConfigDescription = "Customer", ConfigLocation = customerConfigPath, ConfigType = configType };

            // When a _MIGRATED file exists, it replaces the shipped default as the reference for
            // every step below.
            if (migratedDefaultConfig != null && File.Exists(migratedDefaultConfig.ConfigLocation))
            {
                defaultConfig = migratedDefaultConfig;
            }

            if (File.Exists(defaultConfig.ConfigLocation))
            {
                // The version must be read here because the log lines below print it before
                // handleConfig runs.
                updateFileVersion(defaultConfig);

                // The OldDefault migration runs only for ChatPublic, only when an OldDefault file
                // exists, and only when the default is not already the migrated copy.
                if (!defaultConfig.ConfigDescription.Equals("MigratedDefault", StringComparison.Ordinal) && oldDefaultConfig != null && !string.IsNullOrWhiteSpace(oldDefaultConfig.ConfigLocation) && File.Exists(oldDefaultConfig.ConfigLocation))
                {
                    Logger.Log(Level.Info, "ClientConfigurationManager :: Previous default config found. Attempting migration to the new default version {0}.{1}...", defaultConfig.ConfigVersion.Description(), defaultConfig.ConfigVersionIteration);
                    await handleConfig(oldDefaultConfig, defaultConfig, configType, ClientConfigUpdateType.DefaultConfigMigration);
                }

                // Customer reconciliation runs after the OldDefault step and uses the same
                // defaultConfig object that the migration may have changed.
                if (File.Exists(customerConfig.ConfigLocation))
                {
                    Logger.Log(Level.Info, "ClientConfigurationManager :: Customer config found. Reconcilling with the shipped default version {0}.{1}...", defaultConfig.ConfigVersion.Description(), defaultConfig.ConfigVersionIteration);
                    await handleConfig(customerConfig, defaultConfig, configType, ClientConfigUpdateType.CustomerFileUpdate);
                }
                else
                {
                    // With no customer file, the default is copied into the customer location,
                    // which GetAvailableConfig then prefers.
                    await mClientConfigWriter.CopyConfigAsync(defaultConfig.ConfigLocation, customerConfig.ConfigLocation, configType);
                }
            }
            else if (File.Exists(customerConfig.ConfigLocation))
            {
                // The customer version is read only for the log message. Nothing is compared or
                // written when the default file is missing.
                updateFileVersion(customerConfig);
                Logger.Log(Level.Info, "ClientConfigurationManager :: The default {0} config file is missing, however the customer file was found. No comparison can be done to discern if the version ({1}) is supported.", configType.Description(), customerConfig.ConfigVersion.Description());
            }
            else
            {
                Logger.Log(Level.Error, "ClientConfigurationManager :: Both the default and customer {0} config files for chat are missing.  {0} will not function.", configType.Description());
            }
        }
    }
}
