/*
 * Transfers a conversation either to an internal queue or, when ExternalTransfer is set, to an
 * external email address, and then follows the success or failure branch. BeginExecute passes the
 * context's extensions and values to PerformAction, which runs on a worker thread through the
 * delegate. PerformAction resolves a queue through GetQueue according to DestinationType and asks
 * the routing actions to route; otherwise it runs RunExternalTransfer, which validates the address
 * and retries a transfer command. EndExecute publishes a transferred or transfer-failed message
 * when a service bus exists, then picks the branch. Invalid-destination failures raise an alarm,
 * and successful resolutions clear it.
 */
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using Elderix.Routing.Common;
using Elderix.Routing.Common.Configuration;
using Elderix.Routing.Common.WorkflowExtensions;
using Elderix.Routing.Common.WorkflowExtensions.Tracking;
using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Activities.Extensions;
using Elderix.Routing.Workflow.Common;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Common.Realtime;
using Elderix.Routing.Workflow.Common.Variable;
using jaltaRen.Server.Messaging.Media;
using MassTransit;
using System;
using System.Activities;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.ComponentModel;
using System.Text.RegularExpressions;
using jaltaRen.Monitoring.Client.Alarms;
using jaltaRen.Lookup;
using jaltaRen.Application.Data.RealTime.Commands;
using jaltaRen.Configuration.EnterpriseServices.Management.Messages;
using jaltaRen.Application.Data.RealTime.Statistics;

namespace Elderix.Routing.Workflow.Activities.Inbound.StaticBranch
{
    public class RouteActivity : ReportableActivity
    {
        /// <summary>
        /// Delegate for PerformAction; its thirteen type parameters must line up with
        /// PerformAction's parameters and with the argument order of the BeginInvoke call in
        /// BeginExecute.
        /// </summary>
        private readonly Action<string, IMediaRecord, 
            IRoutingActions, 
            IConfigProvider, 
            IConversationRouterExtension,
            Guid, 
            bool,
            IWorkflowInstanceInfo,
            IRealtimeProvider,
            int,
            IServiceBus,
            IAlarmProvider,
            ITrackingParticipant> PerformActionDelegate;

        /// <summary>
        /// Gets or sets the phone number to dial
        /// </summary>
        [Browsable(true)]
        [GlobalizedProperty("Destination", Description = "Desc_Destination", Table = ResourceName)]
        [Category("Dialing")]
        public string Destination { get; set; }

        /// <summary>
        /// Gets or sets if the call should be transferred externally
        /// </summary>
        [Browsable(true), GlobalizedProperty("Text_SelectExternalTransfer", Description = "Desc_EmailExtTransfer", Table = ResourceName)]
        [Category("Dialing")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue(null)]
        public bool ExternalTransfer { get; set; }

        /// <summary>
        /// Used by GetQueue whenever DestinationType is not Queue. For Variable it is the ID of the
        /// media-record variable that holds the destination; for the other types it is the queue
        /// reference itself. CacheMetadata reports an error when it is empty for those types.
        /// </summary>
        [Browsable(false)]
        public Guid DestinationRefId { get; set; }

        /// <summary>
        /// Decides how GetQueue interprets the destination. The constructor defaults it to Queue,
        /// where the Destination text is the lookup key.
        /// </summary>
        [Browsable(false)]
        public TransferDestinationType DestinationType { get; set; }

        /// <summary>
        /// Gets or sets the success branch
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override ActivityAction SuccessBranch { get; set; }

        /// <summary>
        /// Gets or sets the failure branch
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override ActivityAction FailureBranch { get; set; }

        public RouteActivity()
        {
            IsAsync = true;
            PerformActionDelegate = PerformAction;
            // With these defaults (type Queue, empty Destination), CacheMetadata reports
            // DestinationBlank until a destination is set.
            Destination = String.Empty;
            DestinationRefId = Guid.Empty;
            DestinationType = TransferDestinationType.Queue;
        }

