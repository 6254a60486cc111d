/*
 * An IService that accepts SyncJob items and reports whether sync reading is enabled.
 */
using CloudLinkProxy.Models;
using CloudLinkProxy.Services.Common;

namespace CloudLinkProxy.Services.ProxyServices
{
    public interface ISyncService : IService
    {
        bool SyncReadEnabled { get; }

        void AddSyncJob(SyncJob syncJob);
    }
}
