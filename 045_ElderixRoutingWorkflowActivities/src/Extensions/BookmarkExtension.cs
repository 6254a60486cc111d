/*
 * Tracks a stack of nested bookmark indexes for a workflow instance and routes resume requests
 * through them. Activities register with Index (or RegisterIndex), which trims the scope stack to
 * the caller's position, pushes it and creates a named workflow bookmark whose callback is
 * ResumeIndexCallback. ResumeBookmark stores the request in Resuming and resumes the innermost
 * index's bookmark. The callback then either hands the request to the index that owns the target,
 * or pops a level and resumes the next outer bookmark. Resuming acts as a one-at-a-time guard, and
 * the callback clears it when the owner is reached.
 */
using Elderix.Routing.Common.WorkflowExtensions;
using jaltaRen.Framework.Common.Logging;
using System;
using System.Activities;
using System.Activities.Hosting;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Elderix.Routing.Workflow.Activities.Extensions
{
    public class BookmarkExtension : IWorkflowInstanceExtension
    {
        private WorkflowInstanceProxy mWorkflowInstance;
        /// <summary>
        /// Holds the current workflow bookmark for each registered index. Entries stay after the
        /// index leaves the scope stack and are replaced when it registers again.
        /// </summary>
        private Dictionary<IBookmarkIndex, Bookmark> mIndexBookmarks;
        /// <summary>
        /// Holds the activity instance ID of the context that last registered each index.
        /// ResumeIndexCallback compares it with its own context to decide whether it runs at the
        /// owner's level. Index removes the entry when it pops that index.
        /// </summary>
        private Dictionary<IBookmarkIndex, string> mIndexInstanceIds;
        public Stack<IBookmarkIndex> IndexScope { get; private set; }
        public Stack<Bookmark> Awaiting { get; private set; }
        /// <summary>
        /// Holds the resume request in flight. While it is non-null, ResumeBookmark refuses new
        /// requests.
        /// </summary>
        public IBookmarkExtension Resuming { get; private set; }

        public BookmarkExtension()
        {
            mIndexBookmarks = new Dictionary<IBookmarkIndex, Bookmark>();
            mIndexInstanceIds = new Dictionary<IBookmarkIndex, string>();
            IndexScope = new Stack<IBookmarkIndex>();
            Awaiting = new Stack<Bookmark>();
        }

        /// <summary>
        /// For an ActivityBookmark, resumes the innermost index's bookmark with the request as
        /// payload, which starts the outward search in ResumeIndexCallback. A WorkflowBookmark
        /// resumes itself. If the scope is empty or the resumption fails, Resuming is cleared
        /// before throwing so that later requests are not blocked.
        /// </summary>
        public BookmarkResumptionResult ResumeBookmark(NativeActivityContext context, IBookmarkExtension bookmark)
        {
            
            if(Resuming == null) //Don't allow multiple, competing, Resume Bookmark Registrations
            {
                Resuming = bookmark;

                if (Resuming is ActivityBookmark)
                {
                    var scope = IndexScope.Count > 0 ? IndexScope.Peek() : null;

                    if (scope != null)
                    {
                        var rbm = mIndexBookmarks[scope];

                        var res = context.ResumeBookmark(rbm, Resuming);

                        if (res == BookmarkResumptionResult.Success)
                        {
                            return res;
                        }
                    }

                    Resuming = null;
                    throw new InvalidOperationException("Cannot Resume Bookmark from current scope");
                }
                else if (Resuming is WorkflowBookmark)
                {
                    return ((WorkflowBookmark)Resuming).Resume(context);
                }
                else
                {
                    throw new InvalidOperationException(string.Format("Unrecognized Bookmark Type '{0}'", Resuming.GetType().FullName));
                }


            }
            else
            {
                throw new InvalidOperationException("Cannot Resume Bookmark during a pending Resume Operation");
            }



        }

        /// <summary>
        /// Example with stack A,B,C (C on top): Index(B) pops C and recreates B's bookmark.
        /// Index(D), where D is one of B's index children, pops C and pushes D. Index(E), unrelated
        /// to the stack, clears it and pushes E.
        /// </summary>
        public Bookmark Index<T>(NativeActivityContext context, T instance) where T : IBookmarkIndex
        {

            if (instance.IgnoreIndex)
            {
                return null;
            }

            Bookmark ib = null;

            if (IndexScope.Contains(instance))
            {
                while (IndexScope.Peek() != (IBookmarkIndex)instance) { mIndexInstanceIds.Remove(IndexScope.Pop()); }
            }
            else if (IndexScope.Any(i => i.GetIndexChildren().Contains(instance)))
            {
    // Single throws if more than one scope entry lists the instance as a child.
    IBookmarkIndex it = IndexScope.Single(i => i.GetIndexChildren().Contains(instance));
    while (IndexScope.Peek() != it) { mIndexInstanceIds.Remove(IndexScope.Pop()); }
}
            else
            {
    while (IndexScope.Count > 0) { mIndexInstanceIds.Remove(IndexScope.Pop()); }
}

if (IndexScope.Count == 0 || IndexScope.Peek() != (IBookmarkIndex)instance)
{
    var cBookmark = instance.Bookmark.Clone() as IBookmarkExtension;
    IndexScope.Push(instance);

    if (mIndexBookmarks.ContainsKey(instance))
    {
        // The old bookmark is removed by name before a new one is created under the same name. The
        // name embeds this context's instance ID, so only a bookmark made from the same activity
        // instance matches.
        context.RemoveBookmark(GenerateIndexBookmarkName(context, instance));
        mIndexBookmarks[instance] = context.CreateBookmark(GenerateIndexBookmarkName(context, instance), ResumeIndexCallback, cBookmark.BookmarkOptions);
        ib = mIndexBookmarks[instance];
    }
    else
    {
        ib = context.CreateBookmark(GenerateIndexBookmarkName(context, instance), ResumeIndexCallback, cBookmark.BookmarkOptions);
        mIndexBookmarks.Add(instance, ib);
    }
            }
            else
{
    context.RemoveBookmark(GenerateIndexBookmarkName(context, instance));
    mIndexBookmarks[instance] = context.CreateBookmark(GenerateIndexBookmarkName(context, instance), ResumeIndexCallback, instance.Bookmark.BookmarkOptions);
    ib = mIndexBookmarks[instance];
}

if (mIndexInstanceIds.ContainsKey(instance))
{
    mIndexInstanceIds[instance] = context.ActivityInstanceId;
}
else
{
    mIndexInstanceIds.Add(instance, context.ActivityInstanceId);
}

if (ib == null)
{
    throw new ArgumentNullException("NULL Bookmark generated!");
            }

            return ib;
        }

        private static string GenerateIndexBookmarkName<T>(NativeActivityContext context, T instance) where T : IBookmarkIndex
{
    // Produces names like [instanceId|bookmarkGuid]. ResumeIndexCallback and
    // GetActivityByBookmarkID recover the Guid part with string operations.
    return string.Format("[{0}|{1}]", context.ActivityInstanceId, instance.Bookmark.BookmarkID.ToString());
        }

        private static void ResumeIndexCallback(NativeActivityContext context, Bookmark bookmark, object args)
{
    var ext = context.GetExtension<BookmarkExtension>();




    // This is a reference comparison: only the object stored in Resuming is accepted, and any
    // other payload throws below.
    if (ext.Resuming == args) //verify we own the resume bookmark
    {
        var index = GetIndex(context, ext.Resuming);

        if (ext.Awaiting.Count > 0)
        {
            // Takes the text between the last '|' and the next ']' (for "[7|g]" that is "g"). An
            // Await bookmark whose name holds the same Guid is popped and removed.
            if (ext.Awaiting.Peek().Name.Contains(bookmark.Name.Split('|').Last().Split(']').First()))
            {
                context.RemoveBookmark(ext.Awaiting.Pop());
            }
        }


        // True when the owning index was found and this callback runs in the activity instance
        // that registered it.
        bool callbackCompleted =
            (index != null &&
            context.ActivityInstanceId == ext.mIndexInstanceIds[index]);

        if (callbackCompleted)
        {
            if (ext.Awaiting.Count > 0)
            {
                throw new InvalidOperationException("Cannot Resume while Awaiting");
            }

            // Resuming is cleared before a clone goes to the index, so the index's Resume can
            // start a new ResumeBookmark.
            var reResume = ext.Resuming.Clone() as IBookmarkExtension;
                    ext.Resuming = null;
                    index.Resume(context, reResume);
                }
                else
                {
                    Bookmark next;

                    // Otherwise the request bubbles outward. If the top index belongs to this
                    // activity instance, it is popped. Children are cancelled, this bookmark is
                    // removed, and the next index's bookmark is resumed with the same request,
                    // which re-enters this callback one level out.
                    if (ext.mIndexInstanceIds[ext.IndexScope.Peek()] == context.ActivityInstanceId)
                    {
                        ext.IndexScope.Pop();

                        if (ext.IndexScope.Count == 0)
                        {
                            ext.Resuming = null;
                            throw new InvalidOperationException("Cannot Resume Bookmark from current scope");
                        }

                        context.CancelChildren();
                        context.RemoveBookmark(bookmark);
                        next = ext.mIndexBookmarks[ext.IndexScope.Peek()];



                        context.ResumeBookmark(next, ext.Resuming);
                    }
                    else
                    {
                        context.CancelChildren();
                        context.RemoveBookmark(bookmark);
                        next = ext.mIndexBookmarks[ext.IndexScope.Peek()];

                        context.ResumeBookmark(next, ext.Resuming);
                    }
                }
            }
            else
{
    throw new InvalidOperationException("Attempted Illeagle Resume Operation");

}
        }

        public bool InScope(IBookmarkExtension bookmark)
{
    return IndexScope.Where(index => index.GetBookmarkableChildren().Any(childbookmark => childbookmark.Equals(bookmark))).Any();
        }

        #region IWorkflowInstanceExtension Members

        public System.Collections.Generic.IEnumerable<object> GetAdditionalExtensions()
{
    yield break;
}

public void SetInstance(WorkflowInstanceProxy instance)
{
    mWorkflowInstance = instance;
        }

        #endregion

        public static bool IsResuming(NativeActivityContext context)
{
    return context.GetExtension<BookmarkExtension>().Resuming != null;
        }

        /// <summary>
        /// Creates at most one pending bookmark per IBookmarkable ID. Its callback is
        /// ResumeIndexCallback, so resuming it goes through the same ownership check.
        /// </summary>
        public static void Await(NativeActivityContext context, IBookmarkable instance)
{
    var ext = context.GetExtension<BookmarkExtension>();
    string awaitName = string.Format("BookmarkExtension-Await[{0}]", instance.Bookmark.BookmarkID.ToString());

    if (ext.Awaiting.Count == 0 || !ext.Awaiting.Any(b => b.Name == awaitName))
    {
        ext.Awaiting.Push(context.CreateBookmark(awaitName, ResumeIndexCallback));
    }
}

        public static Bookmark RegisterIndex<T>(NativeActivityContext context, T instance) where T : IBookmarkIndex
{
    return context.GetExtension<BookmarkExtension>().Index<T>(context, instance);
        }

        public static BookmarkResumptionResult Resume(NativeActivityContext context, IBookmarkExtension bookmark)
{
    return context.GetExtension<BookmarkExtension>().ResumeBookmark(context, bookmark);
}

/// <summary>
/// First looks for an index whose own bookmark equals the request, then for one whose indexer
/// returns a child for it. Both lookups throw if more than one index matches. Returns null on an
/// empty stack or when nothing matches.
/// </summary>
public static IBookmarkIndex GetIndex(NativeActivityContext context, IBookmarkExtension bookmark)
{
    var ext = context.GetExtension<BookmarkExtension>();

    if (ext.IndexScope.Any(s => s.Bookmark.Equals(bookmark)))
    {
        return ext.IndexScope.Single(s => s.Bookmark.Equals(bookmark));
    }
    else if (ext.IndexScope.Count == 0)
    {
        return null;
    }


    return ext.IndexScope.SingleOrDefault(indexer => indexer[bookmark] != null);
}

/// <summary>
/// Searches index children recursively, so a grandchild also counts as a child.
/// </summary>
public static bool IsChildIndex(IBookmarkIndex parent, IBookmarkIndex child)
{
    if (parent == null || child == null)
    {
        return false;
    }

    var children = parent.GetIndexChildren();

    if (children.Contains(child))
    {
        return true;
    }

    if (children.Any())
    {
        return children.Any(cs => IsChildIndex(cs, child));
    }

    return false;
}

/// <summary>
/// Builds a diagnostic listing of the scope stack, innermost first, one tab-indented [index] per
/// line. The index that owns the bookmark gets " &lt;- &lt;reference&gt;" appended.
/// </summary>
public static string GetPath(NativeActivityContext context, IBookmarkExtension bookmark)
{
    StringBuilder builder = new StringBuilder();
    var ext = context.GetExtension<BookmarkExtension>();
    var reference = GetReference(context, bookmark);
    var index = GetIndex(context, bookmark);

    builder.Append("\r\n");

    foreach (var b in ext.IndexScope)
    {
        builder.Append(string.Format("\t[{0}]", b));
        if (b == index)
        {
            builder.Append(string.Format(" <- <{0}>", reference));
        }
        builder.Append("\r\n");
    }
    return builder.ToString();
}

/// <summary>
/// Matches on bookmark names, so passing a bookmark Guid string finds the index registered with it.
/// Failures, such as a key that is not an Activity, are logged and null is returned.
/// </summary>
public static Activity GetActivityByBookmarkID(NativeActivityContext context, string bookmarkID)
{
    Activity result = null;
    try
    {
        result = (Activity)(from entry in context.GetExtension<BookmarkExtension>().mIndexBookmarks
                  where entry.Value.Name.Contains(bookmarkID)
                  select entry.Key).FirstOrDefault();
    }
    catch (Exception ex)
    {
        Logger.Log(ex);
    }
    return result;
}

public static IBookmarkable GetReference(NativeActivityContext context, IBookmarkExtension bookmark)
{
    var index = GetIndex(context, bookmark);

    if (index == null)
    {
        return null;
    }

    return index[bookmark];
}
        }
    }
