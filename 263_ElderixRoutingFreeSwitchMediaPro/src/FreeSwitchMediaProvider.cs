/*
 * Adapts a FreeSwitch platform to the voice media provider base and receives service-bus messages
 * for originating conversations, adding devices to conferences, native phone messages and DTMF.
 * The constructor hands the shared services to the base class, keeps the injected platform as a
 * FreeswitchPlatform, resolves the host's addresses, and creates the record queue and two
 * cancellation sources. Each login creates an enterprise configuration service and subscribes
 * RestoreComplete to it. The thread factory methods create threads without starting them and keep
 * a reference to each one in a field.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using MassTransit;
using Elderix.PlatformGateway;
using Elderix.PlatformGateway.Freeswitch;
using Elderix.Routing.Common;
using Elderix.Routing.Common.Configuration;
using Elderix.Routing.Common.Interfaces;
using Elderix.Routing.Common.MediaProviders;
using Elderix.Routing.Common.Prompts;
using Elderix.Routing.Common.Providers;
using Elderix.Routing.Common.Reporting;
using Elderix.Routing.Common.Reporting.Data;
using Elderix.Routing.Common.WorkflowExtensions;
using Elderix.Routing.Common.WorkflowExtensions.Tracking;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Common.Realtime;
using Elderix.Routing.Workflow.Common.TextToSpeech;
using Ninject;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Client.Configuration;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Server.Messaging;

namespace Elderix.Routing.FreeSwitch.MediaProvider
{
    public partial class FreeSwitchMediaProvider :VoiceMediaProvider,
        IFreeSwitchActions,
        Consumes<OriginateConversation>.Context,
        Consumes<AddDeviceToConference>.Context,
        Consumes<WorkItemNativePhoneMessage>.Context,
        Consumes<Dtmf>.All
    {
        private readonly FreeswitchPlatform mFreeSwitchPlatform;
        private readonly IRouterDbTracker mRouterDbTracker;
        /// <summary>
        /// Addresses of this host, left null when name resolution fails in the constructor.
        /// </summary>
        private readonly IPAddress[] mLocalAddresses;

        public FreeSwitchMediaProvider(IConfigProvider configProvider, 
            IReportingProvider reportingProvider,
            IWorkflowProvider workflowProvider, 
            IRealtimeProvider realtimeProvider,
            IAlarmProvider alarmProvider, 
            IPromptPlayerFactory promptPlayerFactory,
            ITextToSpeechProvider textToSpeechProvider,
            IInqueueDataService inqueueDataService, 
            IServiceBus serviceBus,
            IConversationRouter conversationRouter,
            [Named("FreeswitchPlatform")]IPlatform freeswitchPlatform,
            IObservableEntityCache entityCache, 
            IRouterDbTracker routerDbTracker,
            IConversationMgr conversationMgr, ICaseHelper caseHelper, 
            IRenvoVikDiagnostics renvoVikDiagnostics)
            : base(configProvider, 
                reportingProvider,
                workflowProvider, 
                realtimeProvider, 
                alarmProvider, 
                promptPlayerFactory,
                textToSpeechProvider,
                inqueueDataService,
                conversationRouter,
                serviceBus,
                entityCache,
                conversationMgr,
                caseHelper,
                renvoVikDiagnostics)
        {
            mNodeType = jaltaRen.Lookup.NodeTypes.FreeSwitch;
            // The cast throws InvalidCastException if the platform bound under the name
            // FreeswitchPlatform is some other IPlatform.
            mFreeSwitchPlatform = (FreeswitchPlatform) freeswitchPlatform;
            mRouterDbTracker = routerDbTracker;
            // Runs on every login, so each login creates a new configuration service and adds
            // another RestoreComplete subscription.
            Authentication.Instance.LoggedIn += (s, e) => { HookUpRestoreComplete(); };
            try
            {
                // A resolution failure is logged as a warning rather than thrown, so the provider
                // is still built without its local address list.
                mLocalAddresses = Dns.GetHostAddresses(Dns.GetHostName());
            }
            catch (Exception)
            {
                Logger.Log(jaltaRen.Framework.Common.Logging.Level.Warning, "FreeSwitchMediaProvider: Unable to resolve local ip addresses");
            }

            // A ConcurrentQueue lets several threads add and take records without a separate lock.
            mHPiQRecordsToProcess = new ConcurrentQueue<IMediaRecord>();

            mCallBackAuditCancelTokenSource = new CancellationTokenSource();
            mCallBackAuditCancelToken = new CancellationToken();
            // The stored token comes from the source, so cancelling the source signals every
            // holder of this token.
            mCallBackAuditCancelToken = mCallBackAuditCancelTokenSource.Token;

            auditFsReadinessTokenCancelTokenSource = new CancellationTokenSource();
            auditFsReadinessToken = new CancellationToken();
            // Works the same way as the callback audit token: cancel the source to signal the
            // token.
            auditFsReadinessToken = auditFsReadinessTokenCancelTokenSource.Token;

        }
        private bool mRun;

        /// <summary>The subscriptions Start makes; Stop disposes them.</summary>
        private readonly List<IDisposable> mDisposables = new List<IDisposable>();

        private void RegisterDisposable(IDisposable item)
        {
            // Null subscriptions are skipped, so the list holds only objects that can be disposed.
            if (item != null) mDisposables.Add(item);
        }

        /// <summary>Held while a conversation is built for a call, so two events cannot build two.</summary>
        private readonly object mConversationCreateLock = new object();
        
        private Thread mHPiQWorkerThread;
        private Thread mThrottleCallBackRequestsThread;
        private CancellationTokenSource mThrottleCallBackRequestsThreadCancelTokenSource;
        private readonly ConcurrentQueue<IMediaRecord> mHPiQRecordsToProcess;

        private Thread GetHPiQWorkerThread()
        {
            // The thread is returned unstarted, with AboveNormal priority. Each call replaces the
            // reference kept in the field.
            var t = new Thread(HPiQWorkerFunc) { Name = "Elderix HPiQ Thread", Priority = ThreadPriority.AboveNormal };
            mHPiQWorkerThread = t;
            return t;
        }

        private Thread GetThrottleCallBackRequestsThread()
        {
            // This works like the HPiQ factory: the thread is not started here, and each call
            // overwrites the stored thread reference.
            var t = new Thread(ThrottleCallBackRequestsFunc) { Name = "Elderix CallBackRequests Throttle Thread", Priority = ThreadPriority.AboveNormal };
            mThrottleCallBackRequestsThread = t;
            return t;
        }

        /// <summary>
        /// Replaced at each login by HookUpRestoreComplete. It stays null until the first login.
        /// </summary>
        private EnterpriseConfigService mEntConfigService;

        private void HookUpRestoreComplete()
        {
            mEntConfigService = ServiceFactory.Configuration.CreateEnterpriseConfigService();
            mEntConfigService.RestoreComplete += RestoreComplete;
        }

        public override IPlatformConnection GetPlatformConnection()
        {
            // Returns the value of the first entry in the platform's connection collection. Which
            // connection that is depends on the collection's enumeration order.
            return mFreeSwitchPlatform.Connections.FirstOrDefault().Value;
        }

        public override bool IsLicensed()
        {
            // Licensing for this provider comes only from the SIP licence flag in the
            // configuration provider.
            return mConfigProvider.IsLicensedForSIP;
        }

        /// <summary>
        /// Static, so this flag is shared by every instance of the provider in the process.
        /// </summary>
        private static bool mIsMediaServerOffline; 
        
        //workflow
        private readonly string sVariablesToExport = "VariablesToExport";
        private readonly string sRingtoneToPlay = "RingtoneToPlay";

        private readonly string sCompleteTransferFromPhone = "CompleteTransferFromPhone";
        private readonly string sRogueCallId = "RogueCallId";

        //blind transfer
        private readonly string sBlindTransferCallerName = "BlindTransfer_CallerName";
        private readonly string sBlindTransferCallerNumber = "BlindTransfer_CallerNumber";

        #region MediaServer Offline Stuff

        private CancellationToken mCallBackAuditCancelToken;
        /// <summary>
        /// Source for the callback audit token; cancelling it is how that audit is told to stop.
        /// </summary>
        private CancellationTokenSource mCallBackAuditCancelTokenSource;

        private CancellationToken auditFsReadinessToken;
        /// <summary>
        /// Source for the FreeSwitch readiness audit token, created in the constructor together
        /// with the token.
        /// </summary>
        private CancellationTokenSource auditFsReadinessTokenCancelTokenSource;
        #endregion
    }
}
