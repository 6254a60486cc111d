/*
 * Asynchronous contract for reading employees, queues and media servers from a configuration
 * source, each either as a full list or as one item looked up by Guid.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CloudLinkProxy.Models
{
    public interface IConfigProvider
    {
        Task<IEnumerable<EmployeeModel>> GetEmployees();
        /// <summary>
        /// Returns a subset of employees; which ones count as missing is decided by the
        /// implementation.
        /// </summary>
        Task<IEnumerable<EmployeeModel>> GetMissingCloudLinkAuthenticationEmployees();
        Task<EmployeeModel> GetEmployee(Guid userId);
        Task<IEnumerable<QueueModel>> GetQueues();
        Task<QueueModel> GetQueue(Guid queueId);
        Task<IEnumerable<MediaServerModel>> GetMediaServers();
        Task<MediaServerModel> GetMediaServer(Guid nodeId);
    }
}
