using System;
using System.Linq;
using Microsoft.AspNet.SignalR;
using Microsoft.AspNet.SignalR.Hubs;

namespace Elderix.RenvoVik.Hubs
{
    /// <summary>
    /// Answers ping requests from SignalR clients.
    /// </summary>
    [HubName("statusHub")]
    public class StatusHub : Hub
    {
        /// <summary>
        /// Sends a Ping message to the caller
        /// </summary>
        public void Ping()
        {
            Clients.Caller.ping(DateTimeOffset.Now);
        }
    }
}
