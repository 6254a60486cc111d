using Microsoft.Web.Administration;
using Microsoft.Win32;
using DraleLio.Installer.Core.Actions;
using DraleLio.Installer.Core.Utilities.Wrappers;
using jaltaRen.BAL.Settings;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Data;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Registry;
using jaltaRen.Framework.Common.Utils;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using System.Threading;

namespace DraleLio.Installer.Core.Utilities.Web
{
    internal class WebUtility : DraleLio.Installer.Core.Utilities.Web.IWebUtility
    {
        const string mEnableISAPIx64script = @"Import-Module WebAdministration;
                $fullFramework64Path = ""$env:windir\Microsoft.NET\Framework64\v4.0.30319\aspnet_isapi.dll"";
                $framework64Path = ""Microsoft.NET\Framework64\v4.0.30319\aspnet_isapi.dll"";

                $framework64Match = Get-WebConfiguration ""/system.webServer/security/isapiCgiRestriction/add"" | where {$_.Path.EndsWith($framework64Path)};

                if ($framework64Match -eq $null)
                {
	                Add-WebConfiguration -pspath 'MACHINE/WEBROOT/APPHOST' -filter ""system.webServer/security/isapiCgiRestriction"" -value @{description='ASP.NET v4.0.30319';path=$($fullFramework64Path);allowed='True'}
                }
                else
                {
	                set-webconfiguration ""/system.webServer/security/isapiCgiRestriction/add[@path='$($framework64Match.Path)']/@allowed"" -value ""True"" -PSPath:IIS:\
                }";

        const string mEnableISAPIx32script = @"Import-Module WebAdministration;
                $fullFrameworkPath = ""$env:windir\Microsoft.NET\Framework\v4.0.30319\aspnet_isapi.dll"";
                $frameworkPath = ""Microsoft.NET\Framework\v4.0.30319\aspnet_isapi.dll"";

                $frameworkMatch = Get-WebConfiguration ""/system.webServer/security/isapiCgiRestriction/add"" | where {$_.Path.EndsWith($frameworkPath)};

                if ($frameworkMatch -eq $null)
                {
	                Add-WebConfiguration -pspath 'MACHINE/WEBROOT/APPHOST' -filter ""system.webServer/security/isapiCgiRestriction"" -value @{description='ASP.NET v4.0.30319';path=$fullFrameworkPath;allowed='True'}
                }
                else
                {
	                set-webconfiguration ""/system.webServer/security/isapiCgiRestriction/add[@path='$($frameworkMatch.Path)']/@allowed"" -value ""True"" -PSPath:IIS:\
                }";

        jaltaRen.Framework.Common.Registry.IRegistryManager mRegistryManager = null;
        Utilities.Wrappers.IServerManagerWrapper mServerManagerWrapper = null;
        IPowershellTask mSetAppPoolPropertyPowershellTask = null;
        IPowershellTask mSetSitePropertyPowershellTask = null;
        IPowershellTask mISAPIx32PowershellTask = null;
        IPowershellTask mISAPIx64PowershellTask = null;
        IFileAndDirectoryManager mFileAndDirectoryManager = null;

        const string mSetSitePropertyScript = @"Import-Module WebAdministration; 
            set-itemproperty 'IIS:\Sites\Default Web Site\{0}' -name '{1}' -value '{2}'";

        const string mSetAppPoolPropertyScript = @"Import-Module WebAdministration; 
            set-itemproperty 'IIS:\AppPools\{0}' -name '{1}' -value '{2}'";

        /// <summary>
        /// This method will check if the website passed as the argument is accessible or not.
        /// </summary>
        /// <param name="url">Website url</param>
        /// <returns>Returns bool indicating website accessibility</returns>
        public bool CheckIfWebsiteAccessible(string url)
        {
            return HttpUtils.CheckIfWebsiteAccessible(url);
        }



        /// <summary>
        /// This method will set the registry key on the executable to ensure the InternetExplorerCompatibility mode is applied. This key
        /// is needed so our application will render correctly.  Specifically The CanvasDashboard application will not.
        /// </summary>
        /// <param name="processFileName"></param>
        public void SetInternetExplorerCompatibilityModeForProcess(string processFileName)
        {
            InternetExplorerUtils browserUtils = new InternetExplorerUtils();
            browserUtils.SetInternetExplorerCompatibilityModeForProcess(processFileName);
        }

