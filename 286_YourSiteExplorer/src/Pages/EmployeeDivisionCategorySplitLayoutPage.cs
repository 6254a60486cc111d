/*
 * Pairs a division grid page in the first split panel with a division quick setup page in the
 * second, and gives the grid page this page's DataSourceContainer. LoadState loads the grid page
 * and then the quick setup page before the base state, and ResetState resets the base and then the
 * grid page. The grid's QuickSetupClicked event, wired in hookEvents and removed in unhookEvents,
 * clears the grid selection when quick setup is turned on and passes the quick setup page to
 * togglePropertyPage.
 */
using jaltaRen.Configuration;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.CustomControls.Types;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.ObjectModel.Types;

namespace YourSiteExplorer.Pages
{
    public class EmployeeDivisionCategorySplitLayoutPage : DataSplitLayoutPageBase
    {
        private IContainer components;

        private EmployeeDivisionCategoryPage divisionCategoryPage;
        private EmployeeDivisionQuickSetupPage divisionQuickSetupPage;

        public EmployeeDivisionCategorySplitLayoutPage()
        {
            InitializeComponent();

            // Applied after InitializeComponent, so panel 2 is the fixed panel whatever the
            // designer resources set.
            this.splitContainer.FixedPanel = Syncfusion.Windows.Forms.Tools.Enums.FixedPanel.Panel2;
        }

        public override CategoryPageBase CategoryPage
        {
            get { return this.divisionCategoryPage; }
        }

        public override void LoadState()
        {
            BindingSuspended = true;

            divisionCategoryPage.DataSourceContainer = DataSourceContainer;
            divisionCategoryPage.LoadState();

            // The quick setup page is loaded here without being given a DataSourceContainer,
            // unlike the grid page.
            divisionQuickSetupPage.LoadState();

            base.LoadState();
        }

        public override void ResetState()
        {
            base.ResetState();

            // Resets the grid page after the base state and skips it if the page was never
            // created.
            if (this.divisionCategoryPage != null)
            {
                this.divisionCategoryPage.ResetState();
            }
        }

        public override DisplayLayout PageLayout
        {
            get { return DisplayLayout.Horizontal | DisplayLayout.Vertical | DisplayLayout.Extended; }
        }

        protected override void handleSelectionTimerElapsed()
        {
            base.handleSelectionTimerElapsed();

            // While quick setup is visible, any selection present when the selection timer fires
            // sets the grid's quick setup button state to false.
            if (this.divisionQuickSetupPage.Visible && this.CategoryPage.GroupingFilteredList.Grid.Table.SelectedRecords.Count > 0)
            {
                this.CategoryPage.GroupingFilteredList.SetQuickSetupButtonState(false);
            }
        }

        private void GroupingFilteredList_QuickSetupClicked(object sender, QuickSetupEventArgs e)
        {
            // Only turning quick setup on touches the grid, clearing its selection and current
            // record; turning it off leaves the grid as it is.
            if (e.Checked)
            {
                CategoryPage.GroupingFilteredList.Grid.Table.SelectedRecords.Clear();
                CategoryPage.GroupingFilteredList.Grid.Table.ResetCurrentRecord();
            }

            togglePropertyPage(m_propertyPage, this.divisionQuickSetupPage, e.Checked);
        }

        protected override void hookEvents()
        {
            if (this.divisionCategoryPage != null)
            {
                this.divisionCategoryPage.GroupingFilteredList.QuickSetupClicked += new EventHandler<QuickSetupEventArgs>(GroupingFilteredList_QuickSetupClicked);
            }

            base.hookEvents();
        }

        protected override void unhookEvents()
        {
            if (this.divisionCategoryPage != null)
            {
                // Removal uses a fresh delegate, which matches the one added in hookEvents because
                // delegates compare by target and method.
                this.divisionCategoryPage.GroupingFilteredList.QuickSetupClicked -= new EventHandler<QuickSetupEventArgs>(GroupingFilteredList_QuickSetupClicked);
            }

            base.unhookEvents();
        }        

        #region Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(EmployeeDivisionCategorySplitLayoutPage));
            this.divisionCategoryPage = new YourSiteExplorer.Pages.EmployeeDivisionCategoryPage();
            this.divisionQuickSetupPage = new YourSiteExplorer.Pages.EmployeeDivisionQuickSetupPage();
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
            this.splitContainer.Panel1.Controls.Add(this.divisionCategoryPage);
            this.splitContainer.Panel2.Controls.Add(this.divisionQuickSetupPage);
            resources.ApplyResources(this.splitContainer, "splitContainer");
            // 
            // kryptonHeader
            // 
            resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(153, 180, 209);
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.GlassBottomLeft;
            this.kryptonHeader.Values.Description = global::YourSiteExplorer.Properties.Resources.AnswerByPosition;
            this.kryptonHeader.Values.Heading = global::YourSiteExplorer.Properties.Resources.AnswerByPosition;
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
            // divisionCategoryPage
            // 
            resources.ApplyResources(this.divisionCategoryPage, "divisionCategoryPage");
            this.divisionCategoryPage.AutoValidate = AutoValidate.EnableAllowFocusChange;
            this.divisionCategoryPage.BackColor = System.Drawing.Color.White;
            this.divisionCategoryPage.BorderStyle = BorderStyle.FixedSingle;
            this.divisionCategoryPage.FillLastColumn = true;
            this.divisionCategoryPage.HeaderVisible = false;
            this.divisionCategoryPage.MinimumSize = new System.Drawing.Size(2, 2);
            this.divisionCategoryPage.Name = "divisionCategoryPage";
            this.divisionCategoryPage.StandardColumns = (List<string>)resources.GetObject("divisionCategoryPage.StandardColumns");
            // 
            // divisionQuickSetupPage
            // 
            resources.ApplyResources(this.divisionQuickSetupPage, "divisionQuickSetupPage");
            this.divisionQuickSetupPage.AutoValidate = AutoValidate.EnableAllowFocusChange;
            this.divisionQuickSetupPage.BackColor = System.Drawing.Color.White;
            this.divisionQuickSetupPage.BorderStyle = BorderStyle.FixedSingle;
            this.divisionQuickSetupPage.DataSourceContainer = null;
            this.divisionQuickSetupPage.CategoryPageBelonged = null;
            this.divisionQuickSetupPage.GradientEndColor = System.Drawing.SystemColors.ControlLight;
            this.divisionQuickSetupPage.GradientStartColor = System.Drawing.Color.White;
            this.divisionQuickSetupPage.Image = null;
            this.divisionQuickSetupPage.MinimumSize = new System.Drawing.Size(2, 2);
            this.divisionQuickSetupPage.Name = "divisionQuickSetupPage";
            // 
            // EmployeeDivisionCategorySplitLayoutPage
            // 
            resources.ApplyResources(this, "$this");
            this.Name = "EmployeeDivisionCategorySplitLayoutPage";
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.panelContentContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
