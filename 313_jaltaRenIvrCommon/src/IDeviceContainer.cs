/*
 * Contract for a list of device IDs that grows through AddDevices, shrinks through RemoveDevices
 * and is set from a master list through SetDevices, with DeviceCount giving its size.
 */
using System.Collections.Generic;
using jaltaRen.IQInterfaces;

namespace jaltaRen.Ivr.Common
{
    public interface IDeviceContainer
    {
        List<IDeviceID>    DeviceIDs { get; } 

        int                DeviceCount { get; }

        void               AddDevices(List<IDeviceID> portsToAdd);

        void               RemoveDevices(List<IDeviceID> portsToRemove);

        void               SetDevices(List<IDeviceID> masterPortList);
    }
}
