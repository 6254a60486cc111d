/*
 * Keeps an in-memory registry of media servers, queues and employees in concurrent dictionaries,
 * plus a single contact center guarded by a lock. InsertUpdate and Delete check the model's
 * runtime type and route it to a private overload for that kind. Employees are indexed twice, by
 * DeviceId and by CloudlinkId, and the two indexes are kept in step on insert and delete. Lookups
 * by Guid or string try the typed indexes first and fall back to the CloudlinkId index. At insert
 * time each employee copies its nickname flag from a media server, so media servers need to be
 * registered before employees for that flag to take effect.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using CloudLinkProxy.Models;
using jaltaRen.Framework.Common.Collections;

namespace CloudLinkProxy.Services.ProxyServices
{
    public class DeviceManagerService : IDeviceManagerService
    {
        private readonly ConcurrentDictionary<Guid, MediaServerModel> mMediaServers;
        private readonly ConcurrentDictionary<Guid, QueueModel> mQueues;
        private readonly ConcurrentDictionary<Guid, EmployeeModel> mEmployeesById;
        /// <summary>
        /// Secondary index of the same employee objects as mEmployeesById, keyed by CloudlinkId so
        /// employees can be found by an id that is not a Guid.
        /// </summary>
        private readonly ConcurrentDictionary<string, EmployeeModel> mEmployeesByCloudlinkId;
        private ContactCenterModel mContactCenter;
        /// <summary>
        /// Guards only mContactCenter; the dictionaries handle their own concurrency.
        /// </summary>
        private readonly object ccLock = new object();

        public DeviceManagerService()
        {
            mMediaServers = new ConcurrentDictionary<Guid, MediaServerModel>();
            mQueues = new ConcurrentDictionary<Guid, QueueModel>();
            mEmployeesById = new ConcurrentDictionary<Guid, EmployeeModel>();
            mEmployeesByCloudlinkId = new ConcurrentDictionary<string, EmployeeModel>();
        }
        
        #region Device Management

        public bool DeviceExists(Guid dralelioDeviceId)
        {
            // Reads the contact center once under its lock and tests that single snapshot.
            var contactCenter = GetContactCenter();
            return mMediaServers.ContainsKey(dralelioDeviceId) || mQueues.ContainsKey(dralelioDeviceId) || mEmployeesById.ContainsKey(dralelioDeviceId) || (contactCenter != null && contactCenter.DeviceId == dralelioDeviceId);
        }

        public void DeleteDevices()
        {
            mMediaServers.Clear();
            mQueues.Clear();
            mEmployeesById.Clear();
            mEmployeesByCloudlinkId.Clear();
            SetContactCenter(null);
        }

        /// <summary>
        /// Checks the model against the four known subtypes in turn; a model of any other type is
        /// ignored without error.
        /// </summary>
        public void InsertUpdate(DeviceModel deviceModel)
        {
            var contactCenterModel = deviceModel as ContactCenterModel;
            if (contactCenterModel != null)
            {
                SetContactCenter(contactCenterModel);
                return;
            }

            var mediaServerModel = deviceModel as MediaServerModel;
            if (mediaServerModel != null)
            {
                InsertUpdate(mediaServerModel);
                return;
            }

            var queueModel = deviceModel as QueueModel;
            if (queueModel != null)
            {
                InsertUpdate(queueModel);
                return;
            }

            var employeeModel = deviceModel as EmployeeModel;
            if (employeeModel != null)
            {
                // Employees with a null or empty CloudlinkId are dropped, because the CloudlinkId
                // index cannot hold a null key.
                if (employeeModel.CloudlinkId.IsNullOrEmpty()) return;
                InsertUpdate(employeeModel);
                return;
            }
        }

        /// <summary>
        /// Removal goes by the passed model's DeviceId (and CloudlinkId for employees), so a
        /// different instance with the same ids removes the stored entry.
        /// </summary>
        public void Delete(DeviceModel deviceModel)
        {
            var contactCenterModel = deviceModel as ContactCenterModel;
            if (contactCenterModel != null)
            {
                SetContactCenter(null);
                return;
            }

            var mediaServerModel = deviceModel as MediaServerModel;
            if (mediaServerModel != null)
            {
                Delete(mediaServerModel);
                return;
            }

            var queueModel = deviceModel as QueueModel;
            if (queueModel != null)
            {
                Delete(queueModel);
                return;
            }

            var employeeModel = deviceModel as EmployeeModel;
            if (employeeModel != null)
            {
                Delete(employeeModel);
            }
        }

        /// <summary>
        /// The fallback looks up the Guid's default lowercase hyphenated text form, so it matches
        /// only a CloudlinkId stored in exactly that form.
        /// </summary>
        public EmployeeModel GetEmployee(Guid employeeId)
        {
            EmployeeModel employee;
            if (mEmployeesById.TryGetValue(employeeId, out employee)) return employee;
            if (mEmployeesByCloudlinkId.TryGetValue(employeeId.ToString(), out employee)) return employee;
            return null;
        }

        /// <summary>
        /// If the string parses as a Guid but no employee has that DeviceId, the raw string is
        /// still tried as a CloudlinkId.
        /// </summary>
        public EmployeeModel GetEmployee(string employeeId)
        {
            Guid empGuid;
            if (Guid.TryParse(employeeId, out empGuid) && mEmployeesById.ContainsKey(empGuid)) return mEmployeesById[empGuid];
            if (mEmployeesByCloudlinkId.ContainsKey(employeeId)) return mEmployeesByCloudlinkId[employeeId];
            return null;
        }

        public IEnumerable<EmployeeModel> GetEmployees()
        {
            return mEmployeesById.Values;
        }

        public QueueModel GetQueue(Guid queueId)
        {
            return !mQueues.ContainsKey(queueId) ? null : mQueues[queueId];
        }

        public IEnumerable<QueueModel> GetQueues()
        {
            return mQueues.Values;
        }

        public MediaServerModel GetMediaServer(Guid mediaServerId)
        {
            return !mMediaServers.ContainsKey(mediaServerId) ? null : mMediaServers[mediaServerId];
        }

        public IEnumerable<MediaServerModel> GetMediaServers()
        {
            return mMediaServers.Values;
        }

        public ContactCenterModel GetContactCenter()
        {
            lock (ccLock)
            {
                return mContactCenter;
            }
        }

        public void SetContactCenter(ContactCenterModel model)
        {
            lock (ccLock)
            {
                mContactCenter = model;
            }
        }

        /// <summary>
        /// Search order is media servers, queues, employees by DeviceId, then employees by
        /// CloudlinkId; the contact center is never returned here.
        /// </summary>
        public DeviceModel GetDevice(Guid deviceId)
        {
            if (mMediaServers.ContainsKey(deviceId)) return mMediaServers[deviceId];
            if (mQueues.ContainsKey(deviceId)) return mQueues[deviceId];
            if (mEmployeesById.ContainsKey(deviceId)) return mEmployeesById[deviceId];
            if (mEmployeesByCloudlinkId.ContainsKey(deviceId.ToString())) return mEmployeesByCloudlinkId[deviceId.ToString()];
            return null;
        }

        /// <summary>
        /// A string that parses as a Guid goes only through GetDevice(Guid), which looks up the
        /// CloudlinkId in canonical lowercase form; for example, "{A1...}" is searched as "a1...".
        /// </summary>
        public DeviceModel GetDevice(string deviceId)
        {
            Guid devGuid;
            if (Guid.TryParse(deviceId, out devGuid)) return GetDevice(devGuid);
            if (mEmployeesByCloudlinkId.ContainsKey(deviceId)) return mEmployeesByCloudlinkId[deviceId];
            return null;
        }

        public int MediaServers {
            get { return mMediaServers.Count; }
        }

        public int Queues {
            get { return mQueues.Count; }
        }

        /// <summary>
        /// Counts the DeviceId index; the CloudlinkId index can briefly hold an extra stale entry
        /// and is not counted.
        /// </summary>
        public int Employees {
            get { return mEmployeesById.Count; }
        }


        /// <summary>
        /// The update delegate records the entry being replaced. This lets a changed CloudlinkId be
        /// detected: for example, with D1 stored under "a" and re-inserted with "b", the index
        /// briefly maps both "a" and "b" until the old "a" entry is removed.
        /// </summary>
        private void InsertUpdate(EmployeeModel employee)
        {
            employee.UseAgentNickname = UseAgentNickname();
            EmployeeModel previous = null;
            mEmployeesById.AddOrUpdate(employee.DeviceId, employee, (k, v) => { previous = v; return employee; });
            mEmployeesByCloudlinkId.AddOrUpdate(employee.CloudlinkId, employee, (k, v) => employee);
            // The key-and-value overload of Remove deletes "a" only while it still points to the
            // previous object, so it keeps the entry if another employee now owns that
            // CloudlinkId.
            if (previous != null && previous.CloudlinkId != null && previous.CloudlinkId != employee.CloudlinkId)
                ((ICollection<KeyValuePair<string, EmployeeModel>>)mEmployeesByCloudlinkId).Remove(new KeyValuePair<string, EmployeeModel>(previous.CloudlinkId, previous));
        }

        private void InsertUpdate(QueueModel queue)
        {
            mQueues.AddOrUpdate(queue.DeviceId, queue, (k, v) => queue);
        }

        private void InsertUpdate(MediaServerModel mediaServer)
        {
            mMediaServers.AddOrUpdate(mediaServer.DeviceId, mediaServer, (k, v) => mediaServer);
        }

        /// <summary>
        /// The CloudlinkId removal is skipped when it is null, since a null key cannot be looked
        /// up; the DeviceId entry is always attempted.
        /// </summary>
        private void Delete(EmployeeModel employee)
        {
            EmployeeModel removed;
            if (employee.CloudlinkId != null) mEmployeesByCloudlinkId.TryRemove(employee.CloudlinkId, out removed);
            mEmployeesById.TryRemove(employee.DeviceId, out removed);
        }

        private void Delete(QueueModel queue)
        {
            mQueues.TryRemove(queue.DeviceId, out queue);
        }

        private void Delete(MediaServerModel mediaServer)
        {
            mMediaServers.TryRemove(mediaServer.DeviceId, out mediaServer);
        }
        #endregion

        /// <summary>
        /// Reads the flag from whichever media server the dictionary enumerates first and returns
        /// false when none is registered.
        /// </summary>
        public bool UseAgentNickname()
        {
            bool useAgentNickname = false;
            var mediaServerModel = GetMediaServers().FirstOrDefault();
            if (mediaServerModel != null)
            {
                useAgentNickname = mediaServerModel.UseAgentNickname;
            }
            return useAgentNickname;
        }
    }
}
