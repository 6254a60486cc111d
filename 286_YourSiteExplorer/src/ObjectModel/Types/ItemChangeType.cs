/*
 * Kinds of item change reported, with Unknown as the zero default.
 */
namespace YourSiteExplorer.ObjectModel.Types
{
    public enum ItemChangeType
    {
        Unknown,
        Saved,
        Deleted,
        Changed,
        Bound,
        UnBound,
        Saving,
        Refresh,
        PaintTabs
    }
}
