using System;
using System.Collections.Generic;
using jaltaRen.IQInterfaces;

namespace jaltaRen.Framework.Telephony
{
    /// <summary>
    /// An interface for controller plugins
    /// </summary>
    [Obsolete("Controller concept was part of the previous runtime engine based on this framework.")]
    public interface IController : IDisposable, IAsyncCommandProcessor, ISyncCommandProcessor, IPlugin
    {
        /// <summary>
        /// Controller event handlers
        /// </summary>
        void    SubscribeControllerEvent(EventHandler<TelephonyEventArgs> ControllerEvent);
        /// <summary>
        /// Controller event unsubscription, the pair of SubscribeControllerEvent.
        /// </summary>
        void    UnsubscribeControllerEvent(EventHandler<TelephonyEventArgs> ControllerEvent);
        
        /// <summary>
        /// Log event handlers
        /// </summary>
        void    SubscribeLogEvent(EventHandler<TelephonyLogEventArgs> LogEvent);
        /// <summary>
        /// Pair of SubscribeLogEvent.
        /// </summary>
        void    UnsubscribeLogEvent(EventHandler<TelephonyLogEventArgs> LogEvent);

        /// <summary>
        /// Driver Log event handlers
        /// </summary>
        void    SubscribeDriverLogEventHandler(EventHandler<TelephonyLogEventArgs> handler);
        /// <summary>
        /// Pair of SubscribeDriverLogEventHandler.
        /// </summary>
        void    UnsubscribeDriverLogEventHandler(EventHandler<TelephonyLogEventArgs> handler);

        /// <summary>
        /// Driver Device Log event handlers
        /// </summary>
        void    SubscribeDriverDeviceLogEventHandler(EventHandler<TelephonyLogEventArgs> handler);
        /// <summary>
        /// Pair of SubscribeDriverDeviceLogEventHandler.
        /// </summary>
        void    UnsubscribeDriverDeviceLogEventHandler(EventHandler<TelephonyLogEventArgs> handler);

        /// <summary>
        /// ControllerID to use for TelephonyRequests and TelephonyEvents.
        /// </summary>
        String  ControllerID { get; }

        /// <summary>
        /// Gets the status of the Controller Engine
        /// </summary>
        eControllerStatus ControllerStatus {get;}

        /// <summary>
        /// A flag to use to figure out whether or not this controller's events should be paid attention to or not.
        /// </summary>
        Boolean Enabled { get; set; }

        /// <summary>
        /// Defines whether this controller has been initialized. This defaults to false upon Construction.
        /// It is changed to true when the Initialize method is called.
        /// </summary>
        Boolean IsInitialized { get; }

        /// <summary>
        /// List of controllers that this Controller depends on.
        /// </summary>
        List<String> DependentControllers { get; }

        /// <summary>
        /// Initialize the controller with a list of drivers and transaction configuration for TelephonyRequests and TelephonyEvents.
        /// </summary>
        void Initialize(List<IDriver> driverList, Dictionary<string, List<string>> controllerConfig);

        /// <summary>
        /// Shutdown the controller.
        /// </summary>
        void Shutdown();

        /// <summary>
        /// Connect to an IDeviceID through the controller.
        /// </summary>
        void Connect(IDeviceID deviceID);

        /// <summary>
        /// Disconnect to an IDeviceID through the controller.
        /// </summary>
        void Disconnect(IDeviceID deviceID);

        /// <summary>
        /// Recover from some kind of status.
        /// </summary>
        void Recover();

        /// <summary>
        /// OnDriverEvent event to handle events coming from telephony drivers and translating
        /// them into controller events. Please overload this function in the controller code when
        /// writing a new controller.
        /// </summary>
        void OnDriverEvent(Object sender, TelephonyEventArgs e);
    }
    
    /// <summary>
    /// An interface for controller plugins
    /// </summary>
    [Obsolete("Used by the older runtime. Not actively in use anymore.")]
    internal interface IControlHandler : IAsyncCommandProcessor, ISyncCommandProcessor
    {
        /// <summary>
        /// Controllers keyed by controller ID.
        /// </summary>
        Dictionary<string, IController> ControllerList { get; }
        /// <summary>
        /// Adds controllers and initializes them with the given drivers and config.
        /// </summary>
        void    AddInitControllerList(List<IController> controllerList, List<IDriver> driverList, Dictionary<string, List<string>> controllerConfig);
        /// <summary>
        /// Adds one controller.
        /// </summary>
        void    AddController(IController controller);
        /// <summary>
        /// Adds several controllers at once.
        /// </summary>
        void    AddController(List<IController> controllerList);
        /// <summary>
        /// Removes the controller with this ID.
        /// </summary>
        void    RemoveController(String controllerID);
        void    RemoveController(List<String> controllerID);
        /// <summary>
        /// Removes every controller.
        /// </summary>
        void    RemoveAllControllers();
        /// <summary>
        /// Checks for one controller ID.
        /// </summary>
        bool    ControllerExists(String controllerID);
        /// <summary>
        /// Checks a whole list of controller IDs.
        /// </summary>
        bool    ControllerExists(List<String> controllerIDList);
    }
}
