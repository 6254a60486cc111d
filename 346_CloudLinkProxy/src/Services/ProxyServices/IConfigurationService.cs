/*
 * Manages contact center devices as an IService. Employees, media servers and queues each have an
 * upsert and a delete keyed by device Guid. Devices can also be loaded or unloaded one at a time
 * or all together, with a flag choosing deletion. Authentication code redirect URIs are read or
 * replaced through raw HttpResponseMessage results.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using JalreNo.Admin.Generated;
using CloudLinkProxy.Models;
using CloudLinkProxy.Services.Common;

namespace CloudLinkProxy.Services.ProxyServices
{
    public interface IConfigurationService : IService
    {
        /// <summary>
        /// Only the employee upsert returns a value, a string.
        /// </summary>
        Task<string> UpsertEmployee(EmployeeModel employeeModel);
        Task DeleteEmployee(Guid deviceId);

        Task UpsertMediaServer(MediaServerModel deviceModel);
        Task DeleteMediaServer(Guid deviceId);

        Task UpsertQueue(QueueModel deviceModel);
        Task DeleteQueue(Guid deviceId);

        bool DeviceExists(Guid deviceId);
        Task<bool> LoadDeviceById(Guid deviceId);
        Task LoadDevice(DeviceModel deviceModel);
        Task UnloadDevice(Guid deviceId, bool delete);
        Task UnloadDevices(bool delete);

        Task<HttpResponseMessage> UpdateAuthenticationCodeRedirectUris(string[] redirectUris);
        Task<HttpResponseMessage> GetAuthenticationCodeRedirectUris();
    }
}
