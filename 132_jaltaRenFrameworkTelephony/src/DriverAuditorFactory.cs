using System.Collections.Generic;
using jaltaRen.IQInterfaces;

namespace jaltaRen.Framework.Telephony
{
    /// <summary>
    /// Allows the utility to dynamically create a class that meets certain criteria to create the device auditor for the device
    /// on a per in process device basis.
    /// </summary>
    public sealed class DriverAuditorFactory<T> where T : DriverAuditorDevice, new()
    {
        /// <summary>
        /// Generates a new DriverAuditorDevice for the specified device Id
        /// </summary>
        /// <param name="deviceID">The device Id to generate the auditor for, usually happens a few times on startup if no device exists yet</param>
        /// <returns>The auditor in a generic type</returns>
        static public T CreateDriverDeviceAuditor(IDeviceID deviceID)
        {
            // new() needs the parameterless constructor, which takes the idle timeout from the
            // AuditTimeout setting. DeviceID is assigned only after construction.
            T retVal = new T();
            retVal.DeviceID = deviceID;
            return retVal;
        }

        
        static public T CreateDriverDeviceAuditor(IDeviceID deviceID, Dictionary<string, IDriver> dicDrivers)
        {
            T retVal = new T();
            retVal.DeviceID = deviceID;
            // Shares the caller's dictionary rather than a copy, so drivers added to it later also
            // receive audit requests.
            retVal.Drivers = dicDrivers;
            return retVal;
        }
    }
}
