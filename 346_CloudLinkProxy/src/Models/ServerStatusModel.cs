using System;

namespace CloudLinkProxy.Models
{
    /// <summary>
    /// The proxy's health report, as ServerConnection.GetCurrentStatus fills it and the status
    /// route returns it.
    /// </summary>
    public class ServerStatusModel
    {
        public TimeSpan ServerUpTime { get; set; }

        public DateTimeOffset ServerTime { get; set; }

        public TimeSpan ApplicationUpTime { get; set; }

        public bool IsCloudlinkAuthenticated { get; set; }

        public bool IsCloudlinkConfigured { get; set; }

        public bool IsCloudlinkConnected { get; set; }

        public bool IsDralelioAuthenticated { get; set; }

        public bool IsDralelioConfigConnected { get; set; }

        public bool IsRenvoVikConnected { get; set; }

        public bool IsDralelioRouterReady { get; set; }

        public bool IsCloudLinkAuthentication { get; set; }

        public bool IsMultimediaFeaturesEnabled { get; set; }

        public bool IsReady { get; set; }

        public string CloudlinkAccount { get; set; }

        public string CloudlinkCloud { get; set; }
    }
}
