using System;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.IQInterfaces;
using jaltaRen.Ivr.Common.Drivers;
using jaltaRen.Framework.Common.Alarms;

namespace jaltaRen.Ivr.Common
{
    /// <summary>
    /// Plugin that drives telephony hardware; Initialize should run before devices are started or
    /// commands executed.
    /// </summary>
    public interface IDriver : IPlugin
    {
        string DriverID { get; }

        /// <summary>
        /// Has this driver been initialized?
        /// </summary>
        bool Initialized { get; }

        /// <summary>
        /// Executes a player telephone command as a generic telephony command that can be rooted to internal devices
        /// </summary>
        /// <param name="request">TelephonyRequest describing the command to be executed and the target device</param>
        TelephonyResponse ExecuteCommand(TelephonyRequest request);

        /// <summary>
        /// Causes the driver to initialize itself.
        /// </summary>
        void Initialize();

        /// <summary>
        /// This method is called to recover the driver from a fatal error.  This
        /// method can simply be none implementation if the driver was not 'initialized'
        /// to begin with.
        /// </summary>
        void Recover();

        /// <summary>
        /// Shutdown the driver completely.
        /// </summary>
        void Shutdown();

        /// <summary>
        /// Subscribe to global driver events -- typically hardware initializationSuccess/Failure
        /// </summary>
        void SubscribeEvents(EventHandler<GlobalDriverEventArgs> globalDriverEventHandler, EventHandler<AlarmEventArgs> alarmEvent);

        /// <summary>
        /// Unsubscribe from global driver events -- typically hardware initialization SUccess/Failure
        /// </summary>
        void UnsubscribeEvents(EventHandler<GlobalDriverEventArgs> globalDriverEventHandler, EventHandler<AlarmEventArgs> alarmEvent);

        /// <summary>
        /// Subscribe to events raised from specific pieces of hardware.
        /// </summary>
        void SubscribeDeviceEvents(IDeviceID deviceID, EventHandler<TelephonyEventArgs> handler );

        /// <summary>
        /// Unsubscribe to events raised from specific pieces of hardware.
        /// </summary>                                              
        void UnsubscribeDeviceEvents(IDeviceID deviceID, EventHandler<TelephonyEventArgs> handler);

        /// <summary>
        /// Start/Stop Device
        /// </summary>
        void StartDevice(IDeviceID deviceID);
        void StopDevice(IDeviceID deviceID);

        /// <summary>
        /// Returns a list of devices associated with this driver.
        /// </summary>
        List<IDeviceID>  GetDevices();

        /// <summary>
        /// Get's a list of all of the devices that are currently out of service.
        /// </summary>
        List<IDeviceID>  GetOutOfServiceDevices();

        /// <summary>
        /// Get's a list of all of the devices is less than an ipFilter
        /// that are currently out of service.
        /// </summary>
        List<IDeviceID>  GetOutOfServiceDevices(string ipFilter);

        /// <summary>
        /// Register an Auditor with the driver.
        /// </summary>
        void RegisterAuditor(DriverAuditor auditor);

        /// <summary>
        /// Unregister the Auditor with the driver.
        /// </summary>
        void UnregisterAuditor();
    }
}
