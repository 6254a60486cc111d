namespace Elderix.Routing.Workflow.Activities.Extensions
{
    /// <summary>
    /// An activity that a bookmark can point at.
    /// </summary>
    public interface IBookmarkable
    {
        IBookmarkExtension Bookmark { get; set; }
    }
}
