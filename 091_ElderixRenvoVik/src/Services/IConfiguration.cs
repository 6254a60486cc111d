/*
 * Declares the configuration service used to save, delete and look up contact-center entities such
 * as employees, agents, queues, workflows, sites, prompts and servers. Writes come as paired Save
 * and Delete calls that run asynchronously, and each Save yields an object of the type it was
 * given. Lookups are synchronous and key mostly on Guid ids or on an employee id. Reads for one
 * employee come both as model types and as business objects.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Databases;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Lookup;
using jaltaRen.MCC.Server.Common;
using jaltaRen.Storage.Common.Models;
using jaltaRen.Server.Messaging;
using Elderix.RenvoVik.Models;
using SMTPServer = jaltaRen.Configuration.BusinessObjects.SMTPServer;

namespace Elderix.RenvoVik.Services
{
    public interface IConfiguration
    {
        /// <summary>
        /// The property has only a getter, so callers cannot replace the collection itself and can
        /// only work with what it holds.
        /// </summary>
        IObservableCollection<MediaServerBase> MediaServers { get; }
        string StoragePath { get; }
        LicenseInformation LicenseInfo { get; }
        Task<Employee> SaveEmployee(Employee item);
        Task DeleteEmployee(Employee item);
        Task<jaltaRen.Configuration.BusinessObjects.MediaEntities.Agent> SaveAgent(jaltaRen.Configuration.BusinessObjects.MediaEntities.Agent item);
        Task DeleteAgent(jaltaRen.Configuration.BusinessObjects.MediaEntities.Agent item);
        Task<AgentGroup> SaveAgentGroup(AgentGroup item);
        Task DeleteAgentGroup(AgentGroup item);
        Task<QueueBase> SaveQueue(QueueBase item);
        Task DeleteQueue(QueueBase item);
        Task<QueueGroup> SaveQueueGroup(QueueGroup item);
        Task DeleteQueueGroup(QueueGroup item);
        Task<MakeBusyReason> SaveMakeBusyReason(MakeBusyReason item);
        Task DeleteMakeBusyReason(MakeBusyReason item);
        /// <summary>
        /// Returns synchronously, unlike the Save and Delete pairs. Saving a workflow goes through
        /// SaveWorkflowEntity, whose parameter and result are typed as IWorkflowEntity rather than
        /// Callflow.
        /// </summary>
        Callflow CreateDefaultWorkflow(string name, WorkflowType workflowtype);
        Task DeleteWorkflow(IWorkflowEntity item);
        Task<IWorkflowEntity> SaveWorkflowEntity(IWorkflowEntity item);
        Task<Subroutine> SaveSubroutine(Subroutine item);
        Task DeleteSubroutine(Subroutine item);
        Task<DNDReasonCode> SaveDndReasonCode(DNDReasonCode item);
        Task DeleteDndReasonCode(DNDReasonCode item);
        Task<AccountCode> SaveAccountCode(AccountCode item);
        Task DeleteAccountCode(AccountCode item);
        Task<Sites> SaveSite(Sites item);
        Task DeleteSite(Sites item);
        Task<Contact> SaveContact(Contact item);
        Task DeleteContact(Contact item);
        Task<CallVariable> SaveVariable(CallVariable item);
        Task DeleteVariable(CallVariable item);
        Task<DNIS> SaveDnis(DNIS item);
        Task DeleteDnis(DNIS item);
        Task<DatabaseProvider> SaveDataProvider(DatabaseProvider item);
        Task DeleteDataProvider(DatabaseProvider item);
        Task<Prompt> SavePrompt(Prompt item);
        Task DeletePrompt(Prompt item);
        Task<MediaServerBase> SaveMediaServer(MediaServerBase item);
        Task DeleteMediaServer(MediaServerBase item);
        /// <summary>
        /// Takes VoiceMediaServerBase rather than the MediaServerBase used by SaveMediaServer and
        /// DeleteMediaServer.
        /// </summary>
        Task Sync(VoiceMediaServerBase item);
        Task<SMTPServer> SaveMailServer(SMTPServer item);
        Task DeleteMailServer(SMTPServer item);
        Task<Computer> SaveServer(Computer item);
        Task DeleteServer(Computer item);
        /// <summary>
        /// Deletion is the only write for security roles here. Authorization data for a role is
        /// read by its Guid through GetSecurityRoleAuthData.
        /// </summary>
        Task DeleteSecurityRole(SecurityRole item);
        DSAuthorization GetSecurityRoleAuthData(Guid securityRoleId);
        Task<PreAnnounce> SaveAgentGreeting(PreAnnounce item);
        Task DeleteAgentGreeting(PreAnnounce item);
        Task<Enterprise> SaveEnterprise(Enterprise item);
        /// <summary>
        /// Each per-employee query takes the employee's Guid and returns a sequence. The model
        /// variants and the QueueBase variant in GetQueuesForEmployee give the same employee's data
        /// either as view models or as business objects.
        /// </summary>
        IEnumerable<QueueGroupModel> GetVirtualAndUnifiedQueueGroupsForEmployee(Guid employeeId);
        IEnumerable<AgentGroupModel> GetAgentGroupsForEmployee(Guid employeeId);
        IEnumerable<QueueModel> GetQueueModelsForEmployee(Guid employeeId);
        IEnumerable<QueueBase> GetQueuesForEmployee(Guid employeeId);
        IEnumerable<AgentModel> GetAgentsForEmployee(Guid employeeId);
        IEnumerable<ExtensionModel> GetExtensionsForEmployee(Guid employeeId);
        /// <summary>
        /// actionType is optional and defaults to ActionType.None when callers omit it.
        /// </summary>
        jaltaRen.Configuration.BusinessObjects.MediaEntities.Agent GetAgentFromEmployeeIdByMedia(Guid employeeId, NodeTypes mediaType, ActionType actionType = ActionType.None);
        /// <summary>
        /// Unlike GetAgentFromEmployeeIdByMedia, this takes no actionType and yields only the
        /// agent's Guid, not the agent object.
        /// </summary>
        Guid GetAgentIdFromEmployeeIdByMedia(Guid employeeId, NodeTypes mediaType);
        jaltaRen.Configuration.BusinessObjects.MediaEntities.Agent GetAgentById(Guid agentId);
        /// <summary>
        /// The unscoped lookups from here on return List rather than IEnumerable, so callers get an
        /// indexable, mutable collection.
        /// </summary>
        List<jaltaRen.Configuration.BusinessObjects.MediaEntities.Agent> GetVoiceAgents();
        List<Extension> GetExtensions();
        List<QueueBase> GetVoiceQueues();
        List<QueueBase> GetEmailQueues();
        List<QueueBase> GetEmailQueuesForAgent(jaltaRen.Configuration.BusinessObjects.MediaEntities.Agent agent);
        List<QueueBase> GetSmsQueuesForAgent(jaltaRen.Configuration.BusinessObjects.MediaEntities.Agent agent);
        /// <summary>
        /// Queue lookup comes in three forms: by id together with a NodeTypes media type, by id for
        /// a multimedia queue, and by id alone.
        /// </summary>
        QueueBase GetQueueForMedia(Guid queueId, NodeTypes type);
        QueueBase GetMultimediaQueue(Guid queueId);
        QueueBase GetQueue(Guid queueId);
        IEnumerable<Guid> GetQueueIdsForEmployee(Guid employeeId);
        Sites GetSite(Guid siteKey);
        void SetCulture(Employee employee);
        /// <summary>
        /// originalConversation is optional and defaults to null, so GetEmployee(id) is the plain
        /// form.
        /// </summary>
        Employee GetEmployee(Guid employeeGuid, MessageConversation originalConversation = null);
        Employee GetEmployeeById(Guid employeeId);
        List<Employee> GetEmployees();
        /// <summary>
        /// Lookup by name yields a sequence, so several entries may come back. Lookup by Guid
        /// yields a single AreaCityCode.
        /// </summary>
        IEnumerable<AreaCityCode> GetAreaCityCodeCacheByName(string name);
        AreaCityCode GetAreaCityCodeCacheById(Guid id);
    }
}
