/*
 * Offers a conversation to an agent in the background, then waits for router events to pick a
 * success or failure branch. BeginExecute first checks that SMS and chat conversations are still
 * active. It then either runs a branch that Resume chose, or calls ProcessRoutingEvents. If no
 * buffered router event settles the outcome, BeginExecute registers the router callback and starts
 * PerformAction through the delegate's BeginInvoke. Later events resume the shared bookmark, and
 * ScheduleActivityBranch maps each event state to a branch while writing or clearing agent
 * variables on the media record. EndExecute logs a failed offer and takes the failure branch only
 * if the bookmark is still pending.
 */
using System;
using System.Activities;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Framework.Common;
using Elderix.Routing.Common.Configuration;
using jaltaRen.Framework.Common.Logging;
using Elderix.Routing.Common.WorkflowExtensions;
using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Activities.Extensions;
using Elderix.Routing.Workflow.Activities.Properties;
using Elderix.Routing.Workflow.Common.Media;

namespace Elderix.Routing.Workflow.Activities.Inqueue
{
    /// <summary>
    /// Implements the bookmark index and bookmarkable interfaces so Resume can be routed to this
    /// activity or to one of its branch handlers.
    /// </summary>
    public class OfferToAgentActivity : ReportableActivity, IBookmarkIndex, IBookmarkable
    {
        /// <summary>
        /// One name serves both the workflow bookmark and the router callback registration, so the
        /// router resumes exactly the bookmark that ProcessRoutingEvents creates.
        /// </summary>
        public static string BookmarkName = "OfferToAgentActivityBookmark";

