using System;

namespace jaltaRen.CallControl.Toolkit
{
    /// <summary>
    /// Monitors a device can carry: Phone (call control events through the call control client) and
    /// Realtime (state and statistics from the ZENVAFEN server). Flags: Device ORs them into its set.
    /// </summary>
    [Flags]
    public enum MonitorTypes
    {
        Phone = 1,
        Realtime = 2,
        All = Phone | Realtime
    }

    /// <summary>
    /// Kind of device that DeviceManager.GetDevice creates (DeviceFactory); programs parse it from text.
    /// </summary>
    public enum DeviceType
    {
        Unknown = 0,
        Agent,
        Extension,
        Queue
    }

    /// <summary>
    /// State of a device. Agent and extension states are the realtime server's voice state codes
    /// (jaltaRen.Realtime.eAGENT_STATES), cast as they come; the queue states lie above them.
    /// </summary>
    public enum DeviceState
    {
        UNMONITORED = -1,
        QUEUE_BASE = 1000,
        QUEUE_ACD = 1001,
        QUEUE_DND = 1002
    }

    /// <summary>
    /// Action that a DeviceControlStatus event reports.
    /// </summary>
    public enum CommandType
    {
        SetMonitor,
        RemoveMonitor,
        Login,
        Logout,
        ExternalLogin,
        ExternalLogout,
        SetMakeBusy,
        RemoveMakeBusy,
        SetDND,
        RemoveDND,
        CancelWorkTimer,
        CancelReseizeTimer,
        RedirectCall,
        RemoveCall
    }

    /// <summary>
    /// Connection state of DeviceManager to the ZENVAFEN server.
    /// </summary>
    public enum ConnectionState
    {
        Disconnected,
        Connecting,
        Connected,
        Disconnecting
    }

    /// <summary>
    /// State of a call in a visual queue, by the names of the call control record's CallState.
    /// </summary>
    public enum QueueCallState
    {
        Unknown,
        Requesting,
        Queued,
        ExitedQueue,
        ExitedQueueViaInterflow,
        ExitedQueueForReposition,
        Repositioning,
        Abandoned
    }

    /// <summary>
    /// When the DSYourSite cache file is loaded or saved (Toolkit.Cache.Load, Toolkit.Cache.Save).
    /// </summary>
    public enum CacheOption
    {
        Never,
        OnlyIfNeeded,
        Always
    }

    /// <summary>
    /// Code carried by CallControlException and its subclasses.
    /// </summary>
    public enum ExceptionCode
    {
        Unknown,
        Configuration,
        License,
        NotConnected,
        DeviceNotMonitored,
        NoCallAvailable,
        NoAgentsForEmployee,
        NoEmployeeForUsername,
        CallControlClientInitialization
    }
}
