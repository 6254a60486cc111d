/*
 * Identifies a resumable point by a Guid plus workflow BookmarkOptions, with equality decided only
 * by that Guid. Clone copies both values into a new object, and the generic subclass overrides
 * Clone so that a copy keeps its ActivityBookmark<T> type.
 */
using Elderix.Routing.Common.WorkflowExtensions;
using System;
using System.Activities;
using System.Activities.Hosting;

namespace Elderix.Routing.Workflow.Activities.Extensions
{
    public class ActivityBookmark : IBookmarkExtension
    {
        private Guid mBookmarkID;
        private BookmarkOptions mBookmarkOptions;

        /// <summary>
        /// Defaults to MultipleResume | NonBlocking, so a bookmark made from these options can be
        /// resumed repeatedly and does not keep its activity from completing.
        /// </summary>
        public ActivityBookmark()
            : this(BookmarkOptions.MultipleResume | BookmarkOptions.NonBlocking)
        {

        }

        public ActivityBookmark(BookmarkOptions options)
        {
            // Each new instance gets a fresh ID. Two objects share an ID only through the setter,
            // which Clone uses.
            mBookmarkID = Guid.NewGuid();
            mBookmarkOptions = options;
        }

        public Guid BookmarkID
        {
            get { return mBookmarkID; }
            set { mBookmarkID = value; }
        }

        public BookmarkOptions BookmarkOptions
        {
            get { return mBookmarkOptions; }
            set { mBookmarkOptions = value; }
        }

        public virtual object Clone()
        {
            return new ActivityBookmark { BookmarkID = new Guid(mBookmarkID.ToByteArray()), BookmarkOptions = mBookmarkOptions };
        }

        /// <summary>
        /// Compares IDs only, so a clone equals its source even though the two are different
        /// objects.
        /// </summary>
        public virtual bool Equals(IBookmarkExtension other)
        {
            if (other != null)
            {
                return this.BookmarkID.Equals(other.BookmarkID);
            }
            else
            {
                return false;
            }
        }

    }

    public class ActivityBookmark<T> : ActivityBookmark where T : Activity
    {
        public ActivityBookmark()
        {
        }

        public ActivityBookmark(BookmarkOptions options)
            : base(options)
        {

        }

        public override object Clone()
        {
            return new ActivityBookmark<T>()
            {
                BookmarkID = new Guid(this.BookmarkID.ToByteArray()),
                BookmarkOptions = this.BookmarkOptions
            };
        }

    }
}
