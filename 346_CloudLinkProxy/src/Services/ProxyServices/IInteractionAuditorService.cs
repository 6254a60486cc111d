using CloudLinkProxy.Services.Common;

namespace CloudLinkProxy.Services.ProxyServices
{
    /// <summary>
    /// Audits the cached interactions; restarted by ConfigurationController when a chat media server changes.
    /// </summary>
    public interface IInteractionAuditorService : IService
    {
    }
}
