/*
 * Starts, stops, restarts and reports on the Windows services and plain executables listed in the
 * management settings. Start and Stop load the local, non-system entries and move the watchdog,
 * monitoring, configuration and MassTransit entries to set positions. They then pass the list to
 * ExecuteProcessList, which runs StartProcess or StopProcess for each entry and turns failures
 * into an error on the typed response. Restart either raises the RestartProcess event and sends it
 * through the messaging service, or stops and starts local processes. GetProcesses reads status
 * through ServiceController.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.ServiceModel;
using System.ServiceProcess;
using System.Text;
using System.Threading;
using System.Web.Services;

using Microsoft.Web.Services3;
using Microsoft.Web.Services3.Design;
using Microsoft.Web.Services3.Security;

using jaltaRen.Configuration.EnterpriseServices.Communications.Messages;
using jaltaRen.Configuration.EnterpriseServices.Communications.Types;
using jaltaRen.Configuration.EnterpriseServices.Management.Messages;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Client.Communications;
using jaltaRen.Configuration.EnterpriseServices.Messages;
using jaltaRen.Configuration.EnterpriseServices.Settings;
using jaltaRen.Configuration.EnterpriseServices.Types;

using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Configuration.EnterpriseServices.Management
{
    /// <summary>
    /// WCF creates a new instance per call, so event subscribers and the cached messaging service
    /// last only for that call.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerCall)]
	public class ProcessControllerService : IProcessControllerService
	{
        /// <summary>
        /// Raised by OnRestartProcess just before the same arguments are sent as a messaging event.
        /// </summary>
        public event EventHandler<RestartProcessEventArgs> RestartProcess;

        /// <summary>
        /// These four names are compared to ProcessEntry.Name with case-sensitive Equals, only to
        /// order Start and Stop and to filter GetProcesses.
        /// </summary>
        private const string cWatchDogName = "jaltaRen WatchDog Service";
        private const string cSemaName = "ServerMonitoringAgent";
        private const string cConfigServiceName = "jaltaRen Config Service";
        private const string cMassTransitServiceName = "jaltaRen.Services.MassTransitRuntimeServices";

        #region Public Methods

        public StartResponse Start(StartRequest aRequest)
        {
            // sort out the starting services into the correct order
            List<ProcessEntry> lProcessList = GetLocalProcessEntries();

            // The priority lists. Make sure the configuration service starts ahead of the other services so incase any other service requests its settings it can 
            // start the configuration service
			ProcessEntry lConfigServiceEntry = lProcessList.Find(delegate(ProcessEntry aEntry) { return aEntry.Name.Equals(ProcessControllerService.cConfigServiceName); });
            // Find returns the first match, so if a name is listed twice only that first entry
            // moves.
            if ( lConfigServiceEntry != null )
			{
				lProcessList.Remove(lConfigServiceEntry);
				lProcessList.Insert(0, lConfigServiceEntry);	// place in first position
			}
			// make sure the massTransit services start before the configuration service if they are loaded
			ProcessEntry lMassTransitServiceEntry = lProcessList.Find(delegate(ProcessEntry aEntry) { return aEntry.Name.Equals(ProcessControllerService.cMassTransitServiceName); });
			if (lMassTransitServiceEntry != null)
			{
				lProcessList.Remove(lMassTransitServiceEntry);
				lProcessList.Insert(0, lMassTransitServiceEntry);	// place in first position
			}
            // make sure the watchdog agent starts after the other services.
			ProcessEntry lWatchDogEntry = lProcessList.Find(delegate(ProcessEntry aEntry) { return aEntry.Name.Equals(ProcessControllerService.cWatchDogName); });
            if ( lWatchDogEntry != null )
            {
                lProcessList.Remove(lWatchDogEntry);
                lProcessList.Add(lWatchDogEntry);  // hence the add
            }

            // this is to start the servers monitoring not monitoring services
            ProcessEntry lSemaEntry = lProcessList.Find(delegate(ProcessEntry aEntry) { return aEntry.Name.Equals(ProcessControllerService.cSemaName); });
            if ( lSemaEntry != null )
            {
                lProcessList.Remove(lSemaEntry);
                lProcessList.Add(lSemaEntry);  // hence the add
            }

            // Entries [A, Config, WatchDog, B, MT, Sema] become MT, Config, A, B, WatchDog, Sema.
            // This order applies only when the request selects all local processes. Named
            // processes run in the order the request gives them.
            return ExecuteProcessList<StartResponse>(ProcessRequest.CreateFrom(aRequest), lProcessList, "start", StartProcess, 
                delegate(StartResponse aResponse, bool aSucceded) { aResponse.IsStarted = aSucceded; });
        }

        public StopResponse Stop(StopRequest aRequest)
        {
            // sort out the stopping services so the monitoring agents stop first
            List<ProcessEntry> lProcessList = GetLocalProcessEntries();

            // make sure the watch dog agent stops early
			ProcessEntry lWatchDogEntry = lProcessList.Find(delegate(ProcessEntry aEntry) { return aEntry.Name.Equals(ProcessControllerService.cWatchDogName); });
            if ( lWatchDogEntry != null )
            {
                lProcessList.Remove(lWatchDogEntry);
                lProcessList.Insert(0, lWatchDogEntry);   
            }
            // make the server monitoring service the 1st service to stop
            ProcessEntry lSemaEntry = lProcessList.Find(delegate(ProcessEntry aEntry) { return aEntry.Name.Equals(ProcessControllerService.cSemaName); });
            if ( lSemaEntry != null )
            {
                lProcessList.Remove(lSemaEntry);
                lProcessList.Insert(0, lSemaEntry);
            }
			// The priority lists. Make sure the configuration service stops after the other services
			ProcessEntry lConfigServiceEntry = lProcessList.Find(delegate(ProcessEntry aEntry) { return aEntry.Name.Equals(ProcessControllerService.cConfigServiceName); });
			if (lConfigServiceEntry != null)
			{
				lProcessList.Remove(lConfigServiceEntry);
				lProcessList.Add(lConfigServiceEntry);	// drop to bottom of list
			}
			// make sure the massTransit services are the last to stop if they are loaded
			ProcessEntry lMassTransitServiceEntry = lProcessList.Find(delegate(ProcessEntry aEntry) { return aEntry.Name.Equals(ProcessControllerService.cMassTransitServiceName); });
			if (lMassTransitServiceEntry != null)
			{
				lProcessList.Remove(lMassTransitServiceEntry);
				lProcessList.Add(lMassTransitServiceEntry);	// drop to bottom of list
			}

            // The same entries [A, Config, WatchDog, B, MT, Sema] become Sema, WatchDog, A, B,
            // Config, MT, which reverses the start order for these four names.
            return ExecuteProcessList<StopResponse>(ProcessRequest.CreateFrom(aRequest), lProcessList, "stop", StopProcess,
                delegate(StopResponse aResponse, bool aSucceded) { aResponse.IsStopped = aSucceded; });
        }

        public RestartResponse Restart(RestartRequest aRequest)
		{
            // A null request throws to the caller instead of coming back as an error on the
            // response.
            if ( aRequest == null ) throw new ArgumentNullException("aRequest");

            RestartResponse lResponse = new RestartResponse();
            try
            {                
                // The remote branch uses only the first name in Processes. An empty list throws,
                // and the catch below reports that.
                if (aRequest.RestartRemoteService)
                {
                    OnRestartProcess(aRequest.Processes[0]);
                    // OnRestartProcess logs its own failures and does not throw, so this flag is
                    // set even if sending the event failed.
                    lResponse.RemoteMessageSent = true;
                }
                else
                {
                    // A full restart is a Stop of all local processes followed by a Start, even if
                    // the Stop reported errors. The errors from both steps are gathered into one
                    // message.
                    if (aRequest.RestartAllLocalServices)
                    {
                        StringBuilder lErrors = new StringBuilder();
                        try
                        {
                            // Stop and Start return their failures in the response instead of
                            // throwing. Those failures are collected here as errors.
                            StopResponse lStopResponse = this.Stop(new StopRequest { StopAllLocalProcesses = true });
                            if (lStopResponse.HasErrors) lErrors.AppendFormat("Failed to stop all services {0}", lStopResponse.Error);
                            StartResponse lStartResponse = this.Start(new StartRequest { StartAllLocalServices = true });
                            if (lStartResponse.HasErrors) lErrors.AppendFormat("Failed to start all services {0}", lStartResponse.Error);
                        }
                        catch (Exception e)
                        {
                            lErrors.AppendFormat("Failed to restart all services {0}", e);
                        }

                        if (lErrors.Length > 0)
                        {
                            // Thrown so the outer catch records the gathered errors on the
                            // response the same way as any other failure.
                            throw new Exception(lErrors.ToString());
                        }
                    }
                    else
                    {
                        // A name missing from the settings throws before RestartProcessFunc's try
                        // block, which ends the loop and goes to the catch below. Stop and start
                        // failures for a known name are only logged.
                        aRequest.Processes.ForEach(RestartProcessFunc);
                    }
                    // IsStarted means every step finished without a reported error, for both the
                    // full and the per-name restart.
                    lResponse.IsStarted = true;
                }
            }
            catch (Exception e)
            {
                lResponse.IsStarted = false;
                lResponse.HasErrors = true;
                lResponse.Error = ESException.FromException(e);
            }
            return lResponse;
		}

		public GetProcessesResponse GetProcesses(GetProcessesRequest aRequest)
		{
			GetProcessesResponse lResponse = new GetProcessesResponse();
			try
			{
				if (aRequest == null) throw new ArgumentNullException("aRequest");
				List<ServiceProcessInfo> lProcessInfo = new List<ServiceProcessInfo>();
				// Modes: GetAllProcesses returns every entry and takes priority. Otherwise
				// GetRemote false returns only non-remote entries, and GetRemote true returns only
				// the watchdog entry.
				foreach (ProcessEntry lEntry in SettingsManager.Instance.GetSettings().ESManagementSettings.ProcessEntries)
				{
					try
					{
						if (aRequest.GetAllProcesses)
						{
                            // IsLocal starts as the opposite of RemoteProcess here and false in
                            // the other modes. GetServiceStatus sets it to true when the service
                            // controller answers.
                            lProcessInfo.Add(ProcessControllerService.GetServiceProcessInfo(lEntry.Name, lEntry.ServiceName, lEntry.RemoteProcess, (!lEntry.RemoteProcess), lEntry.Description, lEntry.FriendlyName));
						}
						else if (!aRequest.GetRemote)
						{
							// looking for non remote processes only controlled by this monitoring agent
							if (!lEntry.RemoteProcess)
							{
                                lProcessInfo.Add(ProcessControllerService.GetServiceProcessInfo(lEntry.Name, lEntry.ServiceName, lEntry.RemoteProcess, false, lEntry.Description, lEntry.FriendlyName));
							}
						}
						else
						{
							// looking for watch dog services only
							// of course we have to find the management service then ;)
							if (lEntry.Name.Equals(cWatchDogName))
							{
                                lProcessInfo.Add(ProcessControllerService.GetServiceProcessInfo(lEntry.Name, lEntry.ServiceName, lEntry.RemoteProcess, false, lEntry.Description, lEntry.FriendlyName));
							}
						}
					}
					catch (Exception) { }
				}
				lResponse.ServiceProcessInfo = lProcessInfo;
			}
			catch (Exception e)
			{
				lResponse.HasErrors = true;
				lResponse.Error = ESException.FromException(e);
			}
			return lResponse;
		}

        /// <summary>
        /// Local subscribers run first, then the arguments go to the messaging service as a
        /// restartprocess event. Any exception is logged as critical and not passed on.
        /// </summary>
        protected void OnRestartProcess( string aProcessName )
        {
            try
            {
                RestartProcessEventArgs lArgs = new RestartProcessEventArgs(aProcessName);

                if ( RestartProcess != null ) RestartProcess(this, lArgs);

                Message lMessage = new Message(aProcessName);
                lMessage.SetObject(lArgs);
                FireEvent("http://www.jaltaren.com/events/restartprocess.evt", lMessage);
            }
            catch (Exception e) { Logger.Log(Level.Critical, "Error OnRestartProcess {0}", e); }
        }
		#endregion

		#region Private Members
        /// <summary>
        /// Created on first use and then kept for the life of this instance.
        /// </summary>
        public MessagingService MessagingSvc
        {
            get
            {
                if ( mMessagingService == null )
                {
                    mMessagingService = ServiceFactory.Communications.CreateMessagingService();
                }

                return mMessagingService;
            }
        }

        /// <summary>
        /// Status starts empty and stays empty when the service cannot be queried, for example when
        /// the service is not installed on this machine.
        /// </summary>
        private static ServiceProcessInfo GetServiceProcessInfo(string aName, string aServiceName, bool aIsRemote, bool aIsLocal, string aDescription, string aFriendlyName)
        {
            // NOTE : if the item is a remote process, we cannot fill the status field as we do not have the references in the current code.
            ServiceProcessInfo lProcessInfo = new ServiceProcessInfo(aName, aServiceName, "", aIsRemote, aIsLocal, aDescription, aFriendlyName);
            GetServiceStatus(lProcessInfo);
            return lProcessInfo;
        }

        /// <summary>
        /// The Status read throws when no such service exists. That error is swallowed and leaves
        /// the info object as it was. SystemStatus holds the enum number, for example Stopped is 1
        /// and Running is 4.
        /// </summary>
        private static void GetServiceStatus(ServiceProcessInfo aProcessInfo)
        {
            try
            {
                using (ServiceController lSvcController = new ServiceController(aProcessInfo.ServiceName))
                {
                    ServiceControllerStatus lStatus = lSvcController.Status;
                    aProcessInfo.Status = lStatus.ToString();
                    aProcessInfo.SystemStatus = (int)lStatus;
                    aProcessInfo.IsLocal = true;
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Stops then starts one configured process. For a remote entry it also raises the restart
        /// event afterwards, whether or not the local stop and start worked.
        /// </summary>
        private void RestartProcessFunc(string aProcessName)
        {
            ProcessEntry lEntry = ProcessControllerService.GetProcessEntry(aProcessName);
            try
            {
                StopProcess(lEntry);
                StartProcess(lEntry);
            }
            catch (Exception e)
            {
                if (lEntry.RemoteProcess)
                {
                    // don't worry this can fail if there is no Watch dog. i.e WatchDog not installed
                    Logger.Log(Level.Warning, "RestartProcess failed. Process could be Remote. {0}", e);
                }
                else
                {
                    Logger.Log(Level.Critical, "RestartProcess failed {0}", e);
                }
            }
            if (lEntry.RemoteProcess)
            {
                OnRestartProcess(aProcessName);
            }
        }

        private static ProcessEntry GetProcessEntry(string aProcessName)
        {
            // The name is trimmed before the settings lookup. An unknown name throws instead of
            // returning null.
            ProcessEntry lEntry = SettingsManager.Instance.GetSettings().ESManagementSettings.ProcessEntries[aProcessName.Trim()];
            if (lEntry == null)
            {
                throw new Exception(String.Format("The process {0} does not exist in the ESSettings.config and therfore cannot be controlled by this service", aProcessName));
            }
            return lEntry;
        }

        private static void StartProcess( ProcessEntry aProcess )
        {
            // A plain executable is launched with FullPath and Arguments. The call does not wait
            // or check whether it is already running.
            if (aProcess.IsNTService) StartNTService(aProcess);
            else Process.Start(new ProcessStartInfo(aProcess.FullPath, aProcess.Arguments));
        }

        /// <summary>
        /// Does nothing if the service is not installed or is already running. Otherwise it waits
        /// up to TimeOutSeconds, and a timeout throws to the caller.
        /// </summary>
        private static void StartNTService(ProcessEntry aProcess)
        {
            Logger.Log(Level.Info, "Starting service {0}", aProcess.Name);
            using (ServiceController lSvcController = new ServiceController(aProcess.ServiceName))
            if (ServiceExists(aProcess.ServiceName))
            {
                if (lSvcController.Status != ServiceControllerStatus.Running)
                {
                    lSvcController.Start();
                    lSvcController.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromSeconds(aProcess.TimeOutSeconds));
                    Logger.Log(Level.Info, "Started service {0}", aProcess.Name);
                       
                }
            }
        }

        private static void StopProcess(ProcessEntry aProcessEntry)
        {
            if (aProcessEntry.IsNTService) StopNTService(aProcessEntry);
            else KillProcess(aProcessEntry);
        }

        /// <summary>
        /// Does nothing if the service is not installed or is already stopped.
        /// </summary>
        private static void StopNTService(ProcessEntry aProcessEntry)
        {
            Logger.Log(Level.Info, "Stopping service {0}", aProcessEntry.Name);
            using (ServiceController lSvcController = new ServiceController(aProcessEntry.ServiceName))
            {
                if (ServiceExists(aProcessEntry.ServiceName) && (lSvcController.Status != ServiceControllerStatus.Stopped))
                {
                    try
                    {
                        lSvcController.Stop();
                        lSvcController.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromSeconds(aProcessEntry.TimeOutSeconds));
                        Logger.Log(Level.Info, "Stopped service {0}", aProcessEntry.Name);
                    }
                    catch (System.ServiceProcess.TimeoutException) { KillProcess(aProcessEntry); }
                    finally { KillProcess(aProcessEntry); }
                }
            }
        }

        /// <summary>
        /// Kills every running process on the machine whose name matches ImageName, not only
        /// processes this service started. Kill does not wait for the process to exit.
        /// </summary>
        private static void KillProcess(ProcessEntry aProcessEntry)
        {
            Logger.Log(Level.Info, "Process being checked for termination {0}", aProcessEntry.Name);
            IEnumerable<Process> lProcesses = Process.GetProcessesByName(aProcessEntry.ImageName).Where(aProcess => !aProcess.HasExited);

            lProcesses.ForEach(aProcess =>
            {
                aProcess.Kill();
            });
        }

        /// <summary>
        /// Sends the event through MessagingSvc, so the first call here creates the messaging
        /// service.
        /// </summary>
        private void FireEvent( string aEventName, Message aMessage )
        {
            FireEventRequest lNewRequest = new FireEventRequest();
            lNewRequest.EventName = aEventName;
            lNewRequest.Message = aMessage;
            MessagingSvc.FireEvent(lNewRequest); 
        }

        private static bool ServiceExists(string aServiceName)
        {
            string lServiceName = aServiceName.Trim();
            // Names are trimmed and compared without regard to case against every installed
            // service, so " Foo " matches "foo".
            return ServiceController.GetServices().Any(aController => aController.ServiceName.Trim().Equals(lServiceName, StringComparison.InvariantCultureIgnoreCase));
        }

        /// <summary>
        /// For all local processes, every entry is tried even after a failure, and the gathered
        /// errors become one exception. For named processes, the first failure stops the rest. In
        /// both cases aExecuteFinished sets the success flag on the response.
        /// </summary>
        private static RES ExecuteProcessList<RES>(ProcessRequest aRequest, IEnumerable<ProcessEntry> aLocalProcesses, string aHeader, Action<ProcessEntry> aExecuteAction, Action<RES, bool> aExecuteFinished) where RES : Response, new()
        {
            RES lResponse = new RES();

            try
            {
                if (aRequest.UseLocalProcesses)
                {
                    StringBuilder lErrors = new StringBuilder();
                    aLocalProcesses.ForEach(delegate(ProcessEntry lProcess)
                    {                        
                        try
                        {
 
                            aExecuteAction(lProcess);
                            // Pauses only after a successful action. Five successful entries add
                            // at least 7.5 seconds to the call.
                            Thread.Sleep(TimeSpan.FromSeconds(1.5));
                        }
                        catch (Exception e)
                        {
                            lErrors.AppendLine(String.Format("Failed to {0} {1} {2}", aHeader, lProcess.Name, e));
                        }
                    });
                    if (lErrors.Length > 0)
                    {
                        throw new Exception(lErrors.ToString());
                    }
                }
                else
                {
                    // Named processes run in the request's order, with no pause between them and
                    // no reordering by name.
                    aRequest.Processes.ForEach( delegate(string aProcessName) { aExecuteAction(GetProcessEntry(aProcessName.Trim())); } );
                }

                aExecuteFinished(lResponse, true);
            }
            catch (Exception e)
            {
                Logger.Log(Level.Critical, "An error occured executing service control list. The error was: {0}", e);

                // The flag is set to false before HasErrors and Error are filled, so the response
                // reports failure even for partial runs.
                aExecuteFinished(lResponse, false);
                lResponse.HasErrors = true;
                lResponse.Error = ESException.FromException(e);
            }

            return lResponse;
        }

		private static List<ProcessEntry> GetLocalProcessEntries()
		{
			// Returns a new list, so Start and Stop can reorder it without changing the settings
			// collection. The entries themselves are the same objects.
			return SettingsManager.Instance.GetSettings().ESManagementSettings.ProcessEntries.Cast<ProcessEntry>()
				.Where(aEntry => !aEntry.RemoteProcess && !aEntry.IsSystemService).ToList();
		}
		#endregion

        #region members
        /// <summary>
        /// Backing field for MessagingSvc and null until that property is first read.
        /// </summary>
        private MessagingService mMessagingService;
        #endregion
    }
}
