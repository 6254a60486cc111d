/*
 * An IService whose one extra call drains the interaction deletion queue.
 */
using CloudLinkProxy.Services.Common;
using System.Threading.Tasks;

namespace CloudLinkProxy.Services.ProxyServices
{
    public interface IInteractionDeletionService : IService
    {
        Task DrainQueue();
    }
}
