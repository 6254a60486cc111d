using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.ServiceProcess;
using System.Text.RegularExpressions;
using DraleLio.Installer.Core.Utilities.Exceptions;
using jaltaRen.BAL.Settings;
using jaltaRen.Configuration.TaskManagement;
using jaltaRen.Framework.Common.DraleLioSetup;
using jaltaRen.Framework.Common.Logging;

namespace DraleLio.Installer.Core.Utilities
{
    public static partial class Utility
    {
        /// <summary>
        /// Expands a task parameter's path: [INSTALLDIR] is the install folder, [NAME] of a special
        /// folder (STARTUP, STARTMENU, ...) is that folder, %VAR% an environment variable. Other
        /// tokens, such as [SEARCHSTORAGE], are left for the caller.
        /// </summary>
        public static string ExpandEnvironmentAndSpecialFolders(this string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }
            value = Regex.Replace(value, @"\[([A-Za-z_]+)\]", match =>
            {
                Environment.SpecialFolder folder;
                if (match.Groups[1].Value.Equals("INSTALLDIR", StringComparison.OrdinalIgnoreCase))
                {
                    return SettingsCommonWrapper.InstallDir.TrimEnd('\\');
                }
                return Enum.TryParse(match.Groups[1].Value, true, out folder) ? Environment.GetFolderPath(folder) : match.Value;
            });
            return Environment.ExpandEnvironmentVariables(value);
        }

        /// <summary>
        /// A task whose requirements were not met is skipped: logs the requirements it did not find.
        /// </summary>
        public static void LogRequirementsWereNotMetException(RequirementsWereNotMetException exception)
        {
            Logger.Log(Level.Info, "{0}: the task's requirements were not met, so it is skipped.", exception.GetType().Name);
            foreach (TaskParameter requirement in exception.FailedRequirements ?? Enumerable.Empty<TaskParameter>())
            {
                Logger.Log(Level.Info, "Requirement not met: {0} = {1}", requirement.Key, requirement.Value);
            }
        }

        /// <summary>
        /// Starts the Windows service unless it runs already, and waits up to a minute for it;
        /// false (logged) when it is missing or does not start.
        /// </summary>
        public static bool TryStartService(string serviceName)
        {
            try
            {
                using (var service = new ServiceController(serviceName))
                {
                    if (service.Status != ServiceControllerStatus.Running)
                    {
                        if (service.Status != ServiceControllerStatus.StartPending)
                        {
                            service.Start();
                        }
                        service.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromMinutes(1));
                    }
                    return true;
                }
            }
            catch (Exception exception)
            {
                Logger.Log(Level.Warning, "Could not start the service {0}: {1}", serviceName, exception.Message);
                return false;
            }
        }

        public static string BuildSQLConnectionString(string instance, bool sqlAuthentication, string username, string password)
        {
            return BuildSQLConnectionString(instance, null, sqlAuthentication, username, password);
        }

        /// <summary>
        /// A connection string to the instance (and database, when given): SQL authentication with
        /// the user and password, else Windows authentication.
        /// </summary>
        public static string BuildSQLConnectionString(string instance, string database, bool sqlAuthentication, string username, string password)
        {
            var builder = new SqlConnectionStringBuilder { DataSource = instance, IntegratedSecurity = !sqlAuthentication };
            if (!string.IsNullOrEmpty(database))
            {
                builder.InitialCatalog = database;
            }
            if (sqlAuthentication)
            {
                builder.UserID = username;
                builder.Password = password;
            }
            return builder.ConnectionString;
        }

        /// <summary>
        /// Where a pack's self-extracting exe unpacks (and CleanupExtractedFilesTask removes it).
        /// </summary>
        public static string GetExtractedPackLocation(DeploymentType component = DeploymentType.Full)
        {
            return Path.Combine(Path.GetTempPath(), "DraleLioSetup", component.ToString());
        }

        /// <summary>
        /// Takes out of the files to zip (install-relative path to full path) each entry of the
        /// exclusion list: a path ending in a backslash excludes that folder, any other path that file.
        /// </summary>
        public static void RemoveExcludedFilesAndFolders(ref Dictionary<string, string> files, IEnumerable<string> exclusions)
        {
            foreach (string exclusion in exclusions.Select(e => e.Trim().TrimStart('\\')).Where(e => e.Length > 0))
            {
                bool folder = exclusion.EndsWith(@"\");
                foreach (string key in files.Keys.ToList())
                {
                    string relative = key.TrimStart('\\');
                    if (folder ? relative.StartsWith(exclusion, StringComparison.OrdinalIgnoreCase) : relative.Equals(exclusion, StringComparison.OrdinalIgnoreCase))
                    {
                        files.Remove(key);
                    }
                }
            }
        }

        /// <summary>
        /// A client or a remote server install reaches the enterprise server's services, so its
        /// proxy must point there first.
        /// </summary>
        public static bool RequiresProxyConfiguration(DeploymentType deploymentType)
        {
            return deploymentType == DeploymentType.Client || deploymentType == DeploymentType.Remote;
        }

        public static string SurroundWithString(string value, string surround)
        {
            return surround + value + surround;
        }

        public static string SurroundWithChar(string value, char surround)
        {
            return SurroundWithString(value, surround.ToString());
        }

        /// <summary>
        /// Keeps letters and digits only, so the value can stand as one segment of a URL.
        /// </summary>
        public static string RemoveSpecialCharacters(string value)
        {
            return Regex.Replace(value ?? string.Empty, "[^A-Za-z0-9]", string.Empty);
        }

        /// <summary>
        /// Whether a command-line switch is given: the pattern must match the whole text before
        /// '=' (or the whole argument), without regard to case, so "/s" is not "/sqlusername".
        /// </summary>
        public static bool GetValuePresenceFromArg(string[] args, string pattern)
        {
            return FindArg(args, pattern) != null;
        }

        /// <summary>
        /// The value of a "/switch=value" argument, without surrounding quotes; null when the switch
        /// is not given and empty when it has no value.
        /// </summary>
        public static string GetValueFromArg(string[] args, string pattern)
        {
            var arg = FindArg(args, pattern);
            if (arg == null)
            {
                return null;
            }
            var separator = arg.IndexOf('=');
            return separator < 0 ? string.Empty : arg.Substring(separator + 1).Trim().Trim('"', '\'');
        }

        /// <summary>
        /// No product is installed yet (no product version in the registry): the install paths
        /// may still be chosen and there is no data to carry over.
        /// </summary>
        public static bool IsCleanInstall => string.IsNullOrEmpty(SettingsCommonWrapper.ProductVersion);

        public static bool DoesServiceExists(string serviceName)
        {
            return ServiceController.GetServices().Any(service => string.Equals(service.ServiceName, serviceName, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// A task's startup type is an sc.exe keyword (auto, delayed-auto, demand, disabled); the
        /// service's Start value is the matching ServiceStartupType.
        /// </summary>
        public static jaltaRen.Common.ServiceStartupType ToServiceStartupType(string startupType)
        {
            switch ((startupType ?? string.Empty).Trim().ToLowerInvariant())
            {
                case "demand": return jaltaRen.Common.ServiceStartupType.Manual;
                case "disabled": return jaltaRen.Common.ServiceStartupType.Disabled;
                default: return jaltaRen.Common.ServiceStartupType.Automatic;
            }
        }

        private static string FindArg(string[] args, string pattern)
        {
            return args.FirstOrDefault(arg => Regex.IsMatch(arg.Split('=')[0].Trim(), "(?:" + pattern + ")$", RegexOptions.IgnoreCase));
        }
    }
}
