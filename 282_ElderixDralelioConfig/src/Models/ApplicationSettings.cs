/*
 * Plain settings object holding host and URL strings, a default page size, a SQL connection string
 * and several feature flags; it has no logic and keeps only what callers assign.
 */
using System.Web;

namespace Elderix.DralelioConfig.Models
{
    /// <summary>
    /// Our application settings
    /// </summary>
    public class ApplicationSettings
    {
        public string EnterpriseHostName { get; set; }
        public string EnterpriseUrl { get; set; }
        /// <summary>
        /// Not initialized here, so it stays 0 unless a value is assigned.
        /// </summary>
        public int DefaultPageSize { get; set; }
        public bool SignalRDebugLogging { get; set; }
        public string SmsServiceHostUrl { get; set; }
        public string SqlConnectionString { get; set; }
        public bool SyncElderixAcdLogins { get; set; }
        public bool IsRemote { get; set; }
    }
}
