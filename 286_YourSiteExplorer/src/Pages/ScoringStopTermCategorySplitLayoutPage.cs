/*
 * Shows the scoring stop term grid and a ScoringStopTermPage detail form side by side in a split
 * container. The detail form is registered as the base class's property page. On load, the grid
 * page gets the shared DataSourceContainer and loads before the base loads.
 */
namespace YourSiteExplorer.Pages
{
    using System.Security.Permissions;
    using System.Windows.Forms;

    using YourSiteExplorer.ObjectModel;
    using YourSiteExplorer.ObjectModel.Types;

    [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
    public partial class ScoringStopTermCategorySplitLayoutPage : DataSplitLayoutPageBase
    {
        public ScoringStopTermCategorySplitLayoutPage()
        {
            this.InitializeComponent();
            // Runs after InitializeComponent, which creates ScoringStopTermPage.
            m_propertyPage = this.ScoringStopTermPage;
        }


        public override void LoadState()
        {
            BindingSuspended = true;
            // The container is handed over before the grid page's LoadState, which uses it.
            this.ScoringStopTermCategoryPage.DataSourceContainer = DataSourceContainer;
            this.ScoringStopTermCategoryPage.LoadState();           
            base.LoadState();
        }

        public override void PageLoad()
        {
            base.PageLoad();

            // Splits the page evenly along the direction of the split; integer division puts a
            // 701-pixel split's splitter at 350.
            this.splitContainer.SplitterDistance = (this.splitContainer.Orientation == Orientation.Horizontal ? this.splitContainer.Height : this.splitContainer.Width) / 2;
        }


        protected override void ChangeDisplayLayout()
        {
            // Whatever layout is requested, the orientation is set to Horizontal, so the two
            // panels stack one above the other.
            this.splitContainer.Orientation = Orientation.Horizontal;
        }


        public override void ResetState()
        {
            base.ResetState();
        }


        #region Properties

        public override DisplayLayout PageLayout
        {
            // Combined flags: all three layouts are offered.
            get { return DisplayLayout.Vertical | DisplayLayout.Horizontal | DisplayLayout.Extended; }
        }

        #endregion
    }
}
