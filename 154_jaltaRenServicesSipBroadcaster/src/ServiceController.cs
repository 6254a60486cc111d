/*
 * Runs the service's lifecycle on a Ninject kernel whose bindings are all singletons and are set
 * in the constructor. Start calls InitService. InitService checks that the front-end service is
 * running, loads the listener settings, starts a recurring audit once and creates a fresh
 * front-end listener. If the front end is down, or the listener later reports it is unavailable or
 * not registered, a reconnect timer calls InitService again every mReconnectInterval seconds.
 * mState is shared by Start, Stop, the timer thread and listener events, and decides whether a
 * timer tick retries. The audit logs status and archives or deletes old SIP data files once per
 * calendar day. Stop detaches and stops the listener, stops reporting, unregisters from monitoring
 * and disposes the kernel.
 */
namespace jaltaRen.Services.SipBroadcaster
{
    using System;
    using System.Configuration;
    using System.Diagnostics;
    using System.IO.Compression;
    using System.ServiceProcess;
    using System.Text;
    using System.Threading;
    using Framework.Common.Configuration;
    using Framework.Common.Logging;
    using Listener;
    using Monitoring.Client.ServiceMonitoring;
    using Monitoring.Client.ServiceMonitoring.Messages;
    using Ninject;
    using Properties;
    using Reporting;
    using WatchDog;

    public class ServiceController
    {
        /// <summary>
        /// InitService may run many times, so this audit is started only while IsRunning is false.
        /// </summary>
        private readonly SystemAudit mAudit = new SystemAudit();
        /// <summary>
        /// Created with no due time, so it does not fire until StartReconnectTimer arms it.
        /// InitService disarms it with Change(-1, -1).
        /// </summary>
        private readonly Timer mReconnectTimer;
        /// <summary>
        /// Measured in seconds. The default is 60, and the constructor may replace it from
        /// configuration.
        /// </summary>
        private readonly int mReconnectInterval = 60;
        private readonly string mSipDataDirectory;
        /// <summary>
        /// Holds every singleton the service resolves. Stop disposes it last, after the final
        /// IReporting lookup.
        /// </summary>
        private readonly IKernel mKernel = new StandardKernel();

        private IServiceMonitorClient mServiceMonitor;
        private Listener.IFrontEndListener mFrontEndListener;

        private bool mIsReconnecting;
        /// <summary>
        /// Holds the date of the last file maintenance. InitService sets it to one day before now
        /// when the audit starts, so the day-of-month test in SystemAudit differs and the first
        /// audit does maintenance.
        /// </summary>
        private DateTime mLastMaintenanceWindow = DateTime.MinValue;

        /// <summary>
        /// Name of the service this process is running under
        /// </summary>
        private string mServiceName = string.Empty;
        public const string Eventheader = "SipBroadcaster";

        /// <summary>
        /// The custom command code for a friendly stop for updates. The service control manager
        /// passes user-defined custom commands in the range 128–255.
        /// </summary>
        private const int SERVICE_FRIENDLY_STOP_FOR_UPDATES = 179;

        private ISipListenerSettings mSipListenerSettings;

        /// <summary>
        /// Current service state.
        /// </summary>
        private ListenerEventArgs.ServiceState mState = ListenerEventArgs.ServiceState.NotStarted;

        public ServiceController()
        {
            Logger.Log(Level.Minimal, "Set service binding context");
            // Bindings must exist before anything is resolved from the kernel, including the
            // settings used for the serializer's constructor argument.
            this.SetServiceBindings();

            this.mSipDataDirectory = ServiceUtility.SipDataDirectory();

            this.mReconnectTimer = new Timer(this.OnReconnectTimerElapsed);


            // Load the reconnectInterval.
            if (ConfigurationManager.AppSettings["ReconnectIntervalInSeconds"] != null)
            {
                // The value is parsed as whole seconds, so "90" gives a 90-second retry period. A
                // value that is not numeric makes Convert.ToInt32 throw, and the exception leaves
                // the constructor.
                this.mReconnectInterval = Convert.ToInt32(ConfigurationManager.AppSettings["ReconnectIntervalInSeconds"]);
            }
        }