        protected override IAsyncResult BeginExecute(NativeActivityContext context, AsyncCallback callback, object state)
        {
            BookmarkExtension.RegisterIndex(context, this);
            // Only values extracted here reach the worker thread; Timeout is evaluated once and
            // later read as milliseconds.
            return PerformActionDelegate.BeginInvoke(
                context.ActivityInstanceId,
                MediaRecord.Get(context),
                context.GetExtension<IRoutingActions>(),
                context.GetExtension<IConfigProvider>(),
                context.GetExtension<IConversationRouterExtension>(),
                context.WorkflowInstanceId,
                ExternalTransfer,
                context.GetExtension<IWorkflowInstanceInfo>(),
                context.GetExtension<IRealtimeProvider>(),
                Timeout.Get(context),
                context.GetExtension<IServiceBus>(),
                context.GetExtension<IAlarmProvider>(),
                context.GetExtension<ITrackingParticipant>(),
                callback, state);
        }

        protected virtual void PerformAction(string activityId, IMediaRecord mediaRecord, IRoutingActions actions, IConfigProvider configProvider, 
            IConversationRouterExtension conversationRouter, Guid workflowInstanceId, bool externalTransfer, IWorkflowInstanceInfo workflowInstanceInfo,
            IRealtimeProvider inqueueRealtimeProvider, int timeout, IServiceBus serviceBus, IAlarmProvider alarmProvider, ITrackingParticipant trackingParticipant)
        {
            // For chat-type workflows the conversation is first validated, blocking for up to the
            // timeout. Wait wraps any failure in AggregateException, which EndExecute routes to
            // the failure branch.
            if (WorkflowTypeHelper.IsChatType(mediaRecord.GetVariableData<WorkflowType>(SystemVariableConstants.WorkflowType)))
            {
                actions.ValidateActiveConversation(mediaRecord, TimeSpan.FromMilliseconds(timeout)).Wait();
            }

            if (externalTransfer == false)
            {
                QueueBase queueBase = GetQueue(mediaRecord, configProvider);

                if (queueBase != null)
                {
                    // A resolved queue clears any earlier invalid-destination alarm before the
                    // route is attempted.
                    ClearInvalidDestinationAlarm(alarmProvider, mediaRecord);

                    string str = string.Format("Attempting to transfer to Queue [{0}] - [{1}]", queueBase.Name, queueBase.Reporting);
                    TraceHelper.ConversationLog(this, Level.Trace, mediaRecord, str);
                    TraceHelper.DbTraceLog(this, trackingParticipant, mediaRecord, str, "Activity");
                }

                try
                {
                    PlatformType platformType = mediaRecord.GetVariableData<PlatformType>(SystemVariableConstants.PlatformType);
                    // The route target is the queue's ID when one was found. With no queue it is
                    // Guid.Empty on any platform other than WhatsApp, and null on WhatsApp.
                    actions.Route(mediaRecord, queueBase != null ? (Guid?)(queueBase.ID) : ((platformType != PlatformType.WhatsApp) ? (Guid?)(Guid.Empty) : null), TimeSpan.FromMilliseconds(timeout));
                }
                catch (MediaProviderInvalidDestinationException ex)
                {
                    // An invalid destination is logged, raises the alarm and is traced, then
                    // rethrown so EndExecute takes the failure branch.
                    TraceHelper.ConversationLog(this, Level.Error, mediaRecord, ex.Message);
                    RaiseInvalidDestinationAlarm(alarmProvider, mediaRecord);
                    TraceHelper.DbTraceError(this, trackingParticipant, mediaRecord, ex.Message);
                    throw;
                }
            }
            else
            {
                // The async external transfer is blocked on with Wait, so its exceptions reach
                // EndExecute wrapped in AggregateException.
                RunExternalTransfer(mediaRecord, alarmProvider, workflowInstanceInfo, inqueueRealtimeProvider, trackingParticipant, conversationRouter).Wait();
            }
        }

