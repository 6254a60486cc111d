/*
 * Base for API controllers that push data to SignalR clients of hub type THub, passing the
 * configuration, security and cache services through to the base controller.
 */
using Elderix.RenvoVik.Services;
using Microsoft.AspNet.SignalR;
using Microsoft.AspNet.SignalR.Hubs;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using System;

namespace Elderix.RenvoVik.Controllers
{
	/// <summary>
	/// The basis for API endpoints that relay/unify streamed data with SignalR.
	/// </summary>
	public abstract class HubController<THub> : BaseConfigApiController where THub : IHub
    {
        /// <summary>
        /// Looked up from the global connection manager on first access of Hub, then reused by this
        /// controller instance.
        /// </summary>
        readonly Lazy<IHubContext> mHub =
            new Lazy<IHubContext>(() => GlobalHost.ConnectionManager.GetHubContext<THub>());

        protected HubController(IConfiguration configuration, ISecurity securityService, IObservableEntityCache entityCache)
            : base(configuration, securityService, entityCache)
        {
        }

        protected IHubContext Hub => mHub.Value;
    }

}
