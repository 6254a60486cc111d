/*
 * Starts Windows Workflow Foundation activities for media records and reports how many are
 * running, grouped by workflow type. The constructor stores injected dependencies, builds the
 * activity cache and the performance counters, and hooks a login event that initializes the cache.
 * Each public RunWorkflow overload either looks up the activity in the cache by file path or
 * accepts one from the caller. It then applies the EnableForValidation check and hands off to the
 * overload that takes the workflow type, name and a state-change callback. Results come back as a
 * Task<Exception>: a null result means no error was caught, and a caught exception becomes the
 * result instead of being thrown. The map of running instances is the shared state that the count
 * summary reads.
 */
using MassTransit;
using Elderix.Routing.Common.Performance;
using Elderix.Routing.Common.Configuration;
using Elderix.Routing.Common.Logging;
using Elderix.Routing.Common.Reporting;
using Elderix.Routing.Common.SMSService;
using Elderix.Routing.Common.WorkflowExtensions;
using Elderix.Routing.Common.WorkflowExtensions.Tracking;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Common.Realtime;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Diagnostics;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement;
using System;
using System.Activities;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reactive.Concurrency;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace Elderix.Routing.Common.Providers
{
    public partial class WorkflowProvider : IWorkflowProvider
    {
        #region Members

        /// <summary>
        /// Holds the activity cache. It is created in the constructor from the client sync provider
        /// and gets the config provider only when a login event fires; the RunWorkflow overloads
        /// read activities from it by workflow file path and media record.
        /// </summary>
        private readonly WorkflowProvider.WorkflowCaching mWorkflowCaching;
        /// <summary>
        /// Start times of workflow instances, keyed by instance id. It is created empty in the
        /// constructor and, being a concurrent dictionary, can be read and written from several
        /// threads.
        /// </summary>
        private readonly ConcurrentDictionary<Guid, DateTimeOffset> mWorkflowStartTime; // key = InstanceId
        private readonly IEmailExtension mEmailExtension;
        private readonly IDatabaseExtension mDatabaseExtension;
        private readonly ITimeExtension mTimeExtension;
        private readonly IConfigProvider mConfigProvider;
        private readonly IRealtimeProvider mRealtimeProvider;
        private readonly IReportingProvider mReportingProvider;
        /// <summary>
        /// This field and mSmsServiceWrapper share one interface but are filled from separate
        /// constructor parameters, so the container can bind them to different implementations.
        /// </summary>
        private readonly ISmsServiceWrapper mSmsClientExtension;
        private readonly IServiceBus mServiceBus;
        private readonly IWorkflowInstanceInfoFactory mWorkflowInstanceInfoFactory;
        private readonly IBounceProtectionExtension mBounceProtectionExtension;
        private readonly IScheduler mScheduler;
        private readonly ITrackingParticipant mTrackingParticipant;
        private readonly IAlarmProvider mAlarmProvider;
        private readonly IAcdRouterExtensionFactory mAcdRouterExtensionFactory;
        private readonly IRouterDbTracker mZenvafenRoutingDbTracker;
        private readonly IOfferToAgentExtension mOfferToAgentExtension;
        /// <summary>
        /// The three wait extensions share one interface. The Ninject Named attributes on the
        /// constructor parameters decide which binding fills each field, so binding names and these
        /// attribute strings must stay in step.
        /// </summary>
        private readonly IWaitExtension mWaitForPickRequestExtension;
        private readonly IWaitExtension mWaitForHangupMonitorExtension;
        private readonly IWaitExtension mWaitForAnswerExtension;
        private readonly ISmsServiceWrapper mSmsServiceWrapper;
        private readonly jaltaRen.Configuration.BusinessObjects.Notifications.IObservableEntityCache mEntityCache;
        private readonly Reporting.Data.IInqueueDataService mInqueueDataService;
        private readonly IConversationMgr mConversationMgr;
        private readonly jaltaRen.MCC.Server.Common.Elasticsearch.Controllers.IMessageIndexController mMessageIndexController;
        private readonly Ccmwa.ICcmwaConnector mCcmwaConnector;
        private readonly Interfaces.IRenvoVikDiagnostics mRenvoVikDiagnosticsExtension;
        private readonly IPerformanceCounterHelper<WorkflowTotalPerformanceCounters> mWorkflowTotalCounters;
        private readonly IPerformanceCounterHelper<WorkflowElderixPerformanceCounters> mWorkflowElderixCounters;
        private readonly IPerformanceCounterHelper<WorkflowEmailPerformanceCounters> mWorkflowEmailCounters;
        private readonly IPerformanceCounterHelper<WorkflowChatPerformanceCounters> mWorkflowChatCounters;
        private readonly IPerformanceCounterHelper<WorkflowOpenMediaPerformanceCounters> mWorkflowOpenMediaCounters;
        private readonly IPerformanceCounterHelper<WorkflowSMSPerformanceCounters> mWorkflowSMSCounters;
        private readonly IPerformanceCounterHelper<WorkflowTotalInqueuePerformanceCounters> mWorkflowTotalInqueueCounters;
        private readonly IPerformanceCounterHelper<WorkflowElderixInboundPerformanceCounters> mWorkflowElderixInboundCounters;
        private readonly IPerformanceCounterHelper<WorkflowEmailInboundPerformanceCounters> mWorkflowEmailInboundCounters;
        private readonly IPerformanceCounterHelper<WorkflowChatInboundPerformanceCounters> mWorkflowChatInboundCounters;
        private readonly IPerformanceCounterHelper<WorkflowOpenMediaInboundPerformanceCounters> mWorkflowOpenMediaInboundCounters;
        private readonly IPerformanceCounterHelper<WorkflowSMSInboundPerformanceCounters> mWorkflowSMSInboundCounters;
        private readonly IPerformanceCounterHelper<WorkflowElderixOutboundPerformanceCounters> mWorkflowElderixOutboundCounters;
        private readonly IPerformanceCounterHelper<WorkflowEmailOutboundPerformanceCounters> mWorkflowEmailOutboundCounters;
        private readonly IPerformanceCounterHelper<WorkflowChatOutboundPerformanceCounters> mWorkflowChatOutboundCounters;
        private readonly IPerformanceCounterHelper<WorkflowOpenMediaOutboundPerformanceCounters> mWorkflowOpenMediaOutboundCounters;
        private readonly IPerformanceCounterHelper<WorkflowSMSOutboundPerformanceCounters> mWorkflowSMSOutboundCounters;
        private readonly IPerformanceCounterHelper<WorkflowEmailInqueuePerformanceCounters> mWorkflowEmailInqueueCounters;
        private readonly IPerformanceCounterHelper<WorkflowChatInqueuePerformanceCounters> mWorkflowChatInqueueCounters;
        /// <summary>
        /// Running workflow applications keyed by instance id, each paired with its WorkflowType;
        /// GetRunningWorkflowCountByType groups this map by that type. It is initialized inline, so
        /// it exists before the constructor body runs.
        /// </summary>
        private readonly ConcurrentDictionary<Guid, Pair<WorkflowApplication, WorkflowType>> mWorkflowApplicationInstances = new ConcurrentDictionary<Guid, Pair<WorkflowApplication, WorkflowType>>(); // key = InstanceId

        private const string mWorkflow = "Workflow";
        private const string mSubroutine = "Subroutine";

        public const string cOutboundMakeCallToQueue = "ExecutingOutboudMakeCallToQueue";

        public const string cCallbackQueueClosedOverrideReason = "CallbackQueueClosedOverrideReason";

        public int TotalInboundSIPSessionCount { get; set; }

        /// <summary>
        /// Exposes the same factory that the callback-taking RunWorkflow overload uses to add an
        /// ACD router extension to the workflows it starts.
        /// </summary>
        public IAcdRouterExtensionFactory AcdRouterExtensionFactory
        {
            get { return mAcdRouterExtensionFactory; }
        }

        #endregion

        #region Methods
        /// <summary>
        /// Groups the running instances by WorkflowType and appends "type - count, " for each
        /// group. For example, two instances of one type and one of another give "X - 2, Y - 1, ",
        /// with the trailing comma and space kept. No running instances give an empty string. Group
        /// order follows the dictionary's enumeration order and is not sorted.
        /// </summary>
        public String GetRunningWorkflowCountByType()
        {
            String ret = "";
            mWorkflowApplicationInstances.Values
            .GroupBy(x => x.Second)
            .Select(g => new KeyValuePair<WorkflowType, int>(g.Key, g.Count()))
            .ToList()
            .ForEach(c => ret = ret + String.Format("{0} - {1}, ", c.Key.ToString(), c.Value));
            return ret;
        }

        /// <summary>
        /// Only serviceBus is checked for null; every other dependency is stored as given, so a
        /// null one surfaces later, at the point where it is used.
        /// </summary>
        public WorkflowProvider(
            IEmailExtension emailExtension,
            IDatabaseExtension databaseExtension,
            ITimeExtension timeExtension,
            IConfigProvider configProvider,
            IRealtimeProvider realtimeProvider,
            ISmsServiceWrapper smsClientExtension,
            IServiceBus serviceBus,
            IWorkflowInstanceInfoFactory workflowInstanceInfoFactory,
            IReportingProvider reportingProvider,
            ITrackingParticipant trackingExtension,
            IScheduler scheduler,
            IAlarmProvider alarmProvider,
            IAcdRouterExtensionFactory acdRouterExtensionFactory,
            SyncFiles.IClientSyncProvider clientSyncProvider,
            IRouterDbTracker zenvafenRoutingDbTracker,
            IOfferToAgentExtension offerToAgentExtension,
            [Ninject.Named("WaitForPickRequestExtension")] IWaitExtension waitForPickRequestExtension,
            [Ninject.Named("WaitForHangupExtension")] IWaitExtension waitForHangupExtension,
            [Ninject.Named("WaitForAnswerExtension")] IWaitExtension waitForAnswerExtension,
            IBounceProtectionExtension bounceProtectionExtension,
            ISmsServiceWrapper smsServiceWrapper,
            jaltaRen.Configuration.BusinessObjects.Notifications.IObservableEntityCache entityCache,
            Reporting.Data.IInqueueDataService inqueueDataService,
            IConversationMgr conversationMgr,
            jaltaRen.MCC.Server.Common.Elasticsearch.Controllers.IMessageIndexController messageIndexController,
            Ccmwa.ICcmwaConnector ccmwaConnector,
            Interfaces.IRenvoVikDiagnostics renvoVikDiagnosticsExtension)
        {
            // Arguments Check
            if (null == serviceBus) throw new ArgumentNullException("serviceBus");

            // Initialization
            mEmailExtension = emailExtension;
            mDatabaseExtension = databaseExtension;
            mTimeExtension = timeExtension;
            mConfigProvider = configProvider;
            mRealtimeProvider = realtimeProvider;
            mReportingProvider = reportingProvider;
            mSmsClientExtension = smsClientExtension;
            mServiceBus = serviceBus;
            mWorkflowInstanceInfoFactory = workflowInstanceInfoFactory;
            mScheduler = scheduler;
            mTrackingParticipant = trackingExtension;
            mAlarmProvider = alarmProvider;
            mAcdRouterExtensionFactory = acdRouterExtensionFactory;
            mZenvafenRoutingDbTracker = zenvafenRoutingDbTracker;
            mOfferToAgentExtension = offerToAgentExtension;
            mWaitForPickRequestExtension = waitForPickRequestExtension;
            mWaitForHangupMonitorExtension = waitForHangupExtension;
            mWaitForAnswerExtension = waitForAnswerExtension;
            mBounceProtectionExtension = bounceProtectionExtension;
            mSmsServiceWrapper = smsServiceWrapper;
            mEntityCache = entityCache;
            mInqueueDataService = inqueueDataService;
            mConversationMgr = conversationMgr;
            mMessageIndexController = messageIndexController;
            mCcmwaConnector = ccmwaConnector;
            mRenvoVikDiagnosticsExtension = renvoVikDiagnosticsExtension;

            // The cache receives only the client sync provider here; its config-driven setup
            // happens later, in the LoggedIn handler.
            mWorkflowCaching = new WorkflowProvider.WorkflowCaching(clientSyncProvider);
            mWorkflowStartTime = new ConcurrentDictionary<Guid, DateTimeOffset>();

            // When the check on the assembly holding the counter categories returns true,
            // installation is attempted. An install failure is only logged, and the counter
            // helpers below are still created either way.
            if (PerformanceHelper.CheckCounterInstallation(Assembly.GetAssembly(typeof(WorkflowTotalPerformanceCounters)), true))
            {
                try { PerformanceHelper.Install(); }
                catch (Exception ex) { Logger.Log(this, Level.Error, "Could not install performance counters: " + ex); }
            }

            // One helper per counter category: totals, each media type, and the inbound, outbound
            // and in-queue splits.
            mWorkflowTotalCounters = new PerformanceCounterHelper<WorkflowTotalPerformanceCounters>(true);
            mWorkflowElderixCounters = new PerformanceCounterHelper<WorkflowElderixPerformanceCounters>(true);
            mWorkflowEmailCounters = new PerformanceCounterHelper<WorkflowEmailPerformanceCounters>(true);
            mWorkflowChatCounters = new PerformanceCounterHelper<WorkflowChatPerformanceCounters>(true);
            mWorkflowOpenMediaCounters = new PerformanceCounterHelper<WorkflowOpenMediaPerformanceCounters>(true);
            mWorkflowSMSCounters = new PerformanceCounterHelper<WorkflowSMSPerformanceCounters>(true);
            mWorkflowTotalInqueueCounters = new PerformanceCounterHelper<WorkflowTotalInqueuePerformanceCounters>(true);
            mWorkflowElderixInboundCounters = new PerformanceCounterHelper<WorkflowElderixInboundPerformanceCounters>(true);
            mWorkflowEmailInboundCounters = new PerformanceCounterHelper<WorkflowEmailInboundPerformanceCounters>(true);
            mWorkflowChatInboundCounters = new PerformanceCounterHelper<WorkflowChatInboundPerformanceCounters>(true);
            mWorkflowOpenMediaInboundCounters = new PerformanceCounterHelper<WorkflowOpenMediaInboundPerformanceCounters>(true);
            mWorkflowSMSInboundCounters = new PerformanceCounterHelper<WorkflowSMSInboundPerformanceCounters>(true);
            mWorkflowElderixOutboundCounters = new PerformanceCounterHelper<WorkflowElderixOutboundPerformanceCounters>(true);
            mWorkflowEmailOutboundCounters = new PerformanceCounterHelper<WorkflowEmailOutboundPerformanceCounters>(true);
            mWorkflowChatOutboundCounters = new PerformanceCounterHelper<WorkflowChatOutboundPerformanceCounters>(true);
            mWorkflowOpenMediaOutboundCounters = new PerformanceCounterHelper<WorkflowOpenMediaOutboundPerformanceCounters>(true);
            mWorkflowSMSOutboundCounters = new PerformanceCounterHelper<WorkflowSMSOutboundPerformanceCounters>(true);
            mWorkflowEmailInqueueCounters = new PerformanceCounterHelper<WorkflowEmailInqueuePerformanceCounters>(true);
            mWorkflowChatInqueueCounters = new PerformanceCounterHelper<WorkflowChatInqueuePerformanceCounters>(true);

            // Everything in this block shares one try. If any registration throws, the remaining
            // registrations and the LoggedIn subscription are skipped; the error is logged and
            // construction still finishes, but the cache is then never initialized by this
            // handler.
            try
            {
                // Every run-rate counter below is registered with this same one-hour sliding
                // window and an empty third argument.
                TimeSpan tSpan = TimeSpan.FromHours(1);
                SlidingWindowCounterHelper<WorkflowTotalPerformanceCounters>.Register(WorkflowTotalPerformanceCounters.TotalRunRate, tSpan, "");
                SlidingWindowCounterHelper<WorkflowElderixPerformanceCounters>.Register(WorkflowElderixPerformanceCounters.ElderixRunRate, tSpan, "");
                SlidingWindowCounterHelper<WorkflowEmailPerformanceCounters>.Register(WorkflowEmailPerformanceCounters.EmailRunRate, tSpan, "");
                SlidingWindowCounterHelper<WorkflowChatPerformanceCounters>.Register(WorkflowChatPerformanceCounters.ChatRunRate, tSpan, "");
                SlidingWindowCounterHelper<WorkflowOpenMediaPerformanceCounters>.Register(WorkflowOpenMediaPerformanceCounters.OpenMediaRunRate, tSpan, "");
                SlidingWindowCounterHelper<WorkflowSMSPerformanceCounters>.Register(WorkflowSMSPerformanceCounters.SMSRunRate, tSpan, "");
                SlidingWindowCounterHelper<WorkflowElderixInboundPerformanceCounters>.Register(WorkflowElderixInboundPerformanceCounters.ElderixInboundRunRate, tSpan, "");
                SlidingWindowCounterHelper<WorkflowEmailInboundPerformanceCounters>.Register(WorkflowEmailInboundPerformanceCounters.EmailInboundRunRate, tSpan, "");
                SlidingWindowCounterHelper<WorkflowChatInboundPerformanceCounters>.Register(WorkflowChatInboundPerformanceCounters.ChatInboundRunRate, tSpan, "");
                SlidingWindowCounterHelper<WorkflowOpenMediaInboundPerformanceCounters>.Register(WorkflowOpenMediaInboundPerformanceCounters.OpenMediaInboundRunRate, tSpan, "");
                SlidingWindowCounterHelper<WorkflowSMSInboundPerformanceCounters>.Register(WorkflowSMSInboundPerformanceCounters.SMSInboundRunRate, tSpan, "");
                SlidingWindowCounterHelper<WorkflowElderixOutboundPerformanceCounters>.Register(WorkflowElderixOutboundPerformanceCounters.ElderixOutboundRunRate, tSpan, "");
                SlidingWindowCounterHelper<WorkflowEmailOutboundPerformanceCounters>.Register(WorkflowEmailOutboundPerformanceCounters.EmailOutboundRunRate, tSpan, "");
                SlidingWindowCounterHelper<WorkflowChatOutboundPerformanceCounters>.Register(WorkflowChatOutboundPerformanceCounters.ChatOutboundRunRate, tSpan, "");
                SlidingWindowCounterHelper<WorkflowOpenMediaOutboundPerformanceCounters>.Register(WorkflowOpenMediaOutboundPerformanceCounters.OpenMediaOutboundRunRate, tSpan, "");
                SlidingWindowCounterHelper<WorkflowSMSOutboundPerformanceCounters>.Register(WorkflowSMSOutboundPerformanceCounters.SMSOutboundRunRate, tSpan, "");
                SlidingWindowCounterHelper<WorkflowTotalInqueuePerformanceCounters>.Register(WorkflowTotalInqueuePerformanceCounters.TotalInqueueRunRate, tSpan, "");
                SlidingWindowCounterHelper<WorkflowEmailInqueuePerformanceCounters>.Register(WorkflowEmailInqueuePerformanceCounters.EmailInqueueRunRate, tSpan, "");
                SlidingWindowCounterHelper<WorkflowChatInqueuePerformanceCounters>.Register(WorkflowChatInqueuePerformanceCounters.ChatInqueueRunRate, tSpan, "");

                // The cache is initialized with the config provider each time a login event fires,
                // not just once. The handler also keeps this provider reachable through
                // Authentication.Instance.
                Authentication.Instance.LoggedIn += (sender, arg) =>
                {
                    mWorkflowCaching.Initialize(mConfigProvider);
                };
            }
            catch (Exception ex)
            {
                // Logged and swallowed, so a counter or subscription failure does not stop the
                // provider from being constructed.
                Logger.Log(this, ex);
            }
        }

        /// <summary>
        /// Convenience overload that resolves the activity from the cache and discards the
        /// WorkflowApplication out value.
        /// </summary>
        public Task<Exception> RunWorkflow(IMediaRecord mediaRecord, ExecutingWorkflow workflow, params object[] extensions)
        {
            WorkflowApplication workflowApplication;
            return RunWorkflow(mediaRecord, workflow, out workflowApplication, extensions);
        }

        /// <summary>
        /// Same as the overload above, but with a caller-supplied activity, so no cache lookup
        /// takes place.
        /// </summary>
        public Task<Exception> RunWorkflow(IMediaRecord mediaRecord, Activity activity, ExecutingWorkflow workflow, params object[] extensions)
        {
            WorkflowApplication workflowApplication;
            return RunWorkflow(mediaRecord, activity, workflow, out workflowApplication, extensions);
        }

        /// <summary>
        /// Looks up the activity by the workflow's file path and the media record, then delegates
        /// to the activity-taking overload, which applies the validation check. A disabled workflow
        /// therefore yields a ValidationException result through this path. Any exception thrown
        /// synchronously during the lookup or the delegated start is caught below.
        /// </summary>
        public Task<Exception> RunWorkflow(IMediaRecord mediaRecord, ExecutingWorkflow workflow, out WorkflowApplication workflowApplication, params object[] extensions)
        {
            // Assigned first because an out parameter must be set on every path, including the
            // exception return and the missing-activity return.
            workflowApplication = null;

            try
            {
                var activity = mWorkflowCaching.GetActivity(workflow.FilePath, mediaRecord);

                if (activity != null)
                    return this.RunWorkflow(mediaRecord, activity, workflow, out workflowApplication, extensions);
            }
            catch (Exception e)
            {
                // The exception is logged against the media record before it is returned, so a
                // caller that only checks the task result still leaves a trace.
                this.ConversationLog(mediaRecord, e, true);
                return Task.FromResult(e);
            }

            // A missing activity ends here with a finished task whose result is null. An exception
            // thrown while loading or starting is written to the conversation log and returned as
            // the task result. For a missing activity the caller sees the same result as for a
            // normal start, so it cannot tell a workflow that ran from one that never started.
            return Task.FromResult((Exception)null);
        }

        /// <summary>
        /// Unlike the other overloads, this one takes a state-change callback. It also appends an
        /// ACD router extension from the factory to the caller's extensions before starting the
        /// workflow.
        /// </summary>
        public Task<Exception> RunWorkflow(IMediaRecord mediaRecord, ExecutingWorkflow workflow, out WorkflowApplication workflowApplication, Action<WorkflowState, WorkflowApplicationEventArgs> workflowStateChangedCallback, params object[] extensions)
        {
            workflowApplication = null;

            try
            {
                // Checked before the ACD extension is created or the activity is loaded, so a
                // disabled workflow costs no factory call and no cache lookup. The activity-taking
                // overload reports the same case as a ValidationException instead.
                if (IsWorkflowEnabledForValidation(workflow) == false)
                {
                    return Task.FromResult((Exception)null);
                }

                var acdExtension = mAcdRouterExtensionFactory.CreateAcdRouterExtension();
                // Copies the params array into a list so the ACD extension can be appended without
                // changing the caller's array. A null extensions array makes ToList throw, and the
                // catch below then returns that exception as the result.
                var exts = extensions.ToList();
                exts.Add(acdExtension);
                // Same cache lookup as in the overload above, by file path and media record.
                var activity = mWorkflowCaching.GetActivity(workflow.FilePath, mediaRecord);

                // Passes the type, name, callback and extended array to the overload that starts
                // the workflow, and returns that overload's task unchanged.
                if (activity != null)
                    return RunWorkflow(workflow.Type, workflow.Name, mediaRecord, activity, out workflowApplication, workflowStateChangedCallback, exts.ToArray());
            }
            catch (Exception e)
            {
                // Same handling as in the overload above: log against the media record, then
                // return the exception as the result instead of throwing it.
                this.ConversationLog(mediaRecord, e, true);
                return Task.FromResult(e);
            }

            // Like the overload above, a null activity ends as a completed task with a null
            // result, and a caught exception is returned as the task result. A workflow disabled
            // for validation also returns null here,
            // not an exception.
            return Task.FromResult((Exception)null);
        }

        /// <summary>
        /// Returns workflow.EnableForValidation and logs at error level when it is false. A null
        /// workflow would throw on the property read.
        /// </summary>
        private bool IsWorkflowEnabledForValidation(ExecutingWorkflow workflow)
        {
            if (false == workflow.EnableForValidation)
            {
                Logger.Log(this, Level.Error, "Workflow: {0}  is disabled for validation: Will Not Run", workflow.Name);

                return false;
            }

            return true;
        }

        /// <summary>
        /// Starts a caller-supplied activity with no state-change callback and without adding an
        /// ACD extension. It has no try/catch of its own, so a synchronous exception from the
        /// starting overload reaches the caller directly, unless this call came from the
        /// cache-lookup overload, whose catch wraps it.
        /// </summary>
        public Task<Exception> RunWorkflow(IMediaRecord mediaRecord, Activity activity, ExecutingWorkflow workflow, out WorkflowApplication workflowApplication, params object[] extensions)
        {
            workflowApplication = null;

            if (IsWorkflowEnabledForValidation(workflow) == true)
            {
                return this.RunWorkflow(workflow.Type, workflow.Name, mediaRecord, activity, out workflowApplication, null, extensions);
            }
            else
            {
                // A disabled workflow is reported as a completed task carrying a new
                // ValidationException, so a caller that checks for a non-null result treats it as
                // a failure.
                return Task.FromResult((Exception)new ValidationException());
            }
        }

        #endregion
    }
}