        protected async Task RunExternalTransfer(IMediaRecord mediaRecord, IAlarmProvider alarmProvider,
            IWorkflowInstanceInfo workflowInstanceInfo, IRealtimeProvider inqueueRealtimeProvider, ITrackingParticipant trackingParticipant,
            IConversationRouterExtension conversationRouterExtension)
        {
            string conversationId = mediaRecord.GetVariableData<string>(SystemVariableConstants.GlobalCallId);
            // Emptiness is checked on the raw Destination, while IsValidEmail matches the value
            // after call-variable substitution. Either failure raises the alarm and throws before
            // any transfer attempt.
            if (string.IsNullOrEmpty(Destination) || this.IsValidEmail(Destination, mediaRecord, workflowInstanceInfo, trackingParticipant) == false)
            {
                var message = $"The destination is not a valid email address so cannot be an external destination: {Destination}";
                TraceHelper.ConversationLog(this, Level.Error, mediaRecord, message);
                RaiseInvalidDestinationAlarm(alarmProvider, mediaRecord);
                TraceHelper.DbTraceError(this, trackingParticipant, mediaRecord, message);
                throw new MediaProviderInvalidDestinationException(message);
            }
            

            // The SystemVariableConstants value itself is what TransferConversation receives as
            // the employee identifier.
            var employeeId = SystemVariableConstants.WorkflowEmployeeId;

            //Create conversation that would be updated by SendCommand inqueueRealtimeProvider.CommandController.TransferConversation in case AThe transfer succeeds.
            Conversation conversation;
            // Email inqueue and EmailInboundQueueV2 workflows get a QueuedConversation; every
            // other type gets a plain Conversation. In both cases the media server type is Email
            // for email workflow types and Chat otherwise.
            if(workflowInstanceInfo.WorkflowType() != WorkflowType.EmailInqueue && workflowInstanceInfo.WorkflowType() != WorkflowType.EmailInboundQueueV2)
            {
                conversation = new Conversation();
                conversation.ConversationId = conversationId;
                conversation.MediaServerType = WorkflowTypeHelper.IsEmailType(workflowInstanceInfo.WorkflowType()) ? NodeTypes.Email : NodeTypes.Chat;
            }
            else
            {
                conversation = new QueuedConversation();
                conversation.ConversationId = conversationId;
                conversation.MediaServerType = WorkflowTypeHelper.IsEmailType(workflowInstanceInfo.WorkflowType()) ? NodeTypes.Email : NodeTypes.Chat;
            }
            // Substitutes call variables, so the transfer targets the same resolved address that
            // IsValidEmail matched.
            string updatedEmail = ActivityHelper.ReplaceCallVariablesWithValues(Destination, mediaRecord).ActualValue;

            int retryCount = 0;
            // Allows up to three attempts. A success breaks out with retryCount still below 3, and
            // that is how the check after the loop tells success from exhaustion; for example,
            // success on the second attempt leaves retryCount at 1.
            while (retryCount < 3)
            {
                var traceMessage = $"Attempting to do an external transfer to [{updatedEmail}], retry count: [{retryCount}]";

                TraceHelper.DbTraceLog(this, trackingParticipant, mediaRecord, traceMessage, "Activity");
                TraceHelper.ConversationLog(this, Level.Trace, mediaRecord, traceMessage);

                string errorMsg = string.Empty;
                // The result starts at the enum default, so when the command throws, the attempt
                // counts as failed and errorMsg carries the reason into the warning.
                CommandResult result = default(CommandResult);
                try
                {
                    result = inqueueRealtimeProvider.CommandController.TransferConversation(conversation, employeeId, jaltaRen.Framework.ContactCenterManagement.Interfaces.TransferDestinationType.External, updatedEmail).Result;
                }
                catch (Exception ex)
                {
                    // Result wraps faults in AggregateException, so the inner exception supplies
                    // the meaningful message.
                    errorMsg = ex is AggregateException ? ex.InnerException.Message : ex.Message;
                }
                if (result == CommandResult.Success)
                {
                    if (conversationRouterExtension != null)
                    {
                        // After a successful transfer the conversation is removed from the router
                        // with an agent out-of-queue cause, but only when a router extension
                        // exists.
                        await conversationRouterExtension.RemoveConversation(conversationId, jaltaRen.CallControl.Events.OutQueueEventCause.Agent);
                    }
                    break;
                }
                TraceHelper.ConversationLog(this, Level.Warn, mediaRecord, 
                    "Unable to perform an external transfer to: [{0}], retry count: [{1}], result: [{2}], message: [{3}]",
                    updatedEmail, retryCount, result, errorMsg);
                // The pause also follows the third failed attempt, so a total failure waits about
                // 15 seconds in addition to the time the commands take.
                await Task.Delay(5000);
                retryCount++;
            }
            // retryCount is below 3 only after the loop broke on a successful transfer.
            if (retryCount < 3)
            {
                // We succeeded? Clear the alarm
                ClearInvalidDestinationAlarm(alarmProvider, mediaRecord);
            }
            else
            {
                var traceMessage = $"Exceeded retry count: [{ retryCount }] for external transfer to: [{ updatedEmail }]. External transfer failed!";
                TraceHelper.ConversationLog(this, Level.Warn, mediaRecord, traceMessage);
                // The exception reaches EndExecute, which logs it, publishes MediaTransferFailed
                // and schedules the failure branch.
                throw new MediaProviderInvalidDestinationException(traceMessage); 
            }
        }

