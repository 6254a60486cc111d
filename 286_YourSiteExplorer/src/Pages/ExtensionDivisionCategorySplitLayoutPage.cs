/*
 * A split page with an extension-division list in the first panel and a quick-setup panel in the
 * second. The constructor fixes the second panel's size. LoadState shares the page's data source
 * container with the list, then loads the list, the quick-setup page and the base. The list's
 * QuickSetupClicked event clears the selection when it is checked and swaps the second panel
 * between the property page and the quick-setup page. The selection timer sets the quick-setup
 * button back to unchecked when a record is selected while quick-setup is showing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using jaltaRen.CustomControls.Types;
using YourSiteExplorer.ObjectModel;
using Switch = YourSiteExplorer.Properties.Resources;
using ObjectModel = jaltaRen.Configuration.BusinessObjects;

namespace YourSiteExplorer.Pages
{
    public class ExtensionDivisionCategorySplitLayoutPage : DataSplitLayoutPageBase
    {
        #region Constructors

        public ExtensionDivisionCategorySplitLayoutPage()
        {
            InitializeComponent();
            // This runs after InitializeComponent, which has to set up splitContainer first; with
            // Panel2 fixed, resizing the page changes only the list panel.
            splitContainer.FixedPanel = Syncfusion.Windows.Forms.Tools.Enums.FixedPanel.Panel2;
        }

        #endregion

        #region IDataSplitLayoutPage Members

        public override CategoryPageBase CategoryPage
        {
            get
            {
                // Both event handlers reach the grid through this property, which returns the
                // embedded division list.
                return extensionDivisionCategoryPage;
            }
        }


        public override void LoadState()
        {
            BindingSuspended = true;
            // The container is assigned before the list's LoadState, so the list reads the same
            // data as this page.
            this.extensionDivisionCategoryPage.DataSourceContainer = this.DataSourceContainer;

            extensionDivisionCategoryPage.LoadState();
            extensionDivisionQuickSetupPage.LoadState();
            base.LoadState();
        }

        public override void ResetState()
        {
            base.ResetState();
            // Of the two children, only the list is reset here, and only when it exists.
            if (extensionDivisionCategoryPage != null)
                extensionDivisionCategoryPage.ResetState();
        }

        public override ObjectModel.Types.DisplayLayout PageLayout
        {
            get
            {
                // A flags value that combines the horizontal, vertical and extended layouts.
                return ObjectModel.Types.DisplayLayout.Horizontal | ObjectModel.Types.DisplayLayout.Vertical | ObjectModel.Types.DisplayLayout.Extended;
            }
        }
        #endregion

        #region Event Handler Methods

        protected override void handleSelectionTimerElapsed()
        {
            // The base handles the elapsed selection first; the button is unchecked only when
            // quick-setup is visible and at least one record is selected.
            base.handleSelectionTimerElapsed();

            if (extensionDivisionQuickSetupPage.Visible && this.CategoryPage.GroupingFilteredList.Grid.Table.SelectedRecords.Count > 0)
            {
                this.CategoryPage.GroupingFilteredList.SetQuickSetupButtonState(false);
            }
        }

        private void GroupingFilteredList_QuickSetupClicked(object sender, QuickSetupEventArgs e)
        {
            if (e.Checked)
            {
                // clear selection if we're going into QuickSetup mode
                CategoryPage.GroupingFilteredList.Grid.Table.SelectedRecords.Clear();
                CategoryPage.GroupingFilteredList.Grid.Table.ResetCurrentRecord();
            }

            // Shows the quick-setup page when e.Checked is true and the property page when it is
            // false.
            togglePropertyPage(m_propertyPage, extensionDivisionQuickSetupPage, e.Checked);
        }

        protected override void hookEvents()
        {
            if (extensionDivisionCategoryPage != null)
            {
                // The handler is attached only when the list exists, before the base hooks its own
                // events.
                extensionDivisionCategoryPage.GroupingFilteredList.QuickSetupClicked += new EventHandler<QuickSetupEventArgs>(GroupingFilteredList_QuickSetupClicked);
            }
            base.hookEvents();
        }

        protected override void unhookEvents()
        {
            if (extensionDivisionCategoryPage != null)
            {
                // Detaching with a new delegate for the same method and target removes the handler
                // that hookEvents added.
                extensionDivisionCategoryPage.GroupingFilteredList.QuickSetupClicked -= new EventHandler<QuickSetupEventArgs>(GroupingFilteredList_QuickSetupClicked);
            }
            base.unhookEvents();
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExtensionDivisionCategorySplitLayoutPage));
            this.extensionDivisionCategoryPage = new YourSiteExplorer.Pages.ExtensionDivisionCategoryPage();
            this.extensionDivisionQuickSetupPage = new YourSiteExplorer.Pages.ExtensionDivisionQuickSetupPage();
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
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.extensionDivisionCategoryPage);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.extensionDivisionQuickSetupPage);
            // 
            // kryptonHeader
            // 
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.HeaderDesktopBottom;
            this.kryptonHeader.Values.Description = YourSiteExplorer.Properties.Resources.AnswerByPosition;
            this.kryptonHeader.Values.Heading = YourSiteExplorer.Properties.Resources.AnswerByPosition;
            this.kryptonHeader.Values.Image = null;
            // 
            // informationBarControl
            // 
            this.informationBarControl.CloseVisible = false;
            // 
            // extensionDivisionCategoryPage
            // 
            resources.ApplyResources(this.extensionDivisionCategoryPage, "extensionDivisionCategoryPage");
            this.extensionDivisionCategoryPage.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.extensionDivisionCategoryPage.BackColor = System.Drawing.Color.White;
            this.extensionDivisionCategoryPage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.extensionDivisionCategoryPage.FillLastColumn = true;
            this.extensionDivisionCategoryPage.HeaderVisible = false;
            this.extensionDivisionCategoryPage.MinimumSize = new System.Drawing.Size(2, 2);
            this.extensionDivisionCategoryPage.Name = "extensionDivisionCategoryPage";
            this.extensionDivisionCategoryPage.StandardColumns = ((System.Collections.Generic.List<string>)(resources.GetObject("extensionDivisionCategoryPage.StandardColumns")));
            // 
            // extensionDivisionQuickSetupPage
            // 
            resources.ApplyResources(this.extensionDivisionQuickSetupPage, "extensionDivisionQuickSetupPage");
            this.extensionDivisionQuickSetupPage.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.extensionDivisionQuickSetupPage.BackColor = System.Drawing.Color.White;
            this.extensionDivisionQuickSetupPage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.extensionDivisionQuickSetupPage.DataSourceContainer = null;
            this.extensionDivisionQuickSetupPage.GradientEndColor = System.Drawing.SystemColors.ControlLight;
            this.extensionDivisionQuickSetupPage.GradientStartColor = System.Drawing.Color.White;
            this.extensionDivisionQuickSetupPage.Image = null;
            this.extensionDivisionQuickSetupPage.MinimumSize = new System.Drawing.Size(2, 2);
            this.extensionDivisionQuickSetupPage.Name = "extensionDivisionQuickSetupPage";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ExtensionDivisionCategorySplitLayoutPage";
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.panelContentContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components = null;


        ExtensionDivisionCategoryPage extensionDivisionCategoryPage;
        private ExtensionDivisionQuickSetupPage extensionDivisionQuickSetupPage;


    }
}
