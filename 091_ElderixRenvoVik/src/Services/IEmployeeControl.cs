/*
 * Declares agent-state control for an employee: logging in and out, busy and do-not-disturb
 * states, agent group membership, work timers and agent greetings. Calls are keyed by the
 * employee's Guid, except JoinAgentGroups and LeaveAgentGroups, which take an agent id.
 */
using EmployeeGreetingModel = AgentControlExtension.Models.EmployeeGreetingModel;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.Owin;
using Elderix.RenvoVik.Models;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Server.Messaging;
using Newtonsoft.Json;
using jaltaRen.Framework.ContactCenterManagement.DataTransferObjects;
using jaltaRen.Framework.Common;

namespace Elderix.RenvoVik.Services
{
    public interface IEmployeeControl
    {
        /// <summary>
        /// Only employeeId and isSecondPartyDeviceControl are required. isCloudlinkAuthenticated is
        /// a nullable bool, so null stays distinct from false. The voice and multimedia login flags
        /// both default to false.
        /// </summary>
        Task<LoginResult> Login(
            Guid employeeId,
            bool isSecondPartyDeviceControl,
            string hotDeskBaseExtension = null,
            bool isExternalHotDesk = false,
            string hotDeskAgentReporting = "",
            string pin = null,
            bool? isCloudlinkAuthenticated = null,
            bool loginVoiceAgent = false,
            bool loginMultimediaAgent = false
            );

        Task<bool> Logout(Guid employeeId);
        /// <summary>
        /// Busy and do-not-disturb changes each take a caller string along with the employee id.
        /// </summary>
        Task SetBusy(Guid employeeId, Guid makeBusyId, string caller);
        Task RemoveBusy(Guid employeeId, string caller);
        Task SetDoNotDisturb(Guid employeeId, Guid dndId, string dndNotes, string caller);
        Task RemoveDoNotDisturb(Guid employeeId, string caller);
        Task LeaveAllAgentGroups(Guid employeeId);
        Task JoinAgentGroups(Guid agentId, IEnumerable<Guid> agentGroups);
        Task LeaveAgentGroups(Guid agentId, IEnumerable<Guid> agentGroups);
        Task CancelWorkTimer(Guid employeeId);
        Task RequestAgentGreeting(
            Guid employeeId,
            AgentGreetingConfiguration config);
        /// <summary>
        /// Runs synchronously, unlike RequestAgentGreeting. fileToDelete defaults to an empty
        /// string.
        /// </summary>
        void UpdateAgentGreeting(
            Guid employeeId,
            EmployeeGreetingModel model,
            string actionName,
            string fileToDelete = "");
    }
}
