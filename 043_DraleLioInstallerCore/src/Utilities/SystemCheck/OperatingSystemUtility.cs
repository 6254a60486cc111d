/*
 * Answers installer requirement checks about the machine: operating system version and product
 * type, installed products and Chocolatey packages, and whether the Elasticsearch service's
 * registry settings point at the machine JAVA_HOME. The installed-product checker and the
 * operating system information are created on first use and cached for the life of the instance.
 * The Java checks read the machine-level environment variable and a 32-bit registry view, and
 * report false on every failure path instead of throwing.
 */
#region

using System;
using System.Linq;
using Microsoft.Win32;
using DraleLio.Installer.Core.Actions;
using DraleLio.Installer.Core.Properties;
using jaltaRen.Configuration.TaskManagement;
using jaltaRen.Framework.Common.Installation;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Registry;
using jaltaRen.Framework.Common.Windows;

#endregion

namespace DraleLio.Installer.Core.Utilities.SystemCheck
{
    public class OperatingSystemUtility : IOperatingSystemUtility
    {
        private IApplicationInstalledChecker mApplicationInstalledChecker;
        private OSVersionInfo mOperatingSystemVersion;

        /// <summary>
        /// The setter lets a caller replace the checker; without one, the getter creates it through
        /// the factory on first use.
        /// </summary>
        public IApplicationInstalledChecker ApplicationInstalledChecker
        {
            get
            {
                return mApplicationInstalledChecker ?? (mApplicationInstalledChecker = new ApplicationInstalledCheckerFactory().Create());
            }
            set
            {
                mApplicationInstalledChecker = value;
            }
        }

        /// <summary>
        /// Read once and cached, so later checks compare against the same snapshot.
        /// </summary>
        public OSVersionInfo Current
        {
            get { return mOperatingSystemVersion ?? (mOperatingSystemVersion = new OperatingSystemVersion().Current); }
        }

        /// <summary>
        /// The requirement value is converted to an OSVersion and must equal the current version
        /// exactly.
        /// </summary>
        public bool VerifyOperatingSystemRequirement(TaskParameter requirement)
        {
            var isDraleLioOperatingSystemVersion = Utility.ConvertToEnum<OSVersion>(requirement.Value, true);
            return isDraleLioOperatingSystemVersion == Current.OSVersion;
        }

        /// <summary>
        /// Returns true only when the service's Jvm value begins with the JAVA_HOME value, ignoring
        /// case: JAVA_HOME C:\Java\jdk matches C:\Java\jdk\bin\server\jvm.dll.
        /// </summary>
        public bool ElasticJavaHomeSynchronized()
        {
            try
            {
                string jdkHomeValue = string.Empty;
                try
                {
                    jdkHomeValue = Environment.GetEnvironmentVariable(Settings.Default.JavaHomeEnvironmentVariable,
                                                                      EnvironmentVariableTarget.Machine);
                }
                catch (Exception javaHomeException)
                {
                    Logger.Log(Level.Warning, "Could not fetch JAVA_HOME environment variable. Exception: {0}", javaHomeException);
                    return false;
                }

                // An empty JAVA_HOME returns false here; matching an empty string would otherwise
                // succeed against any Jvm value.
                if (string.IsNullOrEmpty(jdkHomeValue))
                {
                    return false;
                }

                using (RegistryKey serviceRegistryKey = RegistryKeyEx.OpenSubKey32Bit(Microsoft.Win32.Registry.LocalMachine, Settings.Default.ElasticsearchServiceJavaRegistryPath, false))
                {
                    if (serviceRegistryKey == null)
                    {
                        return false;
                    }

                    return serviceRegistryKey.GetValue("Jvm", string.Empty).ToString().IndexOf(jdkHomeValue, StringComparison.CurrentCultureIgnoreCase) == 0;
                }
            }
            catch (Exception aException)
            {
                Logger.Log(Level.Warning, "Warning! Exception occurred while checking if elasticsearch " +
                    "service's Jvm reference exists. Exception: {0}", aException);
            }
            return false;
        }

        public bool VerifyTypeOfOperatingSystemRequirement(TaskParameter requirement)
        {
            var isDraleLioOperatingSystemVersion = Utility.ConvertToEnum<OSProductType>(requirement.Value, true);
            // The converted enum is cast to byte because ProductType is compared as a number.
            return (byte)isDraleLioOperatingSystemVersion == Current.ProductType;
        }

        /// <summary>
        /// Runs the Chocolatey local list through PowerShell and reports whether any output line
        /// contains the requirement value, ignoring case.
        /// </summary>
        public bool ContainsChocolateyPackage(TaskParameter requirement)
        {
            PowershellTask checkChocoPackagesTask = new PowershellTask()
                {
                    Parameters =
                        new System.Collections.Generic.List<TaskParameter> 
                        { new TaskParameter("script", string.Format(Environment.ExpandEnvironmentVariables(
                            @"%programdata%\chocolatey\bin\clist.exe --local-only -contains '{0}'"), (requirement.Value ?? string.Empty).Replace("'", "''"))) }
                };
            checkChocoPackagesTask.Process();

            return checkChocoPackagesTask.NonAsyncOutput.Any(line => line.IndexOf(requirement.Value, StringComparison.CurrentCultureIgnoreCase) >= 0);
        }

        public bool IsProductInstalled(string productCode)
        {
            return ApplicationInstalledChecker.IsProductInstalled(productCode);
        }

        /// <summary>
        /// Unlike ElasticJavaHomeSynchronized, this checks that the configured registry value still
        /// holds the unexpanded %JAVA_HOME% reference followed by the configured dll path, though
        /// JAVA_HOME itself must also be set.
        /// </summary>
        public bool CheckESJavaJvm()
        {
            try
            {
                string jdkHomeValue = string.Empty;
                try
                {
                    jdkHomeValue = Environment.GetEnvironmentVariable(Settings.Default.JavaHomeEnvironmentVariable,
                                                                      EnvironmentVariableTarget.Machine);
                }
                catch (Exception javaHomeException)
                {
                    Logger.Log(Level.Warning, "Could not fetch JAVA_HOME environment variable. Exception: {0}", javaHomeException);
                    return false;
                }

                if (string.IsNullOrEmpty(jdkHomeValue))
                {
                    return false;
                }

                using (RegistryKey serviceRegistryKey = RegistryKeyEx.OpenSubKey32Bit(Microsoft.Win32.Registry.LocalMachine, Settings.Default.ElasticsearchServiceJavaRegistryPath, false))
                {
                    if (serviceRegistryKey == null)
                    {
                        return false;
                    }

                    string serviceParameterJvm = serviceRegistryKey.GetValue(Settings.Default.ElasticsearchServiceJavaRegistryKey, string.Empty).ToString();
                    return serviceParameterJvm.StartsWith(@"%JAVA_HOME%\" + Settings.Default.ElasticsearchServiceJavaJvmDllPath, StringComparison.CurrentCultureIgnoreCase);
                }
            }
            catch (Exception aException)
            {
                Logger.Log(Level.Warning, "Warning! Exception occurred while checking if elasticsearch " +
                    "service's Jvm reference exists. Exception: {0}", aException);
            }
            return false;
        }
    }
}