        /// <summary>
        /// Resolves the target queue by DestinationType. Variable reads the destination from the
        /// media-record variable that DestinationRefId names, Queue looks up by the Destination
        /// text, and any other type looks up by DestinationRefId. PerformAction handles a null
        /// result.
        /// </summary>
        protected jaltaRen.Configuration.BusinessObjects.MediaEntities.QueueBase GetQueue(IMediaRecord mediaRecord, IConfigProvider configProvider, bool isInterflow = false)
        {
            QueueBase queueBase;
            Guid mediaId = mediaRecord.GetVariableData<Guid>(SystemVariableConstants.MediaId);

            if (DestinationType == TransferDestinationType.Variable)
            {
                var destinationNodeValue = mediaRecord.GetVariableData<string>(DestinationRefId);
                var variable = mediaRecord.GetVariable(DestinationRefId, false);
                // When the variable is the email DestinationQueues variable and this is not an
                // interflow lookup, a placeholder queue with an empty ID, that name and reporting
                // "-1" is returned instead, so Route receives Guid.Empty.
                if (!isInterflow && variable != null && variable.Name == EmailVariableConstants.DestinationQueues)
                {
                    queueBase = QueueBase.New(Guid.Empty);
                    queueBase.Name = EmailVariableConstants.DestinationQueues;
                    queueBase.Reporting = "-1";
                }
                else
                {
                    Guid queueId = Guid.Empty;
                    // A variable value that parses as a GUID is looked up as an ID; any other text
                    // is looked up by that text.
                    queueBase = Guid.TryParse(destinationNodeValue, out queueId)
                        ? configProvider.GetQueueByDestination(mediaId, queueId)
                        : configProvider.GetQueueByDestination(mediaId, destinationNodeValue);
                }
            }
            else if (DestinationType == TransferDestinationType.Queue)
            {
                queueBase = configProvider.GetQueueByDestination(mediaId, Destination);
            }
            else
            {
                queueBase = configProvider.GetQueueByDestination(mediaId, DestinationRefId);
            }

            return queueBase;
        }

        protected bool IsValidEmail(string emailAddress, IMediaRecord mediaRecord, IWorkflowInstanceInfo workflowInstanceInfo, ITrackingParticipant trackingParticipant)
        {            
            // Check if valid string for email address
            Match match = Regex.Match(ActivityHelper.ReplaceCallVariablesWithValues(Destination, mediaRecord).ActualValue, @"\b[A-Z0-9._%+-]+@[A-Z0-9.-]+\.[A-Z]{2,}\b", RegexOptions.IgnoreCase);
            // A failed match is only logged and traced here; the caller raises the alarm and
            // throws.
            if (!match.Success)
            {
                var message = $"Failed to parse destination [{Destination}] as an email address.";
                TraceHelper.ConversationLog(this, Level.Warn, mediaRecord, message);
                TraceHelper.DbTraceLog(this, trackingParticipant, mediaRecord, message, "Activity");
            }
            return match.Success;
        }

