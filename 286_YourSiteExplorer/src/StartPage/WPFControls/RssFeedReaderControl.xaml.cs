/*
 * User control that shows items from an RSS feed through the XmlDataProvider resource named
 * rssDataProvider. Setting FeedUrl, or pressing the refresh button, points that provider at the
 * URL, selects the channel's item elements and reloads it asynchronously, stamping LastRefreshed.
 * The two navigation handlers silence script errors in the embedded EO.Wpf web control.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;

namespace YourSiteExplorer.StartPage.WPFControls
{
    /// <summary>
    /// Interaction logic for RssFeedReaderControl.xaml
    /// </summary>
    public partial class RssFeedReaderControl : UserControl
    {

        /// <summary>
        /// Stays DateTime.MinValue until the first refresh is requested.
        /// </summary>
        public static readonly DependencyProperty LastRefreshedProperty =
            DependencyProperty.Register("LastRefreshed", typeof(DateTime),
                typeof(RssFeedReaderControl), new UIPropertyMetadata(DateTime.MinValue));

        /// <summary>
        /// Changes to FeedUrl, including those from bindings or styles that call SetValue and skip
        /// the CLR setter, reach UpdateDataProvider through OnFeedUrlChanged; a null value leaves
        /// the provider as it was.
        /// </summary>
        public static readonly DependencyProperty FeedUrlProperty =
            DependencyProperty.Register("FeedUrl", typeof(string),
                typeof(RssFeedReaderControl), new FrameworkPropertyMetadata(
                   new PropertyChangedCallback(OnFeedUrlChanged)));

        public DateTime LastRefreshed
        {
            get { return (DateTime)GetValue(LastRefreshedProperty); }
            set { SetValue(LastRefreshedProperty, value); }
        }

        public string FeedUrl
        {
            get { return (string)GetValue(FeedUrlProperty); }
            set
            {
                SetValue(FeedUrlProperty, value);
                if (value != null)
                {
                    UpdateDataProvider(value);
                }
            }
        }

        private static void OnFeedUrlChanged(DependencyObject source,
            DependencyPropertyChangedEventArgs e)
        {
            if (e.NewValue != null)
            {
                (source as RssFeedReaderControl).UpdateDataProvider(e.NewValue.ToString());
            }
        }

        /// <summary>
        /// aUrl must be an absolute URI, since new Uri throws on a relative or null string. Because
        /// loading is asynchronous, LastRefreshed records when the reload was started, not when the
        /// feed arrived.
        /// </summary>
        private void UpdateDataProvider(string aUrl)
        {
            var lProvider = (System.Windows.Data.XmlDataProvider)FindResource("rssDataProvider");
            if (lProvider != null)
            {

                lProvider.Source = new Uri(aUrl);
                lProvider.XPath = "/rss/channel/item";
                lProvider.IsInitialLoadEnabled = true;
                lProvider.IsAsynchronous = true;
                lProvider.Refresh();

                LastRefreshed = DateTime.Now;
            }
        }

        public RssFeedReaderControl()
        {
            InitializeComponent();
        }

        public void WebBrowser_Navigated(object sender, NavigatingCancelEventArgs e)
        {
            var lBrowser = sender as EO.Wpf.WebControl;
            lBrowser.SuppressScriptErrors(true);
        }

        public void WebBrowser_Navigating(object sender, NavigatingCancelEventArgs e)
        {
            var lBrowser = sender as EO.Wpf.WebControl;
            lBrowser.SuppressScriptErrors(true);
        }

        private void rssRefreshButton_Click(object sender, RoutedEventArgs e)
        {
            UpdateDataProvider(FeedUrl);
        }
    }
}
