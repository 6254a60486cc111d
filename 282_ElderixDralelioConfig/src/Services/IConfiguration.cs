/*
 * Contract for the configuration service, bound as a singleton in the kernel. Read-only properties
 * expose media servers, the storage path, license information, and backup and restore status. Its
 * methods look up employees and the agents, agent groups, queues and extensions linked to them. It
 * also creates and saves workflows and persists entities and entity collections asynchronously.
 */
using System;
using System.Collections.Generic;
using System.Net.Mail;
using System.Threading.Tasks;

using Csla;

using Elderix.DralelioConfig.Models;

using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Messages;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Lookup;
using jaltaRen.Storage.Common.Models;

using MediaEntities = jaltaRen.Configuration.BusinessObjects.MediaEntities;

namespace Elderix.DralelioConfig.Services
{
    public interface IConfiguration
    {
        IObservableCollection<MediaServerBase> MediaServers { get; }

        string StoragePath { get; }

        LicenseInformation LicenseInfo { get; }

        string BackupStatus { get; }

        BackupResponse BackupResponse { get; }

        string RestoreStatus { get; }

        RestoreResponse RestoreResponse { get; }

        string LastRestoreDate { get; }

        Callflow CreateDefaultWorkflow(string name, WorkflowType workflowtype);
        Task<IWorkflowEntity> SaveWorkflowEntity(IWorkflowEntity item);

        DSAuthorization GetSecurityRoleAuthData(Guid securityRoleId, Guid employeeId);
        IEnumerable<AgentGroupModel> GetAgentGroupsForEmployee(Employee employee);
        IEnumerable<QueueModel> GetQueuesForEmployee(Guid employeeId);
        IEnumerable<AgentModel> GetAgentsForEmployee(Guid employeeId);
        /// <summary>
        /// Overloads named GetAgentsByEmployee return MediaEntities.Agent objects, while
        /// GetAgentsForEmployee returns AgentModel; each takes either an employee id or an
        /// Employee.
        /// </summary>
        IEnumerable<MediaEntities.Agent> GetAgentsByEmployee(Guid employeeId);
        IEnumerable<AgentModel> GetAgentsForEmployee(Employee employee);
        IEnumerable<MediaEntities.Agent> GetAgentsByEmployee(Employee employee);
        IEnumerable<ExtensionModel> GetExtensionsForEmployee(Guid employeeId);
        /// <summary>
        /// The action type defaults to None when not given.
        /// </summary>
        MediaEntities.Agent GetAgentFromEmployeeIdByMedia(Guid employeeId, NodeTypes mediaType, jaltaRen.Storage.Common.Models.ActionType actionType = jaltaRen.Storage.Common.Models.ActionType.None);
        Guid GetAgentIdFromEmployeeIdByMedia(Guid employeeId, NodeTypes mediaType);
        void SetCulture(Employee employee);
        Employee GetEmployee(Guid employeeGuid, jaltaRen.MCC.Server.Common.MessageConversation originalConversation = null);
        Employee GetEmployeeById(Guid employeeId);
        List<Employee> GetEmployees();
        /// <summary>
        /// T must derive from Entity of itself, so the task returns the same entity type that was
        /// passed in.
        /// </summary>
        Task<T> SaveEntity<T>(T item) where T : Entity<T>;
        /// <summary>
        /// T is the collection type and must be creatable with new and implement IEntityCollection;
        /// C is the entity type it holds.
        /// </summary>
        Task SaveCollection<T, C>(T item) where T : EntityCollection<T, C>, IEntityCollection, new()
            where C : Entity<C>;
        /// <summary>
        /// Only the item is passed; T names the collection type it belongs to and must be creatable
        /// with new.
        /// </summary>
        Task DeleteEntity<T, C>(C item) where T : EntityCollection<T, C>, new() where C : Entity<C>;
    }
}
