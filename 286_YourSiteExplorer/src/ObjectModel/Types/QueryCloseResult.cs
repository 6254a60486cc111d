/*
 * Answer to a close query: Yes, No or Cancel, numbered 0 to 2.
 */
namespace YourSiteExplorer.ObjectModel.Types
{
    public enum QueryCloseResult{Yes, No, Cancel}
}
