/*
 * Hosts the employee group grid page in the split container's first panel and the employee group
 * quick setup page in the second, whose size stays fixed when the container resizes. LoadState
 * hands this page's DataSourceContainer to the grid page before loading it, then loads the quick
 * setup page and finally the base. The grid's QuickSetupClicked event, wired in hookEvents and
 * removed in unhookEvents, switches the side panel through togglePropertyPage. When quick setup is
 * turned on, the grid selection is cleared first.
 */
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.ObjectModel.Types;
using YourSiteExplorer.Properties;
using Csla;
using jaltaRen.CustomControls.Types;
using jaltaRen.Configuration.BusinessObjects;
using Syncfusion.Windows.Forms.Tools.Enums;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;

namespace YourSiteExplorer.Pages
{
	public class EmployeeGroupCategorySplitLayoutPage : DataSplitLayoutPageBase
	{
		#region "Constructor / Destructor"

        public EmployeeGroupCategorySplitLayoutPage()
        {
            InitializeComponent();
            splitContainer.FixedPanel = Syncfusion.Windows.Forms.Tools.Enums.FixedPanel.Panel2;
        }
        
        public override CategoryPageBase CategoryPage
        {
            get { return employeeGroupCategoryPage; }
        }

        public override void LoadState()
        {
            BindingSuspended = true;

            // Must come before employeeGroupCategoryPage.LoadState so the grid page loads against
            // the same container as this page.
            employeeGroupCategoryPage.DataSourceContainer = DataSourceContainer;
            employeeGroupCategoryPage.LoadState();
            employeeGroupQuickSetupPage.LoadState();
            base.LoadState();
        }

        public override void ResetState()
        {
            base.ResetState();
            if (employeeGroupCategoryPage != null)
                employeeGroupCategoryPage.ResetState();
        }

        /// <summary>
        /// A flags value, so all three layouts are offered at once.
        /// </summary>
        public override DisplayLayout PageLayout => (DisplayLayout.Extended | DisplayLayout.Horizontal | DisplayLayout.Vertical);


        protected override void handleSelectionTimerElapsed()
        {
            base.handleSelectionTimerElapsed();

            // While quick setup is open, a selection update that selects a record sets the quick
            // setup button state back to false.
            if (employeeGroupQuickSetupPage.Visible && CategoryPage.GroupingFilteredList.Grid.Table.SelectedRecords.Count > 0)
            {
                CategoryPage.GroupingFilteredList.SetQuickSetupButtonState(false);
            }
        }

        private void GroupingFilteredList_QuickSetupClicked(object sender, jaltaRen.CustomControls.Types.QuickSetupEventArgs e)
		{
			if (e.Checked)
			{
				// Clearing both the selected records and the current record when quick setup opens
				// leaves no group selected in the grid.
				this.CategoryPage.GroupingFilteredList.Grid.Table.SelectedRecords.Clear();
				this.CategoryPage.GroupingFilteredList.Grid.Table.ResetCurrentRecord();
			}
			// Runs for checked and unchecked alike, passing the property page, the quick setup
			// page and the checked flag to togglePropertyPage.
			togglePropertyPage(m_propertyPage, employeeGroupQuickSetupPage, e.Checked);
		}

		protected override void hookEvents()
		{
			// Each += adds another subscription, so hookEvents and unhookEvents must be called in
			// pairs or the handler would run more than once per click.
			if (employeeGroupCategoryPage != null)
				employeeGroupCategoryPage.GroupingFilteredList.QuickSetupClicked += GroupingFilteredList_QuickSetupClicked;
			base.hookEvents();
		}

		protected override void unhookEvents()
		{
			if (employeeGroupCategoryPage != null)
				employeeGroupCategoryPage.GroupingFilteredList.QuickSetupClicked -= GroupingFilteredList_QuickSetupClicked;
			base.unhookEvents();
		}

		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
#endregion
		#region "Windows Form Designer generated code"

