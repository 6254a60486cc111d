/*
 * Hosts the broadcaster as a Windows service. OnStart creates the ServiceController worker and
 * starts it in the background through a retry loop. OnStop asks the worker to stop, and custom
 * commands are offered to the worker first. Before starting, the service looks itself up through
 * WMI and refuses to run under LocalSystem or NetworkService; in that case it writes the reason to
 * the event log and stops itself through a System.ServiceProcess controller bound to its own name.
 * An AppDomain-wide handler logs any unhandled exception and then kills the process.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.ServiceProcess;
using jaltaRen.Framework.Common.Logging;
using System.Management;
using jaltaRen.BAL.Settings;
using System.Threading.Tasks;
using jaltaRen.Framework.ContactCenterManagement.Diagnostics;

namespace jaltaRen.Services.SipBroadcaster
{
    public class ListenerService : ServiceBase
    {
        /// <summary>
        /// Delay between start attempts in Retry. A failing start is tried again every 30 seconds
        /// with no limit on attempts.
        /// </summary>
        const int mRetryInSeconds = 30;

        /// <summary>
        /// Controller for this same service, found by ServiceName. It is used only to stop the
        /// service when it runs under a refused account, and stays null if the constructor's setup
        /// throws.
        /// </summary>
        readonly System.ServiceProcess.ServiceController mSipService;
        /// <summary>
        /// Worker that Run creates once and then starts, stops and forwards custom commands to.
        /// </summary>
        ServiceController mSipController;

        private System.ComponentModel.IContainer components;

        #region Constructor

        public ListenerService()
        {
            // Subscribed before anything else, so a failure during initialization is also logged
            // and ends the process.
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);

            // Must run before the controller below is created, because it sets ServiceName.
            InitializeComponent();

            try
            {
                // Logging is configured before the first Log call. A failure in this block is
                // caught, so the service object is still built.
                var standardLevel = Logger.Detailed;
                standardLevel.SetupStandardLoggingToLogsDir();

                mSipService = new System.ServiceProcess.ServiceController(ServiceName);
                Logger.Log(Level.Info, "Initialized the service controller.");
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Can't initialize service: {0}", ex.ToString());
            }
        }

        #endregion

        #region Methods

        public void Run()
        {
            Logger.Log(Level.Info, "Starting the service controller");

            if (mSipController == null)
                mSipController = new ServiceController();

            // The retry task is not awaited, so OnStart returns at once while the start keeps
            // being retried in the background.
            Retry(ServiceStartSync).ConfigureAwait(false);
        }

        public void TearDown()
        {

            try
            {
                Logger.Log(Level.Info, "Shutting down MiContact Center Sip Broadcaster Service ...");                
                // If Run never ran, mSipController is null. That exception, like any from Stop, is
                // logged rather than thrown, so OnStop returns normally.
                mSipController.Stop();
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, string.Format("Can't stop service: {0}", ex));
            }            
        }

        protected override void OnStart(string[] args)
        {
            Run();
        }

        protected override void OnStop()
        {
            TearDown();
        }

        protected override void OnCustomCommand(int command)
        {
            Logger.Log(Level.Info, "Received custom command [{0}]", command.ToString());

            // The worker gets the command first. The base handler runs only when there is no
            // worker or the worker returns false.
            if (mSipController == null || !mSipController.OnCustomCommand(command))
                base.OnCustomCommand(command);
        }
        #endregion

        /// <summary>
        /// Runs func on the thread pool and returns its result. Any exception is logged and the
        /// call repeats after mRetryInSeconds, without end. With ServiceStartSync the result is
        /// itself a task, which is returned without being awaited, so only exceptions thrown while
        /// starting trigger a retry.
        /// </summary>
        async private static Task<T> Retry<T>(Func<T> func)
        {
            while(true)
            {           
                try
                {
                    return await Task.Run(func);
                }
                catch (Exception ex)
                {
                    Logger.Log(Level.Info, "The Elderix Sip Broadcaster will restart in [{0}] seconds. Error - [{1}] ", mRetryInSeconds, ex.Message);
                }

                await Task.Delay(TimeSpan.FromSeconds(mRetryInSeconds));
            }
        }

        /// <summary>
        /// Called on a thread-pool thread by Retry. It starts the worker only when the account
        /// check passes. Otherwise it logs, writes the event log and stops this service, waiting up
        /// to 10000 ms for the Stopped status.
        /// </summary>
        private Task ServiceStartSync()
        {
            var task = new TaskCompletionSource<int>();

            try
            {
                Logger.Log(Level.Info, "Starting the MiContact Center Sip Broadcaster Service ...");

                if (IsServiceRunningUnderIdentity(ServiceName))
                {
                    mSipController.Start(ServiceName);
                }
                else
                {
                    var message = "The Elderix Sip Broadcaster cannot run as LocalSystem or NetworkService.  Please restart running as a domain user belonging to the domain groups RTCUniversalUserAdmins, RTCUniversalServerAdmins and local group - RTCServerApplications.";

                    EventLog.WriteEntry(ServiceName, message);
                    Logger.Log(Level.Error, message); 
                    TimeSpan serviceTimeOut = TimeSpan.FromMilliseconds(10000);
                    mSipService.Stop();

                    mSipService.WaitForStatus(ServiceControllerStatus.Stopped, serviceTimeOut);  
                }
               
            }
            catch (Exception ex)
            {
                EventLog.WriteEntry(ServiceName, ex.Message);
                Logger.Log(Level.Error, ex.Message);

                // Rethrown so that Retry logs the failure and tries again after its delay.
                throw;
            }

            return task.Task;
        }

       
        /// <summary>
        /// Queries Win32_Service through WMI for this service by name. Returns false when the logon
        /// account is LocalSystem or NT AUTHORITY\NetworkService. When no service matches the name,
        /// the loop never runs and the result stays true.
        /// </summary>
        private bool IsServiceRunningUnderIdentity(string ServiceName)
        {
            // Try to access the Win32 service to determine if it is running under Local System account.        
            bool OkToRun = true;

            // Backslashes are doubled first and single quotes escaped second, so the name becomes
            // a valid quoted WQL literal. Swapping the two steps would double the backslash added
            // before each quote. A null name becomes an empty string.
            var escapedServiceName = (ServiceName ?? String.Empty).Replace("\\", "\\\\").Replace("'", "\\'");

            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(new SelectQuery(string.Format("select name, startname from Win32_Service where name = '{0}'", escapedServiceName))))
            {
                foreach (ManagementObject svc in searcher.Get())
                {
                    Logger.Log(Level.Info, "Service is running under Name: {0} - Logon : {1} ", svc["Name"], svc["startname"]);
                    // Both account names are compared exactly as written, including case.
                    if (svc["startname"].ToString() == "LocalSystem" || svc["startname"].ToString() == @"NT AUTHORITY\NetworkService")
                    {
                        OkToRun = false;
                        break;
                    }
                }
            }

            return OkToRun;
        }

        #region Event Handlers

        void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // For memory hoggers it is better to "crash" 
            // so you don't know whether state is corrupted after "unexpected" events.
            // We log this event and then crash.
            try
            {
                // The whole handler body is wrapped so nothing escapes it. If ExceptionObject is
                // not an Exception, this cast throws and the outer catch swallows it, skipping the
                // logging.
                var exception = (Exception)e.ExceptionObject;

                EventLog.WriteEntry(ServiceName, exception.ToString(), EventLogEntryType.Error);
                Logger.Log(Level.Stop, "Unhandled Exception {0}", exception);

                Process.GetCurrentProcess().Kill();

                try
                {
                    // We kill the process before this incase the user has closed to interrupt the service 
                    // possibly mid mess saving bugs.
                    if (ApplicationErrorReportingAndFeedback.IsAutoSendErrorReportingEnabled())
                    {
                        ApplicationErrorReportingAndFeedback.BuildAndSendErrorReport(exception, String.Empty).Wait(8000); //Wait at most 8seconds on worst case
                    }
                }
                catch
                {
                }

                try
                {
                    // A failure while asking the worker for a restart is logged, not rethrown.
                    mSipController.RequestServiceRestart();
                }
                catch (Exception ex)
                {
                    Logger.Log(Level.Error, "Error during cleanup: {0}", ex);
                }
            }
            catch { } // swallow exceptions to maintain high reliability
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on explicit disposal, not when called from a
            // finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ServiceName = "MiContact Center Sip Broadcaster";
        }
        #endregion
    }
}
