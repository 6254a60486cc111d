/*
 * Builds and configures a Ninject dependency-injection kernel for the routing service from a
 * dictionary of startup arguments. The constructor creates the kernel and loads the messaging and
 * tracking modules. RegisterServices binds shared singletons, workflow extensions, generated
 * factories, platforms and the search components. SetAllProviderArguments loads one module for
 * each media provider key present and records a display name for it in StartupParameters. The
 * argument keys decide the variants: "elderix" selects null tracking and routing parts, the media
 * keys pick node types and provider modules, and the sms, chat, email and openmedia keys decide
 * whether a real search client is built.
 */
using System;
using System.Collections.Generic;
using System.Reactive.Concurrency;
using Ninject;
using Ninject.Extensions.Factory;
using Ninject.Modules;
using jaltaRen.Application.Data;
using jaltaRen.Ccmwa;
using jaltaRen.Ccmwa.Client;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Threading;
using jaltaRen.Framework.Common.Utils;
using jaltaRen.Framework.Common.WCF;
using jaltaRen.MCC.Server.Common;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models;
using jaltaRen.Monitoring.Client.ServiceMonitoring;
using jaltaRen.Lookup;
using jaltaRen.Routing.Common.WorkflowExtensions;
using jaltaRen.RTClient;
using Elderix.Routing.Acd.DeviceMgr;
using Elderix.Routing.Common;
using Elderix.Routing.Common.Case;
using Elderix.Routing.Common.Ccmwa;
using Elderix.Routing.Common.Configuration;
using Elderix.Routing.Common.Diagnostics;
using Elderix.Routing.Common.Elasticsearch;
using Elderix.Routing.Common.Email;
using Elderix.Routing.Common.Interfaces;
using Elderix.Routing.Common.MediaProviders;
using Elderix.Routing.Common.Prompts;
using Elderix.Routing.Common.Properties;
using Elderix.Routing.Common.Providers;
using Elderix.Routing.Common.Realtime;
using Elderix.Routing.Common.Reporting;
using Elderix.Routing.Common.Reporting.Data;
using Elderix.Routing.Common.SMSService;
using Elderix.Routing.Common.Speech;
using Elderix.Routing.Common.SyncFiles;
using Elderix.Routing.Common.WorkflowExtensions;
using Elderix.Routing.Multimedia.Ccmwa;
using Elderix.Routing.Multimedia.Chat;
using Elderix.Routing.Multimedia.MediaProviders;
using Elderix.Routing.Multimedia.SMSService;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Common.TextToSpeech;
using Elderix.Routing.Workflow.Common.Realtime;
using Elderix.Routing.Workflow.Activities.Extensions;
using jaltaRen.MCC.Server.Common.Elasticsearch.Search;
using jaltaRen.Routing.Multimedia.MediaProviders;
using jaltaRen.Routing.Multimedia.MediaProviders.Controllers;
using jaltaRen.Routing.Multimedia.MediaProviders.Modules;
using Elderix.PlatformGateway;
using Elderix.PlatformGateway.Freeswitch;
using Routing.EnterpriseServer;
using Elderix.Routing.FreeSwitch.MediaProvider;
using Elderix.Routing.Elderix.MediaProvider;
using Elderix.Routing.Microsoft.MediaProviders;

namespace Elderix.Routing.ServiceBootstrap
{
    /// <summary>
    /// Holds the kernel, the caller's argument dictionary and the list of loaded provider names.
    /// GetKernel hands the configured kernel to callers, which resolve services from it.
    /// </summary>
    public class Bindings
    {
        #region Fields

        /// <summary>
        /// The argument keys are matched with ContainsKey, so whether "Elderix" also matches
        /// depends on the comparer of the dictionary the caller passes in.
        /// </summary>
        public const string ElderixKey = "elderix";
        private const string ChatKey = "chat";
        private const string EmailKey = "email";
        private const string SmsKey = "sms";
        private const string OpenMediaKey = "openmedia";
        private const string FreeSwitchKey = "freeswitch";
        private const string LyncKey = "lync";
        /// <summary>
        /// Unlike the other media keys, this one is read only by SetAllProviderArguments. It adds
        /// no media server node types and does not count toward IsMccRunning.
        /// </summary>
        private const string EnterpriseServer = "enterpriseserver";
        /// <summary>
        /// Filled by SetAllProviderArguments in its fixed provider order. StartupParameters returns
        /// this same list, not a copy, so callers see later additions and can change its contents.
        /// </summary>
        private readonly List<string> mParameterList;
        /// <summary>
        /// The caller's dictionary, stored by reference. Only key presence matters, except that a
        /// provider key's value is checked for "runOutbound".
        /// </summary>
        private readonly IDictionary<string, string> mArguments;
        private readonly IKernel mKernel;
        /// <summary>
        /// Cached at construction. IsElderixService performs the same check again against the live
        /// dictionary.
        /// </summary>
        private readonly bool mIsElderix;

