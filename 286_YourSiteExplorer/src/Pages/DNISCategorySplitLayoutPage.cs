/*
 * Hosts a DNIS category list in the first split panel and a quick-setup page in the second.
 * LoadState gives the category page this page's data source container and loads both child pages
 * while binding is suspended, then runs the base load. When the list raises QuickSetupClicked, the
 * handler clears the grid selection on a check and swaps the quick-setup page in or out of the
 * property area. On each selection-timer tick, the quick-setup button is disabled while that page
 * is visible and rows are selected. hookEvents and unhookEvents attach and detach the one handler
 * in matching pairs.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using YourSiteExplorer.Properties;
using jaltaRen.CustomControls.Types;
using System.Collections.Generic;

namespace YourSiteExplorer.Pages
{
    public class DNISCategorySplitLayoutPage : DataSplitLayoutPageBase
    {
        private IContainer components = null;
        /// <summary>
        /// List page in the first split panel; the handlers below reach its grid through
        /// CategoryPage.
        /// </summary>
        private DNISCategoryPage dnisCategoryPage;
        private DNISQuickSetupPage dnisQuickSetupPage;

        /// <summary>
        /// Exposes the hosted list page as the category page, so the selection and quick-setup
        /// handlers reach its grid through this property.
        /// </summary>
        public override CategoryPageBase CategoryPage
        {
            get
            {
                return this.dnisCategoryPage;
            }
        }

        public DNISCategorySplitLayoutPage()
        {
            this.InitializeComponent();
        }

        public override void LoadState()
        {
            // Binding is suspended before the child pages load, and base.LoadState runs last,
            // after both children are ready.
            this.BindingSuspended = true;

            // The container must be set before the child's LoadState, so the list loads against
            // the same data as this page.
            this.dnisCategoryPage.DataSourceContainer = this.DataSourceContainer;
            this.dnisCategoryPage.LoadState();

            this.dnisQuickSetupPage.LoadState();

            base.LoadState();
        }

        public override void ResetState()
        {
            base.ResetState();
        }

        /// <summary>
        /// The button is disabled before the base handler runs, so anything the base handler does
        /// to the button comes after this.
        /// </summary>
        protected override void handleSelectionTimerElapsed()
        {
            //Update quick setup button state when the list has selection
            //and disable it if the DNIS Quicksetup page is shown.
            if (this.dnisQuickSetupPage.Visible && this.CategoryPage.GroupingFilteredList.Grid.Table.SelectedRecords.Count > 0)
            {
                this.CategoryPage.GroupingFilteredList.SetQuickSetupButtonState(false);
            }

            base.handleSelectionTimerElapsed();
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

        private void GroupingFilteredList_QuickSetupClicked(object sender, QuickSetupEventArgs e)
        {
            // Checking clears the selection and the current record, so the quick-setup page opens
            // with no row chosen; unchecking leaves the selection alone.
            if (e.Checked == true)
            {
                this.CategoryPage.GroupingFilteredList.Grid.Table.SelectedRecords.Clear();
                this.CategoryPage.GroupingFilteredList.Grid.Table.ResetCurrentRecord();
            }

            // Both the regular property page and the quick-setup page are passed in, with the
            // checked flag deciding the toggle.
            this.togglePropertyPage(this.m_propertyPage, this.dnisQuickSetupPage, e.Checked);
        }

        protected override void hookEvents()
        {
            // The null check skips hooking when the list page has not been created.
            if (this.dnisCategoryPage != null)
            {
                this.dnisCategoryPage.GroupingFilteredList.QuickSetupClicked += new EventHandler<QuickSetupEventArgs>(GroupingFilteredList_QuickSetupClicked);
            }

            base.hookEvents();
        }

        protected override void unhookEvents()
        {
            if (this.dnisCategoryPage != null)
            {
                // A new delegate for the same method still removes the earlier subscription,
                // because delegates compare equal by target and method.
                this.dnisCategoryPage.GroupingFilteredList.QuickSetupClicked -= new EventHandler<QuickSetupEventArgs>(GroupingFilteredList_QuickSetupClicked);
            }

            base.unhookEvents();
        }

        protected override void Dispose(bool disposing)
        {
            // Only managed components are released, and only on an explicit dispose.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DNISCategorySplitLayoutPage));
            this.dnisCategoryPage = new YourSiteExplorer.Pages.DNISCategoryPage();
            this.dnisQuickSetupPage = new YourSiteExplorer.Pages.DNISQuickSetupPage();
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
            this.splitContainer.Panel1.Controls.Add(this.dnisCategoryPage);
            this.splitContainer.Panel2.Controls.Add(this.dnisQuickSetupPage);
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
            // dnisCategoryPage
            // 
            resources.ApplyResources(this.dnisCategoryPage, "dnisCategoryPage");
            this.dnisCategoryPage.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.dnisCategoryPage.BackColor = System.Drawing.Color.White;
            this.dnisCategoryPage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dnisCategoryPage.CarrierPlanID = new System.Guid("00000000-0000-0000-0000-000000000000");
            this.dnisCategoryPage.FillLastColumn = true;
            this.dnisCategoryPage.HeaderVisible = false;
            this.dnisCategoryPage.InboundDNIS = false;
            this.dnisCategoryPage.MinimumSize = new System.Drawing.Size(2, 2);
            this.dnisCategoryPage.Name = "dnisCategoryPage";
            this.dnisCategoryPage.StandardColumns = ((System.Collections.Generic.List<string>)(resources.GetObject("dnisCategoryPage.StandardColumns")));
            this.dnisCategoryPage.SubscriberPlanID = new System.Guid("00000000-0000-0000-0000-000000000000");
            // 
            // dnisQuickSetupPage
            // 
            resources.ApplyResources(this.dnisQuickSetupPage, "dnisQuickSetupPage");
            this.dnisQuickSetupPage.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.dnisQuickSetupPage.BackColor = System.Drawing.Color.White;
            this.dnisQuickSetupPage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dnisQuickSetupPage.DataSourceContainer = null;
            this.dnisQuickSetupPage.CategoryPageBelonged = null;
            this.dnisQuickSetupPage.GradientEndColor = System.Drawing.SystemColors.ControlLight;
            this.dnisQuickSetupPage.GradientStartColor = System.Drawing.Color.White;
            this.dnisQuickSetupPage.Image = null;
            this.dnisQuickSetupPage.MinimumSize = new System.Drawing.Size(2, 2);
            this.dnisQuickSetupPage.Name = "dnisQuickSetupPage";
            // 
            // DNISCategorySplitLayoutPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "DNISCategorySplitLayoutPage";
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.panelContentContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion Component Designer generated code
    }
}
