/*
 * Hosts a DNIS group list in the first split panel and a group quick-setup page in the second.
 * LoadState passes this page's data source container to the list page and loads it with binding
 * suspended; the quick-setup page is not loaded here. ResetState resets the base and then the list
 * page. A QuickSetupClicked event clears the grid selection when checked, then toggles the
 * quick-setup page into the property area. The selection timer runs the base handler first, then
 * disables the quick-setup button if that page is visible and rows are selected.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using jaltaRen.CustomControls.Types;
using YourSiteExplorer.Properties;

namespace YourSiteExplorer.Pages
{
    public class DNISGroupCategorySplitLayoutPage : DataSplitLayoutPageBase
    {
        private IContainer components = null;
        private DNISGroupCategoryPage dnisGroupCategoryPage;
        /// <summary>
        /// Shown in the second split panel in place of the property page while quick setup is
        /// checked.
        /// </summary>
        private DNISGroupQuickSetupPage dnisGroupQuickSetupPage;

        /// <summary>
        /// Gives the handlers below access to the hosted list's grid.
        /// </summary>
        public override CategoryPageBase CategoryPage
        {
            get
            {
                return this.dnisGroupCategoryPage;
            }
        }

        public DNISGroupCategorySplitLayoutPage()
        {
            this.InitializeComponent();
        }

        public override void LoadState()
        {
            // Binding is suspended before the child loads, and base.LoadState runs only after the
            // list page has its container.
            this.BindingSuspended = true;

            // The container must be assigned before the child's LoadState, so both pages work on
            // the same data.
            this.dnisGroupCategoryPage.DataSourceContainer = this.DataSourceContainer;
            this.dnisGroupCategoryPage.LoadState();

            base.LoadState();
        }

        public override void ResetState()
        {
            base.ResetState();

            // The list page is reset only if it exists, and only after the base reset has run.
            if (this.dnisGroupCategoryPage != null)
            {
                this.dnisGroupCategoryPage.ResetState();
            }
        }

        public override ObjectModel.Types.DisplayLayout PageLayout
        {
            get
            {
                return ObjectModel.Types.DisplayLayout.Horizontal
                     | ObjectModel.Types.DisplayLayout.Vertical
                     | ObjectModel.Types.DisplayLayout.Extended;
            }
        }

        protected override void handleSelectionTimerElapsed()
        {
            //Update quick setup button state when the list has selection
            //and disable it if the DNIS Group quicksetup page is shown.
            base.handleSelectionTimerElapsed();

            // This runs after the base handler, so disabling the button here has the last word on
            // the tick.
            if (this.dnisGroupQuickSetupPage.Visible && this.CategoryPage.GroupingFilteredList.Grid.Table.SelectedRecords.Count > 0)
            {
                this.CategoryPage.GroupingFilteredList.SetQuickSetupButtonState(false);
            }
        }

        private void GroupingFilteredList_QuickSetupClicked(object sender, QuickSetupEventArgs e)
        {
            // A check clears the selected records and the current record, so quick setup starts
            // without a row chosen.
            if (e.Checked == true)
            {
                this.CategoryPage.GroupingFilteredList.Grid.Table.SelectedRecords.Clear();
                this.CategoryPage.GroupingFilteredList.Grid.Table.ResetCurrentRecord();
            }

            // The property page and the quick-setup page are both passed, and e.Checked drives the
            // toggle.
            this.togglePropertyPage(this.m_propertyPage, this.dnisGroupQuickSetupPage, e.Checked);
        }

        protected override void hookEvents()
        {
            // Subscribes only when the list page exists; unhookEvents removes the same handler.
            if (this.dnisGroupCategoryPage != null)
            {
                this.dnisGroupCategoryPage.GroupingFilteredList.QuickSetupClicked += new EventHandler<QuickSetupEventArgs>(GroupingFilteredList_QuickSetupClicked);
            }

            base.hookEvents();
        }

        protected override void unhookEvents()
        {
            if (this.dnisGroupCategoryPage != null)
            {
                // Removal works with a newly built delegate because delegate equality is by method
                // and target.
                this.dnisGroupCategoryPage.GroupingFilteredList.QuickSetupClicked -= new EventHandler<QuickSetupEventArgs>(GroupingFilteredList_QuickSetupClicked);
            }

            base.unhookEvents();
        }

        protected override void Dispose(bool disposing)
        {
            // Managed components are released only when disposing is true.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DNISGroupCategorySplitLayoutPage));
            this.dnisGroupCategoryPage = new YourSiteExplorer.Pages.DNISGroupCategoryPage();
            this.dnisGroupQuickSetupPage = new YourSiteExplorer.Pages.DNISGroupQuickSetupPage();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.panelContentContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer
            // 
            this.splitContainer.Panel1.Controls.Add(this.dnisGroupCategoryPage);
            this.splitContainer.Panel2.Controls.Add(this.dnisGroupQuickSetupPage);
            resources.ApplyResources(this.splitContainer, "splitContainer");
            // 
            // kryptonHeader
            // 
            resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.HorizontalLarge;
            this.kryptonHeader.Values.Description = Properties.Resources.AnswerByPosition;
            this.kryptonHeader.Values.Heading = Properties.Resources.AnswerByPosition;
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
            // dnisGroupCategoryPage
            // 
            resources.ApplyResources(this.dnisGroupCategoryPage, "dnisGroupCategoryPage");
            this.dnisGroupCategoryPage.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.dnisGroupCategoryPage.BackColor = System.Drawing.Color.White;
            this.dnisGroupCategoryPage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dnisGroupCategoryPage.FillLastColumn = true;
            this.dnisGroupCategoryPage.HeaderVisible = false;
            this.dnisGroupCategoryPage.MinimumSize = new System.Drawing.Size(2, 2);
            this.dnisGroupCategoryPage.Name = "dnisGroupCategoryPage";
            this.dnisGroupCategoryPage.StandardColumns = ((System.Collections.Generic.List<string>)(resources.GetObject("dnisGroupCategoryPage.StandardColumns")));
            this.dnisGroupCategoryPage.UsePagingControl = false;
            // 
            // dnisGroupQuickSetupPage
            // 
            resources.ApplyResources(this.dnisGroupQuickSetupPage, "dnisGroupQuickSetupPage");
            this.dnisGroupQuickSetupPage.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.dnisGroupQuickSetupPage.BackColor = System.Drawing.Color.White;
            this.dnisGroupQuickSetupPage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dnisGroupQuickSetupPage.DataSourceContainer = null;
            this.dnisGroupQuickSetupPage.CategoryPageBelonged = null;
            this.dnisGroupQuickSetupPage.GradientEndColor = System.Drawing.SystemColors.ControlLight;
            this.dnisGroupQuickSetupPage.GradientStartColor = System.Drawing.Color.White;
            this.dnisGroupQuickSetupPage.Image = null;
            this.dnisGroupQuickSetupPage.MinimumSize = new System.Drawing.Size(2, 2);
            this.dnisGroupQuickSetupPage.Name = "dnisGroupQuickSetupPage";
            // 
            // DNISGroupCategorySplitLayoutPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "DNISGroupCategorySplitLayoutPage";
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.panelContentContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion Component Designer generated code
    }
}
