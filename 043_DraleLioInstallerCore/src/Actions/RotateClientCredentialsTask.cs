/*
 * Rewrites the encrypted client secrets in the ElderixClientCredentials section of ten installed
 * config files and keeps the client repository store in step with them. Process skips uninstall
 * mode and, when ClientCredsData is present, runs only if ForceRun is set. It then decides whether
 * to rotate, loads the store, removes deprecated client ids and calls UpdateClientIdClientSecret
 * for each file in a fixed order. Rotating writes a new secret to both the config and the store,
 * while aligning re-encrypts the secret already in the store into the config. Any exception stops
 * the remaining files and becomes the task's error text.
 */
using DraleLio.Installer.Core.Data;
using jaltaRen.BAL.Settings;
using jaltaRen.ZENVAFEN;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Security.Auth;
using jaltaRen.Framework.Common.Utils;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace DraleLio.Installer.Core.Actions
{
    public class RotateClientCredentialsTask : BaseActionTask
    {
        public override void Process()
        {
            Logger.Log(this, Level.Info, "Started RotateClientCredentialsTask...");
            ClearErrorDetail();
            try
            {
                // Returning here still runs the finally block, so ConfigureErrorDetail is called
                // with no errors recorded.
                if (GlobalData.ConfigurationData.UninstallMode)
                {
                    Logger.Log(this, Level.Info, "This task will not execute in uninstall mode.");
                    return;
                }

                //Force Upgrade current client creds on demand.
                var forceRun = false;
                // When no ClientCredsData exists, the task still runs with forceRun false, so
                // rotation then depends only on ClientSecretNeedsRotating.
                var clientCredData = GlobalData.ConfigurationData.GetDataForType<ClientCredsData>();
                if (clientCredData != null)
                {
                    forceRun = clientCredData.ForceRun;
                    if (!forceRun)
                    {
                        Logger.Log(this, Level.Info, "Skipping RotateClientCredentialsTask as ForceRun: {0}", clientCredData.ForceRun);
                        return;
                    }

                    Logger.Log(this, Level.Warning, "RotateClientCredentialsTask was forced to run on demand.");

                }

                NotifyTaskProgressStatus("Rotating Client Credentials", true);

                //Rotate Client Secret should be performed for new installation and reinstallation
                var rotateClientSecret = forceRun || ClientSecretNeedsRotating();

                // The rotate decision above works like this: with ForceRun true, all files rotate
                // without checking for defaults; with no ClientCredsData and a client still on a
                // default secret, ClientSecretNeedsRotating returns true and all ten rotate;
                // otherwise they are only aligned.
                var pathToClientAppConfig = Path.Combine(SettingsCommonWrapper.InstallDir, @"Applications\ContactCenterClient\ContactCenterClient.exe.config");
                var pathToMccsdkWebConfig = Path.Combine(SettingsCommonWrapper.InstallDir, @"WebSites\RenvoVik\Web.config");
                var pathToCloudlinkProxyWebConfig = Path.Combine(SettingsCommonWrapper.InstallDir, @"WebSites\CloudLinkProxy\Web.config");
                var pathToCCMWAWebConfig = Path.Combine(SettingsCommonWrapper.InstallDir, @"WebSites\Ccmwa\Web.config");
                var pathToConfigServiceConfig = Path.Combine(SettingsCommonWrapper.InstallDir, @"Services\ConfigService\ConfigService.exe.config");
                var pathToRoutingHpiqConfig = Path.Combine(SettingsCommonWrapper.InstallDir, @"Services\RoutingHPiQService\RoutingHPiQService.exe.config");
                var pathToRoutingMediaSevice = Path.Combine(SettingsCommonWrapper.InstallDir, @"Services\RoutingMediaService\RoutingMediaService.exe.config");
                var pathToRoutingInboundService = Path.Combine(SettingsCommonWrapper.InstallDir, @"Services\RoutingInboundService\RoutingInboundService.exe.config");
                var pathToRoutingOutboundService = Path.Combine(SettingsCommonWrapper.InstallDir, @"Services\RoutingOutboundService\RoutingOutboundService.exe.config");
                var pathToRotuingUPiQServiceConfig = Path.Combine(SettingsCommonWrapper.InstallDir, @"Services\RoutingUPiQService\RoutingUPiQService.exe.config");

                // The store is loaded once and shared by every call below, and deprecated keys are
                // removed before any secret is written. The files are processed in order and an
                // exception leaves the using block, so a missing file leaves the earlier files
                // updated and the later ones untouched.
                using (var store = new KnownClientRepository())
                {
                    store.Load();

                    Logger.Log(this, Level.Info, "Removing deprecated client keys...");
                    RemoveDeprecatedClientKeys(store);

                    Logger.Log(this, Level.Info, (rotateClientSecret ? "Updating new client secrets..." : "Align app.config encrypted client secrets with AuthorizationServer Clients.config secret values..."));

                    UpdateClientIdClientSecret(store, pathToClientAppConfig, rotateClientSecret);
                    UpdateClientIdClientSecret(store, pathToMccsdkWebConfig, rotateClientSecret);
                    UpdateClientIdClientSecret(store, pathToCloudlinkProxyWebConfig, rotateClientSecret);
                    UpdateClientIdClientSecret(store, pathToCCMWAWebConfig, rotateClientSecret);
                    UpdateClientIdClientSecret(store, pathToConfigServiceConfig, rotateClientSecret);
                    UpdateClientIdClientSecret(store, pathToRoutingHpiqConfig, rotateClientSecret);
                    UpdateClientIdClientSecret(store, pathToRoutingMediaSevice, rotateClientSecret);
                    UpdateClientIdClientSecret(store, pathToRoutingInboundService, rotateClientSecret);
                    UpdateClientIdClientSecret(store, pathToRoutingOutboundService, rotateClientSecret);
                    UpdateClientIdClientSecret(store, pathToRotuingUPiQServiceConfig, rotateClientSecret);
                }

                Logger.Log(this, Level.Info, "Finished RotateClientCredentialsTask.");
            }
            catch (Exception ex)
            {
                // Only the exception message goes into the user-visible errors; the full exception
                // goes to the log.
                mErrors.AppendLine(ex.Message);
                Logger.Log(this, Level.Severe, "Exception caught while attempting to rotate client credentials: {0}", ex);
            }
            finally
            {
                ConfigureErrorDetail();
            }
        }

        /// <summary>
        /// Returns true as soon as one loaded key has both the same id and the same secret as an
        /// entry in DralelioClientRepository; a key that matches only by id does not count. It uses
        /// its own repository instance, separate from the store that Process loads afterwards.
        /// </summary>
        public static bool ClientSecretNeedsRotating()
        {
            var needsRotating = false;

            var repository = new KnownClientRepository();

            var staticKeys = repository.DralelioClientRepository;

            repository.Load();
            foreach (var key in repository.Keys)
            {

                if (staticKeys.Any(k => k.Id.Equals(key.Id) && k.Secret.Equals(key.Secret)))
                {
                    needsRotating = true;
                    Logger.Log(Level.Info, "ClientSecretNeedsRotating() - clientId [{0}] is using a default secret", key.Id);
                    break;
                }
            }

            Logger.Log(Level.Info, "ClientSecretNeedsRotating() - return value: [{0}]", needsRotating);

            return needsRotating;
        }

        //Kept for legacy client credential check purposes. Do not remove.
        public static void RemoveDeprecatedClientKeys(KnownClientRepository store)
        {
            // Tracks only whether anything was removed, so that the summary log line is written
            // when nothing matched.
            var removedDeprecatedClient = false;

            List<string> deprecatedClientIdList = new List<string>()
            {
                "Ignite",
                "YourSite",
                "Enterprise",
                "MiContactCenterConfigurationManager",
                "Flex",
                "WFS",
                "ZENVAFENWeb",
                "EmployeePortal",
                "ProfessionalServices " // Added trailing space to remove LiveView PS Client Id
            };

            foreach (var key in store.Keys)
            {

                // Ids are compared exactly apart from case, with no trimming, so a stored
                // "ProfessionalServices" without the space is not removed.
                if (deprecatedClientIdList.Any(k => k.Equals(key.Id, StringComparison.OrdinalIgnoreCase)))
                {
                    store.DeleteKey(key.Id);
                    removedDeprecatedClient = true;
                    Logger.Log(Level.Info, "RemoveDeprecatedClientKeys() - clientId [{0}] has been removed from Clients.config", key.Id);
                }
            }

            if (!removedDeprecatedClient)
            {
                Logger.Log(Level.Info, "No deprecated clientIds were found in Clients.config");
            }
        }

        /// <summary>
        /// Throws if the file or the ElderixClientCredentials section is missing. Rotating writes a
        /// new secret to both the config and the store; aligning re-encrypts the stored secret.
        /// </summary>
        public static void UpdateClientIdClientSecret(KnownClientRepository store, string filePath, bool needsRotating)
        {
            if (!File.Exists(filePath))
            {
                throw new FileNotFoundException(String.Format("[{0}] is not found", filePath), filePath);
            }

            var appConfigFile = new System.Configuration.ExeConfigurationFileMap
            {
                ExeConfigFilename = filePath
            };
            var appConfig = System.Configuration.ConfigurationManager.OpenMappedExeConfiguration(appConfigFile, System.Configuration.ConfigurationUserLevel.None);
            // The section is read as an AppSettingsSection, so a section of another type also
            // gives null and throws below.
            var appConfigCredSection = appConfig.GetSection("ElderixClientCredentials") as System.Configuration.AppSettingsSection;

            if (appConfigCredSection == null)
            {
                throw new Exception("ElderixClientCredentials not found in " + filePath);
            }

            // The client id is read from this file, so each config decides which store entry it is
            // paired with.
            var clientId = appConfigCredSection.Settings["ClientId"].Value;

            var clientInfo = new KeyGenerator(clientId);

            // When rotating, KeyGenerator.Generate supplies both Secret and EncryptedSecret. When
            // aligning, the plain secret comes from the first store key whose id matches ignoring
            // case and is encrypted here; First throws InvalidOperationException if the store has
            // no such id.
            if (needsRotating)
            {
                clientInfo.Generate();
            }
            else
            {
                var secret = store.Keys.Where(c => c.Id.Equals(clientId, StringComparison.OrdinalIgnoreCase)).First().Secret;
                clientInfo.Secret = secret;
                clientInfo.EncryptSecret();
            }

            appConfigCredSection.Settings["ClientSecret"].Value = clientInfo.EncryptedSecret;

            // The config is saved before the store is changed, so a failure while saving leaves
            // the store entry unchanged.
            appConfig.Save();

            if (needsRotating)
            {
                // The store receives the plain secret from clientInfo.Secret, while the config
                // file holds only EncryptedSecret.
                var clientModel = new ClientModel(clientId, clientInfo.Secret);
                store.AddOrUpdateKey(clientModel);
                Logger.Log(Level.Info, "Update ClientId: [{0}] with new ClientSecret", clientId);
            }
            else
            {
                Logger.Log(Level.Info, "Update ClientId: [{0}] with encrypted ClientSecret from Clients.config", clientId);
            }
        }
    }
}
