using System;
using System.Collections.Generic;
using System.IO;
using System.Configuration;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Web.Configuration;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.BAL.Settings;
using jaltaRen.Framework.Common;
using Microsoft.Win32;
using jaltaRen.Framework.Common.Registry;
using jaltaRen.Framework.Common.DraleLioSetup;
using DraleLio.Installer.Core.Data;
using System.Security.Cryptography.X509Certificates;

namespace DraleLio.Installer.Core.Actions
{
    /// <summary>
    /// Installer step that writes one freshly generated machine key pair into every web app and
    /// service config, so all of them share the same decryption and validation keys.
    /// </summary>
    public class ConfigureMachineKey : BaseActionTask
    {
        public override void Process()
        {
            NotifyTaskProgressStatus("Configuring Machine Keys...", true);

            ClearErrorDetail();

            try
            {
                // The location of the previously configured machinekeys if this is an upgrade
                string fileName = Path.Combine(SettingsCommonWrapper.BackupDir, @"PFInstaller\KeyAdmin.config");

                // The backup KeyAdmin.config is kept only for re-encrypting credentials during
                // install or upgrade, so uninstall just removes it. A failed delete is logged and
                // does not fail the uninstall.
                if (GlobalData.ConfigurationData.UninstallMode)
                {
                    // On uninstall, we don't need to bother with re-generating or copying the machine keys.

                    // Just clean up the saved ones that we regenerated on an upgrade, so we don't leave them lying around.
                    if (File.Exists(fileName))
                    {
                        try
                        {
                            File.Delete(fileName);
                        }
                        catch (Exception e)
                        {
                            Logger.Log(Level.Info, "Error trying to delete {0}: {1}", fileName, e);
                        }
                    }

                    Logger.Log(Level.Info, "Uninstall mode detected, skipping checking for machine keys.");
                    return;
                }

                // This key is from Web.config under MiCCW
                const int ByteLength_DecryptionKey = 32;
                // 32 random bytes become a 64-character hex string. The pair is generated once per
                // run, so every config below receives the same values.
                string decryptionKey = GetRandomKey(ByteLength_DecryptionKey);

                // This key is from Web.config under MiCCW
                const int ByteLength_ValidationKey = 64;
                string validationKey = GetRandomKey(ByteLength_ValidationKey);
                
                // Set the strings of each config file
                string msccConfigFile = Path.Combine(SettingsCommonWrapper.InstallDir, @"WebSites\RenvoVik\Web.config");
                string authConfigFile = Path.Combine(SettingsCommonWrapper.InstallDir, @"WebSites\AuthorizationServer\Web.config");
                string proxyConfigFile = Path.Combine(SettingsCommonWrapper.InstallDir, @"WebSites\CloudLinkProxy\Web.config");
                string msccwConfigFile = Path.Combine(SettingsCommonWrapper.InstallDir, @"WebSites\DralelioConfig\Web.config");
                string matchConfigFile = Path.Combine(SettingsCommonWrapper.InstallDir, @"WebSites\WebConfig\Web.config");
                string configServiceConfigFile = Path.Combine(SettingsCommonWrapper.InstallDir, @"Services\ConfigService\ConfigService.exe.config");

                Logger.Log(Level.Info, "Configure machine keys started...");
                // The authorization server and SDK configs are required in every version. A
                // missing file throws, the outer catch records it, and the files after it are left
                // with their old keys.
                if (File.Exists(authConfigFile))
                {
                    // Overwriting the current Machinekey in Web.config
                    UpdateConfigFileMachineKeySection(authConfigFile, decryptionKey, validationKey);
                }
                else
                {
                    throw new FileNotFoundException("Unable to find authorization server web.config file", authConfigFile);
                }
                // Overwriting the current Machinekey in Web.config
                if (File.Exists(msccConfigFile))
                {
                    UpdateConfigFileMachineKeySection(msccConfigFile, decryptionKey, validationKey);
                }
                else
                {
                    throw new FileNotFoundException("Unable to find RenvoVik web.config file", msccConfigFile);
                }

                // CRM-19496 CloudLink - Credentials have empty value if upgrade not in existing directory
                // We need handle the following three cases:
                // 1. An upgrade from 8.5 or earlier.  There is no change to the encryption keys, existing CloudLink users are kept. 
                // 2. An upgrade from 9.0 or later.  The keys are generated randomly for this instance.  Therefore, CloudLink users encrypted with previous versions' keys are lost.  Clients must resubscribe if a cloudlink account is available.
                // 3. A new installation.  CloudLink disabled.  Keys are generated randomly for this instance.
                if (File.Exists(proxyConfigFile))
                {

                    // Get the config keys of the previous version if this is an upgrade.
                    MachineKeySection key = null;
                    // The backup is seeded from the proxy's current keys only when it does not
                    // exist yet. A backup kept from an earlier run keeps the keys the stored
                    // credentials were actually encrypted with.
                    if (!File.Exists(fileName))
                    {
                        Logger.Log(Level.Info, "File {0} doesn't exist so we will load the machine keys from the current CloudlinkProxy here {1}", fileName, proxyConfigFile);
                        key = ReadConfigFileMachineKeySection(proxyConfigFile);
                        Logger.Log(Level.Info, "Writing machine keys to {0}", fileName);
                        UpdateConfigFileMachineKeySection(fileName, key.DecryptionKey, key.ValidationKey);
                    }
                    // The proxy gets the new keys only after its old keys have been saved, because
                    // reading them back afterwards would return the new pair.
                    UpdateConfigFileMachineKeySection(proxyConfigFile, decryptionKey, validationKey);

                    Logger.Log(Level.Info, "Verifying if Cloudlink chat is enabled...");
                    RegistryKey regKey = RegistryKeyEx.OpenSubKey32Bit(Registry.LocalMachine, @"SOFTWARE\jaltaRen Software Inc\ZENVAFEN\Enterprise");
                    // A non-null CloudlinkClientId value is taken to mean stored credentials exist
                    // and must be carried over to the new keys.
                    if (regKey.GetValue("CloudlinkClientId", null) != null)
                    {
                        Logger.Log(Level.Info, "Cloudlink is enabled. Proceeding to re-encrypt credentials.");
                        KeyValuePair<string, string> creds = new KeyValuePair<string, string>();
                        // The credentials are read while the backup still holds the old keys, so
                        // they are decrypted with the keys that encrypted them. KeyAdmin is loaded
                        // inside Isolated, a fresh instance per use, so each read or write sees
                        // the keys currently in fileName.
                        using (var admin = new Isolated<KeyAdmin>(fileName))
                        {
                            Logger.Log(Level.Info, "Reading Cloudlink Credentials...");
                            creds = admin.Value.ReadCloudlinkCreds();
                        }
                        // The backup is switched to the new keys between the read and the write.
                        // If these steps were reordered, the credentials would be re-encrypted
                        // under the old keys again.
                        UpdateConfigFileMachineKeySection(fileName, decryptionKey, validationKey);
                        using (var admin = new Isolated<KeyAdmin>(fileName))
                        {
                            Logger.Log(Level.Info, "Encrypting Cloudlink credentials...");
                            admin.Value.WriteCloudlinkCreds(creds.Key, creds.Value);
                        }
                    }
                    else
                    {
                        // With no credentials to carry over, the backup is still moved to the new
                        // keys so that it matches the live configs.
                        UpdateConfigFileMachineKeySection(fileName, decryptionKey, validationKey);
                    }
                }
                else
                {
                    if ( new System.Version(GlobalData.ConfigurationData.Version) >= new System.Version(9,2,0,0))
                        throw new FileNotFoundException("Unable to find CloudlinkProxy web.config file", proxyConfigFile);
                    else
                        Logger.Log(Level.Info, "Skipping updating CloudlinkProxy. The version being installed is lower than 9.2.0.0 so it is expected that this file doesn't exist: {0} ", proxyConfigFile);
                }

                if (File.Exists(msccwConfigFile))
                    UpdateConfigFileMachineKeySection(msccwConfigFile, decryptionKey, validationKey);
                else
                {
                    // DralelioConfig exists only from 9.1.0.0. A missing file is an error only at or
                    // above that version.
                    if(new Version(GlobalData.ConfigurationData.Version) >= new Version(9,1,0,0))
                        throw new FileNotFoundException("Unable to find DraleLioConfig web.config file", msccwConfigFile);
                    else
                        Logger.Log(Level.Info, "Skipping updating DraleLioConfig. The version being installed is lower than 9.1.0.0 so it is expected that this file doesn't exist: {0} ", msccwConfigFile);
                }

                if (File.Exists(matchConfigFile))
                    UpdateConfigFileMachineKeySection(matchConfigFile, decryptionKey, validationKey);
                else
                    throw new FileNotFoundException("Unable to find WebConfig web.config file", matchConfigFile);
                if (File.Exists(configServiceConfigFile))
                {
                    if(new Version(GlobalData.ConfigurationData.Version) >= new Version(9,2,0,0))
                        UpdateConfigFileMachineKeySection(configServiceConfigFile, decryptionKey, validationKey);
                    else
                        Logger.Log(Level.Info, "Skipping updating ConfigService config file. The version being installed is lower than 9.2.0.0 so it is expected that this file doesn't require updating: {0} ", configServiceConfigFile);
                }
                else
                    throw new FileNotFoundException("Unable to find ConfigService config file", configServiceConfigFile);

                // CRM-13599, we need to make sure to copy the new machine keys into the deployment installers
                // as they might be needed for future repair packages.
                if (GlobalData.ConfigurationData.DeploymentType == DeploymentType.Enterprise)
                {
                    // CRM-16457: Check for the existing repair package for the server only, and remove it
                    // so it can be recreated with the new task included next time.
                    string repairFileName = DeploymentManager.FileNames[DeploymentType.Enterprise];
                    repairFileName = string.Format("Repair {0}", repairFileName);
                    string repairFullFileName = Path.Combine(jaltaRen.BAL.Settings.Common.ProgramDataDraleLioSetup, repairFileName);

                    Logger.Log(Level.Info, "Checking if the existing repair deploy file contains the ConfigureMachineKey task here: {0}", repairFullFileName);

                    // find the ConfigureMachineKey
                    if (File.Exists(repairFullFileName))
                    {
                        // This checks the task list of the current configuration, not the contents
                        // of the repair file. If no ConfigureMachineKey is listed, the stale
                        // repair package is deleted so it is rebuilt with this task included.
                        if (GlobalData.ConfigurationData.Data.Find(a => a.GetType() == typeof(ConfigureMachineKey)) == null)
                        {
                            Logger.Log(Level.Info, "ConfigureMachineKey not found in existing repair deploy file!");
                            Logger.Log(Level.Info, "So we will delete it in order for it to be recreated on next repair run with the new ConfigureMachineKey task included.");
                            // Clearing attributes first lets a read-only repair file be deleted.
                            File.SetAttributes(repairFullFileName, FileAttributes.Normal);
                            File.Delete(repairFullFileName);
                            Logger.Log(Level.Info, "Successfully deleted {0}", repairFullFileName);
                        }
                    }
                    else 
                    {
                        Logger.Log(Level.Info, "No existing repair deploy file found so no need to delete it.", repairFullFileName);
                    }
                }

                Logger.Log(Level.Info, "Configure machine keys completed!");
            }
            catch (Exception ex)
            {
                // Errors are collected rather than rethrown, so the installer shows the message
                // through ConfigureErrorDetail and can offer a retry.
                mErrors.AppendLine(ex.Message);
                Logger.Log(Level.Error, "Exception caught while attempting to configure machine keys: {0}", ex);
            }
            finally
            {
                ConfigureErrorDetail();
            }
        }


