/*
 * Brings the FreeSwitch-backed voice provider online and takes it down again. Start sets the run
 * flag, starts the base provider, reports counts, launches two worker threads and starts each
 * configured FreeSwitch node in turn. It then subscribes to router state and configuration
 * changes, handles the media servers already configured, and finishes with recovery, audits and
 * manager initialisation. Stop clears the run flag, waits for both threads, releases the
 * subscriptions, stops every media endpoint and shuts the platform down. Any exception in Start is
 * logged and swallowed, so steps already done stay in place and later steps are skipped.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using MassTransit;
using Elderix.PlatformGateway;
using Elderix.PlatformGateway.Freeswitch;
using Elderix.Routing.Common;
using Elderix.Routing.Common.MediaProviders;
using Elderix.Routing.Common.WorkflowExtensions;
using Elderix.Routing.Workflow.Common;
using Elderix.Routing.Workflow.Common.Media;
using jaltaRen.Application.Data.RealTime;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Server.Messaging;
using jaltaRen.Application.Data;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.OCS;
using jaltaRen.Configuration.BusinessObjects.SIP;
using Level = jaltaRen.Framework.Common.Logging.Level;

namespace Elderix.Routing.FreeSwitch.MediaProvider
{
    public partial class FreeSwitchMediaProvider : VoiceMediaProvider, IFreeSwitchActions,
        Consumes<OriginateConversation>.Context,
        Consumes<AddDeviceToConference>.Context,
        Consumes<WorkItemNativePhoneMessage>.Context,
        Consumes<Dtmf>.All
    {
        public override async Task Start()
        {
            try
            {
                // Set before the worker threads start; Stop clears it again before it waits for
                // those threads to finish.
                mRun = true;
                await base.Start();
                ReportDataToEnterprise(resetSessionCount: true, resetEngineCount: true);
                // A fresh token source is created on each Start, before the throttle thread runs;
                // Stop cancels this instance.
                mThrottleCallBackRequestsThreadCancelTokenSource = new CancellationTokenSource();
                Logger.Log(Level.Info, "Starting Thread HPiQWorkerThread ....");
                GetHPiQWorkerThread().Start();
                Logger.Log(Level.Info, "Starting Thread ThrottleCallBackRequestsThread ....");
                GetThrottleCallBackRequestsThread().Start();

                // Setup the FreeSwitch Platform with the configured settings
                foreach (var node in FetchAllFreeswitchPlatformSettings())
                {
                    // Wait blocks on each node, so nodes start one after another; a failing node
                    // throws into the catch below and skips all the remaining setup.
                    mFreeSwitchPlatform.Startup(node).Wait();
                }

                mConfigProvider.ListenForPromptPropertiesChange();

                IDisposable observer;
                observer = mConversationRouter.ConversationManagerStateChanged.Subscribe(OnConversationManagerStateChanged);
                // Each subscription is registered so that it can be released later; Stop disposes
                // and clears mDisposables.
                RegisterDisposable(observer);
                observer = mConversationRouter.ConversationStateChanged.Subscribe(HandleConversationRequeued);
                RegisterDisposable(observer);

                SetAddressListForLocalHostIPs();

                // The handler is subscribed before IsConnected is checked. If the provider is
                // already connected, the report and alarm check happen here; otherwise
                // OnProviderConnected deals with a later connection.
                observer = mRealtimeProvider.ProviderManager.Subscribe<ConnectedEventArgs>(OnProviderConnected);
                RegisterDisposable(observer);
                if (mRealtimeProvider.ProviderManager.IsConnected)
                {
                    // When the provider is connected, this repeats the report from the start of
                    // the method.
                    ReportDataToEnterprise(resetSessionCount: true, resetEngineCount: true);
                    CheckAndSetConcurrentCallsAlarm(PlatformType.SIP, false);
                }

                // Only Add actions pass this filter, and SelectMany flattens NewItems, so the
                // handler receives each added member separately; Replace and Reset actions match
                // neither this filter nor the Remove filter below.
                observer = mConfigProvider.SIPMediaServerMembers.AsCollectionObservable()
                    .Where(e => e.Action == NotifyCollectionChangedAction.Add)
                    .SelectMany(e => e.NewItems).Subscribe(OnSipMediaServerMemberAdded);
                RegisterDisposable(observer);

                // Removed items come from OldItems, not NewItems, so each removed member is passed
                // to the handler one at a time.
                observer = mConfigProvider.SIPMediaServerMembers.AsCollectionObservable()
                    .Where(e => e.Action == NotifyCollectionChangedAction.Remove)
                    .SelectMany(e => e.OldItems).Subscribe(OnSipMediaServerMemberRemoved);
                RegisterDisposable(observer);

                observer = mConfigProvider.SIPMediaServers.AsCollectionObservable()
                    .Where(e => e.Action == NotifyCollectionChangedAction.Add)
                    .SelectMany(e => e.NewItems).Subscribe(OnMediaServerAdded);
                RegisterDisposable(observer);

                // Property changes are matched by name string, so a renamed property would no
                // longer reach its handler.
                observer = mConfigProvider.SIPMediaServers.AsChildPropertyObservable()
                    .Where(p => p.PropertyName == "IPAddress").Subscribe(OnMediaServerIpAddressChanged);
                RegisterDisposable(observer);

                observer = mConfigProvider.SIPMediaServers.AsChildPropertyObservable()
                    .Where(p => p.PropertyName == "OutboundWorkflow").Subscribe(OnMediaServerOutboundWorkflowChanged);
                RegisterDisposable(observer);

                observer = mConfigProvider.SIPMediaServers.AsCollectionObservable()
                    .Where(e => e.Action == NotifyCollectionChangedAction.Remove)
                    .SelectMany(e => e.OldItems).Subscribe(OnMediaServerRemoved);
                RegisterDisposable(observer);

                observer = mConfigProvider.EndPoints.AsCollectionObservable()
                    .Where(e => e.Action == NotifyCollectionChangedAction.Add)
                    .SelectMany(e => e.NewItems).Subscribe(OnSipEndpointAdded);
                RegisterDisposable(observer);

                observer = mConfigProvider.EndPoints.AsCollectionObservable()
                    .Where(e => e.Action == NotifyCollectionChangedAction.Remove)
                    .SelectMany(e => e.OldItems).Subscribe(OnSipEndpointRemoved);
                RegisterDisposable(observer);

                // Voice queue additions and removals use the same Add/Remove split as the media
                // server members above.
                observer = mConfigProvider.VoiceQueues.AsCollectionObservable()
                    .Where(p => p.Action == NotifyCollectionChangedAction.Add).SelectMany(e => e.NewItems).Subscribe(OnSipQueueAdded);
                RegisterDisposable(observer);

                observer = mConfigProvider.VoiceQueues.AsCollectionObservable()
                    .Where(p => p.Action == NotifyCollectionChangedAction.Remove).SelectMany(e => e.OldItems).Subscribe(OnSipQueueRemoved);
                RegisterDisposable(observer);

                observer = mConfigProvider.SIPMediaServers.AsChildPropertyObservable()
                    .Where(p => p.PropertyName == "CountryRef").Subscribe(OnMediaServerCountryCodeChanged);
                RegisterDisposable(observer);

                observer = mConfigProvider.SIPMediaServers.AsChildPropertyObservable()
                    .Where(p => p.PropertyName == "AreaCode").Subscribe(OnMediaServerAreaCodeChanged);
                RegisterDisposable(observer);

                observer = mConfigProvider.SIPMediaServers.AsChildPropertyObservable()
                    .Where(p => p.PropertyName == "MinDigits").Subscribe(OnMediaServerMinDigitsChanged);
                RegisterDisposable(observer);

                observer = mConfigProvider.SIPMediaServers.AsChildPropertyObservable()
                    .Where(p => p.PropertyName == "MaxDigitsDialed").Subscribe(OnMaxDigitsDialedChanged);
                RegisterDisposable(observer);

                observer = mConfigProvider.SIPMediaServers.AsChildPropertyObservable()
                    .Where(p => p.PropertyName == "LocalOfficeNumber").Subscribe(OnLocalOfficeNumberChanged);
                RegisterDisposable(observer);

                // The Add subscriptions only see later additions, so media servers already
                // configured are passed to OnSipMediaServerFound here.
                GetSipMediaServers().ForEach(OnSipMediaServerFound);

                // Changes to either SimultaneousCalls or ContinuouslyExecute on any workflow
                // trigger OnCallflowChanged; the outbound dialer is reset once right after
                // subscribing.
                observer = mConfigProvider.Workflows.AsChildPropertyObservable()
                    .Where(p => p.PropertyName == "SimultaneousCalls" || p.PropertyName == "ContinuouslyExecute").Subscribe(OnCallflowChanged);
                ResetOutboundDialer();
                RegisterDisposable(observer);

                // Recovery and the call-back audit run only after all the handlers above are in
                // place.
                RecoverHPiQRecordsOnStartUp();
                AuditInProgressCallBackRequests();
                SIPTrunkIPMgr.InitSipTrunkIPs(mConfigProvider);
                E164PhoneNumberMgr.Init(mConfigProvider, mRenvoVikDiagnostics);
            }
            catch (Exception ex) { Logger.Log(this, ex); }
        }

        public override void Stop()
        {
            // Cleared first, then the throttle token is cancelled, before the wait loop below.
            mRun = false;
            CancelToken(mThrottleCallBackRequestsThreadCancelTokenSource);
            // Polls once a second until each thread that exists reaches Stopped; there is no
            // timeout, so Stop blocks until both have exited.
            while ((mHPiQWorkerThread != null && mHPiQWorkerThread.ThreadState != ThreadState.Stopped)
                   || (mThrottleCallBackRequestsThread != null && mThrottleCallBackRequestsThread.ThreadState != ThreadState.Stopped))
            {
                Thread.Sleep(1000);
            }
            // The list is cleared after disposal so that a second Stop does not dispose the same
            // subscriptions again.
            mDisposables.ForEach(a => a.Dispose());
            mDisposables.Clear();
            // Every endpoint of every entry is stopped synchronously, one at a time, before the
            // endpoint map is cleared and the platform shut down.
            mFreeSwitchPlatform.MediaEndpoints.ForEach(item => item.Value.ForEach(ep => ep.Stop().Wait()));
            mFreeSwitchPlatform.MediaEndpoints.Clear();
            mFreeSwitchPlatform.Shutdown().Wait();
            // After shutdown the counts are reported reset and the concurrent-call alarm is
            // checked with false, as Start does.
            ReportDataToEnterprise(resetSessionCount: true, resetEngineCount: true);
            CheckAndSetConcurrentCallsAlarm(PlatformType.SIP, false);
            // The audit and readiness token sources are cancelled last, after the platform is
            // already down.
            CancelToken(mCallBackAuditCancelTokenSource);
            CancelToken(auditFsReadinessTokenCancelTokenSource);
        }
    }
}
