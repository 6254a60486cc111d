namespace CloudLinkProxy.Models
{
    /// <summary>
    /// The name under which the proxy's own client is registered with CloudLink (CloudlinkAdminService
    /// creates and updates it).
    /// </summary>
    public static class CloudlinkProxy
    {
        public const string ClientName = "CloudLinkProxy";
    }
}
