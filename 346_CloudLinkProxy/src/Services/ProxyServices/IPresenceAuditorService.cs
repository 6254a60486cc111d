/*
 * Audits device presence and opens or closes the contact center, passing the calling service name
 * and a reason; GetCurrentState returns a ContactCenterState.
 */
using CloudLinkProxy.Models;
using CloudLinkProxy.Services.Common;
using System.Threading.Tasks;

namespace CloudLinkProxy.Services.ProxyServices
{
    public interface IPresenceAuditorService : IService
    {    
        ContactCenterState GetCurrentState();

        Task OpenContactCenter(string serviceName, string reason);

        Task CloseContactCenter(ContactCenterState state, string serviceName, string reason);

        Task AuditPresence(DeviceModel device);
    }
}