        public IList<string> StartupParameters => mParameterList;
        #endregion Fields

        #region Constructors
        /// <summary>
        /// A null dictionary fails at the first ContainsKey call, before any kernel is created.
        /// </summary>
        public Bindings(IDictionary<string, string> arguments)
        {
            mParameterList = new List<string>();
            mArguments = arguments;
            // Decided once from the argument keys. Only the key's presence matters, not its value,
            // so "elderix" with any value counts.
            mIsElderix = mArguments.ContainsKey(ElderixKey);
            // The stopwatch scope covers kernel creation and all module loads. It is disposed when
            // the block ends, even if a module load throws.
            using (new DebugStopWatch("CreateKernel"))
            {
                mKernel = new StandardKernel();
                // Loaded in every mode, ahead of the mode-specific tracking modules.
                mKernel.Load(new MassTransitModule());
                
                // The elderix service gets null event and router-state tracking and no ACD routing
                // module. The same flag later swaps in NullConversationRouterExtension, so both
                // places must agree.
                if (mIsElderix)
                {
                    mKernel.Load(new NullEventTrackingModule());
                    mKernel.Load(new NullRouterStateTrackingModule());
                }
                else
                {
                    mKernel.Load(new RouterStateTrackingModule());
                    mKernel.Load(new AcdRoutingModule()); 
                    // This setting only matters for the non-elderix service. Elderix always gets
                    // null event tracking whatever the setting says.
                    if (Settings.Default.ConversationTrackingPersistance)
                        mKernel.Load(new EventTrackingModule());
                    else
                        mKernel.Load(new NullEventTrackingModule());
                }
            }
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Each binding is only registered here. Instances are built later, when something resolves
        /// them from the kernel. This method can block indefinitely in the search client loop
        /// below. It also calls GetMediaServerTypes right away, so the node types are fixed from
        /// the arguments at the time of this call.
        /// </summary>
        public void RegisterServices()
        {
            using (new DebugStopWatch("RegisterServices"))
            {
                // A single dedicated thread shared by the entity cache and the config provider.
                // Both lambdas capture this one instance, so their events are marshalled through
                // the same thread.
                var configMarshaller = new DedicatedThreadSynchronizationContext("Config event marshalling thread");

                mKernel.Bind<IEmailConsumer>().To<EmailConsumer>().InSingletonScope();
                
                // Singleton scope means this lambda runs only on the first resolve. Later resolves
                // return that same cache.
                mKernel.Bind<IObservableEntityCache>()
                       .ToMethod(context => ObservableEntityCache.Create(configMarshaller))
                       .InSingletonScope();
                mKernel.Bind<IProviderManager>().To<ProviderManager>().InSingletonScope();
                // The cache is resolved from the kernel, so ConfigProvider receives the same
                // singleton cache that other consumers get.
                mKernel.Bind<IConfigProvider>()
                       .ToMethod(context => new ConfigProvider(mKernel.Get<IObservableEntityCache>(), configMarshaller))
                       .InSingletonScope();
                mKernel.Bind<IClientSyncProvider>().To<ClientSyncProvider>().InSingletonScope();
                mKernel.Bind<IReportingProvider>().To<ReportingProvider>().InSingletonScope();
                // Ninject matches WithConstructorArgument by parameter name. Renaming hostString,
                // port or recoveryEnabled in RTClient's constructor would break this binding when
                // it is resolved. The host comes from the EnterpriseIPAddress setting and the port
                // is fixed at 5024.
                mKernel.Bind<IRTClient>()
                    .To<RTClient>()
                    .InSingletonScope()
                    .WithConstructorArgument("hostString", jaltaRen.BAL.Settings.Common.EnterpriseIPAddress)
                    .WithConstructorArgument("port", 5024)
                    .WithConstructorArgument("recoveryEnabled", true);

                // The node type list is computed now and passed as one value. Arguments changed
                // after RegisterServices do not affect it.
                mKernel.Bind<IRealtimeProvider>().To<RealtimeProvider>()
                    .InSingletonScope()
                    .WithConstructorArgument("mediaServerTypes", GetMediaServerTypes()); ;
                mKernel.Bind<IConversationMgr>().To<ConversationMgr>().InSingletonScope();
                mKernel.Bind<IWorkflowProvider>().To<WorkflowProvider>().InSingletonScope();

                mKernel.Bind<IRoutingActions>().To<EmailWorkflowHandler>().InSingletonScope();
                // Uses the same enterprise address as the RTClient, over a net.tcp WCF binding.
                // The argument names must match the proxy's constructor parameters.
                mKernel.Bind<IInqueueDataService>()
                    .To<InqueueDataServerProxy>()
                    .InSingletonScope()
                    .WithConstructorArgument("aIpAddress", jaltaRen.BAL.Settings.Common.EnterpriseIPAddress)
                    .WithConstructorArgument("bindingType", WCFBinding.NetTcpBinding);
                mKernel.Bind<RouterManager>().ToSelf().InSingletonScope();
                mKernel.Bind<IDatabaseExtension>().To<DatabaseExtension>().InSingletonScope();
                // Transient scope, unlike the singletons around it. Every resolve creates a new
                // EmailExtension.
                mKernel.Bind<IEmailExtension>().To<EmailExtension>().InTransientScope();

                mKernel.Bind<ITimeExtension>().To<TimeExtension>().InSingletonScope();

                // Hands out the process-wide Rx default scheduler rather than a kernel-created
                // instance.
                mKernel.Bind<IScheduler>().ToConstant(DefaultScheduler.Instance).InSingletonScope();

                // ToFactory generates the factory interface's implementation at runtime. Each
                // factory call creates its result through the kernel, so the result follows that
                // type's own binding.
                mKernel.Bind<IAcdRouterExtensionFactory>()
                    .ToFactory()
                    .InTransientScope();

                mKernel.Bind<IRouterDbContextFactory>()
                    .ToFactory()
                    .InTransientScope();

                // Created even when the elderix service never uses it. It is captured by the
                // ConversationRouterExtension lambda, so every resolve shares this one thread.
                var routingEventsSyncContext = new DedicatedThreadSynchronizationContext("Routing events synchronization context");
                if (mIsElderix)
                {
                    // No scope is given, so Ninject's default transient scope applies here and to
                    // the non-elderix branch.
                    mKernel.Bind<IConversationRouterExtension>().To<NullConversationRouterExtension>();
                }
                else
                {
                    // Each resolve builds a new extension and a fresh IConversationRouter lookup.
                    // All of them share routingEventsSyncContext.
                    mKernel.Bind<IConversationRouterExtension>().ToMethod(
                        context => new ConversationRouterExtension(mKernel.Get<IConversationRouter>(), routingEventsSyncContext));
                }
                mKernel.Bind<IOfferToAgentGroupExtension>().To<OfferToAgentGroupExtension>();
                mKernel.Bind<IOfferToAgentExtension>().To<OfferToAgentExtension>();
                mKernel.Bind<IHttpPostExtension>().To<HttpPostExtension>();

                // The thirteen IWaitExtension bindings are told apart only by these names, so
                // callers select one by name. Each name matches its class name, and a new wait
                // extension needs a unique name.
                mKernel.Bind<IWaitExtension>().To<WaitForHangupExtension>().Named("WaitForHangupExtension");

                mKernel.Bind<IWaitExtension>().To<WaitForHoldExtension>().Named("WaitForHoldExtension");

                mKernel.Bind<IWaitExtension>().To<WaitForInviteExtension>().Named("WaitForInviteExtension");

                mKernel.Bind<IWaitExtension>().To<WaitForMergeExtension>().Named("WaitForMergeExtension");

                mKernel.Bind<IWaitExtension>().To<WaitForPickRequestExtension>().Named("WaitForPickRequestExtension");

                mKernel.Bind<IWaitExtension>().To<WaitForPreAnnounceExtension>().Named("WaitForPreAnnounceExtension");

                mKernel.Bind<IWaitExtension>().To<WaitForRemoveHoldExtension>().Named("WaitForRemoveHoldExtension");

                mKernel.Bind<IWaitExtension>().To<WaitForDtmfExtension>().Named("WaitForDtmfExtension");
                
                mKernel.Bind<IWaitExtension>().To<WaitForQueueExitExtension>().Named("WaitForQueueExitExtension");

                mKernel.Bind<IWaitExtension>().To<WaitForAnswerExtension>().Named("WaitForAnswerExtension");

                mKernel.Bind<IWaitExtension>().To<WaitForTransferParkedCallExtension>().Named("WaitForTransferParkedCallExtension");
                
                mKernel.Bind<IWaitExtension>().To<WaitForRecallParkedCallExtension>().Named("WaitForRecallParkedCallExtension");
                
                mKernel.Bind<IWaitExtension>().To<WaitForPerformConferenceActionExtension>().Named("WaitForPerformConferenceActionExtension");

                // The generated factory creates a new WorkflowInstanceInfo for each call, because
                // the next binding is transient.
                mKernel.Bind<IWorkflowInstanceInfoFactory>().ToFactory();
                mKernel.Bind<IWorkflowInstanceInfo>().To<WorkflowInstanceInfo>().InTransientScope();
                
                mKernel.Bind<IBounceProtectionExtension>().To<BounceProtectionExtension>().InSingletonScope();

                // Same pattern as above: the factory produces transient PromptPlayer instances.
                mKernel.Bind<IPromptPlayerFactory>().ToFactory();
                mKernel.Bind<IPromptHelper>().To<PromptHelper>();
                mKernel.Bind<IPromptPlayer>().To<PromptPlayer>();
                mKernel.Bind<ITextToSpeechProvider>().To<TextToSpeechProvider>();
                mKernel.Bind<ISmsServiceWrapper>().To<SmsServiceWrapper>().InSingletonScope();
                mKernel.Bind<ISmsBroker>().To<SmsBroker>().InSingletonScope();
                mKernel.Bind<ISmsAlarmMonitor>().To<SmsAlarmMonitor>().InSingletonScope();
                mKernel.Bind<IInteractiveActions>().To<ChatSmsWorkflowHandler>().InSingletonScope();
            
                mKernel.Bind<ICcmwaConnector>().To<CcmwaConnector>().InSingletonScope();
                mKernel.Bind<IOpenMediaActions>().To<OpenMediaWorkflowHandler>().InSingletonScope();
                mKernel.Bind<IGlobalMediaProvider>().To<GlobalMediaProvider>().InSingletonScope();

                mKernel.Bind<IChatBotFactory>().ToFactory();
                mKernel.Bind<IChatProxy>().To<ChatProxy>().InSingletonScope();
                mKernel.Bind<IChatBot>().To<ChatBot>();
                mKernel.Bind<ChatProxyConfig>().ToSelf();
                mKernel.Bind<ICloudlinkProxyAlarmMonitor>().To<CloudlinkProxyAlarmMonitor>().InSingletonScope();

                mKernel.Bind<IMediaRecordConstructorFactory>().ToFactory();
                mKernel.Bind<IMediaRecordConstructor>().To<MediaRecordContructor>();
                mKernel.Bind<IRoutingControllerFactory>().ToFactory();
                mKernel.Bind<IRoutingController>().To<RoutingController>();

                // The ServerConnection lambda captures this variable, not its current value. If
                // ServerConnection is first resolved after the loop below assigns client, it gets
                // the connected client. When the search branch is skipped, client stays null and
                // ServerConnection receives null.
                IDralelioElasticClient client = null;

                mKernel.Bind<IServerConnection>()
                .ToMethod(context => new ServerConnection(client)).InSingletonScope();
                
                mKernel.Bind<IStatusController>().To<StatusController>();

                mKernel.Bind<IAlarmProvider>().To<AlarmProvider>().InSingletonScope();
                mKernel.Bind<IPFDeviceMgr>().To<ELRARIODeviceMgr>().InSingletonScope();
                mKernel.Bind<IServiceMonitorClient>().To<ServiceMonitorClient>().InSingletonScope();
                
                // Two platforms share the IPlatform interface and are selected by name, like the
                // wait extensions.
                mKernel.Bind<IPlatform>()
                    .To<FreeswitchPlatform>()
                    .Named("FreeswitchPlatform");

                mKernel.Bind<IPlatform>()
                    .To<UcmaPlatform>()
                    .Named("UcmaPlatform");

                // A real search client is needed only on a server machine with at least one of the
                // sms, chat, email or openmedia keys. In every other case the null implementations
                // are bound.
                if (jaltaRen.BAL.Settings.Common.IsServer && IsMccRunning())
                {
                    // Registration blocks here until a search client is created. Each failed
                    // attempt waits five seconds inside GetConnectedDralelioElasticClient, and there
                    // is no attempt limit.
                    while (client == null)
                    {
                        client = GetConnectedDralelioElasticClient();
                    }                                                                                                                                
                    // All three search components receive this one client instance, matched by the
                    // constructor parameter name "client".
                    mKernel.Bind<IMessageIndexController>().To<MessageIndexController>().InSingletonScope().WithConstructorArgument("client", client);
                    mKernel.Bind<ICaseIndexController>().To<CaseIndexController>().InSingletonScope().WithConstructorArgument("client", client);
                    mKernel.Bind<ISearch>().To<ElasticsearchProxy>().InSingletonScope().WithConstructorArgument("client", client);
                    mKernel.Bind<ISearchIndexWrapper>().To<SearchIndexWrapper>().InSingletonScope();
                }
                else
                {
                    // The null implementations keep the same four interfaces resolvable, so
                    // consumers need no search-specific checks.
                    mKernel.Bind<IMessageIndexController>().To<NullMessageIndexController>().InSingletonScope();
                    mKernel.Bind<ICaseIndexController>().To<NullCaseIndexController>().InSingletonScope();
                    mKernel.Bind<ISearch>().To<NullSearch>().InSingletonScope();
                    mKernel.Bind<ISearchIndexWrapper>().To<NullSearchIndexWrapper>().InSingletonScope();
                }

                mKernel.Bind<ICaseHelper>().To<CaseHelper>().InSingletonScope();
                mKernel.Bind<IRenvoVikDiagnostics>().To<RenvoVikDiagnostics>().InSingletonScope();
            }
        }

        /// <summary>
        /// Returns a client, or logs the exception, sleeps five seconds on the calling thread and
        /// returns null. The only caller loops on null, so this sleep is the retry delay.
        /// </summary>
        private static IDralelioElasticClient GetConnectedDralelioElasticClient()
        {
            try
            {
                return Util.CreateElasticsearchClient();
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Failed to create search client: {0}", ex);
                System.Threading.Thread.Sleep(TimeSpan.FromSeconds(5));
                return null;
            }
        }

        /// <summary>
        /// Appends node type groups in a fixed key order, with no removal of duplicates. For
        /// example, arguments {sms, chat} give ChatNodeTypes followed by SMSNodeTypes. An empty
        /// dictionary, or one holding only enterpriseserver, gives an empty list.
        /// </summary>
        private List<NodeTypes> GetMediaServerTypes()
        {
            var nodeTypes = new List<NodeTypes>();
            if (mArguments.ContainsKey(ElderixKey))
                nodeTypes.AddRange(MediaServerCollection.ElderixNodeTypes);
            if (mArguments.ContainsKey(ChatKey))
                nodeTypes.AddRange(MediaServerCollection.ChatNodeTypes);
            if (mArguments.ContainsKey(EmailKey))
                nodeTypes.AddRange(MediaServerCollection.EmailNodeTypes);
            if (mArguments.ContainsKey(SmsKey))
                nodeTypes.AddRange(MediaServerCollection.SMSNodeTypes);
            if (mArguments.ContainsKey(OpenMediaKey))
                nodeTypes.AddRange(MediaServerCollection.OpenMediaNodeTypes);
            if (mArguments.ContainsKey(FreeSwitchKey))
                nodeTypes.AddRange(MediaServerCollection.SIPNodeTypes);
            if (mArguments.ContainsKey(LyncKey))
                nodeTypes.AddRange(MediaServerCollection.LyncNodeTypes);

            return nodeTypes;
        }

        /// <summary>
        /// Checks the eight provider keys in a fixed order. For arguments {elderix: "", email:
        /// "runOutbound"}, it loads ElderixModule and adds "Elderix". It then loads EmailModule,
        /// adds "E-mail" and sets EmailMediaProvider.RunOutboundWorkflow from the runOutbound
        /// check. StartupParameters ends as [Elderix, E-mail]. Calling this twice would append
        /// duplicate names.
        /// </summary>
        public void SetAllProviderArguments()
        {
            SetProviderArguments<ElderixMediaProvider>(mArguments, ElderixKey,
                () =>
                {
                    LoadModule(new ElderixModule());
                    mParameterList.Add("Elderix");
                },
                runOutboundWorkflow => {});

            SetProviderArguments<EnterpriseMediaProvider>(mArguments, EnterpriseServer,
                () =>
                {
                    LoadModule(new EnterpriseServerModule());
                    mParameterList.Add("EnterpriseServer");
                },
                runOutboundWorkflow => { });
            
            SetProviderArguments<ChatMediaProvider>(mArguments, ChatKey,
                () =>
                {
                    LoadModule(new ChatModule());
                    mParameterList.Add("Chat");
                },
                runOutboundWorkflow => ChatMediaProvider.RunOutboundWorkflow = runOutboundWorkflow
            );
                
            SetProviderArguments<EmailMediaProvider>(mArguments, EmailKey,
                () =>
                {
                    LoadModule(new EmailModule());
                    mParameterList.Add("E-mail");
                },
                runOutboundWorkflow => EmailMediaProvider.RunOutboundWorkflow = runOutboundWorkflow);
            
            SetProviderArguments<SmsMediaProvider>(mArguments, SmsKey,
                () =>
                {
                    LoadModule(new SmsModule());
                    mParameterList.Add("SMS");
                },
                runOutboundWorkflow => SmsMediaProvider.RunOutboundWorkflow = runOutboundWorkflow);
            
            SetProviderArguments<FreeSwitchMediaProvider>(mArguments, FreeSwitchKey,
                () =>
                {
                    LoadModule(new FreeSwitchModule());
                    mParameterList.Add("FreeSwitch");
                },
                runOutboundWorkflow => { });

            SetProviderArguments<LyncMediaProvider>(mArguments, LyncKey,
                () =>
                {
                    LoadModule(new LyncModule());
                    mParameterList.Add("Lync");
                },
                runOutboundWorkflow => LyncMediaProvider.RunOutboundWorkflow = runOutboundWorkflow);
            
            // The openmedia key loads OpenMediaModule. GlobalMediaProvider serves only as the type
            // argument, whose name appears in the log line.
            SetProviderArguments<GlobalMediaProvider>(mArguments, OpenMediaKey,
                () =>
                {
                    LoadModule(new OpenMediaModule());
                    mParameterList.Add("OpenMedia");
                },
                runOutboundWorkflow => { });
        }
        
        private void LoadModule(INinjectModule ninjectModule)
        {
            mKernel.Load(ninjectModule);
        }

        /// <summary>
        /// T is used only for its name in the log message. The IMediaProvider constraint ties each
        /// call to a provider type. Nothing happens when the key is absent.
        /// </summary>
        private static void SetProviderArguments<T>(IDictionary<string, string> parsedArgs, string providerKey, 
            Action loadProviderAction, Action<bool> runOutboundWorkFlowAction) where T : IMediaProvider
        {
            if (parsedArgs.ContainsKey(providerKey))
            {
                // The module is loaded before the value is read, so a provider key present with
                // any value still loads its module.
                loadProviderAction();
                
                // The key's value is compared to "runOutbound" with EqualsIgnoreCase. The result
                // is the only input to the outbound action and the log suffix.
                var runOutboundWorkflow = parsedArgs[providerKey].EqualsIgnoreCase("runOutbound");
                runOutboundWorkFlowAction(runOutboundWorkflow);
                
                Logger.Log(Level.Info, "Loading {0} {1} ", typeof(T).Name, runOutboundWorkflow ? "with run outbound workflow" : string.Empty);
            }
        }

        /// <summary>
        /// Reads the dictionary live. The answer matches mIsElderix unless the caller changed the
        /// dictionary after construction.
        /// </summary>
        internal bool IsElderixService() => mArguments.ContainsKey(ElderixKey);

        /// <summary>
        /// True when any of sms, chat, email or openmedia was passed. The elderix, freeswitch and
        /// enterpriseserver keys alone do not count.
        /// </summary>
        private bool IsMccRunning()
        {
            return mArguments.ContainsKey(SmsKey) || mArguments.ContainsKey(ChatKey) || mArguments.ContainsKey(EmailKey) || mArguments.ContainsKey(OpenMediaKey);
        }
        /// <summary>
        /// Returns the live kernel itself, so callers resolve from the bindings and modules
        /// registered by this instance.
        /// </summary>
        public IKernel GetKernel()
        {
            return mKernel;
        }
		#endregion Methods
    }
}
