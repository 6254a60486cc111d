/*
 * Lets a page expose its state object for reading and replacing.
 */
namespace YourSiteExplorer.Pages
{
    public interface IPersistPageStateInfo
    {
        IPageStateInfo PageStateInfo { get; set; }
    }
}
