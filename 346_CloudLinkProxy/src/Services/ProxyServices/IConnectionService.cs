/*
 * Audits all connections at once or one ConnectionType, whose five members name the Cloudlink,
 * Dralelio and RenvoVik links.
 */
using CloudLinkProxy.Services.Common;
using System.Threading.Tasks;

namespace CloudLinkProxy.Services.ProxyServices
{
    public interface IConnectionService : IService
    {
        Task AuditConnections();

        Task AuditConnection(ConnectionType connectionType);

    }

    public enum ConnectionType
    {
        Cloudlink,
        DralelioAuth,
        DralelioConfig,
        RenvoVik,
        DralelioRouter
    }
}
