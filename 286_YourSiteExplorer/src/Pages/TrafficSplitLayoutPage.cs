/*
 * Split layout page that embeds a TrafficCategoryPage as its list pane. It hands its own
 * DataSourceContainer to that page and loads it before its own base load. On reset, it resets the
 * base first and then the embedded page.
 */
using YourSiteExplorer.Controls;
using System.Windows.Forms;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.ObjectModel.Types;

namespace YourSiteExplorer.Pages
{
    public partial class TrafficSplitLayoutPage : DataSplitLayoutPageBase
    {
        #region constructors
        public TrafficSplitLayoutPage()
        {
            InitializeComponent();
        }
        #endregion

        #region public
        public override CategoryPageBase CategoryPage
        {
            get { return mTrafficCategoryPage; }
        }

        /// <summary>
        /// Returns false for every layout, so the property page is never collapsed.
        /// </summary>
        protected override bool PropertyPageCollapsed(DisplayLayout layout)
        {
            return false;
        }

        public override void LoadState()
        {
            base.BindingSuspended = true;

            // The container must be shared before the embedded page loads, because that page's
            // AddRowToGrid adds new records to DataSourceContainer.DataSource.
            mTrafficCategoryPage.DataSourceContainer = this.DataSourceContainer;
            mTrafficCategoryPage.LoadState();

            base.LoadState();
        }

        /// <summary>
        /// Reset the state of each of the controls
        /// </summary>
        public override void ResetState()
        {
            base.ResetState();
            // The null check allows a reset before the designer has created the embedded page.
            if (mTrafficCategoryPage != null) mTrafficCategoryPage.ResetState();
        }

        public override DisplayLayout PageLayout
        {
            get
            {
                // All three layout flags are combined.
                return DisplayLayout.Horizontal | DisplayLayout.Vertical | DisplayLayout.Extended;
            }
        }
        #endregion
    }
}
