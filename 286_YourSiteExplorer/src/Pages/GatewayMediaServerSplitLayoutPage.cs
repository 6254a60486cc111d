namespace YourSiteExplorer.Pages
{
    using Syncfusion.Windows.Forms.Tools;

    using YourSiteExplorer.ObjectModel;
    using YourSiteExplorer.ObjectModel.Types;
    using YourSiteExplorer.Properties;

    /// <summary>
    /// Split layout page for gateway media servers.
    /// </summary>
    public partial class GatewayMediaServerSplitLayoutPage : DataSplitLayoutPageBase
    {
        #region Constructors (1)

        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="GatewayMediaServerSplitLayoutPage"/> class.
        /// </summary>
        public GatewayMediaServerSplitLayoutPage()
            : base()
        {
            // The partial class holds the grid page and layout set up by InitializeComponent;
            // unlike the gateway split page, no panel is fixed here.
            InitializeComponent();
        }

        #endregion Constructors
    }
}
