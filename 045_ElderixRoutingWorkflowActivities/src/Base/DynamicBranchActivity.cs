/*
 * Picks one child branch of a workflow activity at run time and schedules it, falling back to the
 * "No Match" action when no branch condition holds. Execute treats the BranchToSchedule variable
 * as shared state: when it is empty, Execute calls EvaluateConditions, stores the choice and runs
 * itself again to schedule it. Resume drives the same path from bookmarks. It either clears the
 * variable so conditions are evaluated again, or points it at the child that owns the bookmark.
 * CacheMetadata registers the children, delegate, variable and bookmark extension, and both a
 * constraint and Validate report an empty branch list.
 */
using Elderix.Routing.Common;
using Elderix.Routing.Workflow.Activities.Extensions;
using jaltaRen.Framework.Common.Logging;
using System.Activities;
using System.Activities.Validation;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.ComponentModel;
using Elderix.Routing.Workflow.Activities.Properties;
using Elderix.Routing.Workflow.Activities.Interfaces;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Common;

namespace Elderix.Routing.Workflow.Activities.Base
{
    public class DynamicBranchActivity : ReportableActivity, IBookmarkIndex
    {

        [Browsable(false)]
        public ActivityAction NoMatchBranch { get; set; }
        [Browsable(false)]
        protected Variable<object> BranchToSchedule = new Variable<object>();

        public DynamicBranchActivity()
            : base()
        {
            ChildBranches = new Collection<Activity>();
            NoMatchBranch = new ActivityAction() { DisplayName = "No Match" };
            // Adds a design-time check that ChildBranches is not empty, on top of the error raised
            // by Validate.
            Constraints.Add(CheckChild());
        }


        protected override void CacheMetadata(NativeActivityMetadata metadata)
        {
            base.CacheMetadata(metadata);
            metadata.SetChildrenCollection(ChildBranches);

            metadata.AddDelegate(NoMatchBranch);
            metadata.AddImplementationVariable(BranchToSchedule);
            metadata.RequireExtension<BookmarkExtension>();

            // The default provider lets the RequireExtension above succeed when the host registers
            // no BookmarkExtension of its own.
            metadata.AddDefaultExtensionProvider<BookmarkExtension>(() => new BookmarkExtension());

            Validate(metadata);
        }

        protected virtual object EvaluateConditions(NativeActivityContext context)
        {

            // Evaluate child branches
            var record = MediaRecord.Get(context);
            TraceHelper.ConversationLog(this, Level.FINEST, record, "Evaluating Conditions...");

            // Only children of type Branch are tested, in collection order. The first one with a
            // non-null Condition that evaluates true wins, and the conditions after it are not
            // evaluated.
            var branch = ChildBranches.OfType<Branch>().FirstOrDefault(
                    b => b.Condition != null && b.Condition.Evaluate(b, context, record)
                );

            if (branch != null)
            {
                TraceHelper.ConversationLog(this, Level.FINEST, record, $"Condition Evaluation Matched for <{branch.Id}|{branch.DisplayName}>");
                return branch;
            }

            TraceHelper.ConversationLog(this, Level.FINEST, record, "Condition Evaluation Failed to find a Match");
            // Returning the action rather than null makes the second pass of Execute schedule the
            // No Match handler.
            return NoMatchBranch;
        }

