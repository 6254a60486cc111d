using System;
using System.Collections.Generic;
using System.Diagnostics;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.WatchDog
{
    /// <summary>
    /// The server side of IWDRemoteServer that WatchDogClient reaches at
    /// tcp://localhost:WD_DEFAULT_PORT/WDRemoteServer.rem (no part holds it; projects/WatchDog hosts
    /// it). A service is known by the name it asks its config for (its process name) and gets an id
    /// for it; no pulse interval is configured, so its config leaves pulsing off. KillMe ends the
    /// processes of that name, for the service manager to restart.
    /// </summary>
    public class WDRemoteServer : MarshalByRefObject, IWDRemoteServer
    {
        private static readonly Dictionary<Guid, WDConfig> s_Configs = new Dictionary<Guid, WDConfig>();
        private static readonly Dictionary<Guid, DateTime> s_Pulses = new Dictionary<Guid, DateTime>();

        public override object InitializeLifetimeService()
        {
            // the singleton lives as long as its host
            return null;
        }

        public WDConfig GetConfig(string serviceName)
        {
            lock (s_Configs)
            {
                foreach (WDConfig config in s_Configs.Values)
                    if (string.Equals(config.ServiceName, serviceName, StringComparison.OrdinalIgnoreCase)) return config;

                WDConfig result = new WDConfig(Guid.NewGuid(), serviceName);
                s_Configs.Add(result.ID, result);
                return result;
            }
        }

        public bool KillMe(Guid serviceID)
        {
            WDConfig config = Find(serviceID);
            if (config == null) return false;

            Logger.Log(Level.Warning, "WatchDog: {0} asked to be killed", config.ServiceName);
            foreach (Process process in Process.GetProcessesByName(config.ServiceName))
            {
                try
                {
                    process.Kill();
                }
                catch (Exception ex)
                {
                    Logger.Log(Level.Error, "WatchDog: unable to kill {0} ({1}): {2}", config.ServiceName, process.Id, ex.Message);
                }
            }
            return true;
        }

        public bool Pulse(Guid serviceID)
        {
            if (Find(serviceID) == null) return false;
            lock (s_Pulses) s_Pulses[serviceID] = DateTime.Now;
            return true;
        }

        public bool BeginPulse(Guid id) { return Pulse(id); }

        public bool StopPulse(Guid id)
        {
            lock (s_Pulses) s_Pulses.Remove(id);
            return Find(id) != null;
        }

        public bool Test() { return true; }

        public bool Register(Guid id) { return Find(id) != null; }

        public bool Unregister(Guid id) { return StopPulse(id); }

        /// <summary>
        /// No task list is defined for the watchdog here: the request is refused.
        /// </summary>
        public bool ExecuteTaskList(string taskListName, bool pauseWatchDog)
        {
            Logger.Log(Level.Warning, "WatchDog: no task list {0} to execute", taskListName);
            return false;
        }

        private static WDConfig Find(Guid id)
        {
            lock (s_Configs)
            {
                WDConfig config;
                return s_Configs.TryGetValue(id, out config) ? config : null;
            }
        }
    }
}
