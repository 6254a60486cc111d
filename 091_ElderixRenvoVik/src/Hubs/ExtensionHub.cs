/*
 * Three authorized SignalR hubs let a connected client subscribe to, and unsubscribe from, live
 * state held by IStatistics: extension states, agent states, one shared concurrent-agent state,
 * and a per-employee monitor on GardaRenub. Each subscribe call registers a monitor with
 * mStatistics.AddMonitor, keyed by CallerIdentity, the connection id and an entity id, then pushes
 * the current state to the caller. That way the client starts with a value instead of waiting for
 * a change. Extension and agent requests are filtered per id through the entity cache and the
 * security service, while removal uses the same key with no checks. GardaRenub also sends a
 * video-conversation start to the groups of both employees.
 */
using Microsoft.AspNet.SignalR;
using Microsoft.AspNet.SignalR.Hubs;
using Microsoft.Owin.Security.OAuth;
using Elderix.RenvoVik.Models;
using Elderix.RenvoVik.Services;
using jaltaRen.Application.Data.RealTime.Statistics;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Framework.Common.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Claims;
using System.Threading.Tasks;

namespace Elderix.RenvoVik.Hubs
{
    [Authorize]
    [HubName("extensionHub")]
    public class ExtensionHub : HubBase
    {
        private readonly IStatistics mStatistics;
        private readonly IObservableEntityCache mEntityCache;
        private readonly Elderix.RenvoVik.Services.ISecurity mSecurityService;

        public ExtensionHub(IStatistics statistics, IObservableEntityCache entityCache, Services.ISecurity securityService)
        {
            mStatistics = statistics;
            mEntityCache = entityCache;
            mSecurityService = securityService;
        }

        public void Ping()
        {
            // The reply carries the server's local time from DateTime.Now, not UTC.
            Clients.Caller.ping(DateTime.Now);
        }

        public async Task AddStateMonitor(IEnumerable<Guid> extensionIds)
        {
            string connectionId = Context.ConnectionId;
            // If Caller.Id is not a GUID, caller is null and access then rests on Caller.IsSystem
            // or on how CheckDeviceAccess treats a null employee.
            var caller = Guid.TryParse(Caller.Id, out var id) ? mEntityCache.GetDevice<Employee>(id) : null;
            // One cache query fetches every requested extension and the loop matches ids in
            // memory. Unknown ids are skipped silently, and an id listed twice is registered and
            // pushed twice.
            var extensions = mEntityCache.GetDevices<Extension>(a => extensionIds.Contains(a.ID)).ToList();
            foreach (var extensionId in extensionIds)
            {
                var extension = extensions.FirstOrDefault(a => a.ID == extensionId);
                if (extension != null)
                {
                    // System callers skip the per-device access check.
                    if (Caller.IsSystem || mSecurityService.CheckDeviceAccess(caller, extension))
                    {
                        await mStatistics.AddMonitor<ExtensionState, ExtensionHub>(CallerIdentity, connectionId, extensionId);
                        var extensionStateModel = mStatistics.GetExtensionState(extensionId).ToModel();
                        // The snapshot goes to this connection only, under the event name
                        // "onExtensionStateChanged".
                        Clients.Caller.Invoke("onExtensionStateChanged", extensionStateModel);
                    }
                }
            }
        }

        public async Task RemoveStateMonitor(IEnumerable<Guid> extensionIds)
        {
            string connectionId = Context.ConnectionId;
            foreach (var extensionId in extensionIds)
            {
                // Unregisters each id with no existence lookup or access check, using the same key
                // shape that AddStateMonitor registered.
                await mStatistics.RemoveMonitor<ExtensionState, ExtensionHub>(CallerIdentity, connectionId, extensionId);
            }
        }
    }

    [Authorize]
    [HubName("gardaRenub")]
    public class GardaRenub : HubBase
    {
        private readonly IStatistics mStatistics;
        private readonly ISignalRGroupService mSignalRGroupService;
        private readonly IObservableEntityCache mEntityCache;

        public GardaRenub(IStatistics statistics, ISignalRGroupService signalRGroupService, IObservableEntityCache entityCache)
        {
            mStatistics = statistics;
            mSignalRGroupService = signalRGroupService;
            mEntityCache = entityCache;
        }

        public void Ping()
        {
            Clients.Caller.ping(DateTime.Now);
        }

        public async Task AddStateMonitor()
        {
            string connectionId = Context.ConnectionId;
            // new Guid throws FormatException when Caller.Id is not a GUID string, so the call
            // fails before any monitor is added. The monitor is keyed by the caller's own employee
            // id.
            var employeeId = new Guid(Caller.Id);
            await mStatistics.AddMonitor<string, GardaRenub>(CallerIdentity, connectionId, employeeId);
        }

