/*
 * Runs as a WCF service with a single instance that tracks services sending keep-alives, and
 * restarts any service whose keep-alives stop or which has no running process. KeepAlive registers
 * unknown services, saving their names to an XML file beside the executable, and refreshes their
 * timestamp. Unregister removes a service unless a restart of it failed recently. RestartServices
 * restarts services on demand. A periodic executor runs CheckServices every ServiceCheckInterval;
 * it updates the unavailable alarm, restarts services that are down and logs disabled ones.
 * Changes to both dictionaries are made under mLocker, either inside Invoke or inside
 * CheckServices' per-service lock.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Diagnostics;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.SerializationServices;
using jaltaRen.Monitoring.Client;
using jaltaRen.Monitoring.Client.Alarms;
using jaltaRen.Monitoring.Client.ServiceMonitoring;
using jaltaRen.Monitoring.Client.ServiceMonitoring.Messages;
using jaltaRen.Monitoring.ServerAgent.Alarms;
using Properties = jaltaRen.Monitoring.ServerAgent.Properties;

namespace jaltaRen.Monitoring.ServerAgent.ServiceMonitoring
{
    /// <summary>
    /// One object serves concurrent calls, which is why every operation goes through mLocker.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, UseSynchronizationContext=false, ConcurrencyMode=ConcurrencyMode.Multiple)]
    internal class ServiceMonitor:IServiceMonitor, IDisposable
    {
                /// <summary>
                /// Holds the XML-serialized list of keys from mKeepAliveMap; it is rewritten on
                /// each new registration and read back by the constructor.
                /// </summary>
                internal static readonly string cKnownKeepAliveServicesPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "KnownKeepAliveServiceNames.xml");
        private readonly IPeriodicActionExecutor mCheckServicesExecutor;
        /// <summary>
        /// Guards mKeepAliveMap and mServicesThatFailedToStart across WCF calls and the check
        /// thread.
        /// </summary>
        private readonly object mLocker = new object();
        private readonly IServiceControllerFactory mServiceControllerFactory;
        /// <summary>
        /// Called with a display name and whether the service is down; the default constructor
        /// posts the ServiceUnavailable alarm, classified by machine name and display name.
        /// </summary>
        private readonly Action<string, bool> mUpdateServiceUnavailableAlarm;

        /// <summary>
        /// Maps a service name to its controller and the time of its last keep-alive or restart.
        /// </summary>
        private readonly IDictionary<string, Pair<IServiceController, DateTime>> mKeepAliveMap =
            new Dictionary<string, Pair<IServiceController, DateTime>>();

        /// <summary>
        /// Maps a service name to the time a restart attempt threw; only Unregister reads it.
        /// </summary>
        private readonly IDictionary<string, DateTime> mServicesThatFailedToStart = new Dictionary<string, DateTime>();

        internal ServiceMonitor(IPeriodicActionExecutorFactory periodicActionExecutorFactory,
            IServiceControllerFactory serviceControllerFactory, Action<string, bool> updateServiceUnavailableAlarm)
        {
            mUpdateServiceUnavailableAlarm = updateServiceUnavailableAlarm;
            mServiceControllerFactory = serviceControllerFactory;
            // Runs before the executor starts, so restored services are checked from the first
            // tick without contention.
            LoadPersistedKeepAlives();
            mCheckServicesExecutor = periodicActionExecutorFactory.Create("Check services thread",
                Properties.Settings.Default.ServiceCheckInterval, "Error during check service callback", CheckServices);
            mCheckServicesExecutor.Start();
        }
        public ServiceMonitor():this(new PeriodicActionExecutorFactory(), new ServiceControllerFactory(),
            (serviceDisplayName, requiresRestart) => AsyncAlarmClient.PostGeneralAlarm(AlarmIdentifiers.ServiceUnavailable, AlarmUtil.JoinClassifiers(Environment.MachineName, serviceDisplayName), requiresRestart)) {}

        public KeepAliveResponse KeepAlive(KeepAliveRequest request)
        {
            Logger.Log(this, Level.Debug, "Received keep alive for {0}", request.ServiceName);
            return Invoke("KeepAlive", () =>
                                       {
                                           Pair<IServiceController, DateTime> pair;
                                           string serviceName = request.ServiceName;
                                           // An unknown name is added with throwOnFailure set, so
                                           // a name that cannot be resolved throws and Invoke
                                           // returns it as an error response; on success the
                                           // callback saves the names file and fills in pair.
                                           if(!mKeepAliveMap.TryGetValue(serviceName, out pair))
                                           {
                                               AddServiceToKeepAliveMap(serviceName, true, aPair =>
                                                                                           {
                                                                                               PersistServiceNames();
                                                                                               pair = aPair;
                                                                                           });
                                           }
                                           UpdateKeepAlive(pair.First);
                                           return new KeepAliveResponse();
                                       });
        }

        public UnregisterResponse Unregister(UnregisterRequest request)
        {
            return Invoke("Unregister", () =>
                                      {
                                          string serviceName = request.ServiceName;
                                          DateTime timeStamp;
                                          // An Unregister that arrives within
                                          // IgnoreUnregisterExpiry (default 5 s) of a failed
                                          // restart is ignored and the service stays monitored.
                                          // Example: a restart fails at t=0, so an Unregister at
                                          // t=3 s is ignored while one at t=7 s is honoured.
                                          // Either way the failure entry is removed, so at most
                                          // one Unregister is ignored per failure.
                                          if (mServicesThatFailedToStart.TryGetValue(serviceName, out timeStamp) && ShouldIgnoreUnregister(timeStamp))
                                          {
                                              Logger.Log(this, Level.Warn, "Ignoring unregister request for {0} because the previous restart failed", serviceName);
                                              mServicesThatFailedToStart.Remove(serviceName);
                                          }
                                          else
                                          {
                                              mServicesThatFailedToStart.Remove(serviceName);
                                              if (mKeepAliveMap.Remove(serviceName))
                                              {
                                                  UpdateRegisteredServices();
                                                  Logger.Log(this, Level.Warn, "Removed {0} from service monitoring because the service has stopped.", serviceName);
                                              }
                                          }
                                          return new UnregisterResponse();
                                      });
        }

        public RestartServicesResponse RestartServices(RestartServicesRequest request)
        {
            return Invoke("RestartServices", () =>
                                           {
                                               Logger.Log(this, Level.Info, "Received restart service request for {0}",
                                                   string.Join(",", request.ServiceNames));
                                               // Each name gets a fresh controller from Create.
                                               // RestartService catches its own errors, so one
                                               // failed restart does not stop the rest. An
                                               // exception from Create ends the loop and goes to
                                               // Invoke.
                                               request.ServiceNames.Select(serviceName =>
                                                                           mServiceControllerFactory.Create(serviceName))
                                                   .ForEach(RestartService);
                                               return new RestartServicesResponse();
                                           });
        }

        public void Dispose()
        {
            mCheckServicesExecutor.Dispose();
        }

        /// <summary>
        /// Runs the action under mLocker. Any exception is logged and returned in the response's
        /// Error field as a FaultException carrying the exception text, instead of being thrown.
        /// </summary>
        private R Invoke<R>(string operationName, Func<R> action) where R:Response, new()
        {
            try
            {
                lock(mLocker)
                {
                    return action();
                }
            }catch(Exception ex)
            {
                Logger.Log(this, Level.Error, "Error occurred during operation {0}:  {1}", operationName, ex);
                var response = new R { Error = new FaultException(ex.ToString()) };
                return response;
            }
        }

        /// <summary>
        /// Names are copied under the lock, then each service is checked under its own lock, so WCF
        /// calls can run between services.
        /// </summary>
        private void CheckServices()
        {
            List<string> serviceNames;
            lock(mLocker)
            {
                serviceNames = mKeepAliveMap.Values.Select(aPair => aPair.First.ServiceName).ToList();
            }
            List<string> disabledServiceNames = new List<string>();
            foreach(string serviceName in serviceNames)
            {
                lock(mLocker)
                {
                    if(!CheckService(serviceName))
                    {
                        // CheckService returns false only for a name it found in the map, so this
                        // lookup succeeds.
                        disabledServiceNames.Add(mKeepAliveMap[serviceName].First.DisplayName);
                    }
                }
            }

            if(disabledServiceNames.Any())
            {
                // The message is built on each pass that finds disabled services, and its text is
                // logged only while IsSuspended is false.
                ZenvafenSystemMessage zenvafenSystemMessage = new ZenvafenSystemMessage(
                    "SMA0002", "Monitored services disabled",
                    "This message means that some monitored services have been disabled.  If this was intentional, this message can be ignored.",
                    Level.Warn, 1, TimeSpan.FromHours(1));
                if (!zenvafenSystemMessage.IsSuspended)
                {
                    Logger.Log(this, Level.Warn, "{0}{1}Disabled services display names:  {2}", zenvafenSystemMessage,
                        Environment.NewLine, string.Join(",", disabledServiceNames));
                }
            }
        }

        /// <summary>
        /// Returns false only for a monitored service whose startup type is Disabled, and true
        /// otherwise. Example: with the default KeepAliveTimeOut of 2 min, a last keep-alive 3 min
        /// ago counts as down, so the alarm is raised, the service is restarted and its timestamp
        /// reset.
        /// </summary>
        private bool CheckService(string serviceName)
        {
            Pair<IServiceController, DateTime> pair;
            if(mKeepAliveMap.TryGetValue(serviceName, out pair))
            {
                TimeSpan elapsed = DateTime.Now.Subtract(pair.Second);
                var timedOut = elapsed > Properties.Settings.Default.KeepAliveTimeOut;
                var noRunningProcesses = !pair.First.HasRunningProcesses();
                var isDown = timedOut || noRunningProcesses;
                // Disabled services get no alarm update and no restart.
                if (pair.First.GetStartupType() != ServiceUtil.StartupType.Disabled)
                {
                    mUpdateServiceUnavailableAlarm(pair.First.DisplayName, isDown);
                    if(isDown)
                    {
                        IServiceController serviceController = pair.First;
                        if (timedOut)
                        {
                            Logger.Log(this, Level.Warn,
                                "Service {0} keep alive timed out.  Last received keep alive time {1} which is a duration of {2}",
                                serviceController.ServiceName, FormatTimeStamp(pair.Second), elapsed);
                        }
                        if (noRunningProcesses)
                        {
                            Logger.Log(this, Level.Debug, "No running processes found for {0}", serviceController.ServiceName);
                        }
                        // Reads the startup type again just before restarting.
                        if (serviceController.GetStartupType() == ServiceUtil.StartupType.Disabled)
                        {
                            return false;
                        }
                        RestartService(serviceController);
                        // The timestamp is refreshed even if the restart failed, so another
                        // timeout-driven restart waits a full KeepAliveTimeOut, while a missing
                        // process can still trigger one on the next tick.
                        UpdateKeepAlive(serviceController);   
                    }
                }else
                {
                    return false;
                }
            }
            return true;
            
        }

        private static string FormatTimeStamp(DateTime timeStamp)
        {
            return timeStamp.ToString("yyyy-MM-dd-HH:mm:ss.fff");
        }

        private void RestartService(IServiceController controller)
        {
            // Checked before Stop and Start, so only monitored services get a failure record; a
            // later failure overwrites the earlier time.
            bool isMonitored = mKeepAliveMap.ContainsKey(controller.ServiceName);
            try
            {
                controller.Stop();
                controller.Start();
            }catch(Exception ex)
            {
                Logger.Log(this, Level.Error, "Error occurred restarting service {0}:  {1}", controller.ServiceName, ex);
                if (isMonitored)
                {
                    mServicesThatFailedToStart[controller.ServiceName] = DateTime.Now;
                }
            }
        }

        private void UpdateKeepAlive(IServiceController controller)
        {
            DateTime timeStamp = DateTime.Now;
            // The indexer throws for an unmonitored name; both callers pass only controllers of
            // services that are in the map.
            mKeepAliveMap[controller.ServiceName].Second = timeStamp;
            Logger.Log(this, Level.Debug, "Updated keep alive timestamp for {0} to {1}", controller.ServiceName,
                FormatTimeStamp(timeStamp));
        }

        private void PersistServiceNames()
        {
            try
            {
                // Rewrites the whole key list. Errors are only logged, so the in-memory
                // registration stands even if saving fails.
                File.Delete(cKnownKeepAliveServicesPath);
                File.WriteAllText(cKnownKeepAliveServicesPath, Serializer.ToXml(mKeepAliveMap.Keys.ToList()));

            }catch(Exception ex)
            {
                Logger.Log(this, Level.Error, "Unable to persist keep alive services:  {0}", ex);
            }
        }

        private void LoadPersistedKeepAlives()
        {
            try
            {
                if (File.Exists(cKnownKeepAliveServicesPath))
                {
                    string xml = File.ReadAllText(cKnownKeepAliveServicesPath);
                    // Names are added through TryCreate, so names that no longer resolve are
                    // skipped and each one that is kept starts a fresh timeout. A duplicate name
                    // makes Dictionary.Add throw, which ends the load and is logged.
                    Serializer.FromXml<List<string>>(xml).ForEach(AddServiceToKeepAliveMap);
                }
            }catch(Exception ex)
            {
                Logger.Log(this, Level.Error, "Error occurred while loading the persisted keep alive services:  {0}", ex);
            }
        }

        private void AddServiceToKeepAliveMap(string serviceName)
        {
            AddServiceToKeepAliveMap(serviceName, false, aPair => {});
        }

        /// <summary>
        /// Adds to the map and publishes the registered services before it runs the callback, so
        /// the callback already sees the new entry in mKeepAliveMap.
        /// </summary>
        private void AddServiceToKeepAliveMap(string serviceName, bool throwOnFailure, Action<Pair<IServiceController, DateTime>> successfulAddAction)
        {
            IServiceController serviceController;
            if (throwOnFailure)
            {
                serviceController = mServiceControllerFactory.Create(serviceName);
            }
            else
            {
                mServiceControllerFactory.TryCreate(serviceName, out serviceController);
            }
            if (serviceController != null)
            {
                var pair = new Pair<IServiceController, DateTime>(serviceController, DateTime.Now);
                mKeepAliveMap.Add(serviceName, pair);
                UpdateRegisteredServices();
                successfulAddAction(pair);
                Logger.Log(this, Level.Info, "Added {0} to service monitoring", serviceName);
            }
        }

        private void UpdateRegisteredServices()
        {
            // Publishes the current controllers after every add and every successful removal.
            RegisteredServicesClassifierSource.SetRegisteredServices(mKeepAliveMap.Values.Select(pair => pair.First));
        }

        private static bool ShouldIgnoreUnregister(DateTime timeStamp)
        {
            return DateTime.Now.Subtract(timeStamp) < Properties.Settings.Default.IgnoreUnregisterExpiry;
        }
    }
}
