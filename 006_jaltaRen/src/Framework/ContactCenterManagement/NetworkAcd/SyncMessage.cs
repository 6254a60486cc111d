/*
 * Pairs a device type with a device Guid; the parameterless constructor leaves both at their
 * defaults.
 */
using System;

namespace jaltaRen.Framework.ContactCenterManagement.NetworkAcd
{
    public class SyncMessage
    {
        public Lookup.DeviceTypes DeviceType;
        public Guid DeviceId;

        public SyncMessage() { }

        public SyncMessage(Lookup.DeviceTypes aDeviceType, Guid aDeviceId)
        {
            DeviceType = aDeviceType;
            DeviceId = aDeviceId;
        }
    }
}
