/*
 * Hosts a TrunkGroupCategoryPage and a TrunkGroupQuickSetupPage in the split container and
 * forwards load and reset calls to both. LoadState hands this page's DataSourceContainer to the
 * grid page before either child loads, then runs the base load. The grid's quick setup button
 * toggles the quick setup page in place of the property page. hookEvents and unhookEvents attach
 * and detach that handler as a pair.
 */
using System;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Grid.Grouping;
using jaltaRen.CustomControls;
using jaltaRen.CustomControls.Types;
using ComponentFactory.Krypton.Toolkit;
using Syncfusion.ComponentModel;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.ObjectModel.Types;

namespace YourSiteExplorer.Pages
{
	public partial class TrunkGroupCategorySplitLayoutPage : DataSplitLayoutPageBase
	{
		protected TrunkGroupCategoryPage trunkGroupCategoryPage;
		private TrunkGroupQuickSetupPage trunkGroupQuickSetupPage;
		public override CategoryPageBase CategoryPage
		{
			get
			{
				return this.trunkGroupCategoryPage;
			}
		}
		public TrunkGroupCategorySplitLayoutPage()
		{
			this.InitializeComponent();
		}
		public override void LoadState()
		{
			this.BindingSuspended = true;
			// The container is assigned before the child LoadState calls, so the grid page loads
			// against this page's data source.
			this.trunkGroupCategoryPage.DataSourceContainer = this.DataSourceContainer;
			this.trunkGroupCategoryPage.LoadState();
			this.trunkGroupQuickSetupPage.LoadState();
			base.LoadState();
		}
		public override void ResetState()
		{
			base.ResetState();
			// Each child is reset only if its field is not null.
			if (this.trunkGroupCategoryPage != null)
			{
				this.trunkGroupCategoryPage.ResetState();
			}
			if (this.trunkGroupQuickSetupPage != null)
			{
				this.trunkGroupQuickSetupPage.ResetState();
			}
		}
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
			// If a record becomes selected while the quick setup page is visible, the grid's quick
			// setup button state is set to false.
			if (this.trunkGroupQuickSetupPage.Visible && this.CategoryPage.GroupingFilteredList.Grid.Table.SelectedRecords.Count > 0)
			{
				this.CategoryPage.GroupingFilteredList.SetQuickSetupButtonState(false);
			}
		}

		private void GroupingFilteredList_QuickSetupClicked(object sender, QuickSetupEventArgs e)
		{
			if (e.Checked)
			{
				// Turning quick setup on clears the grid selection first; turning it off only
				// toggles the pages.
				this.trunkGroupCategoryPage.GroupingFilteredList.Grid.Table.SelectedRecords.Clear();
			}
			this.togglePropertyPage(this.m_propertyPage, this.trunkGroupQuickSetupPage, e.Checked);
		}

		protected override void hookEvents()
		{
			if (this.trunkGroupCategoryPage != null)
			{
				this.trunkGroupCategoryPage.GroupingFilteredList.QuickSetupClicked += new EventHandler<QuickSetupEventArgs>(this.GroupingFilteredList_QuickSetupClicked);
			}
			base.hookEvents();
		}
		protected override void unhookEvents()
		{
			if (this.trunkGroupCategoryPage != null)
			{
				// Removal with a new delegate instance works because delegates with the same
				// target and method compare equal.
				this.trunkGroupCategoryPage.GroupingFilteredList.QuickSetupClicked -= new EventHandler<QuickSetupEventArgs>(this.GroupingFilteredList_QuickSetupClicked);
			}
			base.unhookEvents();
		}
	}
}
