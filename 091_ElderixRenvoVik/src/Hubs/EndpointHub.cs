using Elderix.RenvoVik.Services;
using Microsoft.AspNet.SignalR;
using Microsoft.AspNet.SignalR.Hubs;
using jaltaRen.Application.Data.RealTime.Statistics;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Elderix.RenvoVik.Hubs
{
    /// <summary>
    /// Pushes notifications of endpoint state changes to all SignalR clients.
    /// </summary>
    [HubName("endpointHub")]
    public class EndpointHub : HubBase
    {
        private readonly IStatistics mStatistics;

        /// <summary>
        /// Passes in the IStatistics object to support Ninject.
        /// </summary>
        public EndpointHub(IStatistics statistics)
        {
            mStatistics = statistics;
        }

        /// <summary>
        /// Sends a Ping message to the caller
        /// </summary>
        public void Ping()
        {
            Clients.Caller.ping(DateTime.Now);
        }

        /// <summary>
        /// Adds the caller to the media server state change monitoring group.
        /// </summary>
        public async Task AddStateMonitor(IEnumerable<Guid> mediaServerIds)
        {
            var connectionId = Context.ConnectionId;
            foreach (var mediaServerId in mediaServerIds)
            {
                await mStatistics.AddMonitor<IvrEndpointState, EndpointHub>(CallerIdentity, connectionId, mediaServerId);
            }
        }

        /// <summary>
        /// Removes the caller from the media server state change monitoring group.
        /// </summary>
        public async Task RemoveStateMonitor(IEnumerable<Guid> mediaServerIds)
        {
            var connectionId = Context.ConnectionId;
            foreach (var mediaServerId in mediaServerIds)
            {
                await mStatistics.RemoveMonitor<IvrEndpointState, EndpointHub>(CallerIdentity, connectionId, mediaServerId);
            }
        }
    }
}
