using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceProcess;
using System.Threading;
using System.Threading.Tasks;
using MassTransit;
using MassTransit.Transports;
using Ninject;
using BAL = jaltaRen.BAL;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Threading;
using jaltaRen.Framework.Common.Utils;
using Elderix.Routing.Common.Ccmwa;
using Elderix.Routing.Common.Email;
using Elderix.Routing.Common.Providers;
using Elderix.Routing.Common.WorkflowExtensions;
using Elderix.Routing.Common.WorkflowExtensions.Tracking;
using jaltaRen.Routing.Multimedia.MediaProviders;
using jaltaRen.Routing.Multimedia.MediaProviders.Controllers;
using Elderix.Routing.Workflow.Common.Media;

namespace Elderix.Routing.ServiceBootstrap
{
    public class MediaService : ServiceBase
    {
        private RouterManager mRouterManager;
        private readonly object mStartStopLock = new object();
        private volatile bool mStopRequested;
        private static IDictionary<string, string> mArguments;
        private Bindings mBindings;
        private jaltaRen.Configuration.EnterpriseServices.Client.Configuration.EnterpriseConfigService mEntConfigService;

        #region Startup

        /// <summary>
        /// Initializes a new instance of MediaService.  Note that when run as a service, the default constructor is used.
        /// </summary>
        /// <param name="arguments">A collection of arguments in key/value pairs.</param>
        /// <example>
        /// Here's how you can view and change the startup command line args:
        /// In Visual Studio, Press Alt+F7 to display project properties.
        /// Click "Debug" on the left.
        /// Enter command line parameters in the Start Options section.
        /// </example>
        public MediaService(IDictionary<string, string> arguments)
        {
            // Arguments are required because they are stored in a static field that StartUpRouter
            // and Bindings read.
            if (arguments == null)
            {
                throw new ArgumentNullException("arguments");
            }

            mArguments = arguments;

            // Restore notifications can only be subscribed after login, so the hookup waits for
            // the LoggedIn event.
            Authentication.Instance.LoggedIn += (s, e) =>
                                                {
                                                    HookUpRestoreComplete();
                                                };
        }
        /// <summary>
        /// Starts the media service routing process in its own thread.
        /// </summary>
        public Task StartUpRouter()
        {
            lock (mStartStopLock)
            {
                mStopRequested = false;
            }

            // Runs startup on a pool thread so OnStart returns quickly to the Service Control
            // Manager; errors are traced, not thrown.
            return Task.Factory.StartNew(() =>
            {
                using (new DebugStopWatch("StartUpRouter"))
                {

                    mBindings = new Bindings(mArguments);
                    Kernel = mBindings.GetKernel();
                    // The global kernel is published before services are registered and objects
                    // resolved, so code using GlobalKernelAccess during resolution finds it.
                    GlobalKernelAccess.Kernel = Kernel;
                    mBindings.RegisterServices();
                    mBindings.SetAllProviderArguments();

                    var startupToken = new Token("Startup");
                    Logger.Log(Level.Info, startupToken, "Loading objects");
                    mRouterManager = Kernel.Get<RouterManager>();
                    var serviceBus = Kernel.Get<IServiceBus>();
                    // Only instances implementing an interface named IConsumer are kept, since
                    // these are handed to the router manager as consumers.
                    var voiceActions = Kernel.GetAll<IVoiceActions>().Where(x => x.GetType().GetInterface("IConsumer", false) != null);

                    var mediaProviders =
                        Kernel.GetAll<IMediaProvider>()
                              .Where(x => x.GetType().GetInterface("IConsumer", false) != null && x.IsLicensed());

                    IEnumerable<object> consumers;

                    // Without the "elderix" argument the full media routing set is built; with it
                    // only IElderixActions consumers are started.
                    if (!mArguments.ContainsKey("elderix"))
                    {
                        var trackingParticipant = Kernel.Get<ITrackingParticipant>();
                        var cccmwaConnector = Kernel.Get<ICcmwaConnector>();
                        var globalMediaProvider = Kernel.Get<IGlobalMediaProvider>();

                        // Startup blocks here and retries every 5 seconds, indefinitely, until the
                        // HTTP self-host initialises without faulting.
                        globalMediaProvider.Initialization.TraceErrors().Wait();

                        while (globalMediaProvider.Initialization.IsFaulted && !mStopRequested)
                        {
                            Logger.Log(this, Level.Error, "GlobalMediaProvider failed to initialze http self hosting endpoint listening for ringing messages!  Retrying in 5 seconds...");
                            Thread.Sleep(TimeSpan.FromSeconds(5));
                            globalMediaProvider.InitializeHttpSelfHost();

                            globalMediaProvider.Initialization.TraceErrors().Wait();
                        }

                        var emailConsumer = Kernel.Get<IEmailConsumer>();

                        var temp = new List<object> { trackingParticipant, cccmwaConnector, globalMediaProvider, emailConsumer };

                        // The ACD conversation router joins the consumers only on server
                        // instances.
                        if (BAL.Settings.Common.IsServer)
                        {
                            var conversationRouter = Kernel.Get<IConversationRouter>();

                            if (conversationRouter != null)
                            {
                                temp.Add(conversationRouter);
                            }
                        }
                        else
                        {
                            Logger.Log(Level.Info, "Skipping setup of ACD Router - this is not a server instance");
                        }

                        // TryGet returns null when no transport is bound, so the transport is
                        // optional.
                        var transport = Kernel.TryGet<ITransport>();

                        if (transport != null)
                        {
                            temp.Add(transport);
                        }

                        // Distinct removes duplicates, such as a singleton also registered as
                        // IMediaProvider, so each consumer is passed once.
                        consumers = temp.Concat(mediaProviders).Concat(voiceActions).Distinct();
                    }
                    else
                    {
                        consumers = Kernel.GetAll<IElderixActions>()
                                          .Where(x => x.GetType().GetInterface("IConsumer", false) != null);
                    }

                    Logger.Log(Level.Info, startupToken, "Loaded all objects");

                    lock (mStartStopLock)
                    {
                        if (mStopRequested)
                        {
                            Logger.Log(Level.Info, startupToken, "Service stopped during startup; router not started");
                            return;
                        }

                        mRouterManager.Start(consumers, serviceBus);
                    }

                    Logger.Log(Level.Info, startupToken, "Router started");

                    var serverConnection = Kernel.Get<IServerConnection>();

                    DisplaySelectedMediaTypes(mBindings.StartupParameters);
                }
            }).TraceErrors();
        }

