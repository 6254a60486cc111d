/*
 * Gives the client shell one static access point to its shared ProviderManager, which supplies the
 * command controller, real-time state, monitor manager and configuration. The UC client control
 * and chat state updater are created on first read and reused. The first read of Configuration
 * hooks configuration events so that open monitor and marquee controllers refresh or drop devices.
 * TearDown releases these objects, logs out and disconnects from the CCS server.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Microsoft.ApplicationBlocks.UIProcess;
using jaltaRen.Application.Data;
using jaltaRen.Application.Data.Configuration;
using jaltaRen.Application.Data.RealTime;
using jaltaRen.Application.Data.RealTime.Commands;
using jaltaRen.Application.Data.RealTime.Statistics;
using jaltaRen.ApplicationBlocksExtensions.UIProcess.RealTime;
using jaltaRen.CCS.Data;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Client.Management;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Properties;
using jaltaRen.MiTAI.MiTAIEngineLib;
using jaltaRen.UC.ClientCtrl;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Marquee;
using jaltaRen.RTStream;
using ACD=jaltaRen.Configuration.BusinessObjects;

namespace jaltaRen.WinForm_Applications.ClientShell.Configuration
{
    internal static class App
    {
        /// <summary>
        /// The single manager behind every provider getter. It is created with the class and
        /// disposed in TearDown.
        /// </summary>
        static readonly ProviderManager mProviderManager = new ProviderManager();
        /// <summary>
        /// Stays null until UCclientcontrol is first read, so TearDown disposes it only if it was
        /// ever created.
        /// </summary>
        static UCClientCtrl mUcClientControl;
        static ChatStateUpdater mChatStateUpdater;
        /// <summary>
        /// Set on the first Configuration read so both handlers are attached once; without it every
        /// read would add another subscription and monitors would refresh once per subscription.
        /// </summary>
        static bool mConfigurationInitialized;

        /// <summary>
        /// Set on the first GetConcurrentAgentsProvider read, before the wait begins. Because it is
        /// public, outside code can clear it to make the next read request the monitor and wait
        /// again.
        /// </summary>
        public static bool mConcurrentAgentsProviderInitialized = false;

        public static void Initialize(SynchronizationContext context, bool useSSL)
        {
            // The same context goes into both context parameters, and the client type is fixed to
            // eSuperAdvisor.
            mProviderManager.Initialize(ClientType.eSuperAdvisor, useSSL, context, context);
        }

        public static ICommandController CommandManager
        {
            get { return mProviderManager.GetCommandController(); }
        }

        public static UCClientCtrl UCclientcontrol
        {
            // Creates the control on the first read and returns that same instance afterwards.
            get { return mUcClientControl ?? (mUcClientControl = new UCClientCtrl()); }
        }

        public static IRealTimeStateUpdater StateUpdater
        {
            get { return mProviderManager.GetRealTimeStateUpdater(); }
        }

        public static IConcurrentAgentsProvider GetConcurrentAgentsProvider
        {
            get
            {
                //get the appropriate provider
                var provider = mProviderManager.GetConcurrentAgentsProvider();

                //If it wasn't previously initalized, do that now.
                if (mConcurrentAgentsProviderInitialized == false)
                {
                    // Not Initialized
                    mConcurrentAgentsProviderInitialized = true;

                    // initialize the manager and request the monitors
                    var controller = mProviderManager.GetMonitorManager();
                    // Requesting the monitor is what should make the provider report
                    // IsInitialized; the loop below polls for that.
                    controller.AddConcurrentAgentsMonitor();

                      Stopwatch watch = new Stopwatch();
                       watch.Start();

                       // wait for the provider to be ready before we proceed
                       Logger.Log(Level.INFORMATION, new Token(typeof(jaltaRen.WinForm_Applications.ClientShell.Configuration.App)), "Waiting for ConcurrentAgentsProvider to initialize...");

                       // The empty body spins on the calling thread. For example, if the provider
                       // becomes ready after 1200 ms the loop exits then and success is logged; if
                       // it never does, the loop exits once ElapsedMilliseconds reaches 5000.
                       do
                       {
                           // wait for it to be initialized with a max time-out of 5 secs.
                       }
                       while (provider.IsInitialized() == false && watch.ElapsedMilliseconds < 5000);

                       // the while loop ended
                       if (provider.IsInitialized())
                       {
                           // it received data
                           Logger.Log(Level.INFORMATION, new Token(typeof(App)), "ConcurrentAgentsProvider has now been initialized!");
                       }
                       else
                       {
                           // it did not receive data in a timely fashion
                           Logger.Log(Level.WARNING, new Token(typeof(ClientShell.Configuration.App)), "ConcurrentAgentsProvider could not be initialized in a timely fashion.");
                           // The flag is already true at this point, so a later read skips the
                           // request and the wait and returns the provider in whatever state it is
                           // in.
                           return null;
                       }

                       watch.Stop();
                }
                return provider;
            }
        }

        public static IRealTimeStateProvider StateProvider
        {
            get { return mProviderManager.GetRealTimeStateProvider(); }
        }

        public static IConfigurationProvider Configuration
        {
            get
            {
                IConfigurationProvider configProvider = mProviderManager.GetConfigProvider();

                if (mConfigurationInitialized == false)
                {
                    mConfigurationInitialized = true;
                    // RefreshMonitors runs on ConfigurationBeforeAcceptChanges; DevicesDeleted
                    // supplies the ids of removed devices.
                    configProvider.ConfigurationBeforeAcceptChanges += RefreshMonitors;
                    configProvider.DevicesDeleted += RemoveDeletedDevicesFromMonitors;
                }

                return configProvider;
            }
        }

        /// <summary>
        /// Returns false when there is no current identity or it is not a UserIdentity (the as cast
        /// yields null). Otherwise returns true only when the default security role equals the
        /// fixed GUID below.
        /// </summary>
        internal static bool IsEnterpriseUser()
        {
            UserIdentity identity = Authentication.Instance.CurrentIdentity as UserIdentity;
            if (identity == null)
                return false;
            else
            {
                return identity.DefaultSecurityRole == Guid.Parse("A555AA3B-71DB-4BEE-93BD-871A45322D36");
            }
        }

        public static ChatStateUpdater ChatStateUpdater
        {
            get
            {
                if (mChatStateUpdater == null) // Lazy initialization until later, to avoid having to pass the appdata provider in early app startup.
                {
                    // Reading Configuration here also attaches the monitor handlers if no earlier
                    // read has. Initialize runs once, straight after construction.
                    mChatStateUpdater = new ChatStateUpdater(Configuration);
                    mChatStateUpdater.Initialize();
                }
                return mChatStateUpdater;
            }
        }

        public static IMonitorManager MonitorManager
        {
            get { return mProviderManager.GetMonitorManager(); }
        }

        public static ShellState Settings { get; set; } //needs to be declared as public for .NET data serialization to work

        public static ApplicationContext ApplicationContext { get; set; }

        /// <summary>The login settings that the entry loaded at start (the main form's restart
        /// passes their password on).</summary>
        public static global::jaltaRen.Configuration.BusinessObjects.Login.PersistedLoginSettings LoginSettings { get; set; }

        public static bool IsApplicationClosing { get; set; }

        public static bool UsingSiteBasedSecurity
        {
            // Goes through Configuration, so first use here also attaches the monitor handlers.
            get { return Configuration.GetApplicationData().GetEnterprise().UseSiteBasedSecurity; }
        }

        public static Guid AssociatedSite
        {
            get { return ClientContext.AssociatedSite; }
        }

        public static WindowsFormView GetViewFor(Guid aTaskId)
        {
            // Returns null when the task has no view table. An empty table also yields null
            // through FirstOrDefault.
            Hashtable views = WindowsFormViewManager.GetCurrentViews(aTaskId);
            if (views == null)
                return null;

            // Takes the first entry's value, which is null if it is not a WindowsFormView.
            // Hashtable order is not defined, so with several views any one of them may be
            // returned.
            return views.Cast<DictionaryEntry>().Select(aViewEntry => aViewEntry.Value as WindowsFormView)
                .FirstOrDefault();
        }

        public static UserIdentity GetIdentity()
        {
            // Unlike IsEnterpriseUser, this is a direct cast: a non-UserIdentity throws
            // InvalidCastException, while null is returned as null.
            return (UserIdentity)Authentication.Instance.CurrentIdentity;
        }

        public static ExtendedPrincipal GetPrincipal()
        {
            return Authentication.Instance.CurrentPrincipal;
        }

        public static void SetMainForm(Form form)
        {
            // ApplicationContext must be assigned before this call, otherwise it throws
            // NullReferenceException.
            ApplicationContext.MainForm = form;
        }

        /// <summary>
        /// Steps run in order: dispose the UC control if created, dispose the provider manager, log
        /// out, then disconnect. Only the disconnect is guarded, so its failure is logged as a
        /// warning, while an exception in an earlier step skips the remaining steps.
        /// </summary>
        public static void TearDown()
        {
            if (mUcClientControl != null)
            {
                mUcClientControl.Dispose();
            }

            mProviderManager.Dispose();

            Authentication.Instance.Logout();

            try
            {
                ServerUpdateManager.DisconnectFromCCSServer();
            }
            catch (Exception e)
            {
                Logger.Log(Level.WARNING, new Token(typeof(App)), "Error disconnecting from CCS server:  {0}", e);
            }
        }

        static void RefreshMonitors()
        {
            // The changed group ids are computed once and the same set is passed to every open
            // MonitorController.
            var changedGroupIds = ApplicationDataUtil.GetChangedGroupIds(Configuration.GetApplicationData());
            foreach (var controller in GetControllersOfType<MonitorController>())
                controller.RefreshDisplayedDevices(changedGroupIds);
        }

        static void RemoveDeletedDevicesFromMonitors(IEnumerable<Guid> deletedDeviceIds)
        {
            // Deleted ids go to monitor controllers directly and to marquee controllers through
            // their MarqueeState.
            GetControllersOfType<MonitorController>().ForEach(
                controller => controller.RemoveDevices(deletedDeviceIds));

            GetControllersOfType<MarqueeController>().ForEach(
                controller => controller.MarqueeState.RemoveDevices(deletedDeviceIds));
        }

        static IEnumerable<T> GetControllersOfType<T>() where T : ControllerBase
        {
            // Walks every active task's views, keeps the WindowsFormView values, takes their
            // controllers and filters them to T. LINQ defers evaluation, so the result reflects
            // the views open when it is enumerated.
            return WindowsFormViewManager
                .GetActiveTasks()
                .SelectMany(taskId => WindowsFormViewManager.GetCurrentViews(taskId)
                    .Cast<DictionaryEntry>()
                    .Select(viewEntry => viewEntry.Value))
                .OfType<WindowsFormView>()
                .Select(view => view.Controller)
                .OfType<T>();
        }
    }
}