        /// <summary>
        /// This method will get the version of IIS installed.
        /// </summary>
        /// <returns></returns>
        public Version GetIISVersion()
        {
            Version result = null;
            try
            {
                // A missing or unreadable InetStp value ends up in the catch below. In that case
                // the method returns null rather than throwing, so callers must handle null.
                int iisMajorVersion = mRegistryManager.GetKeyValueGeneric<int>(RegistryHive.LocalMachine, @"SOFTWARE\Microsoft\InetStp\", "MajorVersion");
                int iisMinorVersion = mRegistryManager.GetKeyValueGeneric<int>(RegistryHive.LocalMachine, @"SOFTWARE\Microsoft\InetStp\", "MinorVersion");
                result = new Version(iisMajorVersion, iisMinorVersion);
            }
            catch (Exception ex)
            {
                Logger.Log(jaltaRen.Framework.Common.Logging.Level.Warning, "Exception occurred while attempting to read registry key {0} for values {1} and {2} - Exception: {3}", @"HKLM\SOFTWARE\Microsoft\InetStp\", "MajorVersion", "MinorVersion", ex);
            }
            return result;
        }
        /// <summary>
        /// This method will check to see if IIS 7.0 or higher is installed.
        /// </summary>
        /// <returns></returns>
        public bool IsIIS7OrHigher()
        {
            var version = GetIISVersion();
            // A null version, meaning IIS is absent or unreadable, counts as lower than 7.0.
            return version != null && version >= new Version(7, 0);
        }

        /// <summary>
        /// This method will check to see if IIS 8.0 or higher is installed.
        /// </summary>
        /// <returns></returns>
        public bool IsIIS8OrHigher()
        {
            var version = GetIISVersion();
            // A null version counts as lower than 8.0, so callers fall back to the ServerManager
            // wrapper path.
            return version != null && version >= new Version(8, 0);
        }

        /// <summary>
        /// This method causes a delay in processing to allow asynchronous tasks to commit during IIS configuration.
        /// </summary>
        public void Sleep()
        {
            // The delay length comes from application settings. It blocks the calling thread for
            // that many milliseconds.
            Thread.Sleep(DraleLio.Installer.Core.Properties.Settings.Default.IISTaskDelayInMilliseconds);
        }

        /// <summary>
        /// This method wraps ServerManager services and is used for creating and configuring existing application pools.
        /// </summary>
        /// <param name="appPoolName"></param>
        /// <param name="identity"></param>
        /// <param name="pipelineMode"></param>
        /// <param name="autoStart"></param>
        /// <param name="periodicRestartTime"></param>
        /// <param name="forceUninstall"></param>
        /// <param name="startMode"></param>
        /// <param name="enable32bitAppOnWin64">Set to true, the application pool is allowed to run 32-bit applications on a 64-bit platform; otherwise, false. This attribute is ignored on a 32-bit platform. The default is false.</param>
        public void ConfigureAppPools(string appPoolName, ProcessModelIdentityType identity = ProcessModelIdentityType.LocalSystem, ManagedPipelineMode pipelineMode = ManagedPipelineMode.Integrated,
            bool autoStart = true, int periodicRestartTime = 1740, bool forceUninstall = false, string startMode = null, bool enable32bitAppOnWin64 = true)
        {
            // Configuration happens only outside uninstall mode. forceUninstall sends the call to
            // the removal branch even during an install.
            if (!Data.GlobalData.ConfigurationData.UninstallMode && !forceUninstall)
            {
                mServerManagerWrapper.CreateOrUpdateAppPool(appPoolName, identity, pipelineMode, autoStart, periodicRestartTime, enable32bitAppOnWin64);
                if (startMode != null)
                {
                    // On IIS 8 or higher, startMode is set through the PowerShell script. On lower
                    // versions the ServerManager wrapper sets it instead.
                    if (IsIIS8OrHigher())
                    {
                        ExecuteSetAppPoolPropertyScript(appPoolName, "startMode", startMode);
                    }
                    else
                    {
                        mServerManagerWrapper.SetStartMode(appPoolName, startMode);
                    }
                }
            }

            else
            {
                // The pool is removed only when IIS 7 or higher is detected. If the version cannot
                // be read, GetIISVersion returns null, so removal is skipped and a warning is
                // logged.
                if (IsIIS7OrHigher())
                {
                    mServerManagerWrapper.RemoveAppPool(appPoolName);
                }
                else
                {
                    Logger.Log(jaltaRen.Framework.Common.Logging.Level.Warning, "IIS is not installed or has an insufficient version. Skipping removal of AppPool {0}.",
    appPoolName);
                }
            }
        }

        /// <summary>
        /// This method wraps ServerManager services and is used for creating and configuring existing virtual
        /// directories.
        /// </summary>
        /// <param name="virtualDirectoryName"></param>
        /// <param name="appPoolName"></param>
        /// <param name="setPreloadEnabled"></param>
        /// <param name="forceUninstall"></param>
        /// <param name="customVirtualDirectoryPath"></param>
        public void ConfigureVirtualDirectory(string virtualDirectoryName, string appPoolName, bool? setPreloadEnabled = null,
                        bool forceUninstall = false, string customVirtualDirectoryPath = null)
        {
            if (!Data.GlobalData.ConfigurationData.UninstallMode && !forceUninstall)
            {
                // The physical path is InstallDir\Websites\ followed by either
                // customVirtualDirectoryPath or, when that is null, virtualDirectoryName. For
                // example, with InstallDir C:\App and name Web, the path is C:\App\Websites\Web.
                mServerManagerWrapper.CreateOrUpdateVirtualDirectory(Path.Combine(SettingsCommonWrapper.InstallDir, "Websites\\", customVirtualDirectoryPath ?? virtualDirectoryName), virtualDirectoryName, appPoolName);
                if (setPreloadEnabled.HasValue)
                {
                    if (IsIIS8OrHigher())
                    {
                        // The bool becomes "True" or "False" through ToString, and that text is
                        // what the script writes as the preloadEnabled value.
                        ExecuteSetSitePropertyScript(virtualDirectoryName, "preloadEnabled", setPreloadEnabled.Value.ToString());
                    }
                    else
                    {
                        // The wrapper is given the virtual directory path with a leading slash,
                        // for example "/Web", together with the pool name.
                        mServerManagerWrapper.SetPreloadEnabledOnVirtualDirectory(appPoolName, "/" + virtualDirectoryName, setPreloadEnabled.Value);
                    }
                }
            }
            else
            {
                if (IsIIS7OrHigher())
                {
                    Logger.Log(jaltaRen.Framework.Common.Logging.Level.Info, "{0} virtual directory is being removed due to uninstall.", virtualDirectoryName);
                    // Removal builds the path the same way as creation: from
                    // customVirtualDirectoryPath when given, otherwise from
                    // virtualDirectoryName.
                    mServerManagerWrapper.RemoveVirtualDirectory(Path.Combine(SettingsCommonWrapper.InstallDir, "Websites\\", customVirtualDirectoryPath ?? virtualDirectoryName), virtualDirectoryName);
                }
                else
                {
                    Logger.Log(jaltaRen.Framework.Common.Logging.Level.Warning, "IIS is not installed or has an insufficient version. Skipping removal of virtual directory {0}.",
    virtualDirectoryName);
                }

            }
        }


        /// <summary>
        /// This method will attempt to enable ISAPI filters for IIS 32-bit.  See Release Notes section titled "IIS may need ASP.Net ISAPI filters enabled"
        /// for more information.
        /// </summary>
        public void EnableISAPIx32()
        {
            try
            {
                Logger.Log(jaltaRen.Framework.Common.Logging.Level.Info, "Attempting to enable 32bit ISAPI filters");
                mISAPIx32PowershellTask.Parameters = new List<jaltaRen.Configuration.TaskManagement.TaskParameter>() { new jaltaRen.Configuration.TaskManagement.TaskParameter("script", mEnableISAPIx32script) };
                mISAPIx32PowershellTask.Process();

                // Script output is logged before HasErrors is checked, so the output is kept in
                // the log even when the step then fails.
                if (mISAPIx32PowershellTask.NonAsyncOutput.Any())
                {
                    Logger.Log(jaltaRen.Framework.Common.Logging.Level.Info, "The following output was received:");
                    mISAPIx32PowershellTask.NonAsyncOutput.ForEach(message => Logger.Log(jaltaRen.Framework.Common.Logging.Level.Info, message));
                }
                if (mISAPIx32PowershellTask.HasErrors)
                {
                    // This is thrown inside the try so that the catch below logs it with context
                    // and then rethrows it to the caller.
                    throw new Exception("check your log for details.");
                }
            }
            catch (Exception ex)
            {
                Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error, "Exception caught while attempting to enable ISAPI 32 bit filter: {0}", ex);
                throw;
            }
        }

        /// <summary>
        /// This method will attempt to enable ISAPI filters for IIS 64-bit.  See Release Notes section titled "IIS may need ASP.net ISAPI filters enabled"
        /// for more information.
        /// </summary>
        public void EnableISAPIx64()
        {
            string frameworkPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Windows), @"Microsoft.Net\Framework64\v4.0.30319\");
            // The 64-bit script runs only when the Framework64 v4 directory exists. On a machine
            // without it, the method only logs and no script or exception follows.
            if (mFileAndDirectoryManager.DirectoryExists(frameworkPath))
                try
                {
                    mISAPIx64PowershellTask.Parameters = new List<jaltaRen.Configuration.TaskManagement.TaskParameter>() { new jaltaRen.Configuration.TaskManagement.TaskParameter("script", mEnableISAPIx64script) };
                    mISAPIx64PowershellTask.Process();
                    if (mISAPIx64PowershellTask.NonAsyncOutput.Any())
                    {
                        Logger.Log(jaltaRen.Framework.Common.Logging.Level.Info, "The following output was received:");
                        mISAPIx64PowershellTask.NonAsyncOutput.ForEach(message => Logger.Log(jaltaRen.Framework.Common.Logging.Level.Info, message));
                    }
                    if (mISAPIx64PowershellTask.HasErrors)
                    {
                        throw new Exception("check your log for details.");
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error, "Exception caught while attempting to enable ISAPI 64 bit filter: {0}", ex);
                    throw;
                }
            else
            {
                Logger.Log(jaltaRen.Framework.Common.Logging.Level.Info, "no 64bit .net framework found.  No need to enable 64bit .net4 isapi_cgi");
            }
        }

        /// <summary>
        /// This method will configure ZENVAFENWeb's web application authentication
        /// </summary>
        public void SetZENVAFENWebAuthentication(string application, bool isWindowsAuth)
        {
            Logger.Log(jaltaRen.Framework.Common.Logging.Level.Info, "Configuring ZENVAFENWeb Authentication");
            try
            {
                // The isWindowsAuth flag is used only to choose the warning message. The same
                // wrapper call is made for both kinds of authentication.
                mServerManagerWrapper.SetAuthenticationOnManyApplications(application);
            }
            catch(Exception ex)
            {
                if (isWindowsAuth)
                {
                   new ZenvafenSystemMessage("CFG0009", "Unable to configure ZENVAFENWeb for Windows Authentication." + ex, jaltaRen.Framework.Common.Logging.Level.Warning).Log();
                }
                else
                {
                   new ZenvafenSystemMessage("CFG0010", "Unable to configure ZENVAFENWeb for Anonymous Authentication." + ex, jaltaRen.Framework.Common.Logging.Level.Warning).Log();
                }
                // The system message is logged first and the exception is then rethrown, so a
                // failure to configure authentication still stops the caller.
                throw;
            }
        }

          /// <summary>
        /// This method executes the set-itemproperty all values defined
        /// in the script constant. IIS version must be 8.0 or higher to execute this method.
        /// </summary>
        /// <param name="siteName">Name of the site/virtual directory</param>
        /// <param name="propertyName">Property to be set for the site passed.</param>
        /// <param name="value">Value to be set for the property passed.</param>
        /// <returns>Nothing is returned in this operation.</returns>
        public void ExecuteSetSitePropertyScript(string siteName, string propertyName, string value)
        {
            try
            {
                // If any argument is null or empty, the method returns without running a script
                // and without logging. For example, a caller that passes a null value gets no
                // error and no change to the site.
                if (!String.IsNullOrEmpty(siteName) && !String.IsNullOrEmpty(propertyName) && !String.IsNullOrEmpty(value))
                {
                    Logger.Log(jaltaRen.Framework.Common.Logging.Level.Info, "Attempting to set site {0} 's property {1} to value {2}", siteName, propertyName, value);
                    // Every argument is escaped before being formatted into the single-quoted
                    // placeholders. Without this, a quote in the site name, the property name or
                    // the value would end the PowerShell string early and change the script that
                    // runs.
                    mSetSitePropertyPowershellTask.Parameters = new List<jaltaRen.Configuration.TaskManagement.TaskParameter>() { new jaltaRen.Configuration.TaskManagement.TaskParameter("script", string.Format(mSetSitePropertyScript, EscapeSingleQuoted(siteName), EscapeSingleQuoted(propertyName), EscapeSingleQuoted(value))) };
                    mSetSitePropertyPowershellTask.Process();
                    if (mSetSitePropertyPowershellTask.NonAsyncOutput.Any())
                    {
                        Logger.Log(jaltaRen.Framework.Common.Logging.Level.Info, "The following output was received:");
                        mSetSitePropertyPowershellTask.NonAsyncOutput.ForEach(message => Logger.Log(jaltaRen.Framework.Common.Logging.Level.Info, message));
                    }
                    if (mSetSitePropertyPowershellTask.HasErrors)
                    {
                        throw new Exception("check your log for details.");
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error, "Attempting to set site {0}'s property {1} to value {2}  - Exception: {3}", siteName, propertyName, value, ex);
                throw;
            }
        }

        /// <summary>
        /// This method executes the set-itemproperty all values defined
        /// in the script constant. IIS version must be 8.0 or higher to execute this method.
        /// </summary>
        /// <param name="appPoolName">Name of the application pool.</param>
        /// <param name="propertyName">Property to be set on the application pool passed.</param>
        /// <param name="value">Value to be set on the property passed.</param>
        /// <returns>Nothing is returned in this operation.</returns>
        public void ExecuteSetAppPoolPropertyScript(string appPoolName, string propertyName, string value)
        {
            try
            {
                // If any argument is null or empty, the method returns without running a script
                // and without logging, so the caller is not told that nothing was set.
                if (!String.IsNullOrEmpty(appPoolName) && !String.IsNullOrEmpty(propertyName) && !String.IsNullOrEmpty(value))
                {
                    Logger.Log(jaltaRen.Framework.Common.Logging.Level.Info, "Attempting to set application pool {0} 's property {1} to value {2}", appPoolName, propertyName, value);
                    // The pool name, property and value go into single-quoted PowerShell literals,
                    // so each one is escaped first. An unescaped quote would end the literal and
                    // change the script that runs.
                    mSetAppPoolPropertyPowershellTask.Parameters = new List<jaltaRen.Configuration.TaskManagement.TaskParameter>() { new jaltaRen.Configuration.TaskManagement.TaskParameter("script", string.Format(mSetAppPoolPropertyScript, EscapeSingleQuoted(appPoolName), EscapeSingleQuoted(propertyName), EscapeSingleQuoted(value))) };
                    mSetAppPoolPropertyPowershellTask.Process();
                    if (mSetAppPoolPropertyPowershellTask.NonAsyncOutput.Any())
                    {
                        Logger.Log(jaltaRen.Framework.Common.Logging.Level.Info, "The following output was received:");
                        mSetAppPoolPropertyPowershellTask.NonAsyncOutput.ForEach(message => Logger.Log(jaltaRen.Framework.Common.Logging.Level.Info, message));
                    }
                    if (mSetAppPoolPropertyPowershellTask.HasErrors)
                    {
                        throw new Exception("check your log for details.");
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error, "Attempting to set application pool {0}'s property {1} to value {2}  - Exception: {3}", appPoolName, propertyName, value, ex);
                throw;
            }
        }

        /// <summary>
        /// Escapes a value for use inside a single-quoted PowerShell string by doubling every quote character.
        /// </summary>
        private static string EscapeSingleQuoted(string text)
        {
            // Each matched quote is doubled by the "$0$0" replacement, for example a site name of
            // O'Neil becomes O''Neil. PowerShell also treats the typographic single quotes U+2018
            // to U+201B as quote delimiters inside a single-quoted string, so they are doubled
            // too. A null input returns null rather than throwing, and an empty string comes back
            // unchanged.
            return text == null ? null : Regex.Replace(text, "['\u2018\u2019\u201A\u201B]", "$0$0");
        }

        #region constructors

        public WebUtility(IRegistryManager registryManager, IServerManagerWrapper serverManagerWrapper, IPowershellTask setAppPoolPropertyPowershellTask, IPowershellTask setSitePropertyPowershellTask,
            IFileAndDirectoryManager fileAndDirectoryManager, IPowershellTask isapi32PowershellTask, IPowershellTask isapi64PowershellTask)
        {
            this.mFileAndDirectoryManager = fileAndDirectoryManager;
            this.mRegistryManager = registryManager;
            this.mServerManagerWrapper = serverManagerWrapper;
            this.mSetAppPoolPropertyPowershellTask = setAppPoolPropertyPowershellTask;
            this.mSetSitePropertyPowershellTask = setSitePropertyPowershellTask;
            this.mISAPIx32PowershellTask = isapi32PowershellTask;
            this.mISAPIx64PowershellTask = isapi64PowershellTask;
        }

        /// <summary>
        /// The default constructor creates a separate PowershellTask for each script kind. Because
        /// of this, setting Parameters on one task never replaces the script of another.
        /// </summary>
        public WebUtility() : this(new RegistryManager(), new ServerManagerWrapper(), new PowershellTask(), new PowershellTask(), new FileAndDirectoryManager(), new PowershellTask(), new PowershellTask())
        {
        }

        #endregion
    }
}
