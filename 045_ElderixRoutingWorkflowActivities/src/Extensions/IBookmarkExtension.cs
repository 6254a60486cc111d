using System;
using System.Activities;

namespace Elderix.Routing.Workflow.Activities.Extensions
{
    /// <summary>
    /// A bookmark that a GoTo can jump to: identified by its guid, created with its options.
    /// </summary>
    public interface IBookmarkExtension : ICloneable, IEquatable<IBookmarkExtension>
    {
        Guid BookmarkID { get; set; }
        BookmarkOptions BookmarkOptions { get; set; }
    }
}
