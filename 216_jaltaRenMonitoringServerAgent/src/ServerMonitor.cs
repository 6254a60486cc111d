/*
 * Runs the monitoring agent as a Windows service, or inside the interactive App when Program calls
 * StartMonitoring and StopMonitoring directly. StartMonitoring runs a fixed sequence: it starts
 * the one-second counter updaters, then builds the alert client, config monitor and AlarmServer.
 * Next it releases callbacks that were waiting for that server, then opens an MSMQ alarm-data host
 * and a TCP service-monitor host, and finally starts the periodic general alarm checks.
 * StopMonitoring disposes or aborts whatever was created and skips anything still null. The OnStop
 * and OnShutdown service callbacks run that teardown.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Messaging;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceProcess;
using System.Threading;
using Microsoft.Win32;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.MessageQueueing;
using jaltaRen.Framework.Common.Registry;
using jaltaRen.Framework.Common.ServiceProcess;
using jaltaRen.Framework.Common.Utils;
using jaltaRen.Framework.Common.WCF;
using jaltaRen.Monitoring.Client;
using jaltaRen.Monitoring.Client.Alarms;
using jaltaRen.Monitoring.Client.Alarms.Alerts;
using jaltaRen.Monitoring.Client.ServiceMonitoring;
using jaltaRen.Monitoring.ServerAgent.Alarms;
using jaltaRen.Monitoring.ServerAgent.Counters;
using jaltaRen.Monitoring.ServerAgent.ServiceMonitoring;

namespace jaltaRen.Monitoring.ServerAgent
{
    public class ServerMonitor : ServiceBase
    {
        /// <summary>
        /// Created lazily by the Controller property and reused for the status queries Program
        /// makes.
        /// </summary>
        private ServiceController mController;
        private ServiceHost mServiceMonitorHost;
        private ServiceHost mAlarmDataReceiverHost;
        private AlarmServer mMonitor;
        private AlarmConfigMonitor mAlarmConfigMonitor;
        private IPeriodicActionExecutor mCounterUpdater;
        private DerivedProcessCounters mCounters;
        private IPeriodicActionExecutor mDiskCounterUpdater;
        private IPeriodicActionExecutor mGeneralAlarmCheckExecutor;
        private DerivedDiskCounters mDiskCounters;
        private GeneralAlarms mGeneralAlarms;
        private System.ComponentModel.IContainer components = null;

        public ServerMonitor()
        {
            InitializeComponent();
            // Replaces the "ServerMonitoringAgent" name that InitializeComponent sets, so the
            // service name is always this assembly's name.
            ServiceName = GetServiceName();
        }

        public void StartMonitoring()
        {
            // Starts unset and is set only after mMonitor is assigned, which lets the alert
            // callback tell whether the AlarmServer exists yet.
            ManualResetEvent waitHandle = new ManualResetEvent(false);

            var lAlarmsCaller = new AlertDispatcherClient.Callback(aAlarmRequest =>
            {
                //Answer from the AlarmServer instance once it has been constructed; give up with an error
                //if that takes too long.
                if (waitHandle.WaitOne(TimeSpan.FromSeconds(5)))
                {
                    return new GetCurrentAlarmStatusesResponse
                    {
                        CurrentStatuses = mMonitor.GetCurrentStatuses()
                    };
                }

                // On timeout the response carries a FaultException instead of statuses.
                var response = new GetCurrentAlarmStatusesResponse();
                response.Error =
                    new FaultException(new System.TimeoutException("Creation of alarm server taking too long.  Abandoning current status fetch.").ToString());
                return response;
            });

            SetupCounterUpdates();

            var client = new AlertDispatcherClient(GetEnterpriseAddress(), lAlarmsCaller);
            mAlarmConfigMonitor = new AlarmConfigMonitor(client, lAlarmsCaller);
            // The AlarmServer depends on both the client and the config monitor, so those two are
            // built first.
            mMonitor = new AlarmServer(client, mAlarmConfigMonitor);

            //Wire the receipt of a clear alarm message to the alarm server instance
            lAlarmsCaller.ClearAlarms += aAlarmIds =>
            {
                mMonitor.ClearAlarms(aAlarmIds);
            };
            
            //When here we are free to service request for current alarm data.
            waitHandle.Set();

            // Endpoints open only after the alarm server exists and the wait handle is set.
            OpenEndPoints();
            SetupGeneralAlarmChecks();
        }

        private void SetupGeneralAlarmChecks()
        {
            mGeneralAlarms = new GeneralAlarms(new ServerCheck().IsServer);

            mGeneralAlarmCheckExecutor = new PeriodicActionExecutor("General Alarm Check", Properties.Settings.Default.GeneralAlarmsCheckInterval, "Error checking General alarms", () => mGeneralAlarms.Evaluate());
            mGeneralAlarmCheckExecutor.Start();    
        }

        public void StopMonitoring()
        {
            // Null checks let this run safely when StartMonitoring never ran or stopped partway.
            if (mCounterUpdater != null)
            {
                mCounterUpdater.Dispose();
            }

            if (mCounters != null)
            {
                mCounters.Dispose();
            }

            if (mDiskCounterUpdater != null)
            {
                mDiskCounterUpdater.Dispose();
            }

            if (mServiceMonitorHost != null)
            {
                // Abort closes the hosts immediately instead of waiting for in-progress calls to
                // finish.
                mServiceMonitorHost.Abort();
                mServiceMonitorHost = null;
            }
            
            if (mAlarmDataReceiverHost != null)
            {
                mAlarmDataReceiverHost.Abort();
                mAlarmDataReceiverHost = null;
            }

            if (mMonitor != null)
            {
                mMonitor.Dispose();
                mMonitor = null;
            }

            if (mAlarmConfigMonitor != null)
            {
                mAlarmConfigMonitor.Dispose();
                mAlarmConfigMonitor = null;
            }

            if (mGeneralAlarmCheckExecutor != null)
            {
                mGeneralAlarmCheckExecutor.Dispose();
            }
        }

        public bool IsRunning()
        {
            // Refreshes first, so the answer reflects the live service state rather than a cached
            // value.
            return GetStatus() == ServiceControllerStatus.Running;
        }

        public void WaitForStatus(ServiceControllerStatus aStatus, TimeSpan aTimeOut)
        {
            // Throws System.ServiceProcess.TimeoutException if the status is not reached within
            // aTimeOut.
            Controller.WaitForStatus(aStatus, aTimeOut);
        }

        internal static string GetServiceName()
        {
            return Assembly.GetExecutingAssembly().GetName().Name;
        }

        protected override void OnStart(string[] aArgs)
        {
            // Registers the service's recovery behaviour before monitoring starts.
            ServiceControllerUtil.SetupAutoRecovery(this);
            StartMonitoring();
        }

        protected override void OnStop()
        {
            LogTearDown(new Tuple<string, Action>("Total stop time", StopMonitoring));
        }

        protected override void OnShutdown()
        {
            Logger.Log(this, Level.Warn, "System shutdown detected");
            base.OnShutdown();
            OnStop();
        }
      
        private ServiceController Controller
        {
            // Built on first use from the current ServiceName.
            get { return mController ?? (mController = new ServiceController(ServiceName)); }
        }

        private ServiceControllerStatus GetStatus()
        {
            Controller.Refresh();
            return Controller.Status;
        }

        private void OpenEndPoints()
        {
            // Alarm data arrives over MSMQ, at the address from CreateAlarmDataReceiverBaseUri.
            CreateAndOpenHost<IAlarmDataReceiver, AlarmDataReceiver, NetMsmqBinding>(ref mAlarmDataReceiverHost,
                    ConnectionUtil.CreateAlarmDataReceiverBaseUri());

            // The service monitor listens over TCP on localhost only.
            CreateAndOpenHost<IServiceMonitor, ServiceMonitoring.ServiceMonitor, NetTcpBinding>(ref mServiceMonitorHost,
                ConnectionUtil.CreateServiceMonitorBaseUri("localhost"));
        }

        private static void CreateAndOpenHost<I, T, B>(ref ServiceHost aHost, Uri aBaseUri)
            where T : I
            where B : Binding
        {
            aHost = new ServiceHost(typeof(T), aBaseUri);
            // The endpoint's relative address comes from the contract type. For MSMQ it is also
            // the queue name.
            var lEndPoint = ConnectionUtil.GetServiceName<I>();

            // Only the MSMQ binding needs its queue created before the host opens.
            if (typeof(B).Equals(typeof(NetMsmqBinding)))
            {
                MessageQueueUtilities.CreateQueue(lEndPoint);
            }

            aHost.AddServiceEndpoint(typeof(I), global::jaltaRen.Framework.Common.WCF.Configuration.GetBinding<B>(), lEndPoint);
            aHost.OpenHost();
        }

        [SuppressMessage("Microsoft.Reliability", "CA2000", Justification = "can't dispose of the object before returning")]
        private static string GetEnterpriseAddress()
        {
            // Reads through the 32-bit registry view.
            using (var key = RegistryKeyEx.OpenSubKey32Bit(Registry.LocalMachine, @"SOFTWARE\jaltaRen Software Inc\ZENVAFEN\Common"))
            {
                // Falls back to "localhost" when the EnterpriseIPAddress value is absent.
                return key.GetValue("EnterpriseIPAddress", "localhost").ToString();
            }
        }
        
        private void SetupCounterUpdates()
        {
            // Installs the performance counters whenever CheckCounterInstallation(false) returns
            // true, before any counter object is created.
            if (jaltaRen.Framework.Common.Diagnostics.PerformanceHelper.CheckCounterInstallation(false))
            {
                jaltaRen.Framework.Common.Diagnostics.PerformanceHelper.Install();
            }

            mCounters = new DerivedProcessCounters();
            // Process counters and disk counters each get their own executor, both running every
            // second.
            mCounterUpdater = new PeriodicActionExecutorFactory().Create("Counter updater", TimeSpan.FromSeconds(1), "Error updating counters", () => mCounters.UpdateCounters());
            mCounterUpdater.Start();

            mDiskCounters = new DerivedDiskCounters();
            mDiskCounterUpdater = new PeriodicActionExecutorFactory().Create("Disk Counter updater", TimeSpan.FromSeconds(1), "Error updating disk counters", () => mDiskCounters.UpdateCounter());
            mDiskCounterUpdater.Start();
        }

        private static void LogTearDown(Tuple<string, Action> aPair)
        {
            // Runs the action inside a DebugStopWatch labelled with Item1, which times the whole
            // teardown.
            using (new DebugStopWatch(aPair.Item1 + " teardown took"))
            {
                aPair.Item2();
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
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
            this.CanShutdown = true;
            this.ServiceName = "ServerMonitoringAgent";
        }

        #endregion
    }
}
