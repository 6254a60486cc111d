/*
 * Transfers an inbound contact from a workflow to a resolved destination as an asynchronous
 * workflow activity, then continues along a success, abandoned or failure branch. BeginExecute
 * gathers the workflow extensions and settings and runs PerformAction on another thread through a
 * delegate's BeginInvoke. EndExecute calls EndInvoke, which rethrows whatever PerformAction threw,
 * and picks the branch from that outcome. PerformAction either interflows chat, e-mail and SMS
 * contacts through the conversation router or drives a voice transfer that retries across a queue
 * group. The resolved destination and queue-group state live in instance fields that PerformAction
 * writes and EndExecute later reads, while the remaining members validate the settings and expose
 * branches for reporting and bookmark resumption.
 */
#region

using System;
using System.Activities;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Elderix.Routing.Common;
using Elderix.Routing.Common.Configuration;
using Elderix.Routing.Common.WorkflowExtensions;
using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Activities.Extensions;
using Elderix.Routing.Workflow.Activities.Interfaces;
using Elderix.Routing.Workflow.Activities.Properties;
using Elderix.Routing.Workflow.Common;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Common.Telephony;
using jaltaRen.Application.Data.RealTime.Statistics;
using jaltaRen.CallControl.Events;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using MediaTransferFailed = jaltaRen.Server.Messaging.Media.MediaTransferFailed;
using MediaTransferred = jaltaRen.Server.Messaging.Media.MediaTransferred;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using Elderix.Routing.Common.Ccmwa;
using Elderix.Routing.Common.MediaProviders;
using Elderix.Routing.Common.Providers;
using jaltaRen.Configuration.BusinessObjects.MediaServers;
using Elderix.Routing.Common.Sms;
using Elderix.Routing.Workflow.Common.Realtime;
using jaltaRen.Storage.Common.Models;


#endregion

#region

using MassTransit;
using Elderix.Routing.Common.Reporting;
using Rebex;


#endregion

namespace Elderix.Routing.Workflow.Activities.Inbound.StaticBranch {
    #region

    using jaltaRen.Framework.Common.ExtensionMethods;

    #endregion

    /// <summary>
    /// Besides the success and failure branches it overrides, this activity adds an abandoned
    /// branch and acts as its own bookmark index, so it can resume directly into any of its
    /// branches.
    /// </summary>
    public class TransferActivity : ReportableActivity, IBookmarkIndex, IBookmarkable {
        #region Fields

        /// <summary>
        /// Holds PerformAction as a delegate instance so that BeginExecute can start it with
        /// BeginInvoke. EndExecute must call EndInvoke on this same instance to collect the result
        /// or the rethrown exception.
        /// </summary>
        private readonly TransferAction mPerformActionDelegate;
        /// <summary>
        /// PerformAction recreates this on every run and passes it to each GetDestinationRuntime
        /// call. Its QueueCountInQGrp value sets how many transfer attempts the retry loop makes.
        /// </summary>
        private VirtualQInfo mVirutalQInfo;
        private readonly ICcmwaConnector mCcmwaConnector;
        private readonly IMessageIndexController mMessageIndexController;
        /// <summary>
        /// Written by PerformAction when it resolves the destination and again on each retry.
        /// EndExecute reads it after EndInvoke to report the destination that was actually used on
        /// success.
        /// </summary>
        private string mFinalDestination = string.Empty;

        /// <summary>
        /// Chains to the parameterless constructor first so all defaults are set, then stores the
        /// two collaborators that only the chat and SMS failure path in EndExecute uses.
        /// </summary>
        public TransferActivity(ICcmwaConnector ccmwaConnector, IMessageIndexController messageIndexController) : this() {
            mCcmwaConnector = ccmwaConnector;
            mMessageIndexController = messageIndexController;
        }
        #endregion

        #region Members

        #region Required Delegates/Props

        #region AbandonedBranch

