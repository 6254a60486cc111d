/*
 * Widget carrying a URL plus a display form of it.
 */
using System.Windows;

namespace YourSiteExplorer.StartPage.WPFControls
{
    public class UrlWidget : Widget, IUrlWidget
    {
        private string mUrl;
        public UrlWidget()
        {
        }

        public string Url
        {
            get
            {
                return mUrl;
            }
            set
            {
                // Setting Url resets FormattedUrl to it, so any host rewrite from
                // StartPageDataSource.ServerIPAddress must be redone after Url changes.
                mUrl = value;
                FormattedUrl = mUrl;
            }
        }

        public string FormattedUrl { get; set; }
    }
}
