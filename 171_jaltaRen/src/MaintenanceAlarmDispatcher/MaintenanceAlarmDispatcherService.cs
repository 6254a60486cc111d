/*
 * Runs the maintenance alarm dispatcher as a Windows service. OnStart hands ConfigureServices to a
 * background worker, which registers with service monitoring and logs in to enterprise services.
 * Only if the login succeeds does it start the maintenance engine and the alarm hosts, on two
 * parallel threads. The alarm thread opens a net.tcp host for alert dispatch and a web HTTP host
 * for web alarm requests, retrying on failure and finally asking the monitor for a restart.
 * TearDownService reverses these steps on stop, and custom command 128 runs maintenance on demand.
 */
using System;
using System.Timers;
using System.ServiceModel;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.EnterpriseServices.Client;
using ServiceModel = System.ServiceModel;
using System.ServiceProcess;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Monitoring.Client;
using jaltaRen.Monitoring.Client.ServiceMonitoring;
using jaltaRen.Framework.Common.WCF;
using jaltaRen.MaintenanceAlarmDispatcher.Alarms;
using jaltaRen.Diagnostics.Maintenance;
using System.ComponentModel;
using System.Threading;
using System.Reflection;

namespace jaltaRen.MaintenanceAlarmDispatcher
{
    partial class MaintenanceAlarmDispatcherService : ServiceBase
    {
        /// <summary>
        /// Created once in the constructor and started by its own thread during configuration. It
        /// is stopped in TearDownService and run on demand by custom command 128 or the console.
        /// </summary>
        private readonly MaintenanceService mMaintenanceService;
        /// <summary>
        /// Replaced on every OpenEndpoint attempt, and torn down both when an attempt fails and in
        /// TearDownService.
        /// </summary>
        private ServiceHost mServiceHost;
        private ServiceHost mWebServiceHost;
        /// <summary>
        /// Stays null if the constructor call in SetupServiceMonitor throws; RequestRestart checks
        /// for that.
        /// </summary>
        private ServiceMonitorClient mServiceMonitoringClient;
        
        public MaintenanceAlarmDispatcherService()
        {
            // InitializeComponent sets a fixed name first. The next line replaces it with the
            // assembly name, which is the same name ProjectInstaller registers and StopServices
            // looks up.
            InitializeComponent();
            ServiceName = GetServiceName();
            mMaintenanceService = new MaintenanceService();
        }

        public MaintenanceService MaintenanceService
        {
            get { return mMaintenanceService; }
        }

        /// <summary>
        /// The console path also calls this directly with null arguments, so it must not use its
        /// parameters. It returns once the two threads are started, without waiting for them. If
        /// login fails, nothing beyond the monitor registration is started.
        /// </summary>
        public void ConfigureServices(object aSender, DoWorkEventArgs aArgs)
        {
            SetupServiceMonitor();
            if (LoginEnterpriseServices())
            {
                ClientContext.Configure("localhost");
                var maintStart = new Thread(ConfigureMaintenanceService) { Name = "MaintenanceStartThread" };
                var alarmStart = new Thread(ConfigureAlarmService) { Name = "AlarmStartThread" };
                maintStart.Start();
                alarmStart.Start();
            }
        }

        /// <summary>
        /// Stopping the engine and logging out run outside the try, so an exception there leaves
        /// this method. In the guarded part, an exception is logged and skips the steps after it.
        /// </summary>
        public void TearDownService()
        {
            mMaintenanceService.Stop();
            LogoutEnterpriseServices();
            Logger.Log(this, Level.Info, "TearDownCallbackServerService");
            try
            {                
                WcfUtils.Teardown(mServiceHost);
                WcfUtils.Teardown(mWebServiceHost);
                mServiceMonitoringClient.Unregister(ServiceName);
            }
            catch (Exception aEx)
            {
                Logger.Log(this, Level.Error, "Error cleaning up event mgr {0}", aEx);
            }
            
            Logger.Log(this, Level.Info, ServiceName + " clean shutdown requested.");
        }

        /// <summary>
        /// The assembly name is the one source of the service name for the service itself, the
        /// installer and StopServices.
        /// </summary>
        internal static string GetServiceName()
        {
            return Assembly.GetExecutingAssembly().GetName().Name;
        }

        protected override void OnStart(string[] aArgs)
        {
            // Configuration runs on a worker, so OnStart returns to the service control manager
            // without waiting for login and host setup.
            var worker = new BackgroundWorker();
            worker.DoWork += ConfigureServices;
            worker.RunWorkerAsync();
        }

        protected override void OnStop()
        {
            TearDownService();
        }

        protected override void OnCustomCommand(int aCommand)
        {
            base.OnCustomCommand(aCommand);
            Logger.Log(this, Level.Info, "On demand Maintenance request");
            // Windows passes only custom commands 128 to 255 to a service. Every command is logged
            // here, but only 128 starts a maintenance run.
            if (aCommand == 128)
            {
                mMaintenanceService.RunEngine(true);
            }
        }
          
        private void ConfigureMaintenanceService()
        {            
            mMaintenanceService.Start();
        }

