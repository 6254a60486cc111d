using CloudLinkProxy.Services.Common;

namespace CloudLinkProxy.Services.ProxyServices
{
    /// <summary>
    /// Distributes new interactions to the router; started by ServerConnection.
    /// </summary>
    public interface IInteractionDistributionService : IService
    {
    }
}