        /// <summary>
        /// Generate a random string.  This string is safe for use in web.config.
        /// </summary>
        /// <param name="bytelength">byte length of the random string</param>
        /// <returns>random string</returns>
        /// <remarks>Currently the string only contains upper case hexdecimal characters.</remarks>
        private static string GetRandomKey( int bytelength )
        {
            byte[] buff = new byte[bytelength];

            // Key material comes from the cryptographic random generator, not from System.Random.
            using ( RNGCryptoServiceProvider rngCsp = new RNGCryptoServiceProvider() )
            {
                rngCsp.GetBytes( buff );
            }

            StringBuilder sb = new StringBuilder( bytelength * 2 );
            for ( int i = 0; i < buff.Length; i++ )
            {
                // Each byte becomes two upper-case hex digits, so the output length is always
                // twice bytelength. For example, 64 bytes give 128 characters.
                sb.Append( string.Format( "{0:X2}", buff[i] ) );
            }

            return sb.ToString();
        }


        /// <summary>
        /// Updates the existing strings/values of each respective web config.
        /// </summary>
        private static void UpdateConfigFileMachineKeySection( string filePath, string decryptionKey, string validationKey )
        {
            try
            {
                // The part of the existing string which contains the machine key.
                ExeConfigurationFileMap exeMap = new ExeConfigurationFileMap();
                exeMap.ExeConfigFilename = filePath;
                // The file is opened through an exe file map, so any config path can be edited
                // without running inside that web application.
                Configuration configTable = ConfigurationManager.OpenMappedExeConfiguration( exeMap, ConfigurationUserLevel.None );

                MachineKeySection keySection = (MachineKeySection)configTable.GetSection( "system.web/machineKey" );
                keySection.DecryptionKey = decryptionKey;
                keySection.ValidationKey = validationKey;
                // The validation algorithm is forced to SHA1 on every file so all apps validate
                // with the same algorithm.
                keySection.Validation = MachineKeyValidation.SHA1;

                Logger.Log( Level.Info, "Updating machine key section in file: {0}", filePath );
                configTable.Save();
            }
            catch ( Exception e )
            {
                Logger.Log( Level.Error, "Exception caught while attempting to update config file {0}: {1}", filePath, e );

                // The error is rethrown so Process stops at the first failing file.
                throw;
            }
        }

