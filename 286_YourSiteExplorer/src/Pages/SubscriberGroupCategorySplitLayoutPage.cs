/*
 * Shows the subscriber group grid next to a quick-setup page in a split layout. LoadState hands
 * the container's DataSourceContainer to the grid page, then loads the grid page, the quick-setup
 * page and finally the base. ResetState forwards to the grid page after the base reset. A
 * QuickSetupClicked handler is attached in hookEvents and detached in unhookEvents; it clears the
 * grid selection and switches between the property page and the quick-setup page. When the
 * selection timer fires, the quick-setup button is turned off if quick setup is visible and
 * records are selected.
 */
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.Properties;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.CallAccounting;
using jaltaRen.CustomControls.Types;
using YourSiteExplorer.ObjectModel.Types;
using Syncfusion.Windows.Forms.Grid.Grouping;

namespace YourSiteExplorer.Pages
{
    /// <summary>
    /// Provides the split-layout page for the Subscriber group.
    /// </summary>
    public partial class SubscriberGroupCategorySplitLayoutPage : DataSplitLayoutPageBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SubscriberGroupCategorySplitLayoutPage"/> class.
        /// </summary>
        public SubscriberGroupCategorySplitLayoutPage()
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
                return subscriberGroupCategoryPage;
            }
        }

        /// <summary>
        /// Loads this instance.
        /// </summary>
        public override void LoadState()
        {
            BindingSuspended = true;
            // The container is assigned before the child's LoadState, so the child loads into the
            // data source shared with this page.
            subscriberGroupCategoryPage.DataSourceContainer = DataSourceContainer;
            subscriberGroupCategoryPage.LoadState();
            subscriberGroupQuickSetupPage.LoadState();
            base.LoadState();
        }

        /// <summary>
        /// Resets the state.
        /// </summary>
        public override void ResetState()
        {
            base.ResetState();

            // The null check keeps a reset safe on a page whose child page is not present.
            if (subscriberGroupCategoryPage != null)
            {
                subscriberGroupCategoryPage.ResetState();
            }
        }

        /// <summary>
        /// Gets the display layout.
        /// </summary>
        /// <value>The display layout.</value>
        public override DisplayLayout PageLayout
        {
            get
            {
                return DisplayLayout.Horizontal | DisplayLayout.Vertical | DisplayLayout.Extended;
            }
        }

        protected override void handleSelectionTimerElapsed()
        {
            base.handleSelectionTimerElapsed();
            // Both conditions must hold: the quick-setup page is visible and at least one grid
            // record is selected.
            if (subscriberGroupQuickSetupPage.Visible && CategoryPage.GroupingFilteredList.Grid.Table.SelectedRecords.Count > 0)
            {
                CategoryPage.GroupingFilteredList.SetQuickSetupButtonState(false);
            }
        }

        private void GroupingFilteredList_QuickSetupClicked(object sender, QuickSetupEventArgs e)
        {
            // Turning quick setup on clears the selected records and the current record, so no
            // grid row remains selected while the quick-setup page is shown.
            if (e.Checked)
            {
                CategoryPage.GroupingFilteredList.Grid.Table.SelectedRecords.Clear();
                CategoryPage.GroupingFilteredList.Grid.Table.ResetCurrentRecord();
            }
            // The checked state is passed on, to show either the quick-setup page or the property
            // page.
            togglePropertyPage(m_propertyPage, subscriberGroupQuickSetupPage, e.Checked);
        }
        protected override void hookEvents()
        {
            if (subscriberGroupCategoryPage != null)
            {
                // The same handler instance is removed in unhookEvents, so each hook and unhook
                // pair leaves at most one subscription in place.
                subscriberGroupCategoryPage.GroupingFilteredList.QuickSetupClicked += GroupingFilteredList_QuickSetupClicked;
            }

            base.hookEvents();
        }

        protected override void unhookEvents()
        {
            if (subscriberGroupCategoryPage != null)
            {
                subscriberGroupCategoryPage.GroupingFilteredList.QuickSetupClicked -= GroupingFilteredList_QuickSetupClicked;
            }

            base.unhookEvents();
        }
    }
}
