namespace CloudLinkProxy.Models
{
    /// <summary>
    /// The daemon registration steps done so far, as DaemonCreationService.GetCurrentStatus copies them.
    /// </summary>
    public class DaemonCreationStatusModel
    {
        public bool IsCloudlinkDaemonRegistered { get; set; }

        public bool IsCloudlinkDaemonConfigured { get; set; }

        public bool ProcessFailed { get; set; }

        public string CloudLinkCloud { get; set; }
    }
}
