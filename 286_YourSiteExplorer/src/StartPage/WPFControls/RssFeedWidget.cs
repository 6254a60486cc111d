/*
 * UrlWidget preset with the RSS feed icon as its image.
 */
using System.Windows;

namespace YourSiteExplorer.StartPage.WPFControls
{
    public class RssFeedWidget : UrlWidget
    {
        public RssFeedWidget():base()
        {
            ImageSource = "Images/RSSFeed.png";
        }
    }
}
