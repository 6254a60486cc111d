using System;
using System.Runtime.Serialization; // to serialize the arguments for remote calls


namespace jaltaRen.WatchDog
{
    /// <summary>
    /// Remote contract the server implements; services identify themselves by the Guid from their
    /// WDConfig.
    /// </summary>
    public interface IWDRemoteServer
    {
        // Override this function on the server side to send service configurations
        WDConfig GetConfig (string serviceName);

        // Override this function on the server side to get service-kill request messages
        bool KillMe(Guid serviceID);

        // Override this function on the server side to get pulses
        bool Pulse(Guid serviceID);

        bool BeginPulse(Guid id);
        bool StopPulse(Guid id);

        bool Test();

        bool Register(Guid id);
        bool Unregister(Guid id);

        // Override to allow tasklists to be executed
        bool ExecuteTaskList(string taskListName, bool pauseWatchDog);
    }
}
