/*
 * Builds the application's settings from Properties.Settings.Default. It falls back to Common and
 * Server values when the host name or connection string setting is empty. The enterprise URL
 * combines a scheme chosen by Common.SSL with the resolved host name.
 */
using IApplicationSettingsService = Elderix.DralelioConfig.Services.IApplicationSettingsService;
using ApplicationSettings = Elderix.DralelioConfig.Models.ApplicationSettings;
using Elderix.RenvoVik.Models;
using jaltaRen.BAL.Settings;

namespace Elderix.RenvoVik.Services
{
    public class ApplicationSettingsService : IApplicationSettingsService
    {
        public ApplicationSettings GetSettings()
        {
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

        public void SaveSettings(ApplicationSettings settings)
        {
            
        }

        private static bool IsRemote()
        {
            // Reports remote whenever Common.IsServer is false.
            return !Common.IsServer;
        }

        private static string GetEnterpriseUrl()
        {
            var useSsl = Common.SSL;
            var protocol = $"http{(useSsl ? "s" : "")}";
            return $"{protocol}://{GetEnterpriseHostName()}";
        }

        private static string GetEnterpriseHostName()
        {
            // Both null and empty settings fall through to Common.EnterpriseIPAddress.
            if (!string.IsNullOrEmpty(Properties.Settings.Default.EnterpriseHostName))
            {
                return Properties.Settings.Default.EnterpriseHostName;
            }

            return Common.EnterpriseIPAddress;
        }

        private static string GetSqlConnectionString()
        {
            // Both null and empty settings fall through to Server.ConnectionString.
            if (!string.IsNullOrEmpty(Properties.Settings.Default.SqlConnectionString))
            {
                return Properties.Settings.Default.SqlConnectionString;
            }

            return Server.ConnectionString;
        }
    }
}
