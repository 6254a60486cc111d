namespace CloudLinkProxy.Services.ProxyServices
{
    /// <summary>
    /// The daemon removal steps done so far, as IDaemonRemovalService.GetCurrentStatus reports them.
    /// </summary>
    public class DaemonRemovalStatus
    {
        public bool DaemonConfigurationDeleted { get; set; }

        public bool ProcessComplete { get; set; }

        public bool ProcessFailed { get; set; }

        public string ErrorMessage { get; set; }
    }
}