        public async Task RemoveStateMonitor()
        {
            var employeeId = new Guid(Caller.Id);
            string connectionId = Context.ConnectionId;
            await mStatistics.RemoveMonitor<string, GardaRenub>(CallerIdentity, connectionId, employeeId);
        }

        public void StartVideoConversation(string employeeId)
        {
            var fromEmployeeId = new Guid(Caller.Id);
            // employeeId is the target employee, and it must also parse as a GUID or the call
            // throws.
            var toEmployeeId = new Guid(employeeId);
            var employee = mEntityCache.GetDevice<Employee>(toEmployeeId);
            if (employee != null)
            {
                // The first send targets the group keyed by the target's id string as passed, and
                // the second targets the caller's id. Both groups receive the target's
                // EmailAddress. Nothing is sent or logged when the target is not in the cache.
                mSignalRGroupService.SendToClients<string, GardaRenub>(
                    group =>
                    {
                        group.onMessageReceived(employee.EmailAddress);
                    }, employeeId);
                mSignalRGroupService.SendToClients<string, GardaRenub>(
                    group =>
                    {
                        group.onMessageReceived(employee.EmailAddress);
                    }, Caller.Id);
                Logger.Log(this, Level.Verbose, "Starting video conversation between [{0}] and [{1}] with url [{2}]",
                    Caller.Id, employeeId, employee.EmailAddress);
            }
        }
    }

    [Authorize]
    [HubName("agentHub")]
    public class AgentHub : HubBase
    {
        private readonly IStatistics mStatistics;
        private readonly jaltaRen.Configuration.BusinessObjects.Notifications.IObservableEntityCache mEntityCache;
        private readonly Services.ISecurity mSecurityService;

        public AgentHub(IStatistics statistics, IObservableEntityCache entityCache, Services.ISecurity securityService)
        {
            mStatistics = statistics;
            mEntityCache = entityCache;
            mSecurityService = securityService;
        }

        public void Ping()
        {
            Clients.Caller.ping(DateTime.Now);
        }

        public async Task AddStateMonitor(IEnumerable<Guid> ids)
        {
            string connectionId = Context.ConnectionId;
            // When parsing fails, employee is null and employeeId stays Guid.Empty, which the
            // access check below relies on.
            var employee = Guid.TryParse(Caller.Id, out var employeeId) ? mEntityCache.GetDevice<Employee>(employeeId) : null;
            var agents = mEntityCache.GetDevices<Agent>(a => ids.Contains(a.ID)).ToList();
            foreach (var id in ids)
            {
                var agent = agents.FirstOrDefault(a => a.ID == id);
                if (agent != null)
                {
                    // The third clause lets an employee watch an agent linked to them through
                    // EmployeeRefId. The Guid.Empty guard stops an unparsable caller id from
                    // matching agents whose EmployeeRefId is empty: for example, a parse failure
                    // leaves employeeId as Guid.Empty and the clause is false.
                    if (Caller.IsSystem || mSecurityService.CheckDeviceAccess(employee, agent) || (employeeId != Guid.Empty && agent.EmployeeRefId == employeeId))
                    {
                        await mStatistics.AddMonitor<AgentState, AgentHub>(CallerIdentity, connectionId, id);

                        var agentState = mStatistics.GetAgentState(id);
                        // With no state yet, no snapshot is sent, but the monitor added above
                        // stays registered.
                        if (agentState != null)
                        {
                            Clients.Caller.Invoke("onAgentStateChanged", agentState.ToModel(mEntityCache));
                        }
                    }
                }
            }
        }

        public async Task AddConcurrentStateMonitor()
        {
            string connectionId = Context.ConnectionId;
            // Guid.Empty is the entity key for the single shared concurrent state, and
            // RemoveConcurrentStateMonitor must pass the same key to unregister it.
            await mStatistics.AddMonitor<ConcurrentAgentState, AgentHub>(CallerIdentity, connectionId, Guid.Empty);
            var concurrentAgentState = mStatistics.GetConcurrentAgentState();
            if (concurrentAgentState != null)
            {
                Clients.Caller.Invoke("onConcurrentAgentsChanged", concurrentAgentState.ToModel());
            }
        }

        public async Task RemoveStateMonitor(IEnumerable<Guid> ids)
        {
            string connectionId = Context.ConnectionId;
            foreach (var id in ids)
            {
                await mStatistics.RemoveMonitor<AgentState, AgentHub>(CallerIdentity, connectionId, id);
            }
        }

        public async Task RemoveConcurrentStateMonitor()
        {
            string connectionId = Context.ConnectionId;
            await mStatistics.RemoveMonitor<ConcurrentAgentState, AgentHub>(CallerIdentity, connectionId, Guid.Empty);
        }
    }
}
