/*
 * Abstract base for bookmarks that carry their own Resume logic. BookmarkExtension.ResumeBookmark
 * calls Resume directly for these instead of routing through the index scope. As with
 * ActivityBookmark, equality compares BookmarkID only.
 */
using Elderix.Routing.Common.WorkflowExtensions;
using System;
using System.Activities;

namespace Elderix.Routing.Workflow.Activities.Extensions
{
    public abstract class WorkflowBookmark : IBookmarkExtension
    {
        public WorkflowBookmark()
        {
        }

        public abstract BookmarkResumptionResult Resume(NativeActivityContext context, params object[] parameters);


        public bool Equals(IBookmarkExtension other)
        {
            if (other != null)
            {
                return this.BookmarkID.Equals(other.BookmarkID);
            }
            return false;
        }

        public abstract string Name { get; }
        public abstract Guid BookmarkID { get; set; }
        public abstract BookmarkOptions BookmarkOptions { get; set; }
        public abstract object Clone();
    }
}