		//Required by the Windows Form Designer
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Created in InitializeComponent and placed in Panel1; CategoryPage returns it to the base
		/// class and the handlers above.
		/// </summary>
		private EmployeeGroupCategoryPage employeeGroupCategoryPage;
		private EmployeeGroupQuickSetupPage employeeGroupQuickSetupPage;

		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EmployeeGroupCategorySplitLayoutPage));
			this.employeeGroupCategoryPage = new YourSiteExplorer.Pages.EmployeeGroupCategoryPage();
			this.employeeGroupQuickSetupPage = new YourSiteExplorer.Pages.EmployeeGroupQuickSetupPage();
			this.splitContainer.Panel1.SuspendLayout();
			this.splitContainer.Panel2.SuspendLayout();
			this.splitContainer.SuspendLayout();
			this.panelContentContainer.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_selectionTimer
			// 
			this.m_selectionTimer.Enabled = false;
			// 
			// splitContainer
			// 
			this.splitContainer.Panel1.Controls.Add(this.employeeGroupCategoryPage);
			this.splitContainer.Panel2.Controls.Add(this.employeeGroupQuickSetupPage);
			resources.ApplyResources(this.splitContainer, "splitContainer");
			// 
			// kryptonHeader
			// 
			resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
			this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
			this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.CenterMiddle;
			this.kryptonHeader.Values.Description = YourSiteExplorer.Properties.Resources.AnswerByPosition;
			this.kryptonHeader.Values.Heading = YourSiteExplorer.Properties.Resources.AnswerByPosition;
			this.kryptonHeader.Values.Image = null;
			// 
			// informationBarControl
			// 
			this.informationBarControl.CloseVisible = false;
			resources.ApplyResources(this.informationBarControl, "informationBarControl");
			// 
			// panelContentContainer
			// 
			resources.ApplyResources(this.panelContentContainer, "panelContentContainer");
			// 
			// employeeGroupCategoryPage
			// 
			resources.ApplyResources(this.employeeGroupCategoryPage, "employeeGroupCategoryPage");
			this.employeeGroupCategoryPage.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
			this.employeeGroupCategoryPage.BackColor = System.Drawing.Color.White;
			this.employeeGroupCategoryPage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.employeeGroupCategoryPage.FillLastColumn = true;
			this.employeeGroupCategoryPage.HeaderVisible = false;
			this.employeeGroupCategoryPage.MinimumSize = new System.Drawing.Size(2, 2);
			this.employeeGroupCategoryPage.Name = "employeeGroupCategoryPage";
			this.employeeGroupCategoryPage.StandardColumns = (System.Collections.Generic.List<string>)resources.GetObject("employeeGroupCategoryPage.StandardColumns");
			this.employeeGroupCategoryPage.UsePagingControl = false;
			// 
			// employeeGroupQuickSetupPage
			// 
			resources.ApplyResources(this.employeeGroupQuickSetupPage, "employeeGroupQuickSetupPage");
			this.employeeGroupQuickSetupPage.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
			this.employeeGroupQuickSetupPage.BackColor = System.Drawing.Color.White;
			this.employeeGroupQuickSetupPage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.employeeGroupQuickSetupPage.DataSourceContainer = null;
			this.employeeGroupQuickSetupPage.CategoryPageBelonged = null;
			this.employeeGroupQuickSetupPage.GradientEndColor = System.Drawing.SystemColors.ControlLight;
			this.employeeGroupQuickSetupPage.GradientStartColor = System.Drawing.Color.White;
			this.employeeGroupQuickSetupPage.Image = null;
			this.employeeGroupQuickSetupPage.MinimumSize = new System.Drawing.Size(2, 2);
			this.employeeGroupQuickSetupPage.Name = "employeeGroupQuickSetupPage";
			// 
			// this
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "EmployeeGroupCategorySplitLayoutPage";
			this.splitContainer.Panel1.ResumeLayout(false);
			this.splitContainer.Panel2.ResumeLayout(false);
			this.splitContainer.ResumeLayout(false);
			this.panelContentContainer.ResumeLayout(false);
			this.ResumeLayout(false);
		}
#endregion
	}
}
