/*
 * Builds the widget collections behind the start page and holds the start page settings. The
 * constructor fills the getting-started list with flow-document widgets. It fills the
 * system-information list with a documentation widget, an optional About widget and an RSS feed
 * widget, whose URLs are built against localhost with the configured protocol. Setting
 * ServerIPAddress afterwards rewrites those URLs and passes the address to the flow-document
 * widgets. ShowYSEStartPage is the one property that raises PropertyChanged.
 */
using System;
using System.Windows.Controls;
using System.Collections.ObjectModel;
using System.Linq;
using System.ComponentModel;

namespace YourSiteExplorer.StartPage.WPFControls
{

    public class StartPageDataSource : INotifyPropertyChanged
    {
        /// <summary>
        /// Both collections are created once in the constructor and never replaced, so bound views
        /// see later changes only through collection notifications.
        /// </summary>
        public ObservableCollection<Widget> GetingStartedDataSource { get; private set; }

        public ObservableCollection<Widget> SystemInformationDataSource { get; private set; }

        public string VersionInformation { get; set; }

        private bool mShowYSEStartPage;

        private string mServerIPAddress;

        /// <summary>
        /// Setting this raises no PropertyChanged; its effect is the URL rewrite done by
        /// configureDataSourceUrls.
        /// </summary>
        public string ServerIPAddress
        {
            get
            {
                return mServerIPAddress;
            }
            set
            {
                mServerIPAddress = value;
                configureDataSourceUrls(mServerIPAddress);
            }
        }

        /// <summary>
        /// Every IUrlWidget in either list gets FormattedUrl set from its Url, with each
        /// "localhost" replaced by the address, so repeated calls start from the unmodified Url
        /// rather than from an earlier result. A null address removes "localhost" altogether,
        /// because string.Replace treats a null replacement as empty. Only the getting-started list
        /// is searched for flow-document widgets.
        /// </summary>
        private void configureDataSourceUrls(string aServerIPAddress)
        {
            // Format the urls based on the server IP address
            var lIURLWidgets = GetingStartedDataSource.OfType<IUrlWidget>().
                Concat(SystemInformationDataSource.OfType<IUrlWidget>()).ToList();
            lIURLWidgets.ForEach(
                lWidget =>
                {
                    lWidget.FormattedUrl = lWidget.Url.Replace("localhost", aServerIPAddress);
                });

            var lFlowDocumentWidgets = GetingStartedDataSource.OfType<FlowDocumentWidget>().ToList();
            lFlowDocumentWidgets.ForEach(
                lWidget =>
                {
                    lWidget.ServerIPAddress = aServerIPAddress;
                });
        }

        /// <summary>
        /// Raises PropertyChanged only on an actual change, so repeated writes of the same value
        /// from the checkbox are silent.
        /// </summary>
        public bool ShowYSEStartPage
        {
            get { return mShowYSEStartPage; }
            set
            {
                if (mShowYSEStartPage != value)
                {
                    mShowYSEStartPage = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("ShowYSEStartPage"));
                }
            }
        }

