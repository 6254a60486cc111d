using System.Collections.Generic;
using System.Windows.Forms;
using jaltaRen.Configuration.BusinessObjects;
using YourSiteExplorer.ObjectModel.Types;
using jaltaRen.CustomControls.Types;
using YourSiteExplorer.Properties;
using System.Linq;

namespace YourSiteExplorer.Pages
{
    /// <summary>
    /// The complete Account Code Category Split Layout Page.
    /// </summary>
    public partial class AccountCodeCategorySplitLayoutPage : DataSplitLayoutPageBase
    {
        #region Constructors

        /// <summary>
        /// Constructor for <see cref="AccountCodeCategorySplitLayoutPage"/>.
        /// </summary>
        public AccountCodeCategorySplitLayoutPage()
        {
            InitializeComponent();
        }

        #endregion

        #region Overrides and Properties

        /// <summary>
        /// Property for fetching the <see cref="CategoryPageBase"/> used in 
        /// rendering this page.
        /// </summary>
        public override CategoryPageBase CategoryPage
        {
            get
            {
                return accountCodeCategoryPage;
            }
        }

        /// <summary>
        /// Overriding load behavior of the page, so we can queue the up our category page and property page.
        /// </summary>
        public override void LoadState()
        {
            // Binding stays suspended while both child pages load, so neither binds against a
            // half-set container.
            BindingSuspended = true;
            //set the datasource container
            accountCodeCategoryPage.DataSourceContainer = DataSourceContainer;
            // The container must be assigned before LoadState, because the category page adds its
            // rows through DataSourceContainer.DataSource.
            accountCodeCategoryPage.LoadState();

            // Load the quick setup page as well
            accountCodeQuickSetupPage.LoadState();

            // The base load runs last, after the child pages are ready.
            base.LoadState();
        }

        /// <summary>
        /// Overrides <see cref="ResetState"/> resetting this page so it can be 
        /// loaded again.
        /// </summary>
        public override void ResetState()
        {
            base.ResetState();
            //hide property page
            m_propertyPage.Visible = false;
            accountCodeCategoryPage.ResetState();
        }

        /// <summary>
        /// Property for getting the display layout: horizontal, vertical and extended.
        /// </summary>
        public override DisplayLayout PageLayout
        {
            get
            {
                return DisplayLayout.Horizontal | DisplayLayout.Vertical | DisplayLayout.Extended;
            }
        }

        /// <summary>
        /// Overrides <see cref="IsValidMultiSelectEditOperation"/>, called when you are multiselected, determines valid
        /// edit types, filters by checkbox status.
        /// </summary>
        /// <param name="selectedObjects"></param>
        /// <returns></returns>
        protected override bool IsValidMultiSelectEditOperation(List<object> selectedObjects)
        {
            // Every item is cast to AccountCode, so the selection is expected to hold only account
            // codes; a Reporting value of "-1" anywhere rejects the whole multi-select edit.
            foreach (var obj in selectedObjects)
            {
                var current = obj as AccountCode;

                if (current.Reporting == "-1")
                {
                    return false;   // active checkbox is undetermined, not valid for multi-select edit
                }
            }
            return true;
        }

        // Turn off the quick setup button while the quick setup page is shown
        protected override void handleSelectionTimerElapsed()
        {
            // The base refresh may turn the quick setup button back on, so it is turned off again
            // after it while quick setup is showing.
            base.handleSelectionTimerElapsed();

            // If this is visible turn of the quick setup button
            if (accountCodeQuickSetupPage.Visible && CategoryPage.GroupingFilteredList.Grid.Table.SelectedRecords.Count > 0)
                CategoryPage.GroupingFilteredList.SetQuickSetupButtonState(false);
        }

        #endregion

        #region Event Handlers

        // Catch the quick setup on each individual categories
        private void GroupingFilteredList_QuickSetupClicked(object sender, QuickSetupEventArgs e)
        {
            // Deselect any records to make this feel less bug prone
            if (e.Checked)
            {
                CategoryPage.GroupingFilteredList.Grid.Table.SelectedRecords.Clear();
                CategoryPage.GroupingFilteredList.Grid.Table.ResetCurrentRecord();
            }

            // Swaps the property page for the quick setup page when checked, and back when
            // unchecked.
            togglePropertyPage(m_propertyPage, accountCodeQuickSetupPage, e.Checked);
        }

        /// <summary>
        /// Sets the active record of our page.
        /// </summary>
        /// <param name="index"></param>
        public void SetActiveRecord(int index)
        {
            accountCodeCategoryPage.GroupingFilteredList.SetActiveRecord(index);
        }

        #endregion

        #region Hook & Unhook

        /// <summary>
        /// Overriding hook to attach our quick setup page as well
        /// </summary>
        protected override void hookEvents()
        {
            // Attach to the quick setup event of the category page
            if(accountCodeCategoryPage != null)
                accountCodeCategoryPage.GroupingFilteredList.QuickSetupClicked += GroupingFilteredList_QuickSetupClicked;

            base.hookEvents();
        }

        /// <summary>
        /// Unhooks the events from the page.
        /// </summary>
        protected override void unhookEvents()
        {
            // Detach from the quick setup event of the category page
            if (accountCodeCategoryPage != null)
                accountCodeCategoryPage.GroupingFilteredList.QuickSetupClicked -= GroupingFilteredList_QuickSetupClicked;

            base.unhookEvents();
        }

        #endregion
    }
}
