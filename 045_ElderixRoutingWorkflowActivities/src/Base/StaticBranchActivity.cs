using System.Activities;
using System.Activities.Validation;
using Elderix.Routing.Workflow.Activities.Extensions;
using Elderix.Routing.Workflow.Activities.Properties;

namespace Elderix.Routing.Workflow.Activities.Base
{
    /// <summary>
    /// For this family of activities, Branch activities are part of the activity class definition, vs being children of the activity.
    /// </summary>
    public abstract class StaticBranchActivity : ReportableActivity, IBookmarkIndex, IBookmarkable
    {

        /// <summary>
        /// Gets requested branch if applicable or null.
        /// </summary>
        protected abstract object GetBranch(NativeActivityContext context);

        /// <summary>
        /// Gets requested branch if applicable or null.
        /// </summary>
        protected abstract object GetBranch(IBookmarkable bookmarkablechild);
  
        #region Constructors
        /// <summary>
        /// Instantiates a new StaticBranchActivity.
        /// </summary>
        public StaticBranchActivity()
        {
           
        }
        #endregion

        /// <summary>
        /// Cache the bookmark extension and sequenced index so that they are available to the workflow.
        /// </summary>
        /// <param name="metadata"></param>
        protected override void CacheMetadata(NativeActivityMetadata metadata)
        {
            // The base already adds and requires BookmarkExtension, so repeating it here is
            // harmless and keeps this class valid on its own.
            base.CacheMetadata(metadata);
            metadata.RequireExtension<BookmarkExtension>();
            metadata.AddDefaultExtensionProvider<BookmarkExtension>(() => { return new BookmarkExtension(); });
        }

        /// <summary>
        /// Overridden in order to signal the BookmarkExtension to track sequenced indexes.
        /// </summary>
        /// <param name="context"></param>
        protected override void Execute(NativeActivityContext context)
        {
            base.Execute(context);
        }
   
        /// <summary>
        /// Validate that activity contains at least one branch child
        /// </summary>
        protected Constraint CheckChild()
        {
            DelegateInArgument<StaticBranchActivity> element = new DelegateInArgument<StaticBranchActivity>();

            return new Constraint<StaticBranchActivity>
            {
                Body = new ActivityAction<StaticBranchActivity, ValidationContext>
                {
                    Argument1 = element,
                    Handler = new AssertValidation
                    {
                        Assertion = new InArgument<bool>(env => element.Get(env).ChildBranches.Count != 0),
                        Message = new InArgument<string>(Resources.MustContainBranch)
                    }
                }
            };

        }

    }
}
