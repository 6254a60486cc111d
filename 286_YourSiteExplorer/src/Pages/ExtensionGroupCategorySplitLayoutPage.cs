/*
 * Split page that shows the extension group category list in one panel and the extension group
 * quick setup page in the other. Loading gives the shared data source container to the list before
 * loading it, then loads the quick setup page and finally the base. When the list's Quick Setup
 * button is checked, the grid's selection and current record are cleared. The checked state is
 * then passed to togglePropertyPage together with the property page and the quick setup page. The
 * button handler is attached in hookEvents and removed in unhookEvents.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.CustomControls.Types;
using Syncfusion.Windows.Forms.Grid.Grouping;
using YourSiteExplorer.ObjectModel.Types;

namespace YourSiteExplorer.Pages
{
    public class ExtensionGroupCategorySplitLayoutPage : DataSplitLayoutPageBase
    {
        private System.ComponentModel.IContainer components;
        private ExtensionGroupCategoryPage extensionGroupCategoryPage;
        private ExtensionGroupQuickSetupPage extensionGroupQuickSetupPage;

        /// <summary>
        /// Exposes the embedded list page through the base type, so the grid can be reached from
        /// base-class code.
        /// </summary>
        public override CategoryPageBase CategoryPage { get { return this.extensionGroupCategoryPage; } }

        public ExtensionGroupCategorySplitLayoutPage()
        {
            InitializeComponent();
        }

        public override void LoadState()
        {
            BindingSuspended = true;
            // The container must be set before the list's LoadState, so the list loads into the
            // shared container.
            this.extensionGroupCategoryPage.DataSourceContainer = this.DataSourceContainer;
            this.extensionGroupCategoryPage.LoadState();
            this.extensionGroupQuickSetupPage.LoadState();
            base.LoadState();
        }

        public override void ResetState()
        {
            base.ResetState();

            // Skips the list reset while the field is still null, for example before
            // InitializeComponent has created it.
            if (this.extensionGroupCategoryPage != null)
                this.extensionGroupCategoryPage.ResetState();
        }

        public override DisplayLayout PageLayout
        {
            get
            {
                // All three layout flags are combined, so horizontal, vertical and extended
                // layouts are all reported.
                return DisplayLayout.Horizontal | DisplayLayout.Vertical | DisplayLayout.Extended;
            }
        }

        protected override void handleSelectionTimerElapsed()
        {
            base.handleSelectionTimerElapsed();

            // While quick setup is showing, the list's Quick Setup button is set back to off after
            // a selection change that selects a record.
            if (this.extensionGroupQuickSetupPage.Visible && this.CategoryPage.GroupingFilteredList.Grid.Table.SelectedRecords.Count > 0)
            {
                this.CategoryPage.GroupingFilteredList.SetQuickSetupButtonState(false);
            }
        }

        private void GroupingFilteredList_QuickSetupClicked(object sender, jaltaRen.CustomControls.Types.QuickSetupEventArgs e)
        {
            if (e.Checked)
            {
                // Clearing both the selection and the current record leaves no record selected
                // while quick setup takes the panel.
                this.CategoryPage.GroupingFilteredList.Grid.Table.SelectedRecords.Clear();
                this.CategoryPage.GroupingFilteredList.Grid.Table.ResetCurrentRecord();
            }

            this.togglePropertyPage(this.m_propertyPage, this.extensionGroupQuickSetupPage, e.Checked);
        }

        protected override void hookEvents()
        {
            // Attached before the base hooks its own events. unhookEvents removes the same
            // handler, so each hook needs a matching unhook to avoid handling the event twice.
            if (this.extensionGroupCategoryPage != null)
                this.extensionGroupCategoryPage.GroupingFilteredList.QuickSetupClicked += GroupingFilteredList_QuickSetupClicked;

            base.hookEvents();
        }

        protected override void unhookEvents()
        {
            if (this.extensionGroupCategoryPage != null)
                this.extensionGroupCategoryPage.GroupingFilteredList.QuickSetupClicked -= GroupingFilteredList_QuickSetupClicked;

            base.unhookEvents();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExtensionGroupCategorySplitLayoutPage));
            this.extensionGroupCategoryPage = new ExtensionGroupCategoryPage();
            this.extensionGroupQuickSetupPage = new ExtensionGroupQuickSetupPage();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.panelContentContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer
            // 
            this.splitContainer.Panel1.Controls.Add(this.extensionGroupCategoryPage);
            this.splitContainer.Panel2.Controls.Add(this.extensionGroupQuickSetupPage);
            resources.ApplyResources(this.splitContainer, "splitContainer");
            // 
            // kryptonHeader
            // 
            resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(153, 180, 209);
            this.kryptonHeader.StateCommon.Back.ImageStyle = PaletteImageStyle.TopMiddle;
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
            // extensionGroupCategoryPage
            // 
            resources.ApplyResources(this.extensionGroupCategoryPage, "extensionGroupCategoryPage");
            this.extensionGroupCategoryPage.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.extensionGroupCategoryPage.BackColor = System.Drawing.Color.White;
            this.extensionGroupCategoryPage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.extensionGroupCategoryPage.FillLastColumn = true;
            this.extensionGroupCategoryPage.HeaderVisible = false;
            this.extensionGroupCategoryPage.MinimumSize = new System.Drawing.Size(100, 2);
            this.extensionGroupCategoryPage.Name = "extensionGroupCategoryPage";
            this.extensionGroupCategoryPage.StandardColumns = (List<string>)resources.GetObject("extensionGroupCategoryPage.StandardColumns");
            // 
            // extensionGroupQuickSetupPage
            // 
            resources.ApplyResources(this.extensionGroupQuickSetupPage, "extensionGroupQuickSetupPage");
            this.extensionGroupQuickSetupPage.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.extensionGroupQuickSetupPage.BackColor = System.Drawing.Color.White;
            this.extensionGroupQuickSetupPage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.extensionGroupQuickSetupPage.DataSourceContainer = null;
            this.extensionGroupQuickSetupPage.CategoryPageBelonged = null;
            this.extensionGroupQuickSetupPage.GradientEndColor = System.Drawing.SystemColors.ControlLight;
            this.extensionGroupQuickSetupPage.GradientStartColor = System.Drawing.Color.White;
            this.extensionGroupQuickSetupPage.Image = null;
            this.extensionGroupQuickSetupPage.MinimumSize = new System.Drawing.Size(2, 2);
            this.extensionGroupQuickSetupPage.Name = "extensionGroupQuickSetupPage";
            // 
            // ExtensionGroupCategorySplitLayoutPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ExtensionGroupCategorySplitLayoutPage";
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.panelContentContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