        /// <summary>
        /// Passed unchanged to the router's OfferToAgent call as its requeue time.
        /// </summary>
        [Browsable(true)]
        [Category("Properties")]
        [GlobalizedProperty("RequeueTime", Description = "RequeueTimeDesc", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources")]
        public TimeSpan RequeueTime { get; set; }

        [Browsable(false)]
        public TimeSpan ReseizeTimer { get; set; }

        /// <summary>
        /// Has the same signature as PerformAction, so the offer can run through BeginInvoke and be
        /// joined with EndInvoke.
        /// </summary>
        private delegate void OfferToAgentAction(IConversationRouterExtension conversationRouter, IMediaRecord mediaRecord,
                                                 Guid workflowId, string activityId, TimeSpan requeueTime);

        /// <summary>
        /// EndInvoke must be called on the same delegate instance that started the call, so it is
        /// bound once and kept.
        /// </summary>
        private readonly OfferToAgentAction mPerformActionDelegate;



        /// <summary>
        /// Holds the branch chosen by Resume, an ActivityAction, until BeginExecute schedules it.
        /// Null means run the normal offer.
        /// </summary>
        [Browsable(false)]
        private Variable<object> BranchToSchedule = new Variable<object>();

        public OfferToAgentActivity()
        {
            IsAsync = true;
            // Bound in the constructor so BeginExecute and EndExecute share one delegate.
            mPerformActionDelegate = PerformAction;
        }



        protected override void CacheMetadata(NativeActivityMetadata metadata)
        {
            base.CacheMetadata(metadata);

            // An implementation variable must be declared here before BranchToSchedule can be read
            // or set at run time.
            metadata.AddImplementationVariable(BranchToSchedule);
            // Required extensions make the runtime raise an error when the host does not supply
            // them, instead of failing later at GetExtension.
            metadata.RequireExtension<IConversationRouterExtension>();
            metadata.RequireExtension(typeof (IOfferToAgentExtension));
        }



        protected override IAsyncResult BeginExecute(NativeActivityContext context, AsyncCallback callback, object state)
        {
            // Stays null on every path that does not start the background offer.
            IAsyncResult result = null;




            // This extension is optional. Without it the state check is skipped and only a warning
            // is logged.
            IRoutingActions RoutingActionsExtension = context.GetExtension<IRoutingActions>();



            if (RoutingActionsExtension != null)
            {

                //We cannot offer an agent a converstion that has changed state, so validate the state first.
                var workflowType = MediaRecord.Get(context).GetVariableData<WorkflowType>("<<WorkflowType>>");
                // Only SMS and chat types are validated. Wait blocks until validation ends; for
                // example, a Timeout of 5000 gives a 5-second limit.
                if (workflowType.IsSMSType() || workflowType.IsChatType())
                {
                    RoutingActionsExtension.ValidateActiveConversation(MediaRecord.Get(context), TimeSpan.FromMilliseconds(Timeout.Get(context))).Wait();
                }
            }
            else
            {
                TraceHelper.ConversationLog(this, Level.Warn, MediaRecord.Get(context), "RoutingActions extension is NULL! Unable to validate that the conversation is active!");
            }


            // Registers this activity with the bookmark index so a later Resume can reach it.
            BookmarkExtension.RegisterIndex<OfferToAgentActivity>(context, this);
            // Non-null only when Resume stored a branch before calling Execute.
            var branch = BranchToSchedule.Get(context);
            if (branch == null)
            {
                // Check for routing events happening prior to this point
                if (!ProcessRoutingEvents(context))
                {
                    // No buffered event settled the outcome, and ProcessRoutingEvents has already
                    // created the bookmark. The callback is added before the offer starts so an
                    // event raised during the offer can resume it.
                    var conversationRouter = context.GetExtension<IConversationRouterExtension>();
                    context.GetExtension<IOfferToAgentExtension>().AddAcdRouterCallback(conversationRouter, BookmarkName);
                    // Arguments are captured here because PerformAction runs outside the workflow
                    // thread. The callback passed in leads the workflow to EndExecute when the
                    // offer finishes.
                    result = mPerformActionDelegate.BeginInvoke(conversationRouter,
                                                                MediaRecord.Get<IMediaRecord>(context),
                                                                context.WorkflowInstanceId, context.ActivityInstanceId,
                                                                RequeueTime, callback, state);
                }
                else
                {
                    // A buffered event already scheduled a branch or aborted the workflow, so no
                    // offer is made and the result stays null.
                    TraceHelper.ConversationLog(this, Level.Warn, MediaRecord.Get(context),
                        "The OfferToAgent method call was NOT called as there were buffered routing events against the workflow: {0}",
                                   context.WorkflowInstanceId);
                }
            }
            else if (branch is ActivityAction)
            {
                // The branch was chosen through Resume, so it runs directly without offering to an
                // agent.
                Log(context, string.Format("Executing branch based on Goto execution <{0}:{1}> ...", DisplayName, (branch as ActivityAction).Handler.DisplayName));
                // Cleared before scheduling so a later Execute runs the normal offer instead of
                // repeating this branch.
                BranchToSchedule.Set(context, null);
                ScheduleNextAction(branch as ActivityAction, context);
            }
            else
            {
                // Reached when BranchToSchedule holds something other than an ActivityAction.
                // Nothing is scheduled.
                Log(context, Level.Error, "Could not find the branch specified by the Goto execution?");
            }
            return result;
        }



        /// <summary>
        /// Runs on a background thread and uses only the captured arguments, never the activity
        /// context.
        /// </summary>
        private void PerformAction(IConversationRouterExtension conversationRouter, IMediaRecord mediaRecord,
                                   Guid workflowId, string activityId, TimeSpan requeueTime)
        {


            try
            {
                // The delay applies only on the Mera platform with a setting from 50 to 10000 ms
                // inclusive. A value of 200 sleeps 200 ms, while 20 or 20000 gives no delay.
                int intOfferToAgentDelay = Settings.Default.OfferToAgentDelay;
                // Any exception from reading the setting or the platform variable is caught, so
                // the offer below still runs.
                if (mediaRecord.GetVariableData<PlatformType>("<<PlatformType>>") == PlatformType.Mera && intOfferToAgentDelay >= 50 && intOfferToAgentDelay <= 10000)
                {
                    Thread.Sleep(intOfferToAgentDelay);
                }
            }
            catch(Exception e)
            {
                  // do nothing

            }

            // Wait blocks this thread until the router finishes the offer. A failure then surfaces
            // in EndExecute through EndInvoke.
            conversationRouter.OfferToAgent(workflowId, activityId, mediaRecord, requeueTime).Wait();
        }

        protected override void EndExecute(NativeActivityContext context, IAsyncResult result)
        {
            try
            {
                // EndInvoke rethrows any exception from PerformAction; it is logged here and not
                // rethrown. A failed offer still waiting on its bookmark removes it and takes the
                // failure branch; one whose router event has already chosen a branch is left.
                mPerformActionDelegate.EndInvoke(result);

            }

            catch (Exception e)
            {
                // The failure is logged both to the database trace and to the conversation log.
                TraceHelper.DbTraceError(this, context, MediaRecord.Get(context), e);

                TraceHelper.ConversationLog(this, MediaRecord.Get(context), e, true);

                if (context.RemoveBookmark(BookmarkName))
                    ScheduleNextAction(FailureBranch, context);
            }

        }



        /// <summary>
        /// The router resumes the bookmark here. The resume value is ignored, and
        /// ProcessRoutingEvents creates a new bookmark if no event settles the outcome.
        /// </summary>
        internal void AcdRouterCallback(NativeActivityContext context, Bookmark bookmark, object value)
        {
            ProcessRoutingEvents(context);
        }



        /// <summary>
        /// Returns true once an event has scheduled a branch or aborted the workflow. It returns
        /// false when no event did, or when either extension is missing; in that last case no
        /// bookmark is created.
        /// </summary>
        private bool ProcessRoutingEvents(NativeActivityContext context)
        {
            var wasValidEventFound = false;

            var conversationRouter = context.GetExtension<IConversationRouterExtension>();
            var acdRouterCallback = context.GetExtension<IOfferToAgentExtension>();
            TraceHelper.ConversationLog(this, Level.Trace, MediaRecord.Get(context), "Router event received for workflow: {0}", context.WorkflowInstanceId);
            try
            {

                if (conversationRouter != null && acdRouterCallback != null)
                {
                    // The query filters by IsValidState and copies to a list inside Query, so the
                    // loop walks a snapshot rather than the live event collection.
                    foreach (var routerEvent in conversationRouter.RoutingEvents.Query(events => events.Where(routerEvent => acdRouterCallback.IsValidState(routerEvent.State)).ToList()))
                    {
                        // An event is handled only if this call succeeds in removing it. Events
                        // that are removed but not handled, such as PromotionFailure, are still
                        // used up.
                        if (conversationRouter.RemoveEvent(routerEvent))
                        {
                            TraceHelper.ConversationLog(this, Level.Trace, MediaRecord.Get(context),
                                "Workflow: {0} is handling event: {1} from router for conversation: {2}",
                                context.WorkflowInstanceId, routerEvent.State,
                                routerEvent.ConversationId);
                            if (ScheduleActivityBranch(context, routerEvent))
                            {
                                wasValidEventFound = true;
                                // Only the first handled event counts. Later matching events stay
                                // queued.
                                break;
                            }
                        }
                    }
                    if (!wasValidEventFound)
                    {                        
                        // No event settled the outcome, so the bookmark is created again to wait
                        // for the next router event.
                        context.CreateBookmark(BookmarkName, AcdRouterCallback);
                    }
                }
            }
            catch (Exception e)
            {
                // Errors are logged and not rethrown. If the exception comes before the bookmark
                // is created, no bookmark is left waiting.
                Log(context, e, true);
            }

            return wasValidEventFound;
        }

        /// <summary>
        /// Maps a router event state to a branch. Returns false only for ignored states, so the
        /// caller keeps scanning. TerminateWorkflow returns true and stops the scan after aborting.
        /// </summary>
        private bool ScheduleActivityBranch(NativeActivityContext context, ConversationManagerEvent routerEvent)
        {
            var eventHandled = true;
            switch (routerEvent.State)
            {
                // An accepted, updated or reconnected conversation takes the success branch with
                // the event's agent data copied to the media record.
                case AcdRouterConversationState.AcceptedByAgent:
                case AcdRouterConversationState.PropertyUpdate:
                case AcdRouterConversationState.ReconnectReceived:
                    TraceHelper.ConversationLog(this, Level.Trace, MediaRecord.Get(context),
                        "Processing event: {0} for conversation: {1} against the [Offer to Agent] activity. Sending down SUCCESS branch.",
                        routerEvent.State, routerEvent.ConversationId);
                    UpdateVariables(context, routerEvent);
                    ScheduleNextAction(SuccessBranch, context);
                    break;
                // Termination and disconnect also take the success branch, but clear the agent
                // variables.
                case AcdRouterConversationState.Termination:
                case AcdRouterConversationState.DISCONNECTED:
                    TraceHelper.ConversationLog(this, Level.Trace, MediaRecord.Get(context),
                        "Processing event: {0} for conversation: {1} against the [Offer to Agent] activity. Sending down SUCCESS branch.",
                        routerEvent.State, routerEvent.ConversationId);
                    // Since this disconnect can happen after the conversation was marked as terminated, we need to clear the variables
                    ClearVariables(context, routerEvent);
                    ScheduleNextAction(SuccessBranch, context);
                    break;
                // A drop or barge-in takes the failure branch, and the agent variables are
                // cleared.
                case AcdRouterConversationState.ConversationDropped:
                case AcdRouterConversationState.BargeInDetected:
                    TraceHelper.ConversationLog(this, Level.Trace, MediaRecord.Get(context),
                        "Processing event: {0} for conversation: {1} against the [Offer to Agent] activity. Sending down FAILURE branch.",
                        routerEvent.State, routerEvent.ConversationId);
                    // This conversation was dropped from the agent, so we're going to clear out the variables so that we don't trigger the
                    // agent and supervisor gotchas
                    ClearVariables(context, routerEvent);
                    ScheduleNextAction(FailureBranch, context);
                    break;

                // Unknown or invalid states take the failure branch with no variable changes.
                case AcdRouterConversationState.Unknown:
                case AcdRouterConversationState.Invalid:
                    TraceHelper.ConversationLog(this, Level.Warn, MediaRecord.Get(context),
                        "Processing INVALID event: {0} for conversation: {1} against the [Offer to Agent] activity. Sending down FAILURE branch.",
                        routerEvent.State, routerEvent.ConversationId);
                    ScheduleNextAction(FailureBranch, context);
                    break;
                // Aborting ends the workflow instance. No branch is scheduled.
                case AcdRouterConversationState.TerminateWorkflow:
                    TraceHelper.ConversationLog(this, Level.Warn, MediaRecord.Get(context),
                        "Processing event: {0} for conversation: {1} against the [Offer to Agent] activity. TERMINATING workflow.",
                        routerEvent.State, routerEvent.ConversationId);
                    context.Abort(new Exception("Received request from Acd router to TERMINATE worfklow"));
                    break;
                // The agent data is recorded, but false keeps ProcessRoutingEvents looking for a
                // deciding event.
                case AcdRouterConversationState.PromotionFailure:
                    TraceHelper.ConversationLog(this, Level.Warn, MediaRecord.Get(context),
                        "Processing INVALID event: {0} for conversation: {1} against the [Offer to Agent] activity. Ignoring it!",
                        routerEvent.State, routerEvent.ConversationId);
                    eventHandled = false;
                    UpdateVariables(context, routerEvent);
                    break;

                // Any other state is logged and ignored without changing variables.
                default:
                    TraceHelper.ConversationLog(this, Level.Warn, MediaRecord.Get(context),
                        "Processing INVALID event: {0} for conversation: {1} against the [Offer to Agent] activity. Ignoring it!",
                        routerEvent.State, routerEvent.ConversationId);
                    eventHandled = false;
                    break;
            }
            return eventHandled;
        }

        /// <summary>
        /// Clears the variables assigned by Acd Router in the case that we're clearing out a waiting item
        /// </summary>
        private void ClearVariables(NativeActivityContext context, ConversationManagerEvent routerEvent)
        {
            // Without a config provider nothing is cleared. AgentId is cleared whenever the
            // provider exists. Agent fields are cleared only if the event's agent is found, and
            // employee fields only if that agent's employee exists.
            var configProvider = context.GetExtension<IConfigProvider>();
            if (configProvider != null)
            {
                MediaRecord.Get(context).UpdateVariableData("<<AgentId>>",
                                                            string.Empty, false);
                var agent = configProvider.Agents.Query(agents => agents.FirstOrDefault(a => a.ID == routerEvent.Agent));
                if (agent != null)
                {
                    // and remove some other ACD variables as well
                    MediaRecord.Get(context).UpdateVariableData("<<AgentReporting>>", string.Empty, false);
                    MediaRecord.Get(context).UpdateVariableData("<<AgentDN>>", string.Empty, false);
                    MediaRecord.Get(context).UpdateVariableData("<<EmployeeId>>", string.Empty, false);
                    // Update the employee variables at the same time
                    if (configProvider.GetEmployeeById(agent.EmployeeRefId) != null)
                    {
                        MediaRecord.Get(context).UpdateVariableData("<<EmployeeName>>", string.Empty, false);
                        MediaRecord.Get(context).UpdateVariableData("<<EmployeeFirstName>>", string.Empty, false);
                        MediaRecord.Get(context).UpdateVariableData("<<EmployeeLastName>>", string.Empty, false);
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors ClearVariables. AgentId is set from the event even when the agent is not in the
        /// configuration. The remaining agent and employee fields are set only when their lookups
        /// succeed.
        /// </summary>
        private void UpdateVariables(NativeActivityContext context, ConversationManagerEvent routerEvent)
        {
            var configProvider = context.GetExtension<IConfigProvider>();
            if (configProvider != null)
            {
                MediaRecord.Get(context).UpdateVariableData("<<AgentId>>", routerEvent.Agent, false);
                var agent = configProvider.Agents.Query(agents => agents.FirstOrDefault(a => a.ID == routerEvent.Agent));
                if (agent != null)
                {
                    MediaRecord.Get(context).UpdateVariableData("<<AgentReporting>>", agent.Reporting, false);
                    MediaRecord.Get(context).UpdateVariableData("<<AgentDN>>", configProvider.GetLineUriByAgent(agent.ID), false);
                    MediaRecord.Get(context).UpdateVariableData("<<EmployeeId>>", agent.EmployeeRefId, false);
                    var employee = configProvider.GetEmployeeById(agent.EmployeeRefId);
                    // Update the employee variables at the same time
                    if (employee != null)
                    {
                        MediaRecord.Get(context).UpdateVariableData("<<EmployeeName>>", employee.Name, false);
                        MediaRecord.Get(context).UpdateVariableData("<<EmployeeFirstName>>", employee.FirstName, false);
                        MediaRecord.Get(context).UpdateVariableData("<<EmployeeLastName>>", employee.LastName, false);
                    }
                }
            }
        }


        /// <summary>
        /// A fault in any scheduled branch aborts the whole workflow, keeping the branch's
        /// exception as the inner exception.
        /// </summary>
        protected override void OnChildActionFaulted(NativeActivityContext context, Exception exception,
                                                     ActivityInstance faulted)
        {
            base.OnChildActionFaulted(context, exception, faulted);
            context.Abort(new Exception(
                string.Format("Offer to agent succeeded! However the success branch faulted: {0}", exception.Message),
                exception));
        }



        #region Extentions????

        /// <summary>
        /// Collects the bookmarkable children from ChildBranches, plus the success and failure
        /// handlers when they are bookmarkable.
        /// </summary>
        public override IEnumerable<IBookmarkable> GetBookmarkableChildren()
        {
            List<IBookmarkable> children = ChildBranches.OfType<IBookmarkable>().ToList();
            if (SuccessBranch != null &&
                SuccessBranch.Handler is IBookmarkable)
            {
                children.Add(SuccessBranch.Handler as IBookmarkable);
            }
            if (FailureBranch != null &&
                FailureBranch.Handler is IBookmarkable)
            {
                children.Add(FailureBranch.Handler as IBookmarkable);
            }
            return children;
        }

        /// <summary>
        /// Resuming this activity's own bookmark runs a new offer. Resuming a child's bookmark
        /// stores that child's branch and re-executes so BeginExecute schedules it.
        /// </summary>
        public override void Resume(NativeActivityContext context, IBookmarkExtension bookmark)
        {
            if (bookmark.Equals(Bookmark))
            {
                //run the activity again
                Execute(context);
            }
            else if (this[bookmark] != null)
            {
                IBookmarkable bookmarkablechild = this[bookmark];
                // If the child is neither branch handler, GetBranchToSchedule gives null, and
                // Execute runs a normal offer.
                BranchToSchedule.Set(context, GetBranchToSchedule(bookmarkablechild));
                Execute(context);
            }
            else
            {
                // The bookmark belongs neither to this activity nor to any of its children.
                throw new InvalidOperationException("Unable to Resume Bookmark");
            }
        }

        /// <summary>
        /// Matches handlers by reference and returns the whole branch, so BeginExecute can schedule
        /// it as an ActivityAction.
        /// </summary>
        private object GetBranchToSchedule(IBookmarkable bookmarkablechild)
        {
            if (SuccessBranch != null && SuccessBranch.Handler == bookmarkablechild)
            {
                return SuccessBranch;
            }
            if (FailureBranch != null && FailureBranch.Handler == bookmarkablechild)
            {
                return FailureBranch;
            }
            return null;
        }

        #endregion
    }
}
