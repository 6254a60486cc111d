/*
 * Registers the caller's SignalR connection with the statistics and user-alarm services so it
 * receives employee state, agent state, ACD conversation and user alarm updates. Add methods
 * filter requested IDs through the security service, which system callers bypass, while remove
 * methods pass IDs through unchecked. AddSelfMonitor chains the others for the caller's own
 * employee: employee state, then each owned agent's state, then conversations for those agents
 * plus the employee, then the employee's alarms. State monitors push a current snapshot to the
 * caller right after registering.
 */
using Elderix.RenvoVik.Models;
using Elderix.RenvoVik.Services;
using Microsoft.AspNet.SignalR;
using Microsoft.AspNet.SignalR.Hubs;
using jaltaRen.Application.Data.RealTime.Statistics;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Configuration.BusinessObjects;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Elderix.RenvoVik.Hubs
{
    /// <summary>
    /// Pushes notifications of employees state changes to all SignalR clients.
    /// </summary>
    [Authorize]
    [HubName("employeeHub")]
    public class EmployeeHub : HubBase
    {
        private readonly IStatistics mStatistics;
        private readonly IObservableEntityCache mEntityCache;
        private readonly ISecurity mSecurityService;
        private readonly IUserAlarm mUserAlarmService;

        public EmployeeHub(IStatistics statistics, IObservableEntityCache entityCache, ISecurity securityService, IUserAlarm userAlarmService)
        {
            mStatistics = statistics;
            mEntityCache = entityCache;
            mSecurityService = securityService;
            mUserAlarmService = userAlarmService;
        }

        /// <summary>
        /// Sends a Ping message to the caller
        /// </summary>
        public void Ping()
        {
            Clients.Caller.ping(DateTime.Now);
        }

        /// <summary>
        /// Adds the caller to the employees state change monitoring group.
        /// </summary>
        public async Task AddSelfMonitor()
        {
            // Unlike the TryParse used elsewhere, the Guid constructor throws if the caller Id is
            // not a Guid.
            var employeeId = new Guid(Caller.Id);
            var connectionId = Context.ConnectionId;

            var employee = mEntityCache.GetDevice<Employee>(employeeId);
            if (employee != null)
            {
                await AddStateMonitor(new[] { employeeId });
                var agentIds = mEntityCache.GetAgentsByEmployeeId(employee.ID).Select(a => a.ID).ToList();
                // Agent monitors are registered under AgentHub rather than EmployeeHub.
                foreach (var agentId in agentIds)
                {
                    // Add our monitors
                    await mStatistics.AddMonitor<AgentState, AgentHub>(CallerIdentity, connectionId, agentId);

                    // Send current state
                    Clients.Caller.Invoke("onAgentStateChanged",
                        mStatistics.GetAgentState(agentId).ToModel(mEntityCache));
                }

                // Conversation monitoring covers the employee as well as its agents; an employee
                // with two agents yields three IDs.
                agentIds.Add(employee.ID);
                await AddConversationMonitor(agentIds);
                await AddUserAlarmMonitor(employeeId);
            }
        }

        /// <summary>
        /// Adds the caller to the employee(s)' state change monitoring group.
        /// </summary>
        public async Task AddStateMonitor(IEnumerable<Guid> employeeIds)
        {
            var connectionId = Context.ConnectionId;

            // The caller stays null when its Id is not a Guid, and it is still handed to the
            // access check.
            var caller = (Guid.TryParse(Caller.Id, out var id)) ? mEntityCache.GetDevice<Employee>(id) : null;
            // Requested IDs with no cached employee drop out here without error.
            var employees = mEntityCache.GetDevices<Employee>(e => employeeIds.Contains(e.ID)).ToList();

            // Each allowed employee is registered and then sent its current state at once, so the
            // client starts from a snapshot instead of waiting for the next change.
            foreach (var employee in employees.Where(employee => employee != null && ((Caller.IsSystem) || (mSecurityService.CheckDeviceAccess(caller, employee, null)))))
            {
                await mStatistics.AddMonitor<EmployeeState, EmployeeHub>(CallerIdentity, connectionId, employee.ID);
                var employeeState = mStatistics.GetEmployeeState(employee.ID).ToModel(mEntityCache);
                // Presence comes from the statistics service and is set after model conversion.
                employeeState.Presence = mStatistics.GetPresenceForEmployee(employee.ID);
                Clients.Caller.Invoke("employeeStateChanged", employeeState);
            }
        }

        /// <summary>
        /// Removes the caller from the employee(s)' state change monitoring group.
        /// </summary>
        public async Task RemoveStateMonitor(IEnumerable<Guid> employeeIds)
        {
            var connectionId = Context.ConnectionId;
            // Removal has no access check; any ID is passed to the statistics service.
            foreach (var employeeId in employeeIds)
            {
                await mStatistics.RemoveMonitor<EmployeeState, EmployeeHub>(CallerIdentity, connectionId, employeeId);
            }
        }

        public async Task AddConversationMonitor(IEnumerable<Guid> agentIds)
        {
            var connectionId = Context.ConnectionId;
            // A null list is treated as empty, and materializing it lets the lookup and the loop
            // read the same values.
            var requestedIds = (agentIds ?? Enumerable.Empty<Guid>()).ToList();
            var accessibleIds = GetAccessibleConversationIds(requestedIds);
            // Keeps request order and duplicates, so an accessible ID that appears twice is
            // registered twice.
            foreach (var agentId in requestedIds.Where(accessibleIds.Contains))
            {
                await mStatistics.AddMonitor<AcdConversation, EmployeeHub>(CallerIdentity, connectionId, agentId);
            }
            
        }

        /// <summary>
        /// Scans every cached employee, pairs it with its agents' IDs, keeps the requested ones,
        /// and grants them only if the caller may access that employee. Example: for a request {A1,
        /// X} where employee E owns A1 and A2, the match is {A1}; with access the result is {A1},
        /// and X, owned by no employee, is never granted.
        /// </summary>
        private HashSet<Guid> GetAccessibleConversationIds(ICollection<Guid> ids)
        {
            if (Caller.IsSystem)
            {
                return new HashSet<Guid>(ids);
            }

            var caller = (Guid.TryParse(Caller.Id, out var id)) ? mEntityCache.GetDevice<Employee>(id) : null;
            var accessible = new HashSet<Guid>();
            foreach (var employee in mEntityCache.GetDevices<Employee>(e => e != null))
            {
                var ownedIds = mEntityCache.GetAgentsByEmployeeId(employee.ID).Select(a => a.ID).ToList();
                ownedIds.Add(employee.ID);
                var matched = ownedIds.Where(ids.Contains).ToList();
                // Access is checked only for employees that own a requested ID.
                if (matched.Count > 0 && mSecurityService.CheckDeviceAccess(caller, employee, null))
                {
                    accessible.UnionWith(matched);
                }
            }

            return accessible;
        }

        public async Task RemoveConversationMonitor(IEnumerable<Guid> agentIds)
        {
            var connectionId = Context.ConnectionId;
            foreach (var agentId in agentIds)
            {
                await mStatistics.RemoveMonitor<AcdConversation, EmployeeHub>(CallerIdentity, connectionId, agentId);
            }
        }

        public async Task AddUserAlarmMonitor(Guid employeeId)
        {
            var connectionId = Context.ConnectionId;
            // A non-system caller is dropped without an error when the employee is unknown or
            // access is denied.
            if (!Caller.IsSystem)
            {
                var caller = (Guid.TryParse(Caller.Id, out var id)) ? mEntityCache.GetDevice<Employee>(id) : null;
                var employee = mEntityCache.GetDevice<Employee>(employeeId);
                if (employee == null || !mSecurityService.CheckDeviceAccess(caller, employee, null))
                {
                    return;
                }
            }
            await mUserAlarmService.AddMonitor<EmployeeHub>(CallerIdentity, connectionId, employeeId);
        }

        public async Task RemoveUserAlarmMonitor(Guid employeeId)
        {
            var connectionId = Context.ConnectionId;
            // Removal is not access-checked.
            await mUserAlarmService.RemoveMonitor<EmployeeHub>(CallerIdentity, connectionId, employeeId);
        }
    }
}
