/*
 * Pairs an agent group category list with a quick-setup panel in one split page. LoadState hands
 * the same data source container to both child pages before the base page loads. A quick-setup
 * toggle from the list swaps the property page for the quick-setup page. Selecting a record while
 * quick setup is visible turns the list's quick-setup button state back to false.
 */
using YourSiteExplorer.Pages;
using System.Runtime.Remoting.Contexts;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.Framework.Common.Data;
using System.Windows.Forms;
using jaltaRen.CustomControls.Types;
using jaltaRen.CustomControls;
using jaltaRen.Framework.Common;
using Syncfusion.Windows.Forms.Tools;
using jaltaRen.Configuration;
using YourSiteExplorer.ObjectModel.Types;
using GalaSoft.MvvmLight.Views;

namespace YourSiteExplorer.Pages
{
    public partial class AgentGroupCategorySplitLayoutPage : DataSplitLayoutPageBase
    {
        /// <summary>
        /// InitializeComponent in the designer half creates these and places the category page in
        /// Panel1 and the quick-setup page in Panel2.
        /// </summary>
        AgentGroupCategoryPage mAgentGroupCategoryPage;
        AgentGroupQuickSetupPage mAgentGroupQuickSetupPage;

        public AgentGroupCategorySplitLayoutPage()
            : base()
        {            
            InitializeComponent();
        }

        public override DisplayLayout PageLayout
        {
            get
            {
                return DisplayLayout.Horizontal | DisplayLayout.Vertical | DisplayLayout.Extended;
            }
        }
       
        public override CategoryPageBase CategoryPage
        {
            get
            {
                return mAgentGroupCategoryPage;
            }
        }

        public override void LoadState()
        {
            // Binding is suspended before either child loads, and base.LoadState runs only after
            // both children have the container.
            this.BindingSuspended = true;

            this.mAgentGroupCategoryPage.DataSourceContainer = this.DataSourceContainer;            
            this.mAgentGroupCategoryPage.LoadState();

            this.mAgentGroupQuickSetupPage.DataSourceContainer = this.DataSourceContainer;
            this.mAgentGroupQuickSetupPage.LoadState();
           
            base.LoadState();
        }

        /// <summary>
        /// To deal with Quick-Setup case.
        /// </summary>
        protected override void handleSelectionTimerElapsed()
        {
            base.handleSelectionTimerElapsed();

            // Runs after the base selection handling. It applies only when quick setup is on
            // screen and at least one grid record is selected.
            if (this.mAgentGroupQuickSetupPage.Visible && this.CategoryPage.GroupingFilteredList.Grid.Table.SelectedRecords.Count > 0)
            {
                this.CategoryPage.GroupingFilteredList.SetQuickSetupButtonState(false);
            }
        }

        private void GroupingFilteredList_QuickSetupClicked(object sender, QuickSetupEventArgs e)
        {
            // Turning quick setup on clears the grid selection. Turning it off leaves the
            // selection as it is, and both cases go to togglePropertyPage.
            if (e.Checked) //Clear the selection for Quick-Setup.
            {
                this.CategoryPage.GroupingFilteredList.Grid.Table.SelectedRecords.Clear();
            }

            togglePropertyPage(m_propertyPage, this.mAgentGroupQuickSetupPage, e.Checked);
        }

        protected override void hookEvents()
        {
            if (this.mAgentGroupCategoryPage != null)
            {
                // The matching null check in unhookEvents removes exactly this subscription.
                this.mAgentGroupCategoryPage.GroupingFilteredList.QuickSetupClicked += GroupingFilteredList_QuickSetupClicked;
            }

            base.hookEvents();
        }

        protected override void unhookEvents()
        {
            if (this.mAgentGroupCategoryPage != null)
            {
                this.mAgentGroupCategoryPage.GroupingFilteredList.QuickSetupClicked -= GroupingFilteredList_QuickSetupClicked;
            }
            
            base.unhookEvents();
        }
    }
}
