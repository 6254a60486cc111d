/*
 * Widget holding a URL and a separately stored formatted form of it.
 */
namespace YourSiteExplorer.StartPage.WPFControls
{
    public interface IUrlWidget
    {
        string FormattedUrl { get; set; }
        string Url { get; set; }
    }
}
