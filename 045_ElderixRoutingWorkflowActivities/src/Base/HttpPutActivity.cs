/*
 * Base for routing activities that start an asynchronous put command for the current conversation
 * and then hold the workflow until something resumes it. Execute logs first. If an HTTP post
 * extension is present, it registers a router callback and a bookmark under BookmarkName.
 * Otherwise it schedules a 60-second inner delay. It then builds a Conversation from the media
 * record, starts the subclass's PutFunction and only logs that task's outcome in a continuation.
 * AcdRouterCallback runs when the bookmark resumes and logs whether a router event or a timeout
 * arrived.
 */
using System;
using System.Threading.Tasks;
using System.Activities;
using System.Activities.Statements;
using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Activities.Extensions;
using System.Activities.Tracking;
using Elderix.Routing.Workflow.Common.Variable;
using Elderix.Routing.Common.WorkflowExtensions;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Application.Data.RealTime.Statistics;
using jaltaRen.Application.Data;
using jaltaRen.Application.Data.RealTime.Commands;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Common.Realtime;
using Elderix.Routing.Common.WorkflowExtensions.Tracking;
using jaltaRen.CallControl.Events;

namespace Elderix.Routing.Workflow.Activities.Base
{
    public abstract class HttpPutActivity : RoutingActivity
    {
        #region Abstract Properties and Methods
        /// <summary>
        /// Router state passed, together with the bookmark name, to AddAcdRouterCallback when the
        /// HTTP post extension is present.
        /// </summary>
        protected abstract AcdRouterConversationState StateToTriggerOn { get; }

        protected abstract string LogMessage { get; }

        /// <summary>
        /// Execute never awaits the returned task; its Result, fault or cancellation is only
        /// written to the trace logs.
        /// </summary>
        protected abstract Task<CommandResult> PutFunction(Conversation conversation, Guid employeeId,
            ICommandController commandController, NativeActivityContext context);
        #endregion

        #region Properties

        /// <summary>
        /// Every instance and subclass registers its callback and creates its bookmark under this
        /// one shared static name.
        /// </summary>
        public static string BookmarkName = "HttpPutActivityBookmark";

        private Delay InnerDelay { get; set; }

        private Variable<TimeSpan> DurationVariable { get; set; }

        #endregion

        #region Constructors

        public HttpPutActivity()
            : base()
        {
            // By default we set to no timer for this activity. 
            IsAsync = false;
            // The delay reads its duration through DurationVariable, so Execute must set the
            // variable before scheduling InnerDelay.
            DurationVariable = new Variable<TimeSpan>();
            InnerDelay = new Delay {Duration = new InArgument<TimeSpan>(DurationVariable)};
        }

        #endregion

        #region Workflow Override Methods
        protected override void CacheMetadata(NativeActivityMetadata metadata)
        {
            base.CacheMetadata(metadata);
            // Both must be declared as implementation members here, or the runtime rejects setting
            // the variable and scheduling the delay in Execute.
            metadata.AddImplementationVariable(DurationVariable);
            metadata.AddImplementationChild(InnerDelay);
            Validate(metadata);
        }

        protected override void Execute(NativeActivityContext context)
        {
            base.Execute(context);

            var mediaRecord = MediaRecord.Get(context);
            var globalCallId = mediaRecord.GetVariableData<string>(SystemVariableConstants.GlobalCallId);
            TraceHelper.ConversationLog(this, Level.Info, MediaRecord.Get(context), LogMessage + " [{0}]", globalCallId);
            TraceHelper.DbTraceLog(this, context, MediaRecord.Get(context), string.Format("{0}", LogMessage));

            var httpPostExtension = context.GetExtension<IHttpPostExtension>();
            if (httpPostExtension != null)
            {
                var conversationManager = context.GetExtension<IConversationRouterExtension>();
                httpPostExtension.AddAcdRouterCallback(conversationManager, BookmarkName, StateToTriggerOn);
                // The outstanding bookmark keeps this activity running until it is resumed, which
                // invokes AcdRouterCallback.
                context.CreateBookmark(BookmarkName, AcdRouterCallback);
            }
            else
            {
                // With no extension, no router callback can arrive, so a fixed 60-second delay
                // stands in for the wait.
                context.SetValue(DurationVariable, TimeSpan.FromSeconds(60));
                context.ScheduleActivity(InnerDelay);
            }

            var wfType = mediaRecord.GetVariableData<WorkflowType>(SystemVariableConstants.WorkflowType);
            // The server type defaults to the chat media server. Open media is checked before
            // SMS.
            var nodeType = NodeTypes.Chat;

            if (WorkflowTypeHelper.IsOpenMediaType(wfType))
            {
                nodeType = NodeTypes.OpenMedia;
            }
            else if(wfType.IsSMSType())
            {
                nodeType = NodeTypes.SMS;
            }
                

            Conversation conversation;
            // In-queue workflow types get a QueuedConversation and all others a plain
            // Conversation; both use the global call id and the chosen node type.
            if (WorkflowTypeHelper.IsInqueueType(wfType))
            {
                conversation = new QueuedConversation() { ConversationId = globalCallId, MediaServerType = nodeType} ;
            }
            else
            {
                conversation = new Conversation() { ConversationId = globalCallId, MediaServerType = nodeType };
            }
          
            // The realtime provider extension is dereferenced directly, so it must be registered
            // on the workflow.
            var commandController = context.GetExtension<IRealtimeProvider>().CommandController;
            var trackingParticipant = context.GetExtension<ITrackingParticipant>();
            var task = PutFunction(conversation, SystemVariableConstants.WorkflowEmployeeId, commandController,
                context);

            // This runs without the activity context, so it captures the tracking participant and
            // media record up front. A faulted or cancelled put is logged instead of its Result.
            task.ContinueWith(task1 =>
            {
                if (task1.IsFaulted || task1.IsCanceled)
                {
                    // GetBaseException unwraps the task's AggregateException; a cancelled task has
                    // no exception, so the text Cancelled is logged instead.
                    var error = task1.Exception != null ? task1.Exception.GetBaseException().ToString() : "Cancelled";
                    TraceHelper.ConversationLog(this, Level.Warn, mediaRecord, LogMessage + " failed [{0}]", error);
                    TraceHelper.DbTraceLog(this, trackingParticipant, mediaRecord,
                        string.Format("{0} - Failed [{1}]", LogMessage, error));
                    return;
                }
                TraceHelper.DbTraceLog(this, trackingParticipant, mediaRecord,
                    string.Format("{0} - Result [{1}]", LogMessage, task1.Result));
            });
        }

        internal void AcdRouterCallback(NativeActivityContext context, Bookmark bookmark, object value)
        {
            // Any value that is not a ConversationManagerEvent, null included, is logged as a
            // router timeout; either way the callback only logs and returns.
            var data = value as ConversationManagerEvent;
            if (data != null)
            {
                TraceHelper.ConversationLog(this, Level.Info, MediaRecord.Get(context),
                    "Workflow: {0} is handling event: {1} from router for conversation: {2}",
                    context.WorkflowInstanceId, data.State, data.ConversationId);
            }
            else
            {
                var globalCallId = MediaRecord.Get(context).GetVariableData<string>(SystemVariableConstants.GlobalCallId);
                TraceHelper.ConversationLog(this, Level.Warn, MediaRecord.Get(context),
                    "Workflow: {0} is handling a timeout event from router for conversation: {1}, Continuing execution of the workflow ...",
                    context.WorkflowInstanceId, globalCallId);
            }
        }
        #endregion

        #region Private Methods

        private void Validate(NativeActivityMetadata aMetadata)
        {}

        #endregion
    }
}
