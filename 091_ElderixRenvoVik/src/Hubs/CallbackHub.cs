/*
 * Lets an authorized SignalR client join or leave a callback-request group keyed by site. Both
 * monitor methods look up the caller's employee in the cache and build the same group name. The
 * employee's site is used only if site-based security was on when the hub was constructed, so
 * anything that sends to the group must build an identical string.
 */
using System;
using System.Linq;

using Elderix.RenvoVik.Models;

using Microsoft.AspNet.SignalR;
using Microsoft.AspNet.SignalR.Hubs;

using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.Notifications;

using jaltaRen.Framework.Common.Logging;

namespace Elderix.RenvoVik.Hubs
{
    /// <summary>
    /// Pushes notifications of queue event updates.
    /// </summary>
    [Authorize]
    [HubName("callbackHub")]
    public class CallbackHub : HubBase
    {
        public static readonly string CallbackHubGroupPrefix = @"CallbackRequest_";
        private readonly IObservableEntityCache mEntityCache;
        private readonly bool mIsTenantMode;

        public CallbackHub(IObservableEntityCache entityCache)
        {
            mEntityCache = entityCache;
            // Read once here, and every group name this instance builds depends on it.
            mIsTenantMode = mEntityCache.GetDevice<Enterprise>().UseSiteBasedSecurity;
        }

        /// <summary>
        /// Sends a Ping message to the caller
        /// </summary>
        public void Ping()
        {
            Clients.Caller.ping(DateTime.Now);
        }

        /// <summary>
        /// Adds the caller to the current state change monitoring group.
        /// </summary>
        public void AddMonitor()
        {
            // A caller whose Id is not a Guid is logged and left out of any group.
            if (!Guid.TryParse(Caller.Id, out var employeeId))
            {
                Logger.Log(this, Level.Error, "Attempted to call AddMonitor on CallbackHub but caller identity was empty");
                return;
            }

            var employee = mEntityCache.GetDevice<Employee>(employeeId);
            if (employee != null)
            {
                // Outside tenant mode every caller shares the Guid.Empty group.
                var siteId = mIsTenantMode ? employee.SiteRefId : Guid.Empty;

                // The prefix already ends in an underscore and the format adds another, so a site
                // Guid g yields "CallbackRequest__g".
                Groups.Add(Context.ConnectionId, $"{CallbackHubGroupPrefix}_{siteId}");
            }
        }

        /// <summary>
        /// Removes the caller from the monitoring group.
        /// </summary>
        public void RemoveMonitor()
        {
            if (!Guid.TryParse(Caller.Id, out var employeeId))
            {
                Logger.Log(this, Level.Error, "Attempted to call RemoveMonitor on CallbackHub but caller identity was empty");
                return;
            }

            var employee = mEntityCache.GetDevice<Employee>(employeeId);
            if (employee != null)
            {
                var siteId = mIsTenantMode ? employee.SiteRefId : Guid.Empty;

                // Must match the name built in AddMonitor exactly, or the connection stays in its
                // group; an unknown employee removes nothing.
                Groups.Remove(Context.ConnectionId, $"{CallbackHubGroupPrefix}_{siteId}");
            }
        }
    }
}
