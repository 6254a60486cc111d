/*
 * Async calls to the Dralelio router: readiness and capacity checks, routing put requests and
 * interactions, ending an interaction with a reason, and toggling alarm monitoring.
 */
using CloudLinkProxy.Models;
using System;
using System.Threading.Tasks;

namespace CloudLinkProxy.Services.ContactCenterServices.DralelioRouter
{
    public interface IDralelioRouterService
    {
        Task<bool> IsReady();
        Task<bool> IsAtCapacity();
        Task RoutePutRequest(BaseDralelioRouterRequest request);
        Task RouteInteraction(RouteInteractionRequest request);
        Task EndInteraction(Guid interactionId, string reason);
        Task UpdateAlarmMonitor(bool start);
    }
}