        /// <summary>
        /// Hidden from the property grid. It is registered in CacheMetadata and scheduled when the
        /// transfer ends because the call was abandoned or the agent disconnected.
        /// </summary>
        [Browsable(false)]
        public ActivityAction AbandonedBranch { get; set; }

        #endregion

        #region SuccessBranch

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override ActivityAction SuccessBranch { get; set; }

        #endregion

        #region FailureBranch

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override ActivityAction FailureBranch { get; set; }

        #endregion

        #region Destination

        /// <summary>
        /// Backing field that starts empty rather than null, so the validation and resolution code
        /// can read it before any value has been set.
        /// </summary>
        private string mDestination = string.Empty;

        [Browsable(true)]
        [GlobalizedProperty("Destination", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources", Description = "Desc_Destination")]
        [Category("Dialing")]
        public string Destination {
            get {
                return mDestination;
            }
            set {
                // Trims on assignment so that the phone-number validation and the runtime
                // resolution both see the destination without surrounding whitespace.
                mDestination = value.Trim();
            }
        }

        #endregion

        #region DestinationRefId

        /// <summary>
        /// Used in place of Destination whenever DestinationType is not String. In that case
        /// validation rejects Guid.Empty, and for Queue or VirtualQueue interflows it is taken
        /// directly as the target queue id.
        /// </summary>
        [Browsable(false)]
        public Guid DestinationRefId { get; set; }

        #endregion

        #region DestinationType

        /// <summary>
        /// Chooses between a literal Destination string and a referenced entity, which changes both
        /// the validation rules and the way an interflow target queue is found.
        /// </summary>
        [Browsable(false)]
        public TransferDestinationType DestinationType { get; set; }

        #endregion

        #region TransferType

        [Category("Dialing")]
        [Browsable(true)]
        [GlobalizedProperty("Text_SelectTransferType", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources", Description = "Desc_TransferType")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue(TransferTypes.Blind)]
        public TransferTypes TransferType { get; set; }

        #endregion

        #region CampOnBusy

        [Category("Dialing")]
        [Browsable(true)]
        [GlobalizedProperty("Text_SelectCampOnBusy", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources", Description = "Desc_CampOnBusy")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue(false)]

        public bool CampOnBusy { get; set; }

        #endregion

        #region ExternalTransfer

        /// <summary>
        /// Passed to CallControlHelper when the destination is resolved at runtime.
        /// </summary>
        [Category("Dialing")]
        [Browsable(true)]
        [GlobalizedProperty("Text_SelectExternalTransfer", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources", Description = "Desc_ExtTransfer")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue(null)]

        public bool ExternalTransfer { get; set; }

        #endregion

        #region MaintainQueuePriority

        /// <summary>
        /// Forwarded both to the conversation router interflow and to the voice transfer call.
        /// </summary>
        [Category("Dialing")]
        [Browsable(true)]
        [GlobalizedProperty("Text_MaintainQueuePriority", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources", Description = "Desc_MaintainQueuePriority")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue(false)]

        #endregion

        public bool MaintainQueuePriority { get; set; }

        #region SwitchTimeout

        /// <summary>
        /// Converted to milliseconds for the transfer. PerformAction replaces a zero or negative
        /// value with 10 seconds, and the constructor also defaults it to 10 seconds.
        /// </summary>
        [Category("Timeout")]
        [Browsable(true)]
        [GlobalizedProperty("TimeoutDuration", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources", Description = "Desc_Timeout")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public TimeSpan SwitchTimeout { get; set; }

        #endregion

        #region SipEndpointDestinationType

        [Browsable(false)]
        public SipEndpointDestinationType SipEndpointDestinationType { get; set; }

        #endregion

        #endregion

        #region Constructor

        /// <summary>
        /// Sets the defaults: a blind transfer to a literal, empty destination. It marks the
        /// activity asynchronous so the Begin/End pair is used, binds the delegate, and creates
        /// AbandonedBranch so later code can dereference it without a null check.
        /// </summary>
        public TransferActivity() {
            TransferType = TransferTypes.Blind;
            CampOnBusy = false;
            DestinationRefId = Guid.Empty;
            Destination = string.Empty;
            DestinationType = TransferDestinationType.String;
            MaintainQueuePriority = false;
            IsAsync = true;
            mPerformActionDelegate = PerformAction;
            AbandonedBranch = new ActivityAction();
            SwitchTimeout = TimeSpan.FromSeconds(10);
            SipEndpointDestinationType = SipEndpointDestinationType.SipUri;
        }

        #endregion

        #region CacheMetadata

        /// <summary>
        /// Registers AbandonedBranch with the runtime so it can be scheduled, then records
        /// design-time errors through Validate.
        /// </summary>
        protected override void CacheMetadata(NativeActivityMetadata metadata) {
            base.CacheMetadata(metadata);
            metadata.AddDelegate(AbandonedBranch);
            Validate(metadata);
        }

        #endregion

        #region BeginExecute

        /// <summary>
        /// Every extension and argument value is read here and passed as a parameter, so
        /// PerformAction, which runs on another thread, never touches the activity context.
        /// </summary>
        protected override IAsyncResult BeginExecute(NativeActivityContext context, AsyncCallback callback, object state) {

            var externalDestinationTransferInterflowToCQ = false;
            BookmarkExtension.RegisterIndex(context, this);

            var wfInstanceInfo = context.GetExtension<IWorkflowInstanceInfo>();
            if (wfInstanceInfo != null) {
                // Only chat, e-mail and SMS inbound workflows count as interflow. When the
                // IWorkflowInstanceInfo extension is absent, the flag stays false and the voice
                // transfer path is taken.
                if (wfInstanceInfo.WorkflowType() == WorkflowType.ChatInbound || wfInstanceInfo.WorkflowType() == WorkflowType.EmailInbound || wfInstanceInfo.WorkflowType() == WorkflowType.SMSInbound) {
                    externalDestinationTransferInterflowToCQ = true;
                }
            }

            // BeginInvoke runs PerformAction asynchronously. When it finishes, the callback lets
            // the runtime call EndExecute with the returned IAsyncResult.
            return mPerformActionDelegate.BeginInvoke(context.GetExtension<IVoiceActions>(), MediaRecord.Get(context), context.GetExtension<IAlarmProvider>(), context.GetExtension<IRealtimeProvider>(), context.GetExtension<IConversationRouterExtension>(), Destination, DestinationRefId, DestinationType, TransferType, CampOnBusy, ExternalTransfer, externalDestinationTransferInterflowToCQ, SwitchTimeout, context.GetExtension<IServiceBus>(), MaintainQueuePriority, context.GetExtension<IConfigProvider>(), context.GetExtension<IReportingProvider>(), callback, state);
        }

        #endregion

        #region PerformAction

        /// <summary>
        /// Runs off the workflow thread and reports failure only by throwing, because EndExecute
        /// learns the outcome solely from EndInvoke. It resolves the destination once, validates
        /// it, and then follows either the interflow path or the voice transfer path.
        /// </summary>
        private void PerformAction(IVoiceActions actions, IMediaRecord mediaRecord, IAlarmProvider alarmProvider, IRealtimeProvider realTimeProvider, IConversationRouterExtension conversationRouter, string destination, Guid destinationRefID, TransferDestinationType destinationType, TransferTypes transferType, bool campOnBusy, bool extTransfer, bool isInterflow, TimeSpan switchTimeout, IServiceBus serviceBus, bool maintainPriority, IConfigProvider configProvider, IReportingProvider reportingProvider) {
            var globalCallID = mediaRecord.GetVariableData<string>("<<GlobalCallId>>");
            var workflowType = mediaRecord.GetVariableData<WorkflowType>("<<WorkflowType>>");
            var mediaServerRefId = mediaRecord.GetVariableData<Guid>("<<MediaId>>");
            // The helper receives the destination settings and the configuration cache. Each call
            // to GetDestinationRuntime returns the next destination to try and updates
            // mVirutalQInfo.
            var callControlHelper = new CallControlHelper(alarmProvider, realTimeProvider, destination, destinationRefID, destinationType, extTransfer, mediaRecord, configProvider, configProvider.EntityCache);
            mVirutalQInfo = new VirtualQInfo();
            var finalDestinationByRef = string.Empty;
            // Returns the destination that is validated and reported. It also writes
            // finalDestinationByRef, which is the value the voice transfer actually dials.
            mFinalDestination = callControlHelper.GetDestinationRuntime(ref finalDestinationByRef, mVirutalQInfo);
            // An invalid resolved destination is logged with the configured destination text and
            // thrown. EndExecute then treats it as an ordinary failure and schedules
            // FailureBranch.
            if (!TelephonyHelper.IsValidDN(mFinalDestination)) {
                Logger.Log(Level.Error, LoggingTokens.GetRedirectToken(mediaRecord), string.Format("{0} - Invalid Destination: [{1}].", this, destination));
                throw new Exception("Invalid destination");
            }
            // Example: a SwitchTimeout of 2.5 seconds gives 2500 ms, while a timeout of zero or
            // less falls back to 10000 ms.
            var timeoutMS = switchTimeout > TimeSpan.Zero ? Convert.ToInt32(switchTimeout.TotalMilliseconds) : Convert.ToInt32(TimeSpan.FromSeconds(10).TotalMilliseconds);
            var entityCache = configProvider.EntityCache;
            // Chat, e-mail and SMS contacts on a platform other than Elderix are handed to the
            // conversation router instead of being transferred by the voice actions.
            if (isInterflow && mediaRecord.GetVariableData<PlatformType>("<<PlatformType>>") != PlatformType.Elderix) {
                // Picks the target queue. For an Extension destination it finds the queue whose
                // dialable number equals the resolved destination on the record's media server,
                // and for Queue or VirtualQueue destinations it uses the referenced id. Any other
                // case leaves the id empty, which selects an external interflow.
                var queueRefID = Guid.Empty;
                if (destinationType == TransferDestinationType.Extension) {
                    var queue = entityCache.GetDevice<QueueBase>(queue1 => queue1.Dialable == mFinalDestination && queue1.MediaServerRefId == mediaServerRefId);
                    if (queue != null) {
                        queueRefID = queue.ID;
                    }
                }

                if (destinationType == TransferDestinationType.Queue || destinationType == TransferDestinationType.VirtualQueue) {
                    queueRefID = destinationRefID;
                }

                if (queueRefID != Guid.Empty) {
                    var intfTracemessage = string.Format("Attempting to Interflow to queue  [{0}]", queueRefID);
                    TraceHelper.ConversationLog(this, Level.Verbose, mediaRecord, intfTracemessage);
                    if (conversationRouter != null) {
                        // Wait blocks the worker thread until the router finishes. This branch has
                        // no catch of its own, so any AggregateException from Wait reaches
                        // EndExecute unchanged and is handled by its general catch.
                        conversationRouter.InterflowItem(mediaRecord, queueRefID.ToString(), maintainPriority, OutQueueEventCause.Redirected, AcdConversationState.Interflowed).Wait();
                    } else {
                        throw new Exception("ConversationManager is null");
                    }
                } else {
                    // The external interflow is attempted only when a media server exists for the
                    // record's media id. When none is found, this branch does nothing and
                    // PerformAction returns normally, so EndExecute reports success.
                    var mediaServer = entityCache.GetDevice<MediaServerBase>(mediaServerRefId);
                    if (mediaServer != null) {
                        var conversation = new Conversation();
                        conversation.ConversationId = globalCallID;
                        conversation.MediaServerType = mediaServer.MediaServerType;
                        var externalIntfTracemessage = string.Format("Attempting to Interflow to an external destination  [{0}]", mFinalDestination);
                        TraceHelper.ConversationLog(this, Level.Verbose, mediaRecord, externalIntfTracemessage);
                        conversationRouter.InterflowItem(mediaRecord, mFinalDestination, maintainPriority, OutQueueEventCause.Redirected, AcdConversationState.Interflowed).Wait();
                    }
                }
            } else {
                // The finally block below clears the in-progress flag that is set next, whether
                // the transfer succeeds or throws.
                try {
                    var variableInProgress = mediaRecord.CreateOrGetRuntimeVariable(WorkflowProvider.cTransferOrConferenceInProgress);
                    mediaRecord.UpdateVariableData(variableInProgress.ID, true, variableInProgress, false);
                    // Manual position reset is requested only for voice or response workflows
                    // whose actions are FreeSwitch actions.
                    var resetPositionManually = (workflowType == WorkflowType.Voice || workflowType == WorkflowType.Response) && actions is IFreeSwitchActions;

                    var searchRequest = 0;
                    // Example: with 3 queues in the group, the loop makes up to 3 attempts. A
                    // count of 0 gives a single attempt, so the first failure is rethrown.
                    var maxSearchRequest = mVirutalQInfo.QueueCountInQGrp > 0 ? mVirutalQInfo.QueueCountInQGrp : 1;

                    while (searchRequest < maxSearchRequest) {
                        try {
                            // Dials finalDestinationByRef rather than mFinalDestination. Wait
                            // wraps any failure in an AggregateException, which the catch below
                            // counts as one failed attempt.
                            actions.Transfer(mediaRecord, transferType, finalDestinationByRef, campOnBusy, isInterflow, timeoutMS, maintainPriority, true, resetPositionManually, actions is IFreeSwitchActions).Wait();
                            Logger.Log(Level.Verbose, LoggingTokens.GetRedirectToken(mediaRecord), "{0} Actions.Transfer [destination]:[{1}], [mFinalDestination]:[{2}], [finalDestinationByRef]:[{3}] ", this, destination, mFinalDestination, finalDestinationByRef);
                            break;
                        } catch (Exception ex) {
                            // Trace with 3 queues: the first and second failures raise the counter
                            // to 1 and 2 and resolve the next destination. The third failure makes
                            // the counter equal 3 and rethrows, unwrapping the AggregateException
                            // so the original exception type is seen.
                            searchRequest++;
                            if (maxSearchRequest == searchRequest) {
                                throw ex is AggregateException ? ex.InnerException : ex;
                            }

                            // Asks the helper for the next destination in the group using the same
                            // mVirutalQInfo. If that destination is invalid, the retry loop stops
                            // at once and no further attempts are made.
                            mFinalDestination = callControlHelper.GetDestinationRuntime(ref finalDestinationByRef, mVirutalQInfo);
                            if (!TelephonyHelper.IsValidDN(mFinalDestination)) {
                                Logger.Log(Level.Error, LoggingTokens.GetRedirectToken(mediaRecord), string.Format("{0} - Invalid Destination: [{1}].", this, destination));
                                throw new Exception("Invalid destination");
                            }
                        }
                    }

                    // After a successful voice or response transfer through FreeSwitch actions,
                    // two tags are set on the record: one so that a hangup does not terminate the
                    // call, and one marking the original call as coming from IVR.
                    if (workflowType == WorkflowType.Voice || workflowType == WorkflowType.Response) {
                        if (actions is IFreeSwitchActions) {
                            (actions as VoiceMediaProvider).AddTag(mediaRecord, "TerminateCallOnHangup", "false");
                            (actions as VoiceMediaProvider).AddTag(mediaRecord, "OriginalCallIsFromIVR", "true");
                        }
                    }
                } catch (Exception ex) {
                    // An abandoned or disconnected transfer is reported here with the configured
                    // Destination; EndExecute reports every other failure when it reaches it.
                    var reportedEx = ex is AggregateException ? ex.InnerException : ex;
                    // Reports the configured Destination property, not the resolved destination,
                    // as the failed route.
                    if (reportingProvider != null && (reportedEx is MediaProviderCallAbandonedException || reportedEx is MediaProviderAgentDisconnectedException)) {
                        reportingProvider.Routed(mediaRecord, false, Destination);
                    }

                    // Rethrows the inner exception so that EndExecute's typed catches for
                    // abandoned and disconnected calls can match it. Other exceptions are rethrown
                    // as they are.
                    if (ex is AggregateException) {
                        throw ex.InnerException;
                    }

                    throw;
                } finally {
                    mediaRecord.ClearVariableData(WorkflowProvider.cTransferOrConferenceInProgress);
                }
            }
        }

        #endregion

        #region EndExecute

        /// <summary>
        /// EndInvoke either returns or rethrows PerformAction's exception, and exactly one branch
        /// is scheduled from that result: next action, abandoned or failure.
        /// </summary>
        protected override void EndExecute(NativeActivityContext context, IAsyncResult result) {
            var reportingProvider = context.GetExtension<IReportingProvider>();
            var serviceBus = context.GetExtension<IServiceBus>();
            var record = MediaRecord.Get(context);
            // Set only after the next action has been scheduled. It lets the general catch tell a
            // failure in post-transfer reporting apart from a failed transfer.
            var transferred = false;

            try {
                mPerformActionDelegate.EndInvoke(result);
                // The next action is scheduled before reporting; a reporting or publishing error
                // after the transfer is only logged below and takes no failure path.
                ScheduleNextAction(context);
                transferred = true;

                if (reportingProvider != null) {
                    // Reports mFinalDestination, which after retries may be a later queue in the
                    // group than the first one resolved.
                    reportingProvider.Routed(record, true, mFinalDestination);
                    // The success condition is recorded only when a success handler exists, and
                    // that handler is cast to Branch to obtain its display and system names.
                    if (SuccessBranch != null && SuccessBranch.Handler != null) {
                        reportingProvider.SetConditionTerminatedByTransfer(context.WorkflowInstanceId, record, ((Branch)SuccessBranch.Handler).DisplayName, ((Branch)SuccessBranch.Handler).SystemName);
                    }
                }

                if (serviceBus != null) {
                    // Announces the completed transfer on the bus, keyed by the global call id.
                    var tranferred = new MediaTransferred(record.GetVariableData<string>("<<GlobalCallId>>"), DateTimeOffset.Now);
                    serviceBus.Publish(tranferred);
                }
            } catch (MediaProviderCallAbandonedException) {
                ScheduleNextAction(AbandonedBranch, context);
            } catch (MediaProviderAgentDisconnectedException) {
                ScheduleNextAction(AbandonedBranch, context);
            } catch (Exception ex) {
                // The transfer has already succeeded and the next action is scheduled, so the
                // exception is only logged and FailureBranch is not scheduled as well.
                if (transferred) {
                    Log(context, ex, true);
                    return;
                }

                // When the port DN, call id and global call id are all present, a short error line
                // naming the call is written and the full Log call runs with logging disabled.
                // Otherwise the full Log call logs the exception.
                var shouldLog = true;
                try {
                    {
                        var portDN = record.GetVariableData<string>("<<PortDN>>");
                        var callID = record.GetVariableData<string>("<<CallID>>");
                        var globalCallID = record.GetVariableData<string>("<<GlobalCallId>>");
                        if (!string.IsNullOrEmpty(portDN) && !string.IsNullOrEmpty(callID) && !string.IsNullOrEmpty(globalCallID)) {
                            shouldLog = false;
                            Logger.Log(Level.Error, LoggingTokens.GetRedirectToken(record), "{0} - Transfer Failed - CallID: [{1}] - GlobalCallID: [{2}]", this, callID, globalCallID);
                        }
                    }
                } catch (Exception ex1) {
                    // An error while building that message is itself logged, and the finally block
                    // still runs Log.
                    Logger.Log(Level.Error, "Error logging a transfer exception: {0}", ex1.Message);
                } finally {
                    Log(context, ex, shouldLog);
                }

                if (reportingProvider != null) {
                    // Reports the configured Destination as the failed route.
                    reportingProvider.Routed(record, false, Destination);
                }

                if (serviceBus != null) {
                    // Uses the call id and falls back to the global call id only when the call id
                    // is null, not when it is empty. The same id keys both the failure message and
                    // the room deletion.
                    var chatSMSUCaaSId = record.GetVariableData<string>("<<CallID>>") ?? record.GetVariableData<string>("<<GlobalCallId>>");
                    var transferFailure = new MediaTransferFailed(chatSMSUCaaSId, DateTimeOffset.Now);
                    serviceBus.Publish(transferFailure);
                    var workflowType = record.GetVariableData<WorkflowType>("<<WorkflowType>>");
                    // Chat and SMS contacts have their room deleted. Every other type is filed
                    // under the failed-route folder with the transfer-exception reason.
                    if (WorkflowTypeHelper.IsChatType(workflowType) || WorkflowTypeHelper.IsSMSType(workflowType)) {
                        SmsHelper.DeleteRoom(chatSMSUCaaSId, mCcmwaConnector, serviceBus, FailedRouteReason.TransferException, mMessageIndexController, workflowType);
                    } else {
                        FailedHelper.SetFolder(serviceBus, record, FolderNames.FailedRoute, FailedRouteReason.TransferException);
                    }
                }

                // FailureBranch is scheduled before the condition data is submitted, and its
                // handler is cast to Branch for the display and system names.
                ScheduleNextAction(FailureBranch, context);

                if (reportingProvider != null) {
                    reportingProvider.SetConditionTerminatedByWorkflow(record, ((Branch)FailureBranch.Handler).DisplayName, ((Branch)FailureBranch.Handler).SystemName, true);
                    reportingProvider.SubmitConditionReportData(context.WorkflowInstanceId, record, string.Format("{0} - Exiting", ((Branch)FailureBranch.Handler).DisplayName, ((Branch)FailureBranch.Handler).SystemName), ((Branch)FailureBranch.Handler).DisplayName, ((Branch)FailureBranch.Handler).SystemName);
                }
            }
        }

        #endregion

        #region OnChildActionCompleted

        /// <summary>
        /// Intentionally empty: a completed child branch needs no extra work from this activity.
        /// </summary>
        protected override void OnChildActionCompleted(NativeActivityContext context, ActivityInstance completed) { 
        
        }

        #endregion

        #region OnChildActionFaulted

        /// <summary>
        /// Intentionally empty: this activity adds no handling of its own when a child branch
        /// faults.
        /// </summary>
        protected override void OnChildActionFaulted(NativeActivityContext context, Exception exception, ActivityInstance faulted) { 
        
        }

        #endregion

        #region Validate

        /// <summary>
        /// Overridable hook that CacheMetadata calls; by default it delegates to PerformValidate.
        /// </summary>
        protected virtual void Validate(NativeActivityMetadata aMetadata) {
            PerformValidate(aMetadata);
        }

        #endregion

        #region PerformValidate

        /// <summary>
        /// A String destination must be non-empty and a valid phone number, where star and pound
        /// are allowed. Every other destination type only needs a non-empty DestinationRefId.
        /// </summary>
        protected virtual void PerformValidate(NativeActivityMetadata aMetadata) {

            if (DestinationType == TransferDestinationType.String) {
                if (string.IsNullOrEmpty(Destination)) {
                    CacheError(aMetadata, Resources.DestinationBlank);
                } else {
                    if (!Destination.IsValidPhoneNumberWithStarAndPound()) {
                        CacheError(aMetadata, Resources.InvalidPhoneNumber);
                    }
                }
            } else {
                if (DestinationRefId == Guid.Empty) {
                    CacheError(aMetadata, Resources.DestinationBlank);
                }
            }
        }

        #endregion

        #region GetReportableChildren

        /// <summary>
        /// Returns the children branches.
        /// </summary>
        /// <returns>Collection of bookmarkable branches.</returns>
        public override IEnumerable<IReportable> GetReportableChildren() {
            // Adds the abandoned branch's handler to the base list when it is reportable, so it
            // appears in reporting alongside the other branches.
            var lChildren = new List<IReportable>(base.GetReportableChildren());
            if (AbandonedBranch.Handler is IReportable) {
                lChildren.Add(AbandonedBranch.Handler as IReportable);
            }
            return lChildren;
        }

        #endregion

        #region GetBookmarkableChildren

        /// <summary>
        /// Returns the IBookmarkable children.
        /// </summary>
        public override IEnumerable<IBookmarkable> GetBookmarkableChildren() {
            // Starts from the child branches and then adds the success, abandoned and failure
            // handlers. Each is added only when it is bookmarkable and not already in the list, so
            // no handler appears twice.
            var lChildren = new List<IBookmarkable>(ChildBranches.OfType<IBookmarkable>());

            if (SuccessBranch.Handler is IBookmarkable && !lChildren.Contains(SuccessBranch.Handler as IBookmarkable)) {
                lChildren.Add(SuccessBranch.Handler as IBookmarkable);
            }

            if (AbandonedBranch.Handler is IBookmarkable && !lChildren.Contains(AbandonedBranch.Handler as IBookmarkable)) {
                lChildren.Add(AbandonedBranch.Handler as IBookmarkable);
            }
            if (FailureBranch.Handler is IBookmarkable && !lChildren.Contains(FailureBranch.Handler as IBookmarkable)) {
                lChildren.Add(FailureBranch.Handler as IBookmarkable);
            }

            return lChildren;
        }

        #endregion

        #region Resume

        /// <summary>
        /// Handles the internal bookmarks.
        /// </summary>
        public override void Resume(NativeActivityContext context, IBookmarkExtension bookmark) {
            // If the bookmark is this activity, execute this script
            if (bookmark.Equals(Bookmark)) {
                // A bookmark that points at this activity restarts it from the beginning through
                // Execute.
                Execute(context);
            } else {
                // The indexer resolves the bookmark to a child. An unknown bookmark throws
                // InvalidOperationException instead of being ignored.
                if (this[bookmark] != null) {
                    var lBookmarkable = this[bookmark];

                    // If the bookmark is in the child branches, execute that child
                    if (ChildBranches.Contains(lBookmarkable as Activity)) {
                        // A child branch is scheduled as an activity. Otherwise the target is
                        // compared by reference with each branch handler, and if it matches none
                        // of them, nothing is scheduled.
                        ScheduleNextActivity(lBookmarkable as Activity, context);
                    } else {
                        if (this[bookmark] == SuccessBranch.Handler) {
                            ScheduleNextAction(SuccessBranch, context);
                        } else if (this[bookmark] == AbandonedBranch.Handler) {
                            ScheduleNextAction(AbandonedBranch, context);
                        } else if (this[bookmark] == FailureBranch.Handler) {
                            ScheduleNextAction(FailureBranch, context);
                        }

                    }

                } else {
                    throw new InvalidOperationException("Unable to Resume Bookmark");
                }
            }
        }

        #endregion


        #region TransferAction

        /// <summary>
        /// Its parameters match PerformAction exactly. BeginInvoke adds the callback and state
        /// arguments that BeginExecute passes through.
        /// </summary>
        private delegate void TransferAction(IVoiceActions voiceAction, IMediaRecord mediaRecord, IAlarmProvider alarmProvider, IRealtimeProvider realtimeProvider, IConversationRouterExtension conversationRouter,
            string destination, Guid destinationRefId, TransferDestinationType destinationType, TransferTypes transferType, bool campOnBusy, bool externalTransfer, bool isInterflow, TimeSpan switchTimeout, IServiceBus serviceBus, bool maintainQueuePriority, IConfigProvider configProvider, IReportingProvider reportingProvider);

        #endregion

        #endregion
    }
}