        public StartPageDataSource()
        {
            try
            {
                // Construct data sources --------------------------------------------------------------------------------

                GetingStartedDataSource = new ObservableCollection<Widget>();

                SystemInformationDataSource = new ObservableCollection<Widget>();

                // The protocol follows the common SSL setting, and the UI culture name is passed
                // as the Culture query value of the help pages.
                var lProtocol = jaltaRen.BAL.Settings.Common.SSL ? "https" : "http";

                var userCultureInfo = System.Threading.Thread.CurrentThread.CurrentUICulture.ToString();

                // The order of these additions is the tile order, and the first one is the tile
                // that StartPageControl maximizes on load.
                GetingStartedDataSource.Add(new FlowDocumentWidget
                {
                    Header = Properties.Resources.YSEStartPageWelcome,
                    SourceUri = new Uri("pack://application:,,,/YourSiteExplorer.StartPage.WPFControls/FlowDocuments/Welcome.xaml", UriKind.Absolute)
                }.BuildFlowDocument());

                GetingStartedDataSource.Add(new FlowDocumentWidget
                {
                    Header = Properties.Resources.ContactCenterManagment,
                    Description = Properties.Resources.GettingStartedDescription,
                    SourceUri = new Uri("pack://application:,,,/YourSiteExplorer.StartPage.WPFControls/FlowDocuments/ZENVAFENGettingStarted.xaml", UriKind.Absolute)
                }.BuildFlowDocument());

                GetingStartedDataSource.Add(new FlowDocumentWidget
                {
                    Header = Properties.Resources.MiVoiceAnalytics,
                    Description = Properties.Resources.GettingStartedDescription,
                    SourceUri = new Uri("pack://application:,,,/YourSiteExplorer.StartPage.WPFControls/FlowDocuments/CAGettingStarted.xaml", UriKind.Absolute)
                }.BuildFlowDocument());

                GetingStartedDataSource.Add(new FlowDocumentWidget
                {
                    Header = Properties.Resources.WorkforceScheduling,
                    Description = Properties.Resources.GettingStartedDescription,
                    SourceUri = new Uri("pack://application:,,,/YourSiteExplorer.StartPage.WPFControls/FlowDocuments/WFSGettingStarted.xaml", UriKind.Absolute)
                }.BuildFlowDocument());

                GetingStartedDataSource.Add(new FlowDocumentWidget
                {
                    Header = Properties.Resources.VisualWorkflowManager,
                    Description = Properties.Resources.GettingStartedDescription,
                    SourceUri = new Uri("pack://application:,,,/YourSiteExplorer.StartPage.WPFControls/FlowDocuments/VWMGettingStarted.xaml", UriKind.Absolute)
                }.BuildFlowDocument());

                SystemInformationDataSource.Add(new WebBrowserWidget
                {
                    Header = Properties.Resources.Documentation,
                    Description = Properties.Resources.YSEStartPageHelpDocumentsDescription,
                    Url = lProtocol + "://localhost/ccmweb/webforms/help/securityfreehelp.aspx?Culture=" + userCultureInfo,
                });

                // The About widget is included only when DisplayLicenseInfoWidget allows it, so
                // this list holds two or three widgets.
                if (DisplayLicenseInfoWidget())
                {
                    SystemInformationDataSource.Add(new WebBrowserWidget
                    {
                        Header = Properties.Resources.About,
                        Description = Properties.Resources.YSEStartePageAboutDescription,
                        Url = lProtocol + "://localhost/ccmweb/webforms/help/securityfreeabout.aspx?Culture=" + userCultureInfo,
                    });
                }

                SystemInformationDataSource.Add(new RssFeedWidget
                {
                    Header = Properties.Resources.Alarms,
                    Description = Properties.Resources.YSEStartPageAlarmsDescription,
                    Url = lProtocol + "://localhost/EnterpriseServicesWeb/ActiveAlarms.ashx"
                });

                // Assigned to the field, not the property, so loading the stored setting raises no
                // PropertyChanged.
                mShowYSEStartPage = jaltaRen.BAL.Settings.Client.ShowYSEStartPage;

                VersionInformation = string.Format(YourSiteExplorer.Properties.Resources.VersionInformation,
                    jaltaRen.BAL.Settings.Common.ProductVersion);
            }
            catch (Exception exc)
            {
                // Any failure during construction is logged and rethrown with its original stack
                // trace, so the caller still gets the exception and no half-built instance.
                jaltaRen.Framework.Common.Logging.Logger.Log(exc);
                throw;
            }
        }

        /// <summary>
        /// True when site-based security is off; otherwise true only when the current identity is
        /// an enterprise admin, and the role check runs only in that case.
        /// </summary>
        private static bool DisplayLicenseInfoWidget()
        {
            return !jaltaRen.Configuration.BusinessObjects.LookUpManager.Enterprise.UseSiteBasedSecurity
                || YourSiteExplorer.Utils.SecurityRoleHelper.IsCurrentUserEnterpriseAdmin(
                jaltaRen.Configuration.EnterpriseServices.Client.Authentication.Instance.CurrentIdentity);
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged when there are subscribers; with no handlers it does nothing.
        /// </summary>
        public void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, e);
        }
    }
}
