using System;
using System.Collections.Generic;
using jaltaRen.IQInterfaces;

namespace jaltaRen.Framework.Telephony
{
    /// <summary>
    /// An asynchronous command processor.
    /// </summary>
    /// <remarks>
    /// Maintained for backwards compatibility with the original runtime engine.
    /// The telephony runtime engine is an ongoing project that evolved from the first version. 
    /// </remarks>
    [Obsolete("Used by older version of the runtime engine.")]
    public interface IAsyncCommandProcessor
    {
        /// <summary>
        /// Execute an asynchronous command and return immediately.
        /// </summary>
        /// <param name="request">A request object for the driver, specifying command specifics.</param>
        /// <returns>True/False to specify whether the command was successfully processed or not.</returns>
        bool        ExecuteCommandAsync(TelephonyRequestAsync request);
    }

    /// <summary>
    /// A command processor.
    /// </summary>
    public interface ICommandProcessor
    {
        /// <summary>
        /// Execute a command and wait for a response before returning.
        /// </summary>
        /// <param name="request">A request object for the driver, specifying command specifics.</param>
        /// <returns>A response object from the driver specifying the result of the command.</returns>
        TelephonyResponse ExecuteCommand(TelephonyRequest request);
    }

    /// <summary>
    /// An interface for driver plugins
    /// </summary>
    public interface IDriver : IPlugin
    {
        /// <summary>
        /// A unique string identifier that is specific to the driver plugin.
        /// </summary>
        String DriverID { get; }

        /// <summary>
        /// Defines whether the driver plugin has been initialized.
        /// </summary>
        Boolean Initialized { get; }

        /// <summary>
        /// Execute an asynchronous command to the driver plugin.
        /// </summary>
        void ExecuteCommandAsync(TelephonyRequestAsync request);

        /// <summary>
        /// Execute a synchronous command to the driver plugin.
        /// </summary>
        TelephonyResponse ExecuteCommandSync(TelephonyRequestSync request);

        /// <summary>
        /// Initializes the driver plugin.
        /// </summary>
        void Initialize();

        /// <summary>
        /// Recover from operational issues.
        /// </summary>
        void Recover();

        /// <summary>
        /// Shuts down the driver plugin.
        /// </summary>
        void Shutdown();

        /// <summary>
        /// Start a device handled by the driver plugin.
        /// </summary>
        void StartDevice(IDeviceID deviceID);

        /// <summary>
        /// Stop a device handled by the driver plugin.
        /// </summary>
        void StopDevice(IDeviceID deviceID);

        /// <summary>
        /// Add an event handler for all driver specific events.
        /// </summary>
        void SubscribeDriverEvents(IDeviceID deviceID, EventHandler<TelephonyEventArgs> handler);

        /// <summary>
        /// Remove an event handler for all driver specific events.
        /// </summary>
        void UnsubscribeDriverEvents(IDeviceID deviceID, EventHandler<TelephonyEventArgs> handler);

        /// <summary>
        /// Add an event handler for device-specific driver logging events.
        /// </summary>
        void SubscribeDeviceLogEvents(IDeviceID deviceID, EventHandler<TelephonyLogEventArgs> handler);

        /// <summary>
        /// Remove an event handler for device-specific driver logging events.
        /// </summary>
        void UnsubscribeDeviceLogEvents(IDeviceID deviceID, EventHandler<TelephonyLogEventArgs> handler);
        
        /// <summary>
        /// Add an event handler for all driver-level logging events.
        /// </summary>
        void SubscribeLogEvents(EventHandler<TelephonyLogEventArgs> handler);
        
        /// <summary>
        /// Remove an event handler for all driver-level logging events.
        /// </summary>
        void UnsubscribeLogEvents(EventHandler<TelephonyLogEventArgs> handler);
        
        /// <summary>
        /// Register a DriverAuditor to a Driver plugin.
        /// </summary>
        void RegisterAuditor(DriverAuditor auditor);
        
        /// <summary>
        /// Unregister a DriverAuditor from a Driver plugin.
        /// </summary>
        void UnregisterAuditor();
    }

    /// <summary>
    /// An interface for driver auditor plugins
    /// </summary>
    public interface IDriverAuditor : IPlugin
    {
        /// <summary>
        /// List of driver IDs that this driver auditor is able to audit.
        /// </summary>
        List<String> ListDriverID { get; }
        
        /// <summary>
        /// Enable or disable the driver auditor to run its audits.
        /// </summary>
        Boolean Enabled { get; set; }

        /// <summary>
        /// Initialize the driver auditor and all its child driver device auditors.
        /// </summary>
        void Initialize();
        
        /// <summary>
        /// Shutdown the driver auditor and all driver device auditors.
        /// </summary>
        void Shutdown();
        
        /// <summary>
        /// Register a specified driver to be audited.
        /// </summary>
        void RegisterDriver(IDriver driver);
        
        /// <summary>
        /// Unregister all drivers from being audited.
        /// </summary>
        void UnregisterDriver();

        /// <summary>
        /// Unregister a specific driver from being audited.
        /// </summary>
        void UnregisterDriver(IDriver driver);
        
        /// <summary>
        /// Generic method for registering a device to the driver auditor.
        /// </summary>
        void RegisterDeviceAuditor<T>(IDeviceID deviceID) where T : DriverAuditorDevice, new();

        /// <summary>
        /// Generic method for registering a list of devices to the driver auditor.
        /// </summary>
        void RegisterDeviceAuditor<T>(List<IDeviceID> listDeviceID) where T : DriverAuditorDevice, new();
        
        /// <summary>
        /// Unregister a device from the driver auditor.
        /// </summary>
        void UnregisterDeviceAuditor(IDeviceID deviceID);

        /// <summary>
        /// Unregister a list of devices from the driver auditor.
        /// </summary>
        void UnregisterDeviceAuditor(List<IDeviceID> listDeviceID);

        /// <summary>
        /// A method used by driver devices to send audit requests to the driver. A driver device must
        /// send a request to a driver, and the driver determines where to route the request.
        /// </summary>
        /// <param name="request">A request for the driver to route to a specific place.</param>
        /// <param name="originatingDriverID">The driver ID of the original driver that sends a request.</param>
        void SendAuditRequestToDriver(TelephonyRequest request, string originatingDriverID);
        
        /// <summary>
        /// Set the audit timeout value for this driver auditor.
        /// </summary>
        /// <param name="timeoutValue">A new value in seconds of the new audit timeout.</param>
        void SetAuditTimeoutValue(Int32 timeoutValue);
    }
}
