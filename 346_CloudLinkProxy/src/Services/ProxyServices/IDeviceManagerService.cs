/*
 * Local registry of contact center devices and the single ContactCenterModel. It upserts and
 * deletes DeviceModel entries and offers typed lookups for media servers, queues and employees. An
 * int property is named for each of the three device kinds.
 */
using CloudLinkProxy.Models;
using System;
using System.Collections.Generic;

namespace CloudLinkProxy.Services.ProxyServices
{
    public interface IDeviceManagerService
    {
               
        /// <summary>
        /// Keyed by the Dralelio device Guid.
        /// </summary>
        bool DeviceExists(Guid dralelioDeviceId);
        
        void InsertUpdate(DeviceModel deviceModel);
        
        void DeleteDevices();
        
        void Delete(DeviceModel deviceModel);

        ContactCenterModel GetContactCenter();

        void SetContactCenter(ContactCenterModel model);

        int MediaServers { get; }

        int Queues { get; }

        int Employees { get; }

        MediaServerModel GetMediaServer(Guid mediaServerId);
        IEnumerable<MediaServerModel> GetMediaServers();
        
        QueueModel GetQueue(Guid queueId);
        IEnumerable<QueueModel> GetQueues();
        
        EmployeeModel GetEmployee(Guid employeeId);
        IEnumerable<EmployeeModel> GetEmployees();
        /// <summary>
        /// Overload that finds an employee by string id instead of Guid; GetDevice offers the same
        /// two key forms.
        /// </summary>
        EmployeeModel GetEmployee(string employeeId);

        DeviceModel GetDevice(string deviceId);
        DeviceModel GetDevice(Guid deviceId);
    }
}
