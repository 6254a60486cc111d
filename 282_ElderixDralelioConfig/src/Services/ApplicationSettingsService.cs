/*
 * Builds the application's settings from the local Properties.Settings, falling back to enterprise
 * values from Common and Server when a local override is empty.
 */
using Elderix.DralelioConfig.Models;
using jaltaRen.BAL.Settings;

namespace Elderix.DralelioConfig.Services
{
    /// <summary>
    /// Application Settings Service
    /// </summary>
    public class ApplicationSettingsService : IApplicationSettingsService
    {
        /// <summary>
        /// Get settings
        /// </summary>
        /// <returns></returns>
        public ApplicationSettings GetSettings()
        {
            // A new object is built on each call, so changes to settings or enterprise values show
            // up on the next call.
            return new ApplicationSettings
            {
                EnterpriseHostName = GetEnterpriseHostName(),
                EnterpriseUrl = GetEnterpriseUrl(),
                DefaultPageSize = Properties.Settings.Default.DefaultPageSize,
                SignalRDebugLogging = Properties.Settings.Default.SignalRDebugLogging,
                SmsServiceHostUrl = Properties.Settings.Default.SmsServiceHostUrl,
                SqlConnectionString = GetSqlConnectionString(),
                SyncElderixAcdLogins = Properties.Settings.Default.SyncElderixVoiceAcdLogin,
                IsRemote = IsRemote()
            };
        }

        /// <summary>
        /// Save settings
        /// </summary>
        /// <param name="settings"></param>
        public void SaveSettings(ApplicationSettings settings)
        {

        }

        private static bool IsRemote()
        {
            // Remote means the code is not running on the server, as reported by Common.IsServer.
            return !Common.IsServer;
        }

        private static string GetEnterpriseUrl()
        {
            var ssl = Common.SSL;
            return $"http{(ssl ? "s" : "")}://{GetEnterpriseHostName()}";
        }

        private static string GetEnterpriseHostName()
        {
            // A non-empty local host name wins. Otherwise the enterprise IP address from Common is
            // used.
            if (!string.IsNullOrEmpty(Properties.Settings.Default.EnterpriseHostName))
            {
                return Properties.Settings.Default.EnterpriseHostName;
            }
            return Common.EnterpriseIPAddress;
        }

        private static string GetSqlConnectionString()
        {
            // A non-empty local connection string wins. Otherwise Server.ConnectionString is used.
            if (!string.IsNullOrEmpty(Properties.Settings.Default.SqlConnectionString))
            {
                return Properties.Settings.Default.SqlConnectionString;
            }
            return Server.ConnectionString;
        }
    }
}
