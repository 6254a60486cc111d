/*
 * Caches workflow activities loaded from XAML files, counts unhandled workflow exceptions by media
 * type and direction, attaches extensions to new workflow applications, and tracks running
 * instances by Guid. WorkflowCaching keeps loaded activities in a concurrent dictionary keyed by
 * the path string passed to GetActivity. Each call to GetActivity first evicts one other cached
 * entry whose key contains the requested file's directory, then returns the cached activity or
 * loads and caches it. Initialize only subscribes logging handlers to configuration and download
 * events; it leaves the cache untouched. RemoveWorkflowInstance and Exists both act on
 * mWorkflowApplicationInstances, whose values pair an application with its workflow type.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Reactive.Linq;
using MassTransit;
using Elderix.PlatformGateway;
using Elderix.Routing.Common.Configuration;
using Elderix.Routing.Common.Logging;
using Elderix.Routing.Common.Performance;
using Elderix.Routing.Common.Sms;
using Elderix.Routing.Common.SyncFiles;
using Elderix.Routing.Common.WorkflowExtensions;
using Elderix.Routing.Workflow.Common.Media;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.EnterpriseServices.Client.Communications;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;

namespace Elderix.Routing.Common.Providers
{
    public partial class WorkflowProvider : IWorkflowProvider
    {
        /// <summary>
        /// Holds one variable name in the &lt;&lt;Name&gt;&gt; form, the same wrapping that
        /// GetVariableNameWithoutVariableIdentifier strips.
        /// </summary>
        private static readonly string[] mRedundantVariableNames =
        {
            "<<ReportingId>>"
        };

        #region private class WorkflowProvider.WorkflowCaching

        /// <summary>
        /// Returns System.Activities objects built from XAML file paths and reuses them across
        /// calls with the same path string; the client sync provider is used only to hook its
        /// download event.
        /// </summary>
        private class WorkflowCaching
        {
            /// <summary>
            /// Keyed by the exact xaml string with the default ordinal string comparison, so two
            /// spellings of the same file path become two separate entries.
            /// </summary>
            private readonly ConcurrentDictionary<string, System.Activities.Activity> mActivityCache;
            private readonly IClientSyncProvider mClientSyncProvider;

            /// <summary>
            /// The cache starts empty and is filled only by GetActivity; Initialize adds event
            /// handlers but never writes entries.
            /// </summary>
            public WorkflowCaching(IClientSyncProvider clientSyncProvider)
            {
                mActivityCache = new ConcurrentDictionary<string, System.Activities.Activity>();
                mClientSyncProvider = clientSyncProvider;
            }

            /// <summary>
            /// Every subscription here only writes log lines; observable errors go to Logger.Log as
            /// the onError handler. If one subscription throws, the ones set up before it stay
            /// active and the exception is logged rather than rethrown.
            /// </summary>
            public void Initialize(IConfigProvider configProvider)
            {
                try
                {
                    // Listen for changes to workflows and sub-routines
                    configProvider.Workflows.AsChildPropertyObservable()
                        .Where(args => args.PropertyName == Callflow.Properties.LatestFilename.Name)
                        .Subscribe(
                            arg =>
                            {
                                // ToString() here resolves to WorkflowCaching.ToString, so the log
                                // prefix is the class name.
                                Logger.Log(Level.Info, "{0} - Received Changes on Workflow: [{1}]", ToString(),
                                    arg.ChildElement.Name);
                            },
                            Logger.Log);

                    // The filter fires only when a subroutine's LatestFilename property changes;
                    // other property changes on the same child are ignored.
                    configProvider.Subroutines.AsChildPropertyObservable()
                        .Where(args => args.PropertyName == Subroutine.Properties.LatestFilename.Name)
                        .Subscribe(
                            arg =>
                            {
                                Logger.Log(Level.Info, "{0} - Received Changes on Subroutine: [{1}]", ToString(),
                                    arg.ChildElement.Name);
                            },
                            Logger.Log);

                    // Listen for deletions to workflows and sub-routines
                    configProvider.Workflows.AsCollectionObservable().Where(
                            args => args.Action == NotifyCollectionChangedAction.Remove).SelectMany(args => args.OldItems)
                        .Subscribe(
                            arg =>
                            {
                                Logger.Log(Level.Warning, "{0} - Workflow Deleted: [{1}]", ToString(), arg.Name);
                            },
                            Logger.Log);

                    // SelectMany flattens OldItems, so one removal event carrying several items
                    // logs one warning per removed item, for subroutines as for workflows above.
                    configProvider.Subroutines.AsCollectionObservable().Where(
                            args => args.Action == NotifyCollectionChangedAction.Remove).SelectMany(args => args.OldItems)
                        .Subscribe(
                            arg =>
                            {
                                Logger.Log(Level.Warning, "{0} - Subroutine Deleted: [{1}]", ToString(), arg.Name);
                            },
                            Logger.Log);

                    // Only successful downloads of workflow folder content are logged, one line
                    // per downloaded file name; failed or other-content downloads produce nothing.
                    mClientSyncProvider.ClientSync.DownloadCompleted += (e, args) =>
                    {
                        if (args.DownloadSuccessful && args.DownloadContentType == DownloadContentType.WorkflowFolder)
                        {
                            foreach (var fileName in args.DownloadedFileNames)
                            {
                                Logger.Log(Level.Info, "{0} - Downloaded workflow: {1}", ToString(), fileName);
                            }
                        }
                    };
                }
                catch (Exception ex)
                {
                    Logger.Log(ex);
                }
            }

            /// <summary>
            /// Returns the cached or freshly loaded activity, or null when loading fails. A null or
            /// empty xaml is only logged, not rejected: execution continues into both try blocks,
            /// and any exception there is logged as a warning with null returned.
            /// </summary>
            public System.Activities.Activity GetActivity(string xaml, IMediaRecord mediaRecord = null)
            {
                System.Activities.Activity retVal = null;

                // This should never happen
                if (string.IsNullOrEmpty(xaml))
                {
                    this.ConversationLog(Level.Warning, mediaRecord,
                        "GetActivity: An empty xaml file name was passed in. No activity can be found. Stack: [{0}]",
                        Environment.StackTrace);
                }

                // Look in the activity cache, if the item exists, execute that, else
                // Load up the activity and look inside the executing folder, if the activity exists, execute that and
                // Remove that (as the item was in executing)
                // If its not there, try reload the activity, this way, its removed from the cache and can be loaded the next time
                try
                {
                    // Eviction picks the first cached key, other than xaml itself, that contains
                    // the directory of xaml as a substring. Example: requesting C:\wf\v2\Main.xaml
                    // with C:\wf\v2\Old.xaml cached evicts Old.xaml but keeps Main.xaml. Because
                    // the match is a substring test, C:\wf\v2b\X.xaml would match too. At most one
                    // entry is removed per call.
                    var item = mActivityCache.FirstOrDefault((arg) =>
                    {
                        var dir = Path.GetDirectoryName(xaml);
                        return arg.Key != xaml && dir != null && arg.Key.Contains(dir);
                    });

                    // When nothing matches, FirstOrDefault returns a default pair whose Key is
                    // null, so this skips eviction.
                    if (item.Key != null)
                    {
                        // TryRemove fails and leaves value null when another thread removed the
                        // same key first; that case is logged as an error below.
                        mActivityCache.TryRemove(item.Key, out var value);
                        if (value != null)
                        {
                            this.ConversationLog(Level.Info, mediaRecord,
                                "{0} - Successfully removed old cache for Workflow: [{1}].",
                                ToString(),
                                Path.GetFileName(item.Key));
                        }
                        else
                        {
                            this.ConversationLog(Level.Error, mediaRecord,
                                "{0} - Failed to remove old cache for Workflow: [{1}].",
                                ToString(),
                                Path.GetFileName(item.Key));
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A failure during eviction is logged and does not stop the lookup that
                    // follows.
                    this.ConversationLog(Level.Warning, mediaRecord,
                        "Error occured trying to update the workflow provider cache with workflow: [{0}]. Error message: {1}", xaml, ex);
                }

                // Reload and run the activity, that way its cached so that the next execution has a cached version
                try
                {
                    // TryGetValue checks and reads in one atomic step. If another thread evicts the
                    // entry first, the activity is loaded again below.
                    if (mActivityCache.TryGetValue(xaml, out retVal))
                    {
                        // Use the cached version of the activity
                        this.ConversationLog(Level.Info, mediaRecord, "{0} - Executing existing cached Workflow: [{1}]", ToString(),
                            Path.GetFileName(xaml));
                    }
                    else
                    {
                        // Add the activity to the cache
                        retVal = System.Activities.XamlIntegration.ActivityXamlServices.Load(xaml);

                        // Load reads and parses the file on every cache miss; an exception from it
                        // leaves retVal null.
                        this.ConversationLog(Level.Info, mediaRecord, "{0} - Caching Workflow: {1}", ToString(), Path.GetFileName(xaml));

                        // If another thread cached the same key in the meantime, TryAdd returns
                        // false. This thread still returns its own newly loaded instance, so two
                        // callers can hold different activity objects for one path.
                        mActivityCache.TryAdd(xaml, retVal);

                        // The count covers entries added by all threads, not only by this call.
                        this.ConversationLog(Level.Info, mediaRecord, "{0} - There is a total of [{1}] cached Workflow(s).", ToString(), mActivityCache.Count);
                        this.ConversationLog(Level.Info, mediaRecord, "{0} - Executing newly cached Workflow: [{1}]", ToString(), Path.GetFileName(xaml));
                    }
                }
                catch (Exception ex)
                {
                    // retVal keeps whatever was assigned before the throw: null if Load failed,
                    // the loaded activity if a later step threw.
                    this.ConversationLog(Level.Warning, mediaRecord,
                        "Error occured trying to run workflow: [{0}]. Error message: {1}", xaml, ex);
                }

                return retVal;
            }

            public override string ToString()
            {
                // Used as the prefix in this class's log messages.
                return typeof(WorkflowCaching).Name;
            }
        }

        #endregion private class WorkflowProvider.WorkflowCaching

        /// <summary>
        /// Bumps the total counter and then up to four independent chains: media, inbound, outbound
        /// and inqueue. Platform and workflow type come from the &lt;&lt;WorkflowType&gt;&gt; and
        /// &lt;&lt;PlatformType&gt;&gt; variables of the media record. Counters incremented before
        /// an exception stay incremented.
        /// </summary>
        private void UpdateUnhandledExceptionCounters(IMediaRecord mediaRecord)
        {
            try
            {
                var workflowType = mediaRecord.GetVariableData<WorkflowType>("<<WorkflowType>>");
                var platformType = mediaRecord.GetVariableData<PlatformType>("<<PlatformType>>");

                // Update the total counter
                mWorkflowTotalCounters.Increment(WorkflowTotalPerformanceCounters
                    .TotalUnhandledExceptionCount);

                // The media-type chain checks platform first: on the Elderix platform only the
                // Elderix counter is bumped, whatever the workflow type is.
                if (platformType == PlatformType.Elderix)
                {
                    // Because the Elderix test comes first, an Elderix EmailInbound error bumps
                    // the Elderix media counter here and never the email media counter.
                    mWorkflowElderixCounters
                        .Increment(WorkflowElderixPerformanceCounters.ElderixUnhandledExceptionCount);
                }
                else if (WorkflowTypeHelper.IsEmailType(workflowType))
                {
                    // Outside Elderix, only the first helper that accepts the type wins, so a type
                    // matched by several helpers counts under email before chat, open media or
                    // SMS.
                    mWorkflowEmailCounters
                        .Increment(WorkflowEmailPerformanceCounters.EmailUnhandledExceptionCount);
                }
                else if (WorkflowTypeHelper.IsChatType(workflowType))
                {
                    mWorkflowChatCounters
                        .Increment(WorkflowChatPerformanceCounters.ChatUnhandledExceptionCount);
                }
                else if (WorkflowTypeHelper.IsOpenMediaType(workflowType))
                {
                    mWorkflowOpenMediaCounters
                        .Increment(WorkflowOpenMediaPerformanceCounters.OpenMediaUnhandledExceptionCount);
                }
                else if (WorkflowTypeHelper.IsSMSType(workflowType))
                {
                    mWorkflowSMSCounters
                        .Increment(WorkflowSMSPerformanceCounters.SMSUnhandledExceptionCount);
                }

                // Each direction chain is independent of the media chain, so one error can
                // increment the total, a media counter, a direction counter and an inqueue
                // counter. For example, a ChatInbound error outside Elderix bumps total, chat and
                // chat-inbound.
                if (platformType == PlatformType.Elderix &&
                    workflowType == WorkflowType.Voice)
                {
                    // Elderix inbound requires the exact Voice type. An Elderix EmailInbound error
                    // fails this test and falls to the email inbound branch, so it counts as
                    // Elderix media but email inbound.
                    mWorkflowElderixInboundCounters.Increment(
                        WorkflowElderixInboundPerformanceCounters.ElderixInboundUnhandledExceptionCount);
                }
                else if (workflowType == WorkflowType.EmailInbound)
                {
                    // These inbound branches ignore the platform and match exact workflow types
                    // only.
                    mWorkflowEmailInboundCounters.Increment(
                        WorkflowEmailInboundPerformanceCounters.EmailInboundUnhandledExceptionCount);
                }
                else if (workflowType == WorkflowType.ChatInbound)
                {
                    mWorkflowChatInboundCounters.Increment(
                        WorkflowChatInboundPerformanceCounters
                            .ChatInboundUnhandledExceptionCount);
                }
                else if (workflowType == WorkflowType.OpenMediaInbound)
                {
                    mWorkflowOpenMediaInboundCounters.Increment(
                        WorkflowOpenMediaInboundPerformanceCounters
                            .OpenMediaInboundUnhandledExceptionCount);
                }
                else if (workflowType == WorkflowType.SMSInbound)
                {
                    mWorkflowSMSInboundCounters.Increment(
                        WorkflowSMSInboundPerformanceCounters
                            .SMSInboundUnhandledExceptionCount);
                }

                // The Elderix case here accepts any outbound type, while the branches after it
                // match exact workflow types.
                if (platformType == PlatformType.Elderix && WorkflowTypeHelper.IsOutboundType(workflowType))
                {
                    // A non-Elderix type that IsOutboundType accepts but that is none of the four
                    // exact types below bumps no outbound counter.
                    mWorkflowElderixOutboundCounters.Increment(
                        WorkflowElderixOutboundPerformanceCounters
                            .ElderixOutboundUnhandledExceptionCount);
                }
                else if (workflowType == WorkflowType.EmailOutbound)
                {
                    mWorkflowEmailOutboundCounters.Increment(
                        WorkflowEmailOutboundPerformanceCounters
                            .EmailOutboundUnhandledExceptionCount);
                }
                else if (workflowType == WorkflowType.ChatOutbound)
                {
                    mWorkflowChatOutboundCounters.Increment(
                        WorkflowChatOutboundPerformanceCounters
                            .ChatOutboundUnhandledExceptionCount);
                }
                else if (workflowType == WorkflowType.OpenMediaOutbound)
                {
                    mWorkflowOpenMediaOutboundCounters.Increment(
                        WorkflowOpenMediaOutboundPerformanceCounters
                            .OpenMediaOutboundUnhandledExceptionCount);
                }
                else if (workflowType == WorkflowType.SMSOutbound)
                {
                    mWorkflowSMSOutboundCounters.Increment(
                        WorkflowSMSOutboundPerformanceCounters
                            .SMSOutboundUnhandledExceptionCount);
                }

                // Any type the helper accepts bumps the total inqueue counter, while the per-media
                // chain below covers only EmailInqueue and ChatInqueue; another accepted type
                // counts only in the total.
                if (WorkflowTypeHelper.IsInqueueType(workflowType))
                {
                    mWorkflowTotalInqueueCounters.Increment(
                        WorkflowTotalInqueuePerformanceCounters
                            .TotalInqueueUnhandledExceptionCount);
                }

                if (workflowType == WorkflowType.EmailInqueue)
                {
                    mWorkflowEmailInqueueCounters.Increment(
                        WorkflowEmailInqueuePerformanceCounters
                            .EmailInqueueUnhandledExceptionCount);
                }
                else if (workflowType == WorkflowType.ChatInqueue)
                {
                    mWorkflowChatInqueueCounters.Increment(
                        WorkflowChatInqueuePerformanceCounters
                            .ChatInqueueUnhandledExceptionCount);
                }
            }
            catch (InvalidOperationException ex)
            {
                // InvalidOperationException is logged as a warning with its message only; every
                // other exception is logged in full. Neither is rethrown to the caller.
                Logger.Log(Level.Warning, "{0} - Failed to update performance counter: {1}", this, ex.Message);
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }

        /// <summary>Adds the parameter and capability extensions to the workflow instance.</summary>
        /// <param name="workflowApplication">The workflow application.</param>
        /// <param name="extensions">The extensions.</param>
        private void AddWorkflowExtensions(System.Activities.WorkflowApplication workflowApplication, IEnumerable<object> extensions)
        {
            // Module extensions go in first, then the shared fields below, then the provider
            // itself.
            var allExtensions = new List<object>();

            // All modules may choose to pass in a list of extensions, but cannot have a list of lists
            extensions.ToList().ForEach(e =>
            {
                // Flattening goes one level deep: a nested list inside a list is added as a single
                // object, and nulls inside a list are added, while top-level nulls are skipped. A
                // List<string> is not an IList<object>, so it is added whole. A null extensions
                // argument makes ToList throw.
                if (e is IList<object> lst)
                {
                    lst.ToList().ForEach(allExtensions.Add);
                }
                else if (e != null)
                {
                    allExtensions.Add(e);
                }
            });

            // Add all the remaining modular extensions
            foreach (var e in allExtensions)
            {
                // Each flattened element is added exactly as given, duplicates included.
                workflowApplication.Extensions.Add(e);
            }

            // Next, attach all static extensions
            if (mEmailExtension != null)
            {
                // Each of these shared fields is added only when set, so an unset field leaves
                // that extension missing from the application.
                workflowApplication.Extensions.Add(mEmailExtension);
            }

            if (mDatabaseExtension != null)
            {
                workflowApplication.Extensions.Add(mDatabaseExtension);
            }

            if (mTimeExtension != null)
            {
                workflowApplication.Extensions.Add(mTimeExtension);
            }

            if (mRealtimeProvider != null)
            {
                workflowApplication.Extensions.Add(mRealtimeProvider);
            }

            if (mConfigProvider != null)
            {
                workflowApplication.Extensions.Add(mConfigProvider);
            }

            if (mSmsClientExtension != null)
            {
                workflowApplication.Extensions.Add(mSmsClientExtension);
            }

            if (mServiceBus != null)
            {
                workflowApplication.Extensions.Add(mServiceBus);
            }

            if (mWorkflowInstanceInfoFactory != null)
            {
                // Unlike the shared instances around it, this creates a new instance-info object
                // for each workflow application.
                workflowApplication.Extensions.Add(mWorkflowInstanceInfoFactory.CreateWorkflowInstanceInfo());
            }

            if (mScheduler != null)
            {
                workflowApplication.Extensions.Add(mScheduler);
            }

            if (mTrackingParticipant != null)
            {
                workflowApplication.Extensions.Add(mTrackingParticipant);
            }

            if (mAlarmProvider != null)
            {
                workflowApplication.Extensions.Add(mAlarmProvider);
            }

            if (mReportingProvider != null)
            {
                workflowApplication.Extensions.Add(mReportingProvider);
            }

            if (mOfferToAgentExtension != null)
            {
                workflowApplication.Extensions.Add(mOfferToAgentExtension);
            }

            if (mWaitForPickRequestExtension != null)
            {
                workflowApplication.Extensions.Add(mWaitForPickRequestExtension);
            }

            if (mWaitForHangupMonitorExtension != null)
            {
                workflowApplication.Extensions.Add(mWaitForHangupMonitorExtension);
            }

            if (mWaitForAnswerExtension != null)
            {
                workflowApplication.Extensions.Add(mWaitForAnswerExtension);
            }

            if (mBounceProtectionExtension != null)
            {
                workflowApplication.Extensions.Add(mBounceProtectionExtension);
            }

            if (mSmsServiceWrapper != null)
            {
                workflowApplication.Extensions.Add(mSmsServiceWrapper);
            }

            if (mRenvoVikDiagnosticsExtension != null)
            {
                workflowApplication.Extensions.Add(mRenvoVikDiagnosticsExtension);
            }

            // Add this last
            workflowApplication.Extensions.Add(this);
        }

        /// <summary>Removes the workflow instance.</summary>
        /// <param name="key">The key.</param>
        /// <param name="workflowApplication">The wf application.</param>
        /// <returns>
        ///     <c>true</c> if the instance could be removed, <c>false</c> otherwise.
        /// </returns>
        private bool RemoveWorkflowInstance(Guid key, out System.Activities.WorkflowApplication workflowApplication)
        {
            // Set first so that a failed removal hands back null through the out parameter.
            workflowApplication = null;
            Pair<System.Activities.WorkflowApplication, WorkflowType> result;

            // TryRemove is atomic: when two callers race on the same key, only one gets true and
            // the application. The workflow type half of the pair is discarded.
            var retVal = mWorkflowApplicationInstances.TryRemove(key, out result);

            if (retVal)
            {
                workflowApplication = result.First;
            }

            return retVal;
        }

        /// <summary>
        /// Turns <![CDATA[<<VariableName>>]]> into VariableName
        /// </summary>
        /// <param name="variableName">The name no identifier.</param>
        /// <returns></returns>
        private static string GetVariableNameWithoutVariableIdentifier(string variableName)
        {
            // Every occurrence is removed, not just the outer pair. "<<A>>" becomes "A",
            // "<<A>>B>>" becomes "AB", and a name without markers comes back unchanged. A null
            // name throws.
            return variableName.Replace("<<", string.Empty).Replace(">>", string.Empty);
        }

        #region IWorkflowProvider Members

        /// <summary>
        /// These are public static fields without readonly, so an assignment anywhere changes the
        /// value every reader sees.
        /// </summary>
        public static string cOutboundMakeCall = "ExecutingOutboudMakeCall";
        public static string cTransferOrConferenceInProgress = "26f35322-0086-4ddc-b4aa-1d7e6f87f4bb";
        public static string cAgentWorkflowId = "AgentWorkflowAppId";
        public static string cMediaWorkflowId = "MediaWorkflowAppId";
        public static string OutboundDialerTag = "OutboundDialer";
        public static string IsCallbackConference = "IsCallbackConference";

        /// <summary>
        /// The answer holds only at the moment of the check; a concurrent RemoveWorkflowInstance
        /// can remove the same id right after it returns true.
        /// </summary>
        public bool Exists(Guid wfId)
        {
            return mWorkflowApplicationInstances.ContainsKey(wfId);
        }

        #endregion IWorkflowProvider Members
    }
}
