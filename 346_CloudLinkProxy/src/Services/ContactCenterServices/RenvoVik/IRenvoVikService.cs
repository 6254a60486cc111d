/*
 * Async RenvoVik lookups for employees, queues and media servers, plus a connection check;
 * employees are the only writable entity.
 */
using CloudLinkProxy.Models;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CloudLinkProxy.Services.ContactCenterServices.RenvoVik
{
    public interface IRenvoVikService
    {
        Task<bool> IsConnected();
        Task<IEnumerable<EmployeeModel>> GetEmployees();
        Task<EmployeeModel> GetEmployee(Guid userId);
        /// <summary>
        /// Takes the user Guid and a Cloudlink user Guid, not a whole EmployeeModel as the Dralelio
        /// configuration update does.
        /// </summary>
        Task UpdateEmployee(Guid userId, Guid cloudlinkUserId);
        Task<IEnumerable<QueueModel>> GetQueues();
        Task<QueueModel> GetQueue(Guid queueId);
        Task<IEnumerable<MediaServerModel>> GetMediaServers();
        Task<MediaServerModel> GetMediaServer(Guid nodeId);
    }
}
