/*
 * Runs a workflow step that offers a conversation to an agent group and waits for the router to
 * report how the offer ended. Execute first resolves the queue, then drains pending router events
 * through the two ScheduleActivityBranch overloads. If none of them picks a branch, it registers
 * the interval callback and makes the offer. A bookmark named BookmarkName idles the workflow
 * until the router calls back, and each callback drains events again. Resume re-enters Execute
 * either for the activity's own bookmark or, through BranchToSchedule, to jump straight into a
 * branch whose child holds the bookmark.
 */
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using Elderix.Routing.Common.WorkflowExtensions;
using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Activities.Extensions;
using Elderix.Routing.Workflow.Activities.Properties;
using System;
using System.Activities;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;

namespace Elderix.Routing.Workflow.Activities.Inqueue
{
    public class OfferToAgentGroupBase : ReportableActivity, IBookmarkIndex, IBookmarkable
    {
        /// <summary>
        /// Lower bound for IntervalTime, enforced by Validate at metadata time.
        /// </summary>
        public readonly TimeSpan MinIntervalTime = TimeSpan.FromSeconds(10);
        /// <summary>
        /// The same name is used to create the bookmark and is handed to AddAcdRouterCallback, so
        /// both must refer to the one the router resumes.
        /// </summary>
        public static string BookmarkName = "OfferToAgentGroupActivityBookmark";
        /// <summary>
        /// Passed unchanged to the router on every offer; it stays Guid.Empty unless a derived
        /// class assigns it.
        /// </summary>
        protected Guid mAnsweringAgentGroup = Guid.Empty;
        [Browsable(true)]
        [Category("Properties")]
        [GlobalizedProperty("OverflowTime", Description = "OverflowTimeDesc", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources")]
        public TimeSpan OverflowTime { get; set; }

        /// <summary>
        /// Forwarded as-is to the router's OfferToAgentGroup call.
        /// </summary>
        protected bool mPushItemsToAgents = false;
        [Browsable(true)]
        [Category("Properties")]
        [GlobalizedProperty("IntervalTime", Description = "IntervalTimeDesc", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources")]
        public TimeSpan IntervalTime { get; set; }

        [Browsable(true)]
        [Category("Properties")]
        [GlobalizedProperty("OverflowWhenAgentsLoggedOut", Description = "OverflowWhenAgentsLoggedOutDesc", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources")]
        public bool OverflowWhenAgentsLoggedOut {get; set;}

        /// <summary>
        /// Backing field read directly by OfferToAgentGroup; Validate warns when it is combined
        /// with the overflow settings.
        /// </summary>
        protected bool mDoNotAllowOverflow = false;
        [Browsable(true)]
        [Category("Properties")]
        [GlobalizedProperty("DoNotAllowOverflow", Description = "DoNotAllowOverflowDesc", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources")]
        public bool DoNotAllowOverflow 
        { 
            get { return mDoNotAllowOverflow; }
            set { mDoNotAllowOverflow = value; }
        }

        public ActivityAction IntervalBranch { get; set; }
        public ActivityAction CompletedBranch { get; set; }

        /// <summary>
        /// Must be true because the activity creates bookmarks; the workflow runtime rejects
        /// bookmark creation by an activity that cannot induce idle.
        /// </summary>
        protected override bool CanInduceIdle
        {
            get { return true; }
        }

        /// <summary>
        /// Registers the private variables so they live in this activity's environment and keep
        /// their values across bookmark resumes. It also registers the two extra branches so they
        /// can be scheduled, and makes both router extensions mandatory before running validation.
        /// </summary>
        protected override void CacheMetadata(NativeActivityMetadata metadata)
        {
            base.CacheMetadata(metadata);
            metadata.AddImplementationVariable(BranchToSchedule);
            metadata.AddImplementationVariable(Queue);
            metadata.AddDelegate(IntervalBranch);
            metadata.AddDelegate(CompletedBranch);
            metadata.RequireExtension<IConversationRouterExtension>();
            metadata.RequireExtension<IOfferToAgentGroupExtension>();
            Validate(metadata);
           
        }
   
        protected override void Execute(NativeActivityContext context)
        {
            base.Execute(context);
            ////Populate MediaRecord Queue if not already.
            if (Queue.Get(context) == Guid.Empty)
            {
                // The queue is read from the media record only while the variable still holds
                // Guid.Empty, so later re-executions keep the first resolved queue.
                Guid queueNdx = MediaRecord.Get(context).GetVariableData<Guid>("<<QueueId>>");
                Queue.Set(context, queueNdx);
            }  
            ////Clear value in mediarecord
            MediaRecord.Get(context).UpdateVariableData("<<AgentId>>", string.Empty, false);
            // Non-null only when Resume found that the bookmark belongs to a child inside one of
            // the branches.
            var goToBranch = BranchToSchedule.Get(context);
           
            if (goToBranch == null)
            {
                // Returns false when no pending event selected a branch; in that case the bookmark
                // already exists, so the callback is registered and the offer sent afterwards.
                if (!ScheduleActivityBranch(context))
                {
                    IConversationRouterExtension conversationRouter = context.GetExtension<IConversationRouterExtension>();
                    IOfferToAgentGroupExtension offerExtension = context.GetExtension<IOfferToAgentGroupExtension>();
                    offerExtension.AddAcdRouterCallback(context.ActivityInstanceId, conversationRouter, BookmarkName, IntervalTime, MediaRecord.Get(context));
                    OfferToAgentGroup(context);

                }
                base.Execute(context);
            }
            else if (goToBranch is ActivityAction)
            {
                Log(context, string.Format("Executing branch based on Goto execution <{0}:{1}> ...", DisplayName, (goToBranch as ActivityAction).Handler.DisplayName));
                // Cleared before scheduling so the next Execute of this instance takes the normal
                // offer path.
                BranchToSchedule.Set(context, null);
                ScheduleNextAction((goToBranch as ActivityAction), context);
            }
            else
            {
                // Reached when BranchToSchedule holds something other than an ActivityAction;
                // nothing is scheduled.
                Log(context, Level.Error, "Could not find the branch specified by the Goto execution?");
            }
        }
       

        /// <summary>
        /// Virtual so derived activities can change how the offer is sent; this version passes the
        /// queue, group, push flag and overflow settings straight to the router extension.
        /// </summary>
        protected virtual void OfferToAgentGroup(NativeActivityContext context)
        {
            context.GetExtension<IConversationRouterExtension>().OfferToAgentGroup(context.WorkflowInstanceId, context.ActivityInstanceId, MediaRecord.Get(context), Queue.Get(context), mAnsweringAgentGroup, mPushItemsToAgents, OverflowWhenAgentsLoggedOut, OverflowTime, mDoNotAllowOverflow, false);
        }

        /// <summary>
        /// The resume value is ignored; the events themselves are pulled from the router's
        /// RoutingEvents list.
        /// </summary>
        internal void ACDRouterCallback(NativeActivityContext context, Bookmark bookmark, object value)
        {
            ScheduleActivityBranch(context);
        }

        /// <summary>
        /// Walks the router's pending events and stops at the first one that schedules a branch or
        /// aborts. If none does, it creates the bookmark so the workflow idles until the next
        /// router callback. A missing extension means no events are read and no bookmark is made.
        /// </summary>
        private bool ScheduleActivityBranch(NativeActivityContext context)
        {
            var scheduled = false;
            var conversationRouter = context.GetExtension<IConversationRouterExtension>();
            var offerExtension = context.GetExtension<IOfferToAgentGroupExtension>();
            try
            {
                if (conversationRouter != null && offerExtension != null)
                {
                    foreach (var routerEvent in conversationRouter.RoutingEvents.ToSafeList())
                    {
                        // Events that RemoveEvent reports false for are skipped, so the same event
                        // is not processed twice.
                        if (!conversationRouter.RemoveEvent(routerEvent)) continue;
                        // An event with no ActivityId is treated as addressed to every activity;
                        // otherwise it must match this instance.
                        if (string.IsNullOrEmpty(routerEvent.ActivityId) || routerEvent.ActivityId == context.ActivityInstanceId)
                        {
                            TraceHelper.ConversationLog(this, Level.Info, MediaRecord.Get(context), "Workflow: {0} is handling event: {1} from router.", context.WorkflowInstanceId, routerEvent.State);
                            if (ScheduleActivityBranch(context, routerEvent))
                            {
                                scheduled = true;
                                break;
                            }
                        }
                        else
                        {
                            Logger.Log(this, Level.Warn, "Workflow: {0} is IGNORING event: {1} from router because event is not meant for this activity.", context.WorkflowInstanceId, routerEvent.State);
                        }
                    }
                    // Example: if the only pending event is ABORT_WORKFLOW, the inner overload
                    // returns false, the loop ends and a new bookmark is created.
                    if (!scheduled)
                    {
                        context.CreateBookmark(BookmarkName, new BookmarkCallback(ACDRouterCallback));
                    }
                }
            }
            catch (Exception exception)
            {
                // Errors are logged rather than rethrown, and the caller receives whatever
                // scheduled held at that moment.
                Log(context, exception, true);
            }
            return scheduled;
        }

        /// <summary>
        /// Maps a router state to a branch and returns true when a branch was scheduled or the
        /// workflow was aborted. It returns false for ABORT_WORKFLOW and for any state not listed,
        /// so the caller keeps looking.
        /// </summary>
        private bool ScheduleActivityBranch(NativeActivityContext context, ConversationManagerEvent routerEvent)
        {
            bool scheduled = true;

            switch (routerEvent.State)
            {
                case AcdRouterConversationState.AcceptedByAgent:
                case AcdRouterConversationState.MEDIATASK_ASSIGNED:
                    {
                        TraceHelper.ConversationLog(this, Level.Info, MediaRecord.Get(context), "Processing event: {0} for conversation: {1} against the [Offer to Agent Group] activity. Sending down AGENT AVAILABLE branch.", routerEvent.State, routerEvent.ConversationId);
                        // An empty agent id skips the agent variables, but the success branch is
                        // still scheduled.
                        if (routerEvent.Agent != Guid.Empty)
                        {
                            var configProvider = context.GetExtension<global::Elderix.Routing.Common.Configuration.IConfigProvider>();
                            if (configProvider != null)
                            {
                                MediaRecord.Get(context).UpdateVariableData("<<AgentId>>", routerEvent.Agent, false);
                                // FirstOrDefault yields null when no configured agent has this id,
                                // so only <<AgentId>> is set in that case.
                                var agent = configProvider.Agents.Query<jaltaRen.Configuration.BusinessObjects.MediaEntities.Agent>(agents => agents.FirstOrDefault(a => a.ID == routerEvent.Agent));
                                if (agent != null)
                                {
                                    MediaRecord.Get(context).UpdateVariableData("<<AgentReporting>>", agent.Reporting, false);
                                    MediaRecord.Get(context).UpdateVariableData("<<AgentDN>>", configProvider.GetLineUriByAgent(agent.ID), false);
                                    MediaRecord.Get(context).UpdateVariableData("<<EmployeeId>>", agent.EmployeeRefId, false);
                                    // Employee fields are written only when the employee lookup
                                    // returns a record.
                                    var employee = configProvider.GetEmployeeById(agent.EmployeeRefId);
                                    if (employee != null)
                                    {
                                        MediaRecord.Get(context).UpdateVariableData("<<EmployeeName>>", employee.Name, false);
                                        MediaRecord.Get(context).UpdateVariableData("<<EmployeeFirstName>>", employee.FirstName, false);
                                        MediaRecord.Get(context).UpdateVariableData("<<EmployeeLastName>>", employee.LastName, false);
                                    }
                                }
                            }
                        }
                        ScheduleNextAction(SuccessBranch, context);
                        break;
                    }                    
                case AcdRouterConversationState.MEDIATASK_OVERFLOW:
                    {
                        TraceHelper.ConversationLog(this, Level.Info, MediaRecord.Get(context), "Processing event: {0} for conversation: {1} against the [Offer to Agent Group] activity. Sending down OVERFLOW branch.", routerEvent.State, routerEvent.ConversationId);
                        // Overflow is routed to TimeoutBranch; the class has no separate overflow
                        // branch.
                        ScheduleNextAction(TimeoutBranch, context);
                        break;
                    }                    
                case AcdRouterConversationState.Interval:
                    {
                        TraceHelper.ConversationLog(this, Level.Info, MediaRecord.Get(context), "Processing event: {0} for conversation: {1} against the [Offer to Agent Group] activity. Sending down INTERVAL branch.", routerEvent.State, routerEvent.ConversationId);
                        ScheduleNextAction(IntervalBranch, context);
                        break;
                    }                    
                case AcdRouterConversationState.CALLER_ABANDONED:
                case AcdRouterConversationState.Abandoned:
                case AcdRouterConversationState.CALLER_ABANDONED_UNAVAILABLE:
                case AcdRouterConversationState.DISCONNECTED:
                    {
                        TraceHelper.ConversationLog(this, Level.Info, MediaRecord.Get(context), "Processing event: {0} for conversation: {1} against the [Offer to Agent Group] activity. Sending down COMPLETED branch.", routerEvent.State, routerEvent.ConversationId);
                        // All four caller and disconnect states share the completed branch.
                        ScheduleNextAction(CompletedBranch, context);
                        break;
                    }                    
                case AcdRouterConversationState.Requeued:
                    {
                        TraceHelper.ConversationLog(this, Level.Warn, MediaRecord.Get(context), "Processing workflow event: {0} for conversation: {1} against the [Offer to Agent Group] activity. TERMINATING workflow.", routerEvent.State, routerEvent.ConversationId);
                        // Aborting counts as handled, so the caller stops scanning events and
                        // creates no bookmark.
                        context.Abort(
                               new Exception("Received request from Acd router to terminate worfklow"));
                        break;
                    }
                case AcdRouterConversationState.ABORT_WORKFLOW:
                    {
                        scheduled = false;
                        break;
                    }
                case AcdRouterConversationState.WAIT_TIMEOUT:
                    {
                        // A wait timeout is treated like an agent answer and continues down the
                        // success branch.
                        TraceHelper.ConversationLog(this, Level.Warn, MediaRecord.Get(context), "Processing workflow event: {0} for conversation: {1} against the [Offer to Agent Group] activity. SUCCESS branch.", routerEvent.State, routerEvent.ConversationId);
                        ScheduleNextAction(SuccessBranch, context);
                        break;
                    }
                default:
                    {
                        scheduled = false;
                        TraceHelper.ConversationLog(this, Level.Warn, MediaRecord.Get(context), "Processing INVALID event: {0} for conversation: {1} against the [Offer to Agent Group] activity. Ignoring it!", routerEvent.State, routerEvent.ConversationId);
                        break;
                    }
            }
            return scheduled;
        }
     
        #region IBookmarkable Implementation
        /// <summary>
        /// Collects the bookmarkable children from ChildBranches plus the handler of each of the
        /// four branches. Branches that are unset, or whose handler is not bookmarkable, are
        /// skipped.
        /// </summary>
        public override IEnumerable<IBookmarkable> GetBookmarkableChildren()
        {
            var bookmarkableChildren = new List<IBookmarkable>(ChildBranches.OfType<IBookmarkable>());

            if (SuccessBranch != null && SuccessBranch.Handler is IBookmarkable)
                bookmarkableChildren.Add(SuccessBranch.Handler as IBookmarkable);
             
            if (IntervalBranch != null && IntervalBranch.Handler is IBookmarkable)
                bookmarkableChildren.Add(IntervalBranch.Handler as IBookmarkable);
            
            if (TimeoutBranch != null && TimeoutBranch.Handler is IBookmarkable)
                bookmarkableChildren.Add(TimeoutBranch.Handler as IBookmarkable);
           
            if (CompletedBranch != null && CompletedBranch.Handler is IBookmarkable)
                bookmarkableChildren.Add(CompletedBranch.Handler as IBookmarkable);
            
            return bookmarkableChildren;
        }

        /// <summary>
        /// A resume of this activity's own bookmark simply re-runs Execute. A resume aimed at a
        /// child records the branch that contains it, and Execute then schedules that branch
        /// directly.
        /// </summary>
        public override void Resume(NativeActivityContext context, IBookmarkExtension bookmark)
        {
            if (bookmark.Equals(Bookmark))
            {
                Execute(context);
            }
            else if (this[bookmark] != null)
            {
                var activity = this[bookmark];
                BranchToSchedule.Set(context, GetBranchToSchedule(activity));
                Execute(context);
            }
            else
            {
                // The bookmark belongs neither to this activity nor to any indexed child.
                throw new InvalidOperationException("Unable to Resume Bookmark");
            }
        }
        #endregion

        /// <summary>
        /// Matches by reference against each branch handler in a fixed order: success, interval,
        /// timeout, completed. It returns null when none matches, which makes Execute fall back to
        /// the normal offer path.
        /// </summary>
        private object GetBranchToSchedule(IBookmarkable bookmarkablechild)
        {
            if ((SuccessBranch != null) && (SuccessBranch.Handler == bookmarkablechild)) return SuccessBranch;
            if ((IntervalBranch != null) && (IntervalBranch.Handler == bookmarkablechild)) return IntervalBranch;
            if ((TimeoutBranch != null) && (TimeoutBranch.Handler == bookmarkablechild)) return TimeoutBranch;
            if ((CompletedBranch != null) && (CompletedBranch.Handler == bookmarkablechild)) return CompletedBranch;
            return null;
        }
        /// <summary>
        /// Typed as object; in this class it holds only an ActivityAction from GetBranchToSchedule
        /// or null.
        /// </summary>
        private readonly Variable<object> BranchToSchedule = new Variable<object>();
        /// <summary>
        /// Guid.Empty means the queue has not yet been taken from the media record.
        /// </summary>
        protected readonly Variable<Guid> Queue = new Variable<Guid>();
        #region Validation

        protected virtual void Validate(NativeActivityMetadata aMetadata)
        {
            // Example: an IntervalTime of 5 seconds is below the 10-second minimum and yields an
            // error message that cites 10.
            if (IntervalTime < MinIntervalTime)
            {
                CacheError(aMetadata, string.Format(Resources.OfferToAgentGroupActivity_IntervalBelowMin, MinIntervalTime.TotalSeconds));
            }
            // Both flags together conflict, so a warning is raised rather than an error.
            if(DoNotAllowOverflow && OverflowWhenAgentsLoggedOut)
            {
                CacheWarning(aMetadata, Resources.DoNotOverflow_OverflowOnNoAgentsLoggedIn);
            }
            // Any nonzero overflow timer conflicts with DoNotAllowOverflow and produces a warning.
            if (DoNotAllowOverflow && (OverflowTime != TimeSpan.Zero))
            {
                CacheWarning(aMetadata, Resources.DoNotOverflow_OverflowTimerSet);
            }
        }
        #endregion

        #region [IReportable Implementation]
        public override IEnumerable<Interfaces.IReportable> GetReportableChildren()
        {
            // The base class's reportable children come first, followed by the interval and
            // completed handlers.
            var reportableChildren = new List<Interfaces.IReportable>(base.GetReportableChildren());
            // Like GetBookmarkableChildren, branches that are not set are skipped.
            if (IntervalBranch != null && IntervalBranch.Handler is Interfaces.IReportable)
            {
                reportableChildren.Add(IntervalBranch.Handler as Interfaces.IReportable);
            }
            if (CompletedBranch != null && CompletedBranch.Handler is Interfaces.IReportable)
            {
                reportableChildren.Add(CompletedBranch.Handler as Interfaces.IReportable);
            }
            return reportableChildren;
        }
        #endregion
    }
}