        private static MachineKeySection ReadConfigFileMachineKeySection(string filePath)
        {
            try
            {
                // The part of the existing string which contains the machine key.
                ExeConfigurationFileMap exeMap = new ExeConfigurationFileMap();
                exeMap.ExeConfigFilename = filePath;
                Configuration configTable = ConfigurationManager.OpenMappedExeConfiguration(exeMap, ConfigurationUserLevel.None);

                Logger.Log(Level.Info, "Reading machine key section in file: {0}", filePath);
                // The returned section object holds the keys as stored in the file at the time of
                // reading.
                MachineKeySection keySection = (MachineKeySection)configTable.GetSection("system.web/machineKey");
                return keySection;
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, "Exception caught while attempting to update config file {0}: {1}", filePath, e);

                throw;
            }
        }
    }

    /// <summary>
    /// Used to encrypt CloudLink credentials.
    /// </summary>
    public class KeyAdmin : MarshalByRefObject
    {

        /// <summary>
        /// Runs inside Isolated so that Server decrypts with the machine keys from the config the
        /// instance was loaded with.
        /// </summary>
        public KeyValuePair<string, string> ReadCloudlinkCreds()
        {

            Logger.Log(Level.Info, "Reading Cloudlink client id..");
            string clientId = Server.CloudlinkClientId;
            Logger.Log(Level.Info, "Reading Cloudlink client secret..");
            string clientSecret = Server.CloudlinkClientSecret;
            return new KeyValuePair<string, string>(clientId, clientSecret);
        }
        /// <summary>
        /// Writing through Server encrypts the values with the keys of the current config. The
        /// method always returns true.
        /// </summary>
        public bool WriteCloudlinkCreds(string clientId, string clientSecret)
        {
            Logger.Log(Level.Info, "Encrypting Cloudlink client id..");
            Server.CloudlinkClientId = clientId;
            Logger.Log(Level.Info, "Encrypting Cloudlink client secret..");
            Server.CloudlinkClientSecret = clientSecret;
            return true;
        }
    }
}
