/*
 * Pre-install check that searches the Windows uninstall registry entries for antivirus keywords
 * and warns the user once if any match. The 32-bit view is scanned first and, on a 64-bit OS, the
 * native view afterwards; within each subkey the key name, then each value name, then each value's
 * data are tested. The first match records a warning and returns, and ConfigureErrorDetail then
 * applies Warning severity. Errors reading one key or value are logged and skipped, so one
 * unreadable entry does not stop the scan.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Win32;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Registry;
using DraleLio.Installer.Core.Data;

namespace DraleLio.Installer.Core.Actions.PreReqs.SystemRequirements
{
    public class WarnIfAntiVirusIsFoundInSystemTask : BaseActionTask
    {
        /// <summary>
        /// Loaded once from settings into a list when the type is first used; later changes to the
        /// settings are not seen.
        /// </summary>
        private static readonly IEnumerable<string> AntiVirusKeywordsList = Properties.Settings.Default.AntiVirusKeywords.Cast<string>().ToList();

        private const string mUninstallKey = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Uninstall";
        private readonly IRegistryManager mRegistryManager;

        /// <summary>
        /// Every registry read goes through this manager; the parameterless constructor supplies a
        /// RegistryManager.
        /// </summary>
        public WarnIfAntiVirusIsFoundInSystemTask(IRegistryManager registryManager)
        {
            mRegistryManager = registryManager;
        }

        public WarnIfAntiVirusIsFoundInSystemTask() : this(new RegistryManager()) { }

        public override void Process()
        {
            // Returns before ClearErrorDetail, leaving earlier error detail untouched in uninstall
            // mode.
            if (GlobalData.ConfigurationData.UninstallMode)
            {
                return;
            }

            ClearErrorDetail();

            try
            {
                // Reads the 32-bit view of HKLM, where 32-bit programs on a 64-bit OS keep their
                // uninstall entries.
                var subKeyNames = mRegistryManager.Get32BitSubKeyNames(RegistryHive.LocalMachine, mUninstallKey);
                foreach (var subKeyName in subKeyNames)
                {
                    // Per-subkey try: a failure while reading this subkey's values is logged as a
                    // warning and the loop moves on to the next subkey.
                    try
                    {
                        if (CheckForKnownAntiVirusNamesAndWarn(subKeyName))
                        {
                            return;
                        }

                        var subkeyValues = mRegistryManager.Get32BitValueNames(RegistryHive.LocalMachine, String.Format("{0}\\{1}", mUninstallKey, subKeyName));
                        foreach (var keyValueName in subkeyValues)
                        {
                            if (CheckForKnownAntiVirusNamesAndWarn(keyValueName))
                            {
                                return;
                            }

                            var keyValue = mRegistryManager.GetKeyValue32Bit(RegistryHive.LocalMachine, String.Format("{0}\\{1}", mUninstallKey, subKeyName), keyValueName);
                            // The inner try covers only the keyword test of the value data; a
                            // failure in GetKeyValue32Bit itself is caught by the subkey-level
                            // catch, skipping the rest of that subkey.
                            try
                            {
                                if (keyValue != null && CheckForKnownAntiVirusNamesAndWarn(keyValue))
                                {
                                    return;
                                }
                            }
                            catch (Exception ex)
                            {
                                Logger.Log(Level.Warning, "Warning, could not access registry value {0}. Exception: {1}", keyValueName, ex);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(Level.Warning, "Warning, could not access registry key {0}. Exception: {1}", subKeyName, ex);
                    }
                }

                // On a 32-bit OS the native view is the one already scanned, so it is read only on
                // a 64-bit OS.
                if (Environment.Is64BitOperatingSystem)
                {
                    var subkeys = mRegistryManager.GetSubKeyNames(RegistryHive.LocalMachine, mUninstallKey);
                    foreach (var subKeyName in subkeys)
                    {
                        try
                        {
                            if (CheckForKnownAntiVirusNamesAndWarn(subKeyName))
                            {
                                return;
                            }

                            var subKeyValues = mRegistryManager.GetValueNames(RegistryHive.LocalMachine, String.Format("{0}\\{1}", mUninstallKey, subKeyName));
                            foreach (var subKeyValue in subKeyValues)
                            {
                                if (CheckForKnownAntiVirusNamesAndWarn(subKeyValue))
                                {
                                    return;
                                }

                                var keyValue = mRegistryManager.GetKeyValue(RegistryHive.LocalMachine, String.Format("{0}\\{1}", mUninstallKey, subKeyName), subKeyValue);
                                try
                                {
                                    if (keyValue != null && CheckForKnownAntiVirusNamesAndWarn(keyValue))
                                    {
                                        return;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    Logger.Log(Level.Warning, "Warning, could not access registry value {0}. Exception: {1}", subKeyValue, ex);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            Logger.Log(Level.Warning, "Warning, could not access registry key {0}. Exception: {1}", subKeyName, ex);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Covers failures outside the per-key and per-value handlers, such as listing the
                // uninstall subkeys.
                Logger.Log(Level.Error, "Error occurred while checking the registry for antivirus installations. Exception: {0}", ex);

                mErrors.AppendLine("An unknown error has occurred while checking for an antivirus on this system. Some antiviruses may interfere with the installed applications, for optimal performance it is recommended to turn the antivirus off.");
            }
            finally
            {
                ConfigureErrorDetail(ErrorSeverity.Warning);
            }
        }

        /// <summary>
        /// Checks the name against the known antivirus keywords and warns if one is found.
        /// </summary>
        private bool CheckForKnownAntiVirusNamesAndWarn(string subkeyName)
        {
            // Both sides are lower-cased, so matching is a case-insensitive substring test: a
            // keyword "virus" matches a subkey "AntiVirusPro". The first keyword in list order
            // wins, and a null input throws here and is caught by the caller's handler.
            var foundKeyword = AntiVirusKeywordsList.FirstOrDefault(keyword => subkeyName.ToLower().Contains(keyword.ToLower()));
            if (foundKeyword != null)
            {
                // Logs the matched keyword rather than the full registry name, and appends the
                // same generic message whatever the keyword.
                AddError(foundKeyword);
                return true;
            }
            return false;
        }

        private void AddError(string name)
        {
            Logger.Log(Level.Warning, "An antivirus {0} was found on this sytem. Warning user to turn it off.", name);
            mErrors.AppendLine("A possible antivirus has been detected on the system. Some antiviruses may interfere with the installation, for optimal performance it is recommended to turn the antivirus off during installation.");
        }
    }
}
