using System;
using System.Collections.Generic;
using jaltaRen.IQInterfaces;

namespace jaltaRen.Framework.Telephony
{
    /// <summary>
    /// Anything that opens and closes a set of devices by ID.
    /// </summary>
    public interface IDeviceContainer
    {
        /// <summary>
        /// Gets a list of the deviceIDs that are open in the container.
        /// </summary>
        List<IDeviceID> DeviceIDs { get; }
        
        /// <summary>
        /// Gets the number of open devices in the container.
        /// </summary>
        int DeviceCount { get; }

        /// <summary>
        /// Add a list of devices to the container.
        /// </summary>
        void    AddDevices(List<IDeviceID> portsToAdd);
        
        /// <summary>
        /// Remove a list of devices from the container.
        /// </summary>
        void    RemoveDevices(List<IDeviceID> portsToRemove);
        
        /// <summary>
        /// Set the devices that the container will control. This takes care of comparing the
        /// list of master devices and removing and adding the right number of ports.
        /// </summary>
        void    SetDevices(List<IDeviceID> masterPortList);
    }

    /// <summary>
    /// A device container that has an identity and a name.
    /// </summary>
    public interface IDeviceGroup : IDeviceContainer
    {
        /// <summary>
        /// Gets the unique identifier of this port group. 
        /// </summary>
        Guid ID { get; }
        /// <summary>
        /// Gets and sets the name of this port group.
        /// </summary>
        String Name { get; set; }
    }       

    /// <summary>
    /// A device group with a port group type, an emergency mode flag and a gateway.
    /// </summary>
    public interface IPortGroup : IDeviceGroup, IDeviceContainer
    {
        /// <summary>
        /// Gets the type of port group.
        /// </summary>
        ePortGroupType PortGroupType { get; set; }
        /// <summary>
        /// Read-only here, so it is set by whatever implements the group.
        /// </summary>
        bool EmergencyModeEnabled { get; }
        string Gateway { get; set; }
    }
}
