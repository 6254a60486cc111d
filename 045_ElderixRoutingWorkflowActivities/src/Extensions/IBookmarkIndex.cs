using System.Activities;
using System.Collections.Generic;

namespace Elderix.Routing.Workflow.Activities.Extensions
{
    /// <summary>
    /// A scope that BookmarkExtension indexes: it knows its bookmarkable children and resumes at one of them.
    /// </summary>
    public interface IBookmarkIndex : IBookmarkable
    {
        bool IgnoreIndex { get; set; }
        IEnumerable<IBookmarkable> GetBookmarkableChildren();
        IEnumerable<IBookmarkIndex> GetIndexChildren();
        IBookmarkable this[IBookmarkExtension bookmark] { get; }
        void Resume(NativeActivityContext context, IBookmarkExtension bookmark);
    }
}
