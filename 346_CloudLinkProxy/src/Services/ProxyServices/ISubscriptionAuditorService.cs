using CloudLinkProxy.Services.Common;

namespace CloudLinkProxy.Services.ProxyServices
{
    /// <summary>
    /// Audits the proxy's CloudLink subscriptions; started by ServerConnection with the core services.
    /// </summary>
    public interface ISubscriptionAuditorService : IService
    {
    }
}