        protected override void EndExecute(NativeActivityContext context, IAsyncResult result)
        {
            var serviceBus = context.GetExtension<IServiceBus>();
            var mediaRecord = MediaRecord.Get(context);
            try
            {
                // EndInvoke rethrows whatever PerformAction threw, so reaching the next lines
                // means success: MediaTransferred is published when a bus exists and SuccessBranch
                // runs.
                this.PerformActionDelegate.EndInvoke(result);
                if (serviceBus != null)
                {
                    var transfer = new MediaTransferred(mediaRecord.GetVariableData<string>(SystemVariableConstants.GlobalCallId), DateTimeOffset.Now);
                    serviceBus.Publish(transfer);
                }

                TraceHelper.DbTraceLog(this, context, MediaRecord.Get(context), "Successfully transferred to destination.");
                ScheduleNextAction(SuccessBranch, context);
            }
            catch (MediaProviderCallAbandonedException)
            {
                // An abandoned call is rethrown instead of going to the failure branch.
                throw;
            }
            catch (Exception ex)
            {
                // Any other failure is logged, MediaTransferFailed is published when a bus exists,
                // and the failure branch runs instead of faulting the workflow.
                Log(context, ex, true);

                if (serviceBus != null)
                {
                    var transfer = new MediaTransferFailed(mediaRecord.GetVariableData<string>(SystemVariableConstants.GlobalCallId), DateTimeOffset.Now);
                    serviceBus.Publish(transfer);
                }

                ScheduleNextAction(FailureBranch, context);
            }
        }

        protected override void CacheMetadata(NativeActivityMetadata metadata)
        {
            base.CacheMetadata(metadata);

            // Design-time check: the Queue type needs a non-empty Destination, and every other
            // type needs a non-empty DestinationRefId; either gap reports DestinationBlank.
            if (DestinationType == TransferDestinationType.Queue)
            {
                if (string.IsNullOrEmpty(Destination))
                {
                    CacheError(metadata, Resources.DestinationBlank);
                }
            }
            else
            {
                if (DestinationRefId == Guid.Empty)
                {
                    CacheError(metadata, Resources.DestinationBlank);
                }
            }
        }


        /// <summary>
        /// Handles the internal bookmarks: this activity's own runs it again, a branch's is scheduled.
        /// </summary>
        public override void Resume(NativeActivityContext context, IBookmarkExtension bookmark)
        {
            if (bookmark.Equals(Bookmark))
            {
                Execute(context);
            }
            else if (this[bookmark] != null)
            {
                // A registered bookmark that matches no child branch and neither handler is
                // ignored without scheduling anything.
                var bookmarkable = this[bookmark];
                if (ChildBranches.Contains(bookmarkable as Activity))
                    ScheduleNextActivity(bookmarkable as Activity, context);
                else if (bookmarkable == SuccessBranch.Handler)
                    ScheduleNextAction(SuccessBranch, context);
                else if (bookmarkable == FailureBranch.Handler)
                    ScheduleNextAction(FailureBranch, context);
            }
            else
            {
                throw new InvalidOperationException("Unable to Resume Bookmark");
            }
        }

        #region Alarms

        /// <summary>
        /// The details record all three destination settings so the faulty configuration can be
        /// found. Clear uses the same identifier, media ID and classifier of workflow name plus
        /// SystemName, so it targets this same alarm.
        /// </summary>
        protected void RaiseInvalidDestinationAlarm(IAlarmProvider alarmProvider, IMediaRecord mediaRecord)
        {
            var details = string.Format("DestinationRefId: {0} Destination: {1} Type: {2} ",DestinationRefId,Destination,DestinationType);
            var workFlowName = mediaRecord.GetVariableData<string>(SystemVariableConstants.WorkflowName);
            var mediaId = mediaRecord.GetVariableData<Guid>("<<MediaId>>");
            alarmProvider.RaiseMediaServerAlarm(
                    AlarmIdentifiers.RouterTransferInvalidDestination,
                    mediaId,
                    AlarmUtil.JoinClassifiers(workFlowName, SystemName),
                    details);
        }
        protected void ClearInvalidDestinationAlarm(IAlarmProvider alarmProvider, IMediaRecord mediaRecord)
        {
            var workFlowName = mediaRecord.GetVariableData<string>(SystemVariableConstants.WorkflowName);
            var mediaId = mediaRecord.GetVariableData<Guid>("<<MediaId>>");
            alarmProvider.ClearMediaServerAlarm(
                    AlarmIdentifiers.RouterTransferInvalidDestination,
                    mediaId,
                    AlarmUtil.JoinClassifiers(workFlowName, SystemName));
        }

        #endregion
    }
}