        protected override void Execute(NativeActivityContext context)
        {
            base.Execute(context);

            var bTarget = BranchToSchedule.Get(context);

            IMediaRecord record = MediaRecord.Get(context);

            if (bTarget == null)
            {
                TraceHelper.ConversationLog(this, Level.FINEST, record, $"Entering {GetType().Name}...");
                // After the value is stored, the recursive call finds it non-null and goes on to
                // schedule it.
                BranchToSchedule.Set(context, EvaluateConditions(context));
                Execute(context);
                return;
            }

            if (bTarget is ActivityAction)
            {
                TraceHelper.ConversationLog(this, Level.INFO, record, $"Branching to Match Handler <{DisplayName}:{(bTarget as ActivityAction).Handler?.DisplayName}> ...");
                ScheduleNextAction(bTarget as ActivityAction, context);

                return;
            }
            else if (bTarget is Activity)
            {
                TraceHelper.ConversationLog(this, Level.INFO, record, $"Branching to Matched Condition <{DisplayName}:{(bTarget as Activity).DisplayName}> ...");
                ScheduleNextActivity(bTarget as Activity, context);

                return;
            }

            // Reached only when the stored value is neither an ActivityAction nor an Activity, so
            // nothing is scheduled.
            TraceHelper.ConversationLog(this, Level.ERROR, record, "There are no child branches or non evalutated and composite didnt contain a NoMatch branch. ");
        }

        protected Constraint CheckChild()
        {
            var param = new DelegateInArgument<DynamicBranchActivity>();

            // Fails validation with MustContainBranch when the activity being checked has zero
            // ChildBranches.
            return new Constraint<DynamicBranchActivity>
            {
                Body = new ActivityAction<DynamicBranchActivity, ValidationContext>
                {
                    Argument1 = param,
                    Handler = new AssertValidation
                    {
                        Assertion = new InArgument<bool>(env => (param.Get(env).ChildBranches.Count != 0)),
                        Message = new InArgument<string>(Resources.MustContainBranch)
                    }
                }
            };
        }

        #region IBookmarkable
        protected virtual object GetBranchToSchedule(IBookmarkable bookmarkablechild)
        {
            if (ChildBranches.Contains(bookmarkablechild as Activity))
                return bookmarkablechild as Activity;

            // This is a reference comparison with the No Match handler, so that resuming inside
            // the handler reschedules the whole action.
            if (NoMatchBranch.Handler == bookmarkablechild)
                return NoMatchBranch;


            // A null result is stored by Resume, and Execute then treats it as "not chosen" and
            // evaluates the conditions again.
            return null;
        }

        protected virtual void Validate(NativeActivityMetadata aMetadata)
        {
            if (ChildBranches == null || ChildBranches.Count <= 0)
            {
                CacheError(aMetadata, Resources.ConditionNotConfigured);
            }
        }
        #endregion

        #region IReportable

        public override IEnumerable<IReportable> GetReportableChildren()
        {

            var children = new List<IReportable>(base.GetReportableChildren());

            // Appends the No Match handler to the base list, only when that handler reports.
            if (NoMatchBranch.Handler is IReportable)
            {
                children.Add(NoMatchBranch.Handler as IReportable);
            }

            return children;
        }
        #endregion


        #region IBookmarkIndex
        public override IEnumerable<IBookmarkable> GetBookmarkableChildren()
        {
            // Children that are not IBookmarkable are left out. The No Match handler is added last
            // when it qualifies.
            var children = ChildBranches.OfType<IBookmarkable>().ToList();

            if (NoMatchBranch.Handler is IBookmarkable)
            {
                children.Add(NoMatchBranch.Handler as IBookmarkable);
            }

            return children;
        }


        public override void Resume(NativeActivityContext context, IBookmarkExtension bookmark)
        {
            if (bookmark.Equals(this.Bookmark))
            {
                // Clearing the choice makes Execute evaluate the conditions again from the start.
                BranchToSchedule.Set(context, null);
                Execute(context);

            }
            else if (this[bookmark] != null)
            {
                var childBookmark = this[bookmark];

                // For example, a bookmark owned by the second branch sets that branch, and Execute
                // then schedules it directly without evaluating any conditions.
                BranchToSchedule.Set(context, GetBranchToSchedule(childBookmark));

                Execute(context);
            }
            else
            {
                // The bookmark belongs neither to this activity nor to any child found by the
                // indexer.
                throw new System.InvalidOperationException("Unable to Resume Bookmark");
            }
        }
        #endregion

    }

}
