/*
 * Routes an inbound workflow step down one of two paths by evaluating the condition held by the
 * failure branch's handler against the current media record. Execute logs under a redirect token
 * taken from that media record, then schedules either the default next action or the failure
 * branch. GetBookmarkableChildren and Resume work as a pair: the first gathers the child branches
 * and branch handlers that can hold bookmarks, and the second maps a returned bookmark back to one
 * of them, or reruns Execute for this activity's own bookmark.
 */
namespace Elderix.Routing.Workflow.Activities.Inbound.StaticBranch
{
    #region Using Directives


    using System.Activities;
    
    using System.Collections.Generic;
    using System.Linq;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;

    using jaltaRen.Framework.Common.Logging;
    

    using global::Elderix.Routing.Workflow.Activities.Base;
    using global::Elderix.Routing.Workflow.Common;

    using global::Elderix.Routing.Workflow.Activities.Extensions;


    #endregion
    
    
    /// <summary>
    /// Mode of Operation Activity
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification="Fully tested and impact is acceptable.")]
    [SuppressMessage("Microsoft.Maintainability", "CA1500:VariableNamesShouldNotMatchFieldNames", Justification="Function needed to be generic for an Activity Context.")]
    public class ModeOfOperationActivity : ReportableActivity, IBookmarkIndex, IBookmarkable
    {    
        /// <summary>
        /// Visible serialization lets the designer save the contents of this branch, not just a
        /// reference to it.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override ActivityAction SuccessBranch { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override ActivityAction FailureBranch { get; set; }
        
        /// <summary>
        /// Execute
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            // The base step runs before any routing, and its outcome is not checked here.
            base.Execute(context);
            Token loggingToken = LoggingTokens.GetRedirectToken(MediaRecord.Get((ActivityContext)context));
            
            // Because of the `as` cast, a handler that is not a Branch, or a Branch with no
            // Condition, goes to the emergency path without Evaluate being called.
            Branch logic = FailureBranch.Handler as Branch;
            if (logic != null && logic.Condition != null && logic.Condition.Evaluate(logic, context, MediaRecord.Get(context)))
            {
                Logger.Log(Level.Debug, loggingToken, "Normal mode detected");
                
                // Only a true condition reaches this point, and it takes the default next action
                // rather than a named branch.
                ScheduleNextAction(context);
            }
            else
            {
                Logger.Log(Level.Debug, loggingToken, "Emergency mode detected");
                ScheduleNextAction(FailureBranch, context);
            }
        }

        /// <summary>
        /// Get Bookmark Children
        /// </summary>
        public override IEnumerable<IBookmarkable> GetBookmarkableChildren()
        {
            // Child branches come first, then the handlers in a fixed order: success, timeout,
            // invalid, failure. Handlers that are not IBookmarkable are skipped, and one object
            // used for two branches is added twice.
            List<IBookmarkable> children = new List<IBookmarkable>(ChildBranches.OfType<IBookmarkable>());

            if (SuccessBranch.Handler is IBookmarkable)
            {
                children.Add(SuccessBranch.Handler as IBookmarkable);
            }
            if (TimeoutBranch.Handler is IBookmarkable)
            {
                children.Add(TimeoutBranch.Handler as IBookmarkable);
            }
            if (InvalidBranch.Handler is IBookmarkable)
            {
                children.Add(InvalidBranch.Handler as IBookmarkable);
            }
            if (FailureBranch.Handler is IBookmarkable)
            {
                children.Add(FailureBranch.Handler as IBookmarkable);
            }
            return children;
        }
        /// <summary>
        /// Resume at bookmark
        /// </summary>
        public override void Resume(NativeActivityContext context, IBookmarkExtension bookmark)
        {
            // Resuming at this activity's own bookmark repeats the whole routing decision, so the
            // condition is evaluated again.
            if (bookmark.Equals(Bookmark))
            {
                Execute(context);
            }
            else if (this[bookmark] != null)
            {
                IBookmarkable bookmarkable = this[bookmark];
                // Child branches are checked before handlers, so an object that is both is
                // scheduled as an activity. Handlers are compared by reference. A match for none
                // of them schedules nothing and raises no error.
                if (ChildBranches.Contains(bookmarkable as Activity))
                {
                    ScheduleNextActivity(bookmarkable as Activity, context);
                }
                else if (this[bookmark] == SuccessBranch.Handler)
                {
                    ScheduleNextAction(SuccessBranch, context);
                }
                else if (this[bookmark] == TimeoutBranch.Handler)
                {
                    ScheduleNextAction(TimeoutBranch, context);
                }
                else if (this[bookmark] == InvalidBranch.Handler)
                {
                    ScheduleNextAction(InvalidBranch, context);
                }
                else if (this[bookmark] == FailureBranch.Handler)
                {
                    ScheduleNextAction(FailureBranch, context);
                }
            }
            else
            {
                // This is reached when the bookmark is not this activity's own and the indexer
                // returns null for it.
                throw new System.InvalidOperationException("Unable to Resume Bookmark");
            }
        }
    }
}
