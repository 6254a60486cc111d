/*
 * Holds the switches and default ids that steer a synchronization, as public fields. A
 * MediaConnectionInfo can carry an instance, and MediaBase keeps one for its subclasses.
 */
using System;

namespace jaltaRen.DataSynchronizationEngine
{
    public class SynchronizationOptions
    {
        public bool CreateEmployeesForAgents;
        public bool CreateEmployeesForExtensions;
        public bool UpdateDeviceNames;
        public bool SyncDevices;
        public Guid DefaultSiteId;
        public Guid DefaultSecurityRoleId;
        public Guid DefaultScheduleId;
        
        // sync only devices from Active Directory; default false
        public bool OnlySynchronizeActiveDirectoryDevices;
        public Guid DefaultWorkloadId;
        
        /// <summary>
        /// Employee creation for agents and extensions starts on, and so does device syncing.
        /// Device name updates start off. The Guid defaults are not set here and stay Guid.Empty.
        /// </summary>
        public SynchronizationOptions()
        {
            CreateEmployeesForAgents = true;
            CreateEmployeesForExtensions = true;
            UpdateDeviceNames = false;
            SyncDevices = true;
            OnlySynchronizeActiveDirectoryDevices = false;
        }
    }
}
