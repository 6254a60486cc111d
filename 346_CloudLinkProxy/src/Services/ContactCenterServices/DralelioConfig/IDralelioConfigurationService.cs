/*
 * Asynchronous access to Dralelio configuration: a connection check, employee read, update and
 * delete, and read-only lookups for queues and media servers.
 */
using CloudLinkProxy.Models;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CloudLinkProxy.Services.ContactCenterServices.DralelioConfig
{
    public interface IDralelioConfigurationService
    {
        Task<bool> IsConnected();
        Task<IEnumerable<EmployeeModel>> GetEmployees();
        Task<EmployeeModel> GetEmployee(Guid employeeId);
        /// <summary>
        /// Finds an employee by a Cloudlink id string rather than by the Guid key that GetEmployee
        /// uses.
        /// </summary>
        Task<EmployeeModel> GetEmployeeByCloudlinkId(string cloudlinkId);
        Task UpdateEmployee(EmployeeModel employee);
        Task DeleteEmployee(Guid employeeId);
        Task<IEnumerable<QueueModel>> GetQueues();
        Task<QueueModel> GetQueue(Guid queueId);
        Task<IEnumerable<MediaServerModel>> GetMediaServers();
        Task<MediaServerModel> GetMediaServer(Guid nodeId);
    }
}
