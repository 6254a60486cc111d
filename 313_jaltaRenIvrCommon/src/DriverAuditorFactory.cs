/*
 * Builds device auditors of type T through its parameterless constructor, then assigns the device
 * ID and, optionally, the owning DriverAuditor through their internal setters.
 */
using jaltaRen.IQInterfaces;

namespace jaltaRen.Ivr.Common {
    public sealed class DriverAuditorFactory <T> where T: DriverAuditorDevice, new() {
        public static T CreateDriverDeviceAuditor(IDeviceID deviceID) {
           T auditor = new T();
           auditor.DeviceID = deviceID;

           return auditor;
        }

        public static T CreateDriverDeviceAuditor(IDeviceID deviceID, DriverAuditor auditor) {
           T driverAuditor = new T();
           driverAuditor.DeviceID = deviceID;
           driverAuditor.Auditor = auditor;

           return driverAuditor;
        }
    }
}
