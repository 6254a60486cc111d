/*
 * Writes Microsoft Distributed Transaction Coordinator RPC and network-access settings, then
 * restarts the MSDTC service. Process takes each setting from the task parameters, falling back to
 * fixed defaults, and assigns it through the nested SettingsWrapper. SettingsWrapper stores the
 * value either in an override dictionary or as a DWORD under the MSDTC registry keys. Those keys
 * are static fields shared by Process, InitializeMSDTCRegistryKeys and SettingsWrapper, so they
 * have to be opened before any wrapper property reaches the registry. They are closed before the
 * restart and again in finally. Failures are recorded as warnings rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DraleLio.Installer.Core.Data;
using jaltaRen.Configuration.TaskManagement;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.ServiceMonitoring;
using Microsoft.Win32;

namespace DraleLio.Installer.Core.Actions.PreReqs
{
    public class ConfigureMSDTCTask : BaseActionTask
    {
        /// <summary>
        /// This is null after the parameterless constructor, and a controller for "MSDTC" is then
        /// created on first use.
        /// </summary>
        private IServiceController mServiceController;
        /// <summary>
        /// Static registry handles shared by every instance and by SettingsWrapper. Once opened,
        /// this one points at SOFTWARE\Microsoft\MSDTC\Security and msdtcKey points at
        /// SOFTWARE\Microsoft\MSDTC.
        /// </summary>
        private static RegistryKey msdtcSecurityKey;
        private static RegistryKey msdtcKey;

        public ConfigureMSDTCTask(IServiceController serviceController)
        {
            mServiceController = serviceController;
        }

        /// <summary>
        /// Passes a null controller, so Process creates one through ServiceControllerFactory.
        /// </summary>
        public ConfigureMSDTCTask()
            : this(null)
        {
        }
        public override void Process()
        {
            try
            {
                ClearErrorDetail();

                if (GlobalData.ConfigurationData.UninstallMode)
                {
                    Logger.Log(Level.Info, "This task will not be performed during uninstall.");
                    // This return skips the closing log line below, but finally still closes the
                    // keys and builds warning-level error detail.
                    return;
                }

                mServiceController = mServiceController ?? new ServiceControllerFactory().Create("MSDTC");

                Logger.Log(Level.Info, "Started writing MSDTC Configuration");

                // Once an override dictionary is installed, the registry keys are not opened here
                // and every wrapper write goes to the dictionary. The service restart still runs
                // afterwards.
                if (SettingsWrapper.GetOverridenSettings() == null)
                {
                    InitializeMSDTCRegistryKeys();   
                }

                // With no parameters the values written are AllowOnlySecureRpcCalls=0,
                // FallbackToUnsecureRPCIfNecessary=0, TurnOffRpcSecurity=1 and 1 for all four
                // NetworkDtcAccess settings. A parameter keyed "turnoffrpcsecurity" with value "0"
                // replaces the third default, because the lookup ignores case.
                SettingsWrapper.AllowOnlySecureRpcCalls = GetMSDTCSettingValueFromParameters("AllowOnlySecureRpcCalls", "0");
                SettingsWrapper.FallbackToUnsecureRPCIfNecessary = GetMSDTCSettingValueFromParameters("FallbackToUnsecureRPCIfNecessary", "0");
                SettingsWrapper.TurnOffRpcSecurity = GetMSDTCSettingValueFromParameters("TurnOffRpcSecurity", "1");
                SettingsWrapper.NetworkDtcAccess = GetMSDTCSettingValueFromParameters("NetworkDtcAccess", "1");
                SettingsWrapper.NetworkDtcAccessTransactions = GetMSDTCSettingValueFromParameters("NetworkDtcAccessTransactions", "1");
                SettingsWrapper.NetworkDtcAccessInbound = GetMSDTCSettingValueFromParameters("NetworkDtcAccessInbound", "1");
                SettingsWrapper.NetworkDtcAccessOutbound = GetMSDTCSettingValueFromParameters("NetworkDtcAccessOutbound", "1");

                Logger.Log(Level.Info, "Finished writing MSDTC Configuration settings");

                // Keys are closed before the restart so the written values are flushed; if a write
                // throws, they are closed in the finally block instead.
                CloseMSDTCRegistryKeys();

                // Reached only when every write above succeeded; an exception skips the restart
                // and goes straight to the catch.
                RestartMSDTCService();
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Unable to ConfigureMSDTC: {0}", ex);
                mErrors.AppendLine("Error occurred while configuring Microsoft Distributed Transaction Coordinator. Please click Retry, and if the problem persists check the log for more details.");
            }
            finally 
            {
                CloseMSDTCRegistryKeys();
                // The severity is always Warning, so even a failed MSDTC configuration is reported
                // as a warning.
                ConfigureErrorDetail(ErrorSeverity.Warning, null);
            }
            Logger.Log(Level.Info, "Finished ConfigureMSDTC Task");            
        }
        /// <summary>
        /// The null checks let this run even when the keys were never opened, for example in
        /// override mode.
        /// </summary>
        private static void CloseMSDTCRegistryKeys()
        {
            if (msdtcKey != null)
            {
                msdtcKey.Close();
            }

            if (msdtcSecurityKey != null)
            {
                msdtcSecurityKey.Close();
            }
        }

        /// <summary>
        /// Picks the 64- or 32-bit registry view of HKLM to match the operating system, then
        /// replaces each base handle with its MSDTC subkey, opened for read/write subtree access.
        /// OpenSubKey returns null when a subkey is absent. The next wrapper access then throws a
        /// NullReferenceException, which Process catches.
        /// </summary>
        private static void InitializeMSDTCRegistryKeys()
        {
            if (Environment.Is64BitOperatingSystem)
            {
                Logger.Log(Level.Info, "64bit operating system detected");

                msdtcSecurityKey =
                    RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64);
                msdtcKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64);
            }
            else
            {
                Logger.Log(Level.Info, "32bit operating system detected");

                msdtcSecurityKey =
                    RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32);
                msdtcKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32);
            }
            Logger.Log(Level.Info, "Opening MSDTC Configuration registry keys");
            // The three RPC settings are written to this key; the four NetworkDtcAccess settings
            // go to the Security subkey opened next.
            msdtcKey = msdtcKey.OpenSubKey(@"SOFTWARE\Microsoft\MSDTC", RegistryKeyPermissionCheck.ReadWriteSubTree);
            msdtcSecurityKey =
                msdtcSecurityKey.OpenSubKey(@"SOFTWARE\Microsoft\MSDTC\Security",
                    RegistryKeyPermissionCheck.ReadWriteSubTree);
        }

        /// <summary>
        /// Returns the value of the first parameter whose key matches name, ignoring case under the
        /// current culture. If Parameters is null or nothing matches, it returns defaultValue. A
        /// match whose value is null returns null, not the default.
        /// </summary>
        private string GetMSDTCSettingValueFromParameters(string name, string defaultValue)
        {

            if (Parameters != null)
            {
                var taskParameter = 
                    Parameters.FirstOrDefault(param => param.Key.Equals(name, StringComparison.CurrentCultureIgnoreCase));
                if (taskParameter == null)
                {
                    return defaultValue;
                }
                return taskParameter.Value;
            }
            return defaultValue;
        }

        /// <summary>
        /// Creates the controller if Process hasn't already done so. It stops the service unless
        /// the service is already stopped, then starts it either way.
        /// </summary>
        private void RestartMSDTCService()
        {
            Logger.Log(Level.Info, "Restarting MSDTC");
            if (mServiceController == null)
            {
                mServiceController = new ServiceControllerFactory().Create("MSDTC");
            }
            if (mServiceController.GetStatus() != System.ServiceProcess.ServiceControllerStatus.Stopped)
            {
                mServiceController.Stop();
            }
            mServiceController.Start();

            Logger.Log(Level.Info, "Finished restarting MSDTC");
        }

        /// <summary>
        /// Static facade over the MSDTC settings, keyed by setting name. While an override
        /// dictionary is set, getters read it and setters add or replace entries; otherwise both go
        /// to the static registry keys. In override mode a getter throws KeyNotFoundException for a
        /// name not yet present. In registry mode an absent value yields null and a present one
        /// yields its ToString text.
        /// </summary>
        public class SettingsWrapper
        {
            static Dictionary<string, string> mSettingsOverride;
            /// <summary>
            /// The dictionary is kept by reference, so the values Process writes end up in the
            /// caller's own dictionary. Passing null switches back to registry mode.
            /// </summary>
            public static void SetOverride(Dictionary<string, string> aSettingsOverride)
            {
                mSettingsOverride = aSettingsOverride;
            }

            public static Dictionary<string, string> GetOverridenSettings()
            {
                return mSettingsOverride;
            }

            public static string AllowOnlySecureRpcCalls
            {
                get
                {
                    if (mSettingsOverride != null) {return mSettingsOverride["AllowOnlySecureRpcCalls"];}
                    // Throws a NullReferenceException if the keys have not been opened by
                    // InitializeMSDTCRegistryKeys.
                    var value = msdtcKey.GetValue("AllowOnlySecureRpcCalls", null);
                    return value == null ? null : value.ToString();
                }
                set
                {
                    if (mSettingsOverride != null) { mSettingsOverride["AllowOnlySecureRpcCalls"] = value; return;}
                    // Writing with the DWord kind converts the string, so "1" is stored as DWORD
                    // 1. A string that can't be converted to a number throws, and Process catches
                    // that.
                    msdtcKey.SetValue("AllowOnlySecureRpcCalls", value, RegistryValueKind.DWord);
                }
            }

            public static string FallbackToUnsecureRPCIfNecessary
            {
                get
                {
                    if (mSettingsOverride != null) { return mSettingsOverride["FallbackToUnsecureRPCIfNecessary"]; }
                    var value = msdtcKey.GetValue("FallbackToUnsecureRPCIfNecessary", null);
                    return value == null ? null : value.ToString();
                }

                set
                {
                    if (mSettingsOverride != null) { mSettingsOverride["FallbackToUnsecureRPCIfNecessary"] = value; return;}
                    msdtcKey.SetValue("FallbackToUnsecureRPCIfNecessary", value, RegistryValueKind.DWord);
                }
            }

            public static string TurnOffRpcSecurity
            {
                get
                {
                    if (mSettingsOverride != null) { return mSettingsOverride["TurnOffRpcSecurity"]; }
                    var value = msdtcKey.GetValue("TurnOffRpcSecurity", null);
                    return value == null ? null : value.ToString();
                }
                set
                {
                    if (mSettingsOverride != null) { mSettingsOverride["TurnOffRpcSecurity"] = value; return;}
                    msdtcKey.SetValue("TurnOffRpcSecurity", value, RegistryValueKind.DWord);
                }
            }

            public static string NetworkDtcAccess
            {
                get
                {
                    if (mSettingsOverride != null) { return mSettingsOverride["NetworkDtcAccess"]; }
                    // This property and the other NetworkDtcAccess properties read and write the
                    // Security subkey, not msdtcKey.
                    var value = msdtcSecurityKey.GetValue("NetworkDtcAccess", null);
                    return value == null ? null : value.ToString();
                }
                set
                {
                    if (mSettingsOverride != null) { mSettingsOverride["NetworkDtcAccess"] = value; return;}
                    msdtcSecurityKey.SetValue("NetworkDtcAccess", value, RegistryValueKind.DWord);
                }
            }

            public static string NetworkDtcAccessTransactions
            {
                get
                {
                    if (mSettingsOverride != null) { return mSettingsOverride["NetworkDtcAccessTransactions"]; }
                    var value = msdtcSecurityKey.GetValue("NetworkDtcAccessTransactions", null);
                    return value == null ? null : value.ToString();
                }
                set
                {
                    if (mSettingsOverride != null) { mSettingsOverride["NetworkDtcAccessTransactions"] = value; return;}
                    msdtcSecurityKey.SetValue("NetworkDtcAccessTransactions", value, RegistryValueKind.DWord);
                }
            }

            public static string NetworkDtcAccessInbound
            {
                get
                {
                    if (mSettingsOverride != null) { return mSettingsOverride["NetworkDtcAccessInbound"]; }
                    var value = msdtcSecurityKey.GetValue("NetworkDtcAccessInbound", null);
                    return value == null ? null : value.ToString();
                }
                set
                {
                    if (mSettingsOverride != null) { mSettingsOverride["NetworkDtcAccessInbound"] = value; return;}
                    msdtcSecurityKey.SetValue("NetworkDtcAccessInbound", value, RegistryValueKind.DWord);
                }
            }

            public static string NetworkDtcAccessOutbound
            {
                get
                {
                    if (mSettingsOverride != null) { return mSettingsOverride["NetworkDtcAccessOutbound"]; }
                    var value = msdtcSecurityKey.GetValue("NetworkDtcAccessOutbound", null);
                    return value == null ? null : value.ToString();
                }
                set
                {
                    if (mSettingsOverride != null) { mSettingsOverride["NetworkDtcAccessOutbound"] = value; return;}
                    msdtcSecurityKey.SetValue("NetworkDtcAccessOutbound", value, RegistryValueKind.DWord);
                }
            }
        }
    }
}
