/*
 * Constructor that gives each routing activity a fresh Guid ID, four empty branches, a system-name
 * constraint, a default system name built from the type name and that ID, and a multi-resume,
 * non-blocking bookmark.
 */
using System;
using System.Activities;

using Elderix.Routing.Workflow.Activities.Extensions;

namespace Elderix.Routing.Workflow.Activities.Base
{
    public abstract partial class RoutingActivity
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="RoutingActivity"/> class.
        /// </summary>
        public RoutingActivity()
        {
            mHitCount = 0;
            mAlarmRaised = false;

            this.Constraints.Add(MetadataHelper.GetConstraintSystemName<RoutingActivity>(this));

            // Assigned before SystemName is built, because the default name embeds this Guid.
            this.ID = Guid.NewGuid();
            this.SuccessBranch = new ActivityAction();
            this.TimeoutBranch = new ActivityAction();
            this.FailureBranch = new ActivityAction();
            this.InvalidBranch = new ActivityAction();
            this.SystemName = String.Format("{0}{1}", this.GetType().Name, this.ID.ToString());

            // Called when initiaizing... 
            this.mBookmark = new ActivityBookmark<RoutingActivity>(System.Activities.BookmarkOptions.MultipleResume | System.Activities.BookmarkOptions.NonBlocking);
        }

        #endregion
    }
}
