/*
 * Holds application-wide settings as plain properties: enterprise host and URL, default page size,
 * SMS service URL, SQL connection string and several feature flags.
 */
namespace Elderix.RenvoVik.Models
{
    public class ApplicationSettings
    {
        public string EnterpriseHostName { get; set; }

        public string EnterpriseUrl { get; set; }

        public int DefaultPageSize { get; set; }

        public bool SignalRDebugLogging { get; set; }

        public string SmsServiceHostUrl { get; set; }

        public string SqlConnectionString { get; set; }

        public bool SyncElderixAcdLogins { get; set; }

        public bool IsRemote { get; set; }
    }
}
