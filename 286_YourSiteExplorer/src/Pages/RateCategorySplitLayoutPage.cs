/*
 * Split-layout page that hosts a RateCategoryPage and exposes it through CategoryPage. LoadState
 * shares this page's DataSourceContainer with the embedded page before loading both, and
 * ResetState resets both.
 */
using System.Windows.Forms;
using YourSiteExplorer.ObjectModel.Types;

namespace YourSiteExplorer.Pages
{
    public partial class RateCategorySplitLayoutPage : DataSplitLayoutPageBase
    {
        public override CategoryPageBase CategoryPage
        {
            get { return callRateCategoryPage; }
        }

        public RateCategorySplitLayoutPage()
        {
            InitializeComponent();
        }

        #region Methods

        public override void LoadState()
        {
            BindingSuspended = true;
            // The embedded page must receive the shared container before its own LoadState runs.
            callRateCategoryPage.DataSourceContainer = DataSourceContainer;
            callRateCategoryPage.LoadState();
            base.LoadState();
        }

        public override void ResetState()
        {
            base.ResetState();
            callRateCategoryPage.ResetState();
        }
        #endregion

        #region Properties

        public override DisplayLayout PageLayout
        {
            get
            {
                // The page allows horizontal, vertical and extended layouts.
                return DisplayLayout.Horizontal | DisplayLayout.Vertical | DisplayLayout.Extended;
            }
        }

        #endregion
    }
}