        public void Start(string serviceName)
        {
            this.mServiceName = serviceName;
            // InitService runs before monitoring registration. With a null or empty name the
            // monitor client is never resolved, and Stop skips unregistration for the same reason.
            this.InitService();

            // Register with the ServiceMonitoringAgent.
            if (!String.IsNullOrEmpty(this.mServiceName))
            {
                this.mServiceMonitor = this.mKernel.Get<IServiceMonitorClient>();
                Logger.Log(Level.Minimal, "Service [{0}] Registering with ServiceMonitoringAgent.", this.mServiceName);
                this.mServiceMonitor.AutoKeepAlive(this.mServiceName);
            }
        }

        public void Stop()
        {
            // Set first so that StartReconnectTimer refuses to re-arm. A reconnect tick also
            // ignores this state, so it cannot start a new init during shutdown.
            this.mState = ListenerEventArgs.ServiceState.RequestedStop;
            Logger.Log(Level.Standard, "Shutting down Sip Broadcaster service - Service State: " + this.mState);
            try
            {
                Settings.Default.StopWatchingConfiguration();
                if (this.mSipListenerSettings != null)
                {
                    Logger.Log(Level.Minimal, "Shutting down Configuration Manager.");
                    this.mSipListenerSettings = null;
                }
                if (this.mFrontEndListener != null)
                {
                    Logger.Log(Level.Minimal, "Shutting down service controller.");
                    // The handler is detached before Stop, so state events raised while stopping
                    // cannot overwrite mState or re-arm the timer.
                    this.mFrontEndListener.OnServerAgentConnectionChanged -= this.FrontEndListener_OnServerListenerConnectionChanged;
                    this.mFrontEndListener.Stop();
                    this.mFrontEndListener = null;
                }
                // Returns the singleton CommunicationsFactory bound in SetServiceBindings. Its
                // Stop closes the RT server and its 250 ms pulse subscription.
                IReporting reporting = this.mKernel.Get<IReporting>();
                if (reporting != null)
                {
                    reporting.Stop();
                }
                 
                // Unregister from ServiceMonitoringAgent
                if (!String.IsNullOrEmpty(this.mServiceName))
                {
                    Logger.Log(Level.Minimal, "Service: [{0}] un-registering from Service Monitoring Agent", this.mServiceName);
                    this.mServiceMonitor.Unregister(new UnregisterRequest { ServiceName = this.mServiceName });
                }

                // Disposed last because the steps above still resolve services from it.
                this.mKernel.Dispose();
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, String.Format("Stop - Could not shut down Sip Broadcaster gracefully. Error: {0}", ex));
            }
        }

        public IReporting GetReporting()
        {
            // Each call returns the same CommunicationsFactory instance, because it is bound in
            // singleton scope.
            return this.mKernel.Get<IReporting>();
        }

