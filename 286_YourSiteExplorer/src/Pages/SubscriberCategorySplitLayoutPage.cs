using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.Properties;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.CallAccounting;
using YourSiteExplorer.ObjectModel.Types;

namespace YourSiteExplorer.Pages
{
    /// <summary>
    /// Provides the split-layout page for the Subscriber group.
    /// </summary>
    public partial class SubscriberCategorySplitLayoutPage : DataSplitLayoutPageBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SubscriberCategorySplitLayoutPage"/> class.
        /// </summary>
        public SubscriberCategorySplitLayoutPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gets the category page.
        /// </summary>
        public override CategoryPageBase CategoryPage
        {
            get
            {
                return subscriberCategoryPage;
            }
        }

        /// <summary>
        /// Loads this instance.
        /// </summary>
        public override void LoadState()
        {
            // The child page must share this page's data source container before it loads, so both
            // panes work on the same data.
            BindingSuspended = true;
            subscriberCategoryPage.DataSourceContainer = DataSourceContainer;
            subscriberCategoryPage.LoadState();

            base.LoadState();
        }

        /// <summary>
        /// Gets the display layout.
        /// </summary>
        /// <value>The display layout.</value>
        public override DisplayLayout PageLayout
        {
            get
            {
                // All three layout flags are combined, so every layout is allowed for this page.
                return DisplayLayout.Horizontal | DisplayLayout.Vertical | DisplayLayout.Extended;
            }
        }

        protected override void handleSelectionTimerElapsed()
        {
            base.handleSelectionTimerElapsed();
            // While the quick setup panel is showing, the quick setup button state is set to false
            // again after each selection change.
            if (subscriberQuickSetupPage.Visible)
            {
                CategoryPage.GroupingFilteredList.SetQuickSetupButtonState(false);
            }
        }
    }
}
