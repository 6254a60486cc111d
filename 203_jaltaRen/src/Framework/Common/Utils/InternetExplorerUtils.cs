using System;
using System.Diagnostics;
using Microsoft.Win32;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Framework.Common.Utils
{
    /// <summary>
    /// Windows applications hosting a WebBrowser control use, by default, the latest rendering functionality installed on the system. 
    /// However, in some cases, applications are required to replicate a rendering behavior of a previous version of Internet Explorer.
    /// Specially written for PUA to help in setting the IE-Compatibility mode for UI components which have IE dependency
    /// </summary>
    public class InternetExplorerUtils : IInternetExplorerUtils
    {
        // --- Sub-Key for Internet Explorer 32-bit application rendering mode in registry
        const string mSubKey = @"SOFTWARE\Microsoft\Internet Explorer\Main\FeatureControl\FEATURE_BROWSER_EMULATION";

        // --- Sub-Key for Internet Explorer 64-bit application rendering mode in registry
        const string mSubKeyWow = @"SOFTWARE\Wow6432Node\Microsoft\Internet Explorer\Main\FeatureControl\FEATURE_BROWSER_EMULATION";

        /// <summary>
        /// Applies the setting under the running executable's name. If that name cannot be read, an
        /// empty value name is used instead.
        /// </summary>
        public void SetInternetExplorerCompatibilityModeForCurrentProcess()
        {
            SetInternetExplorerCompatibilityModeForProcess(GetProcessName());
        }

        public void SetInternetExplorerCompatibilityModeForProcess(string processName)
        {
            // Both the native and the Wow6432Node views are written, so the setting is found
            // whether the host runs as a 32-bit or a 64-bit process. Each call logs and swallows
            // its own failure, so one view failing does not stop the other.
            CheckAndSetInternetExplorerCompatibilityForProcessName(mSubKey, processName);
            CheckAndSetInternetExplorerCompatibilityForProcessName(mSubKeyWow, processName);
        }

        /// <summary>
        /// Values under FEATURE_BROWSER_EMULATION are keyed by executable file name, so ".exe" is
        /// appended when ProcessName lacks it. For example, "Agent" becomes "Agent.exe".
        /// </summary>
        private String GetProcessName()
        {
            string processName;
            try
            {
                processName = Process.GetCurrentProcess().ProcessName;
                if (!processName.EndsWith(".exe"))
                {
                    processName += ".exe";
                }
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Warning, "Unable to obtain process name:  {0}", e);
                processName = String.Empty;
            }
            return processName;
        }

        /// <summary>
        /// Only adds a value when none exists for the process, and any existing value is left
        /// unchanged. Nothing is created when the sub-key itself is missing.
        /// </summary>
        private void CheckAndSetInternetExplorerCompatibilityForProcessName(string subKey, string processName)
        {
            var hklm = Microsoft.Win32.Registry.LocalMachine;
            try
            {
                // --- Checking whether sub-key not present
                using (var regKeyAppEmulation = hklm.OpenSubKey(subKey, false))
                {
                    if (regKeyAppEmulation != null)
                    {
                        // -1 is the default returned for a missing value, so it means "not set".
                        // The cast expects a DWORD, and a value of another kind throws and is
                        // logged below.
                        var value = (Int32)regKeyAppEmulation.GetValue(processName, -1);
                        // --- If IE-Compatibility mode is not set for this process
                        if (value == -1)
                        {
                            // --- Setting IE-Compatibility mode for the process
                            using (var regKeyAppEmulationWriteable = hklm.OpenSubKey(subKey, RegistryKeyPermissionCheck.ReadWriteSubTree))
                            {
                                // The key is reopened writable only on this path, so processes
                                // that find a value already present need no write access to HKLM.
                                if (regKeyAppEmulationWriteable != null)
                                {
                                    regKeyAppEmulationWriteable.SetValue(processName, unchecked((Int32)9999), RegistryValueKind.DWord);                                     
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Also covers missing rights to HKLM. The caller carries on without the setting.
                Logger.Log(this, Level.Warning, "Unable to set IE compatibility mode for named process [{0}] under registry key:[{1}\\{2}]: {3}", processName, hklm, subKey, e);
            }
        }
    }
}