        private void ConfigureAlarmService()
        {
            // Trace: failures with iteration 0, 1 and 2 each log a retry, raise the count to 1, 2
            // and 3, and sleep 10 seconds. The fourth failure sees 3 > 2, requests a restart and
            // leaves the loop. That makes four attempts and 30 seconds of waiting in all.
            var iteration = 0;
            var success = false;
            while (!success)
            {
                try
                {
                    OpenEndpoint();
                    success = true;
                }
                catch (Exception e)
                {
                    success = false;
                    if (iteration > 2)
                    {
                        Logger.Log(this, Level.Error, "Configuration failed.  Max retry attemps reached.  Asking service monitoring agent to restart service. {0}{1}", Environment.NewLine, e);
                        // Does nothing when the monitoring client was never created, so the
                        // service then keeps running without alarm hosts.
                        RequestRestart();
                        break;
                    }

                    ++iteration;
                    Logger.Log(this, Level.Error, "Configuration Failed. Attempt retry {0} of 3 in 10 seconds. {1}{2}", iteration, Environment.NewLine, e);
                    Thread.Sleep(TimeSpan.FromSeconds(10));
                }
            }
        }

        private void RequestRestart()
        {
            if (mServiceMonitoringClient != null)
            {
                mServiceMonitoringClient.RestartService(ServiceName);
            }
        }

        private void OpenEndpoint()
        {
            try
            {
                // One feed instance is shared by the alert dispatcher and the web alarm service.
                var rssFeed = new RssFeed();
                var alertDispatcher = new AlertDispatcher(rssFeed);
                // The host is built around an existing object, so every call on this host is
                // served by that one instance.
                mServiceHost = new ServiceModel.ServiceHost(alertDispatcher,
                                                            ConnectionUtil.CreateAlarmDispatcherBaseUri("localhost"));
                mServiceHost.AddServiceEndpoint(typeof(jaltaRen.Monitoring.Client.Alarms.Alerts.IAlertDispatcher),
                                                jaltaRen.Framework.Common.WCF.Configuration.GetBinding<NetTcpBinding>(),
                                                ConnectionUtil.GetServiceName<jaltaRen.Monitoring.Client.Alarms.Alerts.IAlertDispatcher>());
                WcfUtils.OpenHost(mServiceHost);

                var webAlarmService = new WebAlarmService(rssFeed);
                mWebServiceHost = new ServiceModel.ServiceHost(webAlarmService, ConnectionUtil.CreateWebAlarmDispatcherBaseUri("localhost"));
                mWebServiceHost.AddServiceEndpoint(typeof(jaltaRen.MaintenanceAlarmDispatcher.Alarms.IWebAlarmService), new WebHttpBinding(), ConnectionUtil.GetServiceName<jaltaRen.MaintenanceAlarmDispatcher.Alarms.IWebAlarmService>()).Behaviors.Add(new jaltaRen.Framework.Common.WCF.ServiceModelEx.FaultingWebHttpBehavior());
                var serviceDebugBehavior = mWebServiceHost.Description.Behaviors.Find<ServiceModel.Description.ServiceDebugBehavior>();

                // The help page is turned off, but exception details are put into the faults
                // returned to web callers.
                serviceDebugBehavior.HttpHelpPageEnabled = false;
                serviceDebugBehavior.IncludeExceptionDetailInFaults = true;

                WcfUtils.OpenHost(mWebServiceHost);
                // The handler is attached only after both hosts are open. A clear request raised
                // by the web service then reaches the alert dispatcher.
                webAlarmService.ClearAlarms += alertDispatcher.ClearAlarms;

            }
            catch (Exception aEx)
            {
                Logger.Log(this, Level.Error, "Error creating WCF service hosts - {0}.", aEx);
                // A host opened in this attempt is closed again, so the retry can listen on its
                // address.
                if (mServiceHost != null) WcfUtils.Teardown(mServiceHost);
                if (mWebServiceHost != null) WcfUtils.Teardown(mWebServiceHost);
                // Rethrown so that ConfigureAlarmService counts the attempt and retries.
                throw;
            }
        }

        private void SetupServiceMonitor()
        {
            try
            {
                // An exception here is only logged and configuration goes on. If the constructor
                // itself threw, the field stays null.
                mServiceMonitoringClient = new ServiceMonitorClient();
                mServiceMonitoringClient.AutoKeepAlive(ServiceName);
            }
            catch (Exception aEx)
            {
                Logger.Log(this, Level.Error, "Error occurred setting up service monitoring:  {0}", aEx);
            }
        }

        /// <summary>
        /// Returns true only for LoginStatus.Success. The retry interval comes from application
        /// settings.
        /// </summary>
        private static bool LoginEnterpriseServices()
        {
            // Safety catch to force cleanup before persistent login.
            LogoutEnterpriseServices();
            
            // This service is also used by the MCC, use a "persistent login" here to keep authentication alive, so we don't exhaust the user count on the login table.
            return Authentication.Instance.LoginProcess("localhost", Int32.MaxValue, Properties.Settings.Default.LoginRetryInterval) == jaltaRen.Configuration.EnterpriseServices.Management.Types.LoginStatus.Success;
        }

        /// <summary>
        /// Logs out only when a login is active, so calling it first, as LoginEnterpriseServices
        /// does, has no effect when nobody is logged in.
        /// </summary>
        private static void LogoutEnterpriseServices()
        {
            if (Authentication.Instance.IsLoggedIn)
            {
                Authentication.Instance.Logout();
            }
        }

    }

    partial class MaintenanceAlarmDispatcherService
    {
        private IContainer components;

        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Sets a default name only; the constructor overwrites it with the assembly name.
        /// </summary>
        private void InitializeComponent()
        {
            ServiceName = "MaintenanceAlarmDispatcher";
        }
    }
    
}