        public IKernel Kernel { get; private set; }

        #endregion

        #region routing

        /// <summary>
        /// Gracefully shuts down the media service routing process.
        /// </summary>
        public void ShutDownRouter()
        {
            OnStop();
        }

        /// <summary>
        /// Requests service restart (not a full service restart).  Restarts the routing process only.
        /// </summary>
        public void RequestServiceRestart()
        {
            // Null before startup has resolved the router manager, in which case the request is
            // ignored.
            if (mRouterManager != null)
            {
                mRouterManager.RequestServiceRestart();
            }
        }

        #endregion

        #region service process routines

        /// <summary>
        /// When implemented in a derived class, executes when a Start command is sent to the service by the Service Control Manager (SCM) or when the operating system starts (for a service that starts automatically). Specifies actions to take when the service starts.
        /// </summary>
        /// <param name="args">Data passed by the start command.</param>
        protected override void OnStart(string[] args)
        {
            Logger.Log(Level.Info, "Service OnStart");

            StartUpRouter();
        }

        /// <summary>
        /// On stop.
        /// </summary>
        protected override void OnStop()
        {
            Logger.Log(Level.Info, "Service OnStop");
            try
            {
                lock (mStartStopLock)
                {
                    mStopRequested = true;

                    if (mRouterManager != null)
                    {
                        mRouterManager.Stop();
                    }
                }

                Logger.Log(Level.Info, "Service OnStop - Completed");
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "Error during shutdown: {0}", ex);
            }
        }

        /// <summary>
        /// When implemented in a derived class, executes when the Service Control Manager (SCM) passes a custom command to the service. Specifies actions to take when a command with the specified parameter value occurs.
        /// </summary>
        /// <param name="command">The command message sent to the service.</param>
        protected override void OnCustomCommand(int command)
        {
            Logger.Log(Level.Warning, string.Format("Received service command [{0}]", command));
            // Command 179 stops the service only when the router manager allows shutdown;
            // otherwise it is logged and ignored.
            if (command == 179)
            {
                if (mRouterManager != null && mRouterManager.CanShutdown())
                {
                    Stop();
                    return;
                }
                Logger.Log(Level.Warning, "Ignoring Service Command 179 to shutdown service.");
            }
        }
        #endregion

        #region parameters diagnostics
        /// <summary>
        /// Consumes the list: every entry except the last is removed while building the text.
        /// </summary>
        private static void DisplaySelectedMediaTypes(IList<string> parameterList)
        {
            if (parameterList.Count < 1)
            {
                Logger.Log(Level.Critical, "You haven't chosen any media types.  Set parameters in the Debug command line arguments like /email:noOutbound");
                return;
            }

            var paramsForDisplay = new System.Text.StringBuilder();
            // The loop stops at one entry so the last one is appended without a trailing
            // separator, for example "a, b, c".
            while (parameterList.Count > 1)
            {
                paramsForDisplay.Append(parameterList[0]).Append(", ");
                parameterList.RemoveAt(0);
            }

            paramsForDisplay.Append(parameterList[0]);

            Logger.Log(Level.Info, "You've chosen the following parameters: <<{0}>>", paramsForDisplay);
        }

        #endregion

        #region restore support

        private void HookUpRestoreComplete()
        {
            // The config service is kept in a field so the RestoreComplete subscription stays
            // reachable.
            mEntConfigService = ServiceFactory.Configuration.CreateEnterpriseConfigService();
            mEntConfigService.RestoreComplete += RestoreComplete;
            Logger.Log(this, Level.Info, "Wire up listening for RestoreComplete event");
        }

        private void RestoreComplete(object sender, jaltaRen.Configuration.EnterpriseServices.Configuration.Types.RestoreCompleteEventArgs e)
        {
                Logger.Log(this, Level.Info, "RestoreComplete event received");
                Logger.Log(this, Level.Warning, "Backup was restored, forcing Media Router service restart...");
                // After a backup restore only routing restarts, not the Windows service process.
                RequestServiceRestart();
        }
        #endregion
    }
}
