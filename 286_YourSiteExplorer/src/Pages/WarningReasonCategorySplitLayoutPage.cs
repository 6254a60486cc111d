/*
 * Split page with the warning-reason list in the first panel and the warning-reason property page
 * in the second.
 */
using System.Windows.Forms;
using YourSiteExplorer.ObjectModel.Types;

namespace YourSiteExplorer.Pages
{
    public partial class WarningReasonCategorySplitLayoutPage : DataSplitLayoutPageBase
    {
        public WarningReasonCategorySplitLayoutPage()
        {
            InitializeComponent();
            // The second-panel page is stored as m_propertyPage.
            m_propertyPage = warningReasonPage;
        }      
        
        public override void LoadState()
        {
            BindingSuspended = true;
            // The list page shares this page's DataSourceContainer and is loaded before the base
            // loads this page.
            warningReasonCategoryPage.DataSourceContainer = DataSourceContainer;
            warningReasonCategoryPage.LoadState();
            base.LoadState();
        }

        public override void PageLoad()
        {
            base.PageLoad();
            // The splitter starts halfway across the page, measured along the direction of the split.
            splitContainer.SplitterDistance = (splitContainer.Orientation == Orientation.Horizontal ? splitContainer.Height : splitContainer.Width) / 2;
        }

        protected override void ChangeDisplayLayout()
        {
            // The split is always horizontal, whatever layout is requested.
            splitContainer.Orientation = Orientation.Horizontal;
        }

        public override void ResetState()
        {
            base.ResetState();
        }

        public override DisplayLayout PageLayout
        {
            get { return DisplayLayout.Horizontal | DisplayLayout.Vertical | DisplayLayout.Extended; }
        }
    }
}