        /// <summary>
        /// Tell the service monitoring service that we need a restart.
        /// </summary>
        public void RequestServiceRestart()
        {
            try
            {
                Logger.Log(Level.Error, "Service: [{0}] requested a service restart from Service Monitoring Agent", this.mServiceName);
                // Uses the mServiceMonitor resolved in Start. Any failure, including a monitor
                // that was never resolved, is only logged.
                this.mServiceMonitor.RestartServices(new RestartServicesRequest { });
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }

        #region Binding Configuration
        private void SetServiceBindings()
        {
            this.mKernel.Bind<ISipListenerSettings>().To<SipListenerSettings>().InSingletonScope();
            this.mKernel.Bind<Listener.ISipDispatcher>().To<SipDispatcher>().InSingletonScope();
            this.mKernel.Bind<Listener.ISipMessageProcessor>().To<SipMessageProcessor>().InSingletonScope();
            // A singleton binding means the RT server is created once, when IReporting is first
            // resolved, because CommunicationsFactory starts it in its constructor.
            this.mKernel.Bind<IReporting>().To<CommunicationsFactory>().InSingletonScope();
            // The fullSerialization argument is read from the settings singleton at the moment the
            // serializer is first resolved.
            this.mKernel.Bind<Sip.ISipMessageSerializer>().To<Sip.SipMessageSerializer>().InSingletonScope()
                .WithConstructorArgument("fullSerialization", ctx => ctx.Kernel.Get<ISipListenerSettings>().FullSerialization);

            this.mKernel.Bind<IServiceMonitorClient>().To<Monitoring.Client.ServiceMonitoring.ServiceMonitorClient>().InSingletonScope();
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Entered from Start and from the reconnect timer thread. mIsReconnecting makes a second
        /// entry return early, before the try, while an attempt is in progress; the attempt's own
        /// finally block clears it.
        /// </summary>
        private void InitService()
        {
            if (this.mIsReconnecting)
            {
                return;
            }

            try
            {
                Logger.Log(Level.Minimal, "InitService - Initialize Sip Broadcaster service.");

                // Disarms the timer while this attempt runs. Only the front-end-down path below,
                // or a later listener event, arms it again.
                this.mReconnectTimer.Change(-1, -1);

                // StartReconnectTimer runs before mState is overwritten, so a stop that was
                // already requested still stops the timer from being re-armed. Setting
                // OCSFrontEndUnavailable afterwards is what makes the next tick retry.
                if (!IsLyncFrontEndRunning())
                {
                    Logger.Log(Level.Error, "The FrontEnd Service is not running, this service needs to be in a running state for the Sip Broadcaster to deliver calls.");
                    this.StartReconnectTimer();
                    this.mState = ListenerEventArgs.ServiceState.OCSFrontEndUnavailable;
                    this.mIsReconnecting = false;
                    return;
                }

                this.mState = ListenerEventArgs.ServiceState.Starting;
                // Set only after the front-end check, so the early return above never leaves the
                // guard raised.
                this.mIsReconnecting = true;

                // On success this sets mState to Running. On failure it only logs, so
                // mSipListenerSettings can stay null and the audit then skips file maintenance.
                this.LoadSipListenerSettings();

                try
                {
                    if (!this.mAudit.IsRunning)
                    {
                        // The due time is zero, so the first audit runs at once and then repeats.
                        // For example, a SystemAuditIntervalInMinutes of 15 gives a run now and
                        // then every 15 minutes.
                        this.mAudit.Start(this.SystemAudit, new TimeSpan(0, Manifest.Default.SystemAuditIntervalInMinutes, 0));

                        this.mLastMaintenanceWindow = DateTime.Now.AddDays(-1);
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log(Level.Error, String.Format("InitService - Could not initialize Sip Broadcaster service. Error: {0}", ex.Message));
                }

                // Rebind replaces the registrar binding each time InitService reaches this point,
                // so retries never add a duplicate binding.
                this.mKernel.Rebind<Listener.IRegistrar>().To<jaltaRen.Services.SipBroadcaster.Lync.LyncRegistrar>().InSingletonScope();

                // A listener from an earlier attempt is detached and stopped before it is
                // replaced, so only one listener raises events.
                if (this.mFrontEndListener != null)
                {
                    this.mFrontEndListener.OnServerAgentConnectionChanged -= this.FrontEndListener_OnServerListenerConnectionChanged;
                    this.mFrontEndListener.Stop();
                }

                // The concrete listener type is resolved without an explicit binding, so each
                // attempt gets a new instance built from the singleton dependencies.
                this.mFrontEndListener = this.mKernel.Get<Listener.SipBroadcaster>();
                this.mFrontEndListener.OnServerAgentConnectionChanged += this.FrontEndListener_OnServerListenerConnectionChanged;
                this.mFrontEndListener.Start();

            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Failed to start Sip Listener service. Error {0}", ex);
                //We will shut down the service since the service is in a bad state.
                this.ShutdownService();
            }
            finally
            {
                // Runs on every path past the guard, including the early return and the catch.
                this.mIsReconnecting = false;
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread through SystemAudit's asynchronous invoke, and so can
        /// overlap listener events and the reconnect timer.
        /// </summary>
        private void SystemAudit()
        {
            var now = DateTime.Now;
            var sb = new StringBuilder();

            sb.Append(Environment.NewLine);
            sb.AppendLine("-----------------------------------");

            sb.AppendLine(String.Format("FrontEnd State: {0}.", IsLyncFrontEndRunning()));
            sb.AppendLine(String.Format("Sip Broadcaster Service State: {0}.", this.mState));
            sb.AppendLine(String.Format("Reconnect Interval is: {0}.", this.mReconnectInterval));
            sb.AppendLine(String.Format("Maintenance last run on : {0}.", this.mLastMaintenanceWindow));

            //Run maintenance on calls on a daily basis
            var settings = this.mSipListenerSettings;
            // Compares only the day of the month. For example, a last run on the 14th at 23:50 and
            // a tick on the 15th at 00:05 gives one run, which records the new time.
            if (settings != null && now.Day != this.mLastMaintenanceWindow.Day)
            {
                this.mLastMaintenanceWindow = now;

                // The setting is a number of days. For example, 7 compresses data files dated more
                // than seven days before now.
                DateTime zipThreshold = DateTime.Now.Subtract(new System.TimeSpan(settings.ZipFilesOlderThanXDays, 0, 0, 0));
                Logger.Log(Level.Minimal, "Archiving Sip DataDirectory files older than: {0} days [{1}].", settings.ZipFilesOlderThanXDays, zipThreshold);

                // Files are compressed before the zip files past the deletion age are removed, so
                // raw data is archived before any cleanup.
                FileUtil.CompressRawDataFilesForDirectory(this.mSipDataDirectory, zipThreshold);

                DateTime deleteThreshold = DateTime.Now.Subtract(new System.TimeSpan(settings.DeleteFilesOlderThanXDays, 0, 0, 0));
                Logger.Log(Level.Minimal, "Deleting zip files in Sip DataDirectory older than: {0} days [{1}].", settings.DeleteFilesOlderThanXDays, deleteThreshold);

                FileUtil.DeleteZippedSipDataFiles(this.mSipDataDirectory, deleteThreshold);
            }

            sb.AppendLine("-----------------------------------");
            var data = sb.ToString();

            Logger.Log(Level.Minimal, data);
        }

        private void LoadSipListenerSettings()
        {
            Logger.Log(Level.Debug, "Loading Sip Listener settings ...");
            try
            {
                // The settings object is a singleton, so its values are copied from Settings on
                // the first resolve and the same object is returned on later attempts.
                this.mSipListenerSettings = this.mKernel.Get<ISipListenerSettings>();

                this.mState = ListenerEventArgs.ServiceState.Running;
                Logger.Log(Level.Minimal, "Loaded Sip Listener settings.");
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, String.Format("LoadSipListenerSettings - Error: {0}", ex));
            }
        }

        private void ShutdownService()
        {
            System.ServiceProcess.ServiceController controller = new System.ServiceProcess.ServiceController(this.mServiceName);
            controller.Stop();
        }

        private void StartReconnectTimer()
        {
            // Logged before the stop check, so refused re-arms still leave a trace.
            Logger.Log(Level.Minimal, "StartReconnectTimer IsReconnecting:[{0}]  State:[{1}]", this.mIsReconnecting, this.mState);

            if (this.mState == ListenerEventArgs.ServiceState.RequestedStop) { return; }

            Logger.Log(Level.Minimal, "Starting FrontEnd-ServerAgent Reconnection Timer...");
            // The due time and the period are both the interval. For example, 60 fires after 60 s
            // and then every 60 s until InitService disarms it.
            this.mReconnectTimer.Change(new TimeSpan(0, 0, this.mReconnectInterval), new TimeSpan(0, 0, this.mReconnectInterval));
        }

        private void OnReconnectTimerElapsed(object aState)
        {
            // Only these two states retry. Ticks in Starting, Running or RequestedStop do nothing,
            // so a start already in progress is not repeated.
            if (this.mState == ListenerEventArgs.ServiceState.OCSFrontEndUnavailable ||
                this.mState == ListenerEventArgs.ServiceState.ApplicationNotRegistered)
            {
                this.InitService();
            }
        }

        private void FrontEndListener_OnServerListenerConnectionChanged(object sender, ListenerEventArgs e)
        {
            // Any state the listener reports replaces mState, and that value then decides whether
            // reconnect ticks retry.
            this.mState = e.State;
            Logger.Log(Level.Minimal, "FrontEndListener Changed: [{0}]", this.mState);
            switch (e.State)
            {
                // Both failure states arm the reconnect timer, which then calls InitService
                // through OnReconnectTimerElapsed.
                case ListenerEventArgs.ServiceState.OCSFrontEndUnavailable:
                    this.StartReconnectTimer();
                    break;
                case ListenerEventArgs.ServiceState.ApplicationNotRegistered:
                    this.StartReconnectTimer();
                    break;
            }
        }

        /// <summary>
        /// Shuts down the service for updates.
        /// </summary>
        private void ShutdownForUpdates()
        {
            System.ServiceProcess.ServiceController controller = new System.ServiceProcess.ServiceController(this.mServiceName);
            controller.Stop();
        }

        public bool OnCustomCommand(int command)
        {
            Logger.Log(Level.Minimal, "Receiving CustomCommand from Updater Service to apply updates, Command: {0}.", command.ToString());


            var handled = true;
            // Only code 179 is acted on. Every other command returns false.
            if (command == SERVICE_FRIENDLY_STOP_FOR_UPDATES)
            {
                Logger.Log(Level.Minimal, "Friendly stop request detected. Handling...");
                // Passed in as true and returned unchanged unless stopping throws.
                handled = HandleUpdatesAvailable(handled);
            }
            else
            {
                handled = false;
                Logger.Log(Level.Minimal, "Custom command [{0}] was not handled", command);
            }

            return handled;
        }

        private bool HandleUpdatesAvailable(bool handled)
        {
            try
            {
                Logger.Log(Level.Minimal, "Request is within maintenance window. Shutting down the service for updates...");

                // The watchdog client is stopped before the service stop is requested.
                WatchDogClient.GetInstance().Stop();
                System.ServiceProcess.ServiceController controller = new System.ServiceProcess.ServiceController(this.mServiceName);
                controller.Stop();
            }
            catch (Exception ex)
            {
                // Failures are written to the Application event log, and the command is then
                // reported as not handled.
                EventLog.WriteEntry("Application", String.Format("OnCustomeCommand::Exception occured. Error: {0}", ex));
                handled = false;
            }

            return handled;
        }
        #endregion

        /// <summary>
        /// Checks the service name "RtcSrv" and then "RTCSrv", and returns true as soon as either
        /// reports Running. Reading Status for a service that does not exist throws. That is
        /// logged, and the next check still runs. The final result is the second check's outcome,
        /// so it is false if that check threw or found the service stopped.
        /// </summary>
        private static bool IsLyncFrontEndRunning()
        {
            bool is_up = false;
            try
            {
                // Check if Lync 2013 is running.
                using (System.ServiceProcess.ServiceController sc = new System.ServiceProcess.ServiceController("RtcSrv"))
                {
                    is_up = sc.Status == ServiceControllerStatus.Running;
                    if (is_up)
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Minimal, "Could not found Lync 2013 FrontEnd service. If you are using Skype for Business, you can ignore the message.  Message:[{0}] ", ex.Message);
            }

            try
            {

                // Check if we are using Skype for Business.
                using (System.ServiceProcess.ServiceController sc = new System.ServiceProcess.ServiceController("RTCSrv"))
                {
                    is_up = sc.Status == ServiceControllerStatus.Running;
                    if (is_up)
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Minimal, "Could not found Skype for Business FrontEnd service. If you are using Lync 2013, you can ignore the message.  Message:[{0}] ", ex.Message);
            }

            return is_up;
        }
    }
}
