using System.Windows.Controls;

namespace YourSiteExplorer.StartPage.WPFControls.AdornedControl
{
    /// <summary>
    /// The content host that RssFeedReaderControl wraps its feed list and browser in (the loading
    /// adorners' place); it shows its content.
    /// </summary>
    public class AdornedControl : ContentControl
    {
    }
}
