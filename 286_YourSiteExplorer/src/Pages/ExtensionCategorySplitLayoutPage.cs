/*
 * A split page with an extension list in the first panel and a quick-setup panel in the second.
 * LoadState gives the list the split page's data source container and registers three named
 * filters built from ExtensionCollection clauses. It then loads the list, the quick-setup page and
 * the base, in that order. The list's QuickSetupClicked event switches the second panel between
 * the property page and the quick-setup page. When a record is selected while quick-setup is
 * showing, the selection timer sets the quick-setup button back to unchecked. hookEvents and
 * unhookEvents attach and detach that handler around the base's own hooks.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using jaltaRen.CustomControls.Types;
using Syncfusion.Grouping;
using YourSiteExplorer.ObjectModel;
using Switch = YourSiteExplorer.Properties.Resources;
using ObjectModel = jaltaRen.Configuration.BusinessObjects;

namespace YourSiteExplorer.Pages
{
    public class ExtensionCategorySplitLayoutPage : DataSplitLayoutPageBase
    {
        #region Constructors

        public ExtensionCategorySplitLayoutPage()
        {
            InitializeComponent();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExtensionCategorySplitLayoutPage));
            this.extensionCategoryPage = new YourSiteExplorer.Pages.ExtensionCategoryPage();
            this.extensionQuickSetupPage = new YourSiteExplorer.Pages.ExtensionQuickSetupPage();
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
            this.splitContainer.Panel1.Controls.Add(this.extensionCategoryPage);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.extensionQuickSetupPage);
            this.splitContainer.SplitterDistance = 715;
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
            // extensionCategoryPage
            // 
            resources.ApplyResources(this.extensionCategoryPage, "extensionCategoryPage");
            this.extensionCategoryPage.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.extensionCategoryPage.BackColor = System.Drawing.Color.White;
            this.extensionCategoryPage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.extensionCategoryPage.FillLastColumn = true;
            this.extensionCategoryPage.HeaderVisible = false;
            this.extensionCategoryPage.MinimumSize = new System.Drawing.Size(100, 2);
            this.extensionCategoryPage.Name = "extensionCategoryPage";
            this.extensionCategoryPage.StandardColumns = ((System.Collections.Generic.List<string>)(resources.GetObject("extensionCategoryPage.StandardColumns")));
            this.extensionCategoryPage.UsePagingControl = true;
            // 
            // extensionQuickSetupPage
            // 
            resources.ApplyResources(this.extensionQuickSetupPage, "extensionQuickSetupPage");
            this.extensionQuickSetupPage.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.extensionQuickSetupPage.BackColor = System.Drawing.Color.White;
            this.extensionQuickSetupPage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.extensionQuickSetupPage.DataSourceContainer = null;
            this.extensionQuickSetupPage.GradientEndColor = System.Drawing.SystemColors.ControlLight;
            this.extensionQuickSetupPage.GradientStartColor = System.Drawing.Color.White;
            this.extensionQuickSetupPage.Image = null;
            this.extensionQuickSetupPage.MinimumSize = new System.Drawing.Size(2, 2);
            this.extensionQuickSetupPage.Name = "extensionQuickSetupPage";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ExtensionCategorySplitLayoutPage";
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.panelContentContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #region IDataSplitLayoutPage Members

        /// <summary>
        /// Exposes the embedded list as the base class's category page; both handlers below reach
        /// the grid's selection through this property.
        /// </summary>
        public override CategoryPageBase CategoryPage
        {
            get
            {
                return extensionCategoryPage;
            }
        }

        /// <summary>
        /// A flags value that combines the horizontal, vertical and extended layouts.
        /// </summary>
        public override ObjectModel.Types.DisplayLayout PageLayout
        {
            get
            {
                return ObjectModel.Types.DisplayLayout.Horizontal | ObjectModel.Types.DisplayLayout.Vertical | ObjectModel.Types.DisplayLayout.Extended;
            }
        }

        public override void LoadState()
        {
            // Binding stays suspended while the child pages are wired and loaded; base.LoadState
            // runs last, after both children have loaded.
            BindingSuspended = true;
            // The container is handed over before extensionCategoryPage.LoadState, so the list
            // loads against the same data as this page.
            extensionCategoryPage.DataSourceContainer = DataSourceContainer;

            // Each AddFilterBy pairs a resource caption with a collection clause, and all three
            // are registered before the list loads its state; the ports clause joins its port
            // conditions with Or.
            extensionCategoryPage.AddFilterBy(Switch.FilterByVoiceExtensions, ObjectModel::ExtensionCollection.VoiceOnlyClause());
            extensionCategoryPage.AddFilterBy(Switch.FilterByPorts, ObjectModel::ExtensionCollection.AllPortsClause(jaltaRen.Common.CombinationOperator.Or));
            extensionCategoryPage.AddFilterBy(Switch.FilterByRad, ObjectModel::ExtensionCollection.RadOnlyClause());

            extensionCategoryPage.LoadState();
            extensionQuickSetupPage.LoadState();
            base.LoadState();
        }

        /// <summary>
        /// The base is reset first and then each child, the reverse of LoadState, where the base
        /// runs last.
        /// </summary>
        public override void ResetState()
        {
            base.ResetState();
            extensionCategoryPage.ResetState();
            extensionQuickSetupPage.ResetState();
        }

        #endregion

        #region Event Handler Methods

        /// <summary>
        /// The base handling runs first, so the selection is already processed before the
        /// quick-setup button state is checked.
        /// </summary>
        protected override void handleSelectionTimerElapsed()
        {
            base.handleSelectionTimerElapsed();

            // While the quick-setup panel is showing, the list's quick-setup button is set back to
            // unchecked after a selection change that selects a record.
            if (extensionQuickSetupPage.Visible && this.CategoryPage.GroupingFilteredList.Grid.Table.SelectedRecords.Count > 0)
            {
                this.CategoryPage.GroupingFilteredList.SetQuickSetupButtonState(false);
            }
        }

        protected override void hookEvents()
        {
            // The field starts as null and only InitializeComponent assigns it, so this guard
            // skips hooking when the list was never created.
            if (extensionCategoryPage != null)
            {
                extensionCategoryPage.GroupingFilteredList.QuickSetupClicked += new EventHandler<QuickSetupEventArgs>(GroupingFilteredList_QuickSetupClicked);
            }
            base.hookEvents();
        }

        protected override void unhookEvents()
        {
            if (extensionCategoryPage != null)
            {
                // A new delegate for the same method and target compares equal under .NET delegate
                // rules, so this removes the handler that hookEvents added.
                extensionCategoryPage.GroupingFilteredList.QuickSetupClicked -= new EventHandler<QuickSetupEventArgs>(GroupingFilteredList_QuickSetupClicked);
            }
            base.unhookEvents();
        }

        private void GroupingFilteredList_QuickSetupClicked(object sender, QuickSetupEventArgs e)
        {
            if (e.Checked)
            {
                // Entering quick-setup clears both the selected records and the current record, so
                // no list row stays active while the quick-setup panel is shown.
                CategoryPage.GroupingFilteredList.Grid.Table.SelectedRecords.Clear();
                CategoryPage.GroupingFilteredList.Grid.Table.ResetCurrentRecord();
            }

            // e.Checked picks which of the two pages togglePropertyPage shows: true for the
            // quick-setup page, false for the property page.
            togglePropertyPage(m_propertyPage, extensionQuickSetupPage, e.Checked);
        }

        #endregion

        #region Private variables

        private System.ComponentModel.IContainer components = null;

        private ExtensionCategoryPage extensionCategoryPage = null;
        private ExtensionQuickSetupPage extensionQuickSetupPage;

        #endregion

    }
}
