/*
 * Starts, stops and restarts the executables and Windows services listed in the management
 * settings, and reports their status. Start and Stop build an ordered list of local entries
 * (neither remote nor system services). They pass that list to ExecuteProcessList, which runs
 * StartProcess or StopProcess on each entry and records any failure in the response's error fields
 * instead of throwing. Restart does one of three things: it raises a restart event for a remote
 * process, runs Stop and then Start over every local entry, or stops and starts the named entries
 * one at a time. Entries flagged as NT services are handled through ServiceController; the others
 * are launched from their path or killed by image name.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.ServiceProcess;
using System.ServiceModel;
using jaltaRen.Framework.Common.Logging;

using jaltaRen.EnterpriseServices.Client;
using jaltaRen.EnterpriseServices.Management.Messages;
using jaltaRen.EnterpriseServices.Management.Types;
using jaltaRen.EnterpriseServices.Types;
using jaltaRen.EnterpriseServices.Communications.Contracts;
using jaltaRen.EnterpriseServices.Client.Communications;
using jaltaRen.EnterpriseServices.Settings;
using jaltaRen.EnterpriseServices.Communications.Types;
using jaltaRen.EnterpriseServices.Communications.Messages;

using jaltaRen.Framework.Common.Net;
using System.Collections.Generic;
using jaltaRen.Framework.Common.Collections;


namespace jaltaRen.EnterpriseServices.Management
{
    /// <summary>
    /// When hosted by WCF, a new instance serves each call, so event subscribers and the cached
    /// messaging service on one instance are not carried over to the next request.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerCall)]
    public class ProcessControllerService : IProcessControllerService
    {
        // Name of the WatchDog Service Listed in the ESSettings.config file
        private const string cWatchDogName = "jaltaRen WatchDog Service";
        // Name of the Config Service Listed in the ESSettings.config file
        private const string cConfigServiceName = "jaltaRen Config Service";

        #region Class Members

        /// <summary>
        /// The empty delegate lets OnRestartProcess invoke the event without a null check when
        /// nothing has subscribed.
        /// </summary>
        public event EventHandler<RestartProcessEventArgs> RestartProcess = delegate { };

        #endregion // Class Members

        #region Public Properties

        // MessageingService is only for hooking into the events
        private MessagingService mMessagingService;
        /// <summary>
        /// FireEvent is the only user of this property, so a request that never raises a restart
        /// event never creates the messaging service.
        /// </summary>
        public MessagingService MessagingSvc
        {
            get
            {
                if (mMessagingService == null)
                {
                    mMessagingService = ServiceFactory.Communications.CreateMessagingService();
                }
                return mMessagingService;
            }
        }
        #endregion // Public Properties

        #region Public Members

        /// <summary>
        /// The config service entry is moved to the front so it is started before the other local
        /// entries. The list is used only when the request asks for local processes; otherwise
        /// ExecuteProcessList works from the names in the request, and IsStarted reports whether
        /// every step succeeded.
        /// </summary>
        public StartResponse Start(StartRequest aRequest)
        {
            var localProcessEntries = GetLocalProcessEntries();
            // Equals is an exact, case-sensitive match, so an entry whose name differs only in
            // case keeps its place in the order.
            var configEntry = localProcessEntries.Find(aEntry => aEntry.Name.Equals(cConfigServiceName));
            if (configEntry != null)
            {
                localProcessEntries.Remove(configEntry);
                localProcessEntries.Insert(0, configEntry); // start config file first
            }
            return ExecuteProcessList(
                ProcessRequest.CreateFrom(aRequest),
                localProcessEntries, "start", 
                StartProcess, (aResponse, aSucceded) => aResponse.IsStarted = aSucceded);
        }

        /// <summary>
        /// Entries [A, Config, WatchDog, B] become [WatchDog, A, Config, B] after the first move
        /// and [WatchDog, A, B, Config] after the second. The watchdog therefore stops first and
        /// the config service stops last.
        /// </summary>
        public StopResponse Stop(StopRequest aRequest)
        {
            var localProcessEntries = GetLocalProcessEntries();
            var watchDogEntry = localProcessEntries.Find(aEntry => aEntry.Name.Equals(cWatchDogName));
            if (watchDogEntry != null)
            {
                localProcessEntries.Remove(watchDogEntry);
                localProcessEntries.Insert(0, watchDogEntry); // stop wd first to avoid re-starts
            }
            var configEntry = localProcessEntries.Find(aEntry => aEntry.Name.Equals(cConfigServiceName));
            if (configEntry != null)
            {
                localProcessEntries.Remove(configEntry);
                localProcessEntries.Add(configEntry); // stop config last so it can continue to service the stop requests
            }
            return ExecuteProcessList(
                ProcessRequest.CreateFrom(aRequest),
                localProcessEntries, "stop",
                StopProcess, (aResponse, aSucceded) => aResponse.IsStopped = aSucceded);
        }

        /// <summary>
        /// A null request throws to the caller, but every failure inside the try is reported on the
        /// response as IsStarted false, HasErrors and Error.
        /// </summary>
        public RestartResponse Restart(RestartRequest aRequest)
        {
            if (aRequest == null)
            {
                throw new ArgumentNullException("aRequest");
            }
            var response = new RestartResponse();
            try
            {
                // restart remote service
                if (aRequest.RestartRemoteService)
                {
                    // Only the first name in Processes is used, and nothing is stopped or started
                    // on this machine. OnRestartProcess logs and swallows its own failures, so
                    // RemoteMessageSent becomes true even when raising the event failed.
                    OnRestartProcess(aRequest.Processes[0]);
                    response.RemoteMessageSent = true;
                }
                else
                {
                    // restart all local services
                    if (aRequest.RestartAllLocalServices)
                    {
                        // Start still runs after a failed Stop; the error texts of both steps are
                        // joined and rethrown as one exception so the outer catch fills in the
                        // response.
                        StringBuilder errors = new StringBuilder();
                        try
                        {
                            // Stop and Start report their own failures on their responses and do
                            // not throw, so those failures are collected here as errors.
                            StopResponse stopResponse = Stop(new StopRequest { StopAllLocalProcesses = true });
                            if (stopResponse.HasErrors) errors.AppendFormat("Failed to stop all services {0}", stopResponse.Error);
                            StartResponse startResponse = Start(new StartRequest { StartAllLocalServices = true });
                            if (startResponse.HasErrors) errors.AppendFormat("Failed to start all services {0}", startResponse.Error);
                        }
                        catch (Exception ex)
                        {
                            errors.AppendFormat("Failed to restart all services {0}", ex);
                        }
                        if (errors.Length > 0)
                        {
                            throw new Exception(errors.ToString());
                        }
                    }
                    else // restart local process
                    {
                        // RestartProcessFunc logs stop and start failures rather than throwing
                        // them, so IsStarted stays true. Only an unknown process name reaches the
                        // catch below, and it leaves the names after it untouched.
                        aRequest.Processes.ForEach(RestartProcessFunc);
                    }
                    response.IsStarted = true;
                }
            }
            catch (Exception ex)
            {
                response.IsStarted = false;
                response.HasErrors = true;
                response.Error = ESException.FromException(ex);
            }

            return response;
        }

        /// <summary>
        /// Three selection modes apply. GetAllProcesses returns every entry. Without GetRemote,
        /// only non-remote entries are returned. With GetRemote, only the watchdog entry is
        /// returned. Each status is then read from the local service controller.
        /// </summary>
        public GetProcessesResponse GetProcesses(GetProcessesRequest aRequest)
        {
            var response = new GetProcessesResponse();
            try
            {
                if (aRequest == null)
                {
                    throw new ArgumentNullException("aRequest");
                }
                var spList = new List<ServiceProcessInfo>();

                var settings = SettingsManager.Instance.GetSettings();

                foreach (ProcessEntry aProcessEntry in settings.ESManagementSettings.ProcessEntries)
                {
                    // An entry whose info cannot be built is left out of the list, and the loop
                    // moves on to the next entry.
                    try
                    {
                        if (aRequest.GetAllProcesses)
                        {
                            spList.Add(GetServiceProcessInfo(aProcessEntry.Name, aProcessEntry.ServiceName,
                                aProcessEntry.RemoteProcess, !aProcessEntry.RemoteProcess,
                                aProcessEntry.Description, aProcessEntry.FriendlyName));
                        }
                        else if (!aRequest.GetRemote)
                        {
                            // Only local processes
                            if (!aProcessEntry.RemoteProcess)
                            {
                                spList.Add(GetServiceProcessInfo(aProcessEntry.Name, aProcessEntry.ServiceName,
                                    aProcessEntry.RemoteProcess, false,
                                    aProcessEntry.Description, aProcessEntry.FriendlyName));
                            }
                        }
                        else if (aProcessEntry.Name.Equals(cWatchDogName))
                        {
                            // just want to get watchdog
                            spList.Add(GetServiceProcessInfo(aProcessEntry.Name, aProcessEntry.ServiceName,
                                aProcessEntry.RemoteProcess, false,
                                aProcessEntry.Description, aProcessEntry.FriendlyName));
                        }
                    }
                    catch (Exception)
                    {
                        // this process is probably not installed.  get next one
                    }
                }

                // An empty list, not null, is returned when no entry matches.
                response.ServiceProcessInfo = spList;
            }
            catch (Exception ex)
            {
                response.HasErrors = true;
                response.Error = ESException.FromException(ex);
            }

            return response;
        }
        #endregion // Public Members

        #region Protected Members

        /// <summary>
        /// The CLR event fires first and the messaging event second. If a subscriber throws, the
        /// messaging event is skipped and the error is only logged.
        /// </summary>
        protected void OnRestartProcess(string aProcessName)
        {
            try
            {
                var restartArgs = new RestartProcessEventArgs(aProcessName);

                // Fire CLR event
                RestartProcess(this, restartArgs);

                // Fire messaging event
                Message message = new Message(aProcessName);
                // The message carries the process name and the event args, so a listener on the
                // messaging side receives the same data as CLR subscribers.
                message.SetObject(restartArgs);
            
                FireEvent("http://www.jaltaren.com/events/restartprocess.evt", message);

            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Error OnRestartProcess {0}", ex);
            }


        }

        #endregion // Protected Members

        #region Private Members

        private static ServiceProcessInfo GetServiceProcessInfo(string aName, string aServiceName, bool aIsRemote, bool aIsLocal, string aDescription, string aFriendlyName)
        {
            // The third constructor value is always an empty string here, and Status is filled in
            // by the call below.
            ServiceProcessInfo serviceProcessInfo = new ServiceProcessInfo(aName, aServiceName, string.Empty, aIsRemote, aIsLocal, aDescription, aFriendlyName);
            GetServiceStatus(serviceProcessInfo);
            return serviceProcessInfo;
        }

        /// <summary>
        /// If the service cannot be queried, Status keeps its constructed value and IsLocal keeps
        /// what the caller passed. When the query succeeds, IsLocal is set to true, even for
        /// entries flagged as remote.
        /// </summary>
        private static void GetServiceStatus(ServiceProcessInfo aProcessInfo)
        {
            try
            {
                using (ServiceController sc = new ServiceController(aProcessInfo.ServiceName))
                {
                    aProcessInfo.Status = sc.Status.ToString();
                    aProcessInfo.IsLocal = true;
                }
            }
            catch (Exception)
            {
                // service might not be installed
            }
        }

        /// <summary>
        /// The name lookup sits outside the try, so an unknown name propagates to Restart. Stop and
        /// start failures are logged as warnings for remote entries and as errors otherwise.
        /// </summary>
        private void RestartProcessFunc(string aProcessName)
        {
            ProcessEntry lProcess = GetProcessEntry(aProcessName);
            try
            {
                StopProcess(lProcess);
                StartProcess(lProcess);
            }
            catch (Exception ex)
            {
                if (lProcess.RemoteProcess)
                {
                    Logger.Log(Level.Warn, "RestartProcess failed. Process could be Remote. {0}", ex);
                }
                else
                {
                    Logger.Log(Level.Error, "RestartProcess failed {0}", ex);
                }
            }
            // always fire event even if restart fails because
            // if event is run on co-located machine with watchdog in non-service mode
            // and watchdog is not running the on restart event is lost because it is not persistent on the queue
            if (lProcess.RemoteProcess)
            {
                OnRestartProcess(aProcessName);
            }
        }

        private static ProcessEntry GetProcessEntry(string aProcessName)
        {
            // Lookup is by the trimmed name through the settings collection's indexer; a missing
            // entry yields null and is turned into an exception naming the process.
            ProcessEntry lProcess = SettingsManager.Instance.GetSettings().ESManagementSettings.ProcessEntries[aProcessName.Trim()];
            if (lProcess == null)
            {
                throw new Exception(string.Format("The process {0} does not exist in the ESSettings.config and therfore cannot be controlled by this service", aProcessName));
            }
            return lProcess;
        }

        /// <summary>
        /// Non-service entries are launched from FullPath with their Arguments, and the call
        /// returns without waiting for the new process.
        /// </summary>
        private static void StartProcess(ProcessEntry aProcess)
        {
            if (aProcess.IsNTService)
            {
                StartNTService(aProcess);
            }
            else
            {
                System.Diagnostics.ProcessStartInfo pinfo = new System.Diagnostics.ProcessStartInfo(aProcess.FullPath, aProcess.Arguments);
                System.Diagnostics.Process.Start(pinfo);
            }

        }

        /// <summary>
        /// The service is started only when it is installed and not already Running. WaitForStatus
        /// throws System.ServiceProcess.TimeoutException if Running is not reached within
        /// TimeOutSeconds, and that exception passes to the caller.
        /// </summary>
        private static void StartNTService(ProcessEntry aProcess)
        {
            // Check if the service exists
            using (ServiceController lSC = new ServiceController(aProcess.ServiceName))
            if ((ServiceExists(aProcess.ServiceName)) && (lSC.Status != ServiceControllerStatus.Running))
            {
                lSC.Start();
                lSC.WaitForStatus(ServiceControllerStatus.Running, System.TimeSpan.FromSeconds(aProcess.TimeOutSeconds));
            }

        }

        /// <summary>
        /// Non-service entries have no graceful stop path; every running process with the entry's
        /// image name is killed.
        /// </summary>
        private static void StopProcess(ProcessEntry aProcessEntry)
        {
            if (aProcessEntry.IsNTService)
            {
                StopNTService(aProcessEntry);
            }
            else
            {
                KillProcess(aProcessEntry);
            }
        }

        /// <summary>
        /// The finally block kills leftover processes with the entry's image name whether or not
        /// the stop completed. A timeout is handled here and not rethrown, but other exceptions
        /// from Stop still propagate after the kill.
        /// </summary>
        private static void StopNTService(ProcessEntry aProcessEntry)
        {
            // Stop process if we find it is running currently
            using (ServiceController lSC = new ServiceController(aProcessEntry.ServiceName))
            {
                if (ServiceExists(aProcessEntry.ServiceName) && (lSC.Status != ServiceControllerStatus.Stopped))
                {
                    try
                    {
                        lSC.Stop();
                        lSC.WaitForStatus(ServiceControllerStatus.Stopped, System.TimeSpan.FromSeconds(aProcessEntry.TimeOutSeconds));
                    }
                    catch (System.ServiceProcess.TimeoutException)
                    {
                        KillProcess(aProcessEntry);
                    }
                    finally
                    {
                        KillProcess(aProcessEntry);
                    }
                }
            }
        }

        private static void KillProcess(ProcessEntry aProcessEntry)
        {
            // Every matching process that has not yet exited is killed, including instances that
            // were not started by this service.
            Process.GetProcessesByName(aProcessEntry.ImageName)
                .Where(aProcess => !aProcess.HasExited)
                .ForEach(aProcess => aProcess.Kill());
        }

        /// <summary>
        /// The request goes out through the lazily created messaging service.
        /// </summary>
        private void FireEvent(string aEventName, Message aMessage)
        {
            

            FireEventRequest lRequest = new FireEventRequest();
            lRequest.EventName = aEventName;
            lRequest.Message = aMessage;
            MessagingSvc.FireEvent(lRequest);
        }

        private static bool ServiceExists(string aServiceName)
        {
            string lServiceName = aServiceName.Trim();
            // Names are trimmed and compared case-insensitively against every service installed on
            // this machine.
            return ServiceController.GetServices().Any(aController =>
                string.Equals(aController.ServiceName.Trim(), lServiceName, StringComparison.InvariantCultureIgnoreCase));
        }

        #region Process Execution

        /// <summary>
        /// In local mode, every entry is tried even after a failure, and a 1.5 s pause follows each
        /// success. For example, if the second of three entries fails, the first and third still
        /// run, there are two pauses, and the response is marked failed with the second entry's
        /// error. In request mode, names are looked up and run in order with no pause, and the
        /// first failure stops the rest.
        /// </summary>
        private static RES ExecuteProcessList<RES>(ProcessRequest aRequest, IEnumerable<ProcessEntry> aLocalProcesses,
            string aHeader, Action<ProcessEntry> aExecuteAction, Action<RES, bool> aExecuteFinished) where RES : jaltaRen.EnterpriseServices.Messages.Response, new()
        {
            var response = new RES();
            try
            {
                // Local Processes 
                if (aRequest.UseLocalProcesses)
                {
                    var errors = new StringBuilder();
                    // execute local processes one after the other
                    aLocalProcesses.ForEach(lProcess =>
                    {
                        try
                        {
                            aExecuteAction.Invoke(lProcess);
                            // The pause gives each process time to come up or go down before the
                            // next one is handled.
                            System.Threading.Thread.Sleep(TimeSpan.FromSeconds(1.5)); // .5 was not long enough for slower machines
                        }
                        catch (Exception ex)
                        {
                            errors.AppendLine(string.Format("Failed to {0} {1} {2}", aHeader, lProcess.Name, ex));
                        }
                    });
                    if (errors.Length > 0)
                    {
                        throw new Exception(errors.ToString());
                    }
                }
                else // use processes from request
                {
                    aRequest.Processes.ForEach(aProcessName => aExecuteAction.Invoke(GetProcessEntry(aProcessName.Trim())));
                }
                // The finished callback sets the response type's own success flag, such as
                // IsStarted or IsStopped.
                aExecuteFinished(response, true);
            }
            catch (Exception ex)
            {
                aExecuteFinished(response, false);
                response.HasErrors = true;
                response.Error = ESException.FromException(ex);
            }
            return response;
        }

        private static List<ProcessEntry> GetLocalProcessEntries()
        {
            // ToList returns a new list each call, so Start and Stop can reorder entries without
            // changing the settings collection.
            return SettingsManager.Instance
                .GetSettings()
                .ESManagementSettings.ProcessEntries.Cast<ProcessEntry>()
                .Where(aEntry => !aEntry.RemoteProcess && !aEntry.IsSystemService).ToList();
        }
        #endregion // Process Execution

        #endregion // Private Members

    }
}
