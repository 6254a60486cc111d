/*
 * Pairs the time-off grid page with a time-off quick setup page in the two panels of a split
 * container, sharing one data source. LoadState gives the split page's DataSourceContainer to the
 * grid page before loading it, then loads the quick setup page, and then runs the base load.
 * Checking the grid's quick setup button clears the grid selection and shows the quick setup page
 * instead of the property page; unchecking it switches back. The button handler is attached in
 * hookEvents and detached in unhookEvents.
 */
using jaltaRen.CustomControls.Types;
using jaltaRen.Framework.Common;
using jaltaRen.Configuration.BusinessObjects;
using Syncfusion.Grid;
using Syncfusion.Windows.Forms.Tools.Enums;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.ObjectModel.Types;
using YourSiteExplorer.Properties;
using jaltaRen.Configuration.BusinessObjects.CCS;
using jaltaRen.CustomControls.CellModel;
using Syncfusion.Windows.Forms.Grid;

namespace YourSiteExplorer.Pages
{

    using static jaltaRen.Configuration.BusinessObjects.CCS.TimeOff.Properties;

    public partial class TimeOffCategorySplitLayoutPage : DataSplitLayoutPageBase
    {
        System.ComponentModel.IContainer components;

        TimeOffCategoryPage timeOffCategoryPage;
        TimeOffPage			timeOffPage;
        TimeOffQuickSetupPage timeOffQuickSetupPage;

        public TimeOffCategorySplitLayoutPage( )
            : base( )
        {
            InitializeComponent( );
         
            // Panel2, the quick setup side, keeps its size when the container is resized, so the
            // grid panel takes up the change.
            splitContainer.FixedPanel = FixedPanel.Panel2;
        }

        /// <summary>
        /// Handlers below reach the grid through this property, which returns the embedded time-off
        /// grid page.
        /// </summary>
        public override CategoryPageBase CategoryPage => timeOffCategoryPage;

        public override void LoadState( )
        {
            BindingSuspended = true;
            // The container is assigned before the grid page's LoadState runs, so both pages work
            // on the same data source.
            timeOffCategoryPage.DataSourceContainer = DataSourceContainer;
            timeOffCategoryPage.LoadState( );

			timeOffQuickSetupPage.LoadState();

            base.LoadState( );
        }

        public override void ResetState( )
        {
            base.ResetState( );
            // The grid page is reset after the base reset, and only if it exists.
            if( timeOffCategoryPage != null )
                timeOffCategoryPage.ResetState( );

        }
		#region Page Layout

        public override YourSiteExplorer.ObjectModel.Types.DisplayLayout PageLayout
        {
			get
			{
				// All three layout flags are combined, so every layout is reported as supported.
				return DisplayLayout.Horizontal | DisplayLayout.Vertical | DisplayLayout.Extended;
			}
        }
        #endregion

		protected override void handleSelectionTimerElapsed( )
		{
			
			base.handleSelectionTimerElapsed( );

			// After the base selection handling, the quick setup button state is set to false
			// while the quick setup page is visible.
			if (timeOffQuickSetupPage.Visible)
			{
				CategoryPage.GroupingFilteredList.SetQuickSetupButtonState(false);
			}
		}

		protected void GroupingFilteredList_QuickSetupClicked(object sender, jaltaRen.CustomControls.Types.QuickSetupEventArgs e)
		{
			// When quick setup is turned on, the grid selection and current record are cleared, so
			// no record stays selected beside the setup form.
			if( e.Checked )
			{
				CategoryPage.GroupingFilteredList.Grid.Table.SelectedRecords.Clear( );
				CategoryPage.GroupingFilteredList.Grid.Table.ResetCurrentRecord( );
			}

			// e.Checked decides the shown page: the quick setup page when checked and
			// m_propertyPage when unchecked.
			togglePropertyPage( m_propertyPage, timeOffQuickSetupPage, e.Checked );
		}

		protected override void hookEvents( )
		{
			// The null check lets this run before the grid page exists; unhookEvents removes the
			// same handler.
			if (timeOffCategoryPage != null)
				timeOffCategoryPage.GroupingFilteredList.QuickSetupClicked += GroupingFilteredList_QuickSetupClicked;

			base.hookEvents( );
		}
		protected override void unhookEvents( )
		{
			if (timeOffCategoryPage != null)
				timeOffCategoryPage.GroupingFilteredList.QuickSetupClicked -= GroupingFilteredList_QuickSetupClicked;

			base.unhookEvents( );
		}
	}
}
