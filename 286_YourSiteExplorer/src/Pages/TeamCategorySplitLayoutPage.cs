/*
 * Pairs the team grid page with a team quick setup page in the two panels of a split container and
 * drives both from one shared data source. LoadState hands the split page's DataSourceContainer to
 * the grid page before loading it, then loads the quick setup page, and finally runs the base
 * load. Checking the grid's quick setup button clears the grid selection and shows the quick setup
 * page instead of the property page; unchecking it switches back. The QuickSetupClicked handler is
 * attached in hookEvents and detached in unhookEvents.
 */
namespace YourSiteExplorer.Pages
{
    using jaltaRen.CustomControls.Types;
    using Syncfusion.Windows.Forms.Tools.Enums;
    using YourSiteExplorer.ObjectModel;
    using YourSiteExplorer.ObjectModel.Types;
    using YourSiteExplorer.Properties;

    public partial class TeamCategorySplitLayoutPage : DataSplitLayoutPageBase
    {
        System.ComponentModel.IContainer components;

        TeamCategoryPage teamCategoryPage;
        TeamQuickSetupPage teamQuickSetupPage;


        public TeamCategorySplitLayoutPage( )
            : base( )
        {
            InitializeComponent( );
            // Panel2, which holds the quick setup page, keeps its size when the container is
            // resized, so the grid panel takes up the change.
            splitContainer.FixedPanel = FixedPanel.Panel2;
        }

        /// <summary>
        /// Handlers below reach the grid and its list through this property, which returns the
        /// embedded team grid page.
        /// </summary>
        public override CategoryPageBase CategoryPage => teamCategoryPage;

        public override void LoadState( )
        {
            BindingSuspended = true;
            // The container must be assigned before the grid page's LoadState runs, so that the
            // grid page works on the same data source as this page.
            teamCategoryPage.DataSourceContainer = DataSourceContainer;
            teamCategoryPage.LoadState( );

            teamQuickSetupPage.LoadState( );

            base.LoadState( );
        }

        public override void ResetState( )
        {
            base.ResetState( );

            // The grid page is reset after the base reset, and only if it exists.
            if( teamCategoryPage != null )
                teamCategoryPage.ResetState( );
        }
        #region Page Layout

        public override YourSiteExplorer.ObjectModel.Types.DisplayLayout PageLayout
        {
            get
            {
                // All three layout flags are combined, so this page reports support for
                // horizontal, vertical and extended layouts.
                return DisplayLayout.Horizontal | DisplayLayout.Vertical | DisplayLayout.Extended;
            }
        }

        #endregion
        protected override void handleSelectionTimerElapsed( )
        {

            base.handleSelectionTimerElapsed( );

            // Once the base selection handling is done, the quick setup button state is set to
            // false whenever the quick setup page is showing.
            if( teamQuickSetupPage.Visible )
            {
                CategoryPage.GroupingFilteredList.SetQuickSetupButtonState( false );
            }
        }

        void GroupingFilteredList_QuickSetupClicked( object sender, QuickSetupEventArgs e )
        {
            // When quick setup is turned on, the grid selection and current record are cleared, so
            // no team stays selected while the quick setup page is shown.
            if( e.Checked )
            {
                CategoryPage.GroupingFilteredList.Grid.Table.SelectedRecords.Clear( );
                CategoryPage.GroupingFilteredList.Grid.Table.ResetCurrentRecord( );
            }

            // e.Checked chooses which page togglePropertyPage shows: the quick setup page when
            // checked and m_propertyPage when unchecked.
            togglePropertyPage( m_propertyPage, teamQuickSetupPage, e.Checked );
        }

        protected override void hookEvents( )
        {
            // The null check lets this run before the grid page exists; unhookEvents detaches the
            // same handler in the same way.
            if( teamCategoryPage != null )
                teamCategoryPage.GroupingFilteredList.QuickSetupClicked += GroupingFilteredList_QuickSetupClicked;
            base.hookEvents( );
        }
        protected override void unhookEvents( )
        {
            if( teamCategoryPage != null )
                teamCategoryPage.GroupingFilteredList.QuickSetupClicked -= GroupingFilteredList_QuickSetupClicked;
            base.unhookEvents( );
        }
    }
}
