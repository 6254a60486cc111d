/*
 * Hosts a trunk grid page and a trunk quick-setup page in the two panels of a split container.
 * LoadState passes this page's data source container to the grid page before loading both children
 * and then itself, so new grid rows land in the shared source. The grid's quick-setup button
 * clears grid selection and toggles between the property page and the quick-setup page. A
 * selection timer tick that finds selected records while quick setup is visible turns that button
 * off. hookEvents and unhookEvents attach and detach the button handler before calling the base.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.CustomControls.Types;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.ObjectModel.Types;
using YourSiteExplorer.Dialogs;
using YourSiteExplorer.Controls;

namespace YourSiteExplorer.Pages
{
    public class TrunkCategorySplitLayoutPage : DataSplitLayoutPageBase
    {
        #region Member Variables
        private IContainer components;
        /// <summary>
        /// Created in InitializeComponent and placed in the first split panel; exposed as
        /// CategoryPage.
        /// </summary>
        private TrunkCategoryPage trunkCategoryPage;
        private TrunkQuickSetupPage trunkQuickSetupPage;
        #endregion Member Variables

        #region Properties

        /// <summary>
        /// The handlers here reach the grid through this property rather than the field.
        /// </summary>
        public override CategoryPageBase CategoryPage
        {
            get { return this.trunkCategoryPage; }
        }
        #endregion Properties

        #region Constructors

        public TrunkCategorySplitLayoutPage(): base()
        {
            InitializeComponent();
        }
        #endregion Constructors

        #region Public methods

        public override void LoadState()
        {
            // suspend binding
            this.BindingSuspended = true;
            // Must precede the child's LoadState, since TrunkCategoryPage.AddRowToGrid adds new
            // records to DataSourceContainer.DataSource.
            this.trunkCategoryPage.DataSourceContainer = this.DataSourceContainer;
            this.trunkCategoryPage.LoadState();
            // Quick-setup page loads after the grid page; this page's own base load runs last.
            this.trunkQuickSetupPage.LoadState();
            base.LoadState();
        }

        public override void ResetState()
        {
            // Base reset runs first, then each child that exists is reset in turn.
            base.ResetState();
            if (this.trunkCategoryPage != null)
            {
                this.trunkCategoryPage.ResetState();
            }
            if (this.trunkQuickSetupPage != null)
            {
                this.trunkQuickSetupPage.ResetState();
            }
        }

        #endregion Public methods

        #region Protected methods


        protected override void handleSelectionTimerElapsed()
        {
            base.handleSelectionTimerElapsed();
            // While quick setup is visible, a selection tick with a selected record clears the
            // quick-setup button state.
            if (this.trunkQuickSetupPage.Visible && this.CategoryPage.GroupingFilteredList.Grid.Table.SelectedRecords.Count > 0)
            {
                this.CategoryPage.GroupingFilteredList.SetQuickSetupButtonState(false);
            }
        }

        /// <summary>
        /// Flags are combined with bitwise OR, so all three layouts are offered at once.
        /// </summary>
        public override DisplayLayout PageLayout => DisplayLayout.Horizontal | DisplayLayout.Vertical | DisplayLayout.Extended;

        private void GroupingFilteredList_QuickSetupClicked(object sender, QuickSetupEventArgs e)
        {
            // Only when quick setup is switched on are the selection and current record cleared;
            // switching it off leaves grid selection untouched.
            if (e.Checked)
            {
                // if quick setup then clear out any grid selections
                this.CategoryPage.GroupingFilteredList.Grid.Table.SelectedRecords.Clear();
                this.CategoryPage.GroupingFilteredList.Grid.Table.ResetCurrentRecord();
            }
            // Runs for both states, passing e.Checked on with the property page and the
            // quick-setup page.
            this.togglePropertyPage(this.m_propertyPage, this.trunkQuickSetupPage, e.Checked);
        }

        protected override void hookEvents()
        {
            if (this.trunkCategoryPage != null)
            {
                // The new delegate in unhookEvents still removes this one, because delegates
                // compare equal when target and method match.
                this.trunkCategoryPage.GroupingFilteredList.QuickSetupClicked += new System.EventHandler<QuickSetupEventArgs>(GroupingFilteredList_QuickSetupClicked);
            }
            base.hookEvents();
        }

        protected override void unhookEvents()
        {
            if (this.trunkCategoryPage != null)
            {
                this.trunkCategoryPage.GroupingFilteredList.QuickSetupClicked -= new System.EventHandler<QuickSetupEventArgs>(GroupingFilteredList_QuickSetupClicked);
            }
            base.unhookEvents();
        }
        #endregion Protected methods

        #region handleDispose

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }
        #endregion handleDispose

        #region Windows Designer generated code

        /// <summary>
        /// Creates both children, puts the grid page in Panel1 with its header hidden and the
        /// quick-setup page in Panel2, whose data source container and owning category page start
        /// as null.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TrunkCategorySplitLayoutPage));
            this.trunkCategoryPage = new YourSiteExplorer.Pages.TrunkCategoryPage();
            this.trunkQuickSetupPage = new YourSiteExplorer.Pages.TrunkQuickSetupPage();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.panelContentContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.trunkCategoryPage);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.trunkQuickSetupPage);
            resources.ApplyResources(this.splitContainer, "splitContainer");
            // 
            // kryptonHeader
            // 
            resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.Stretch;
            this.kryptonHeader.Values.Description = YourSiteExplorer.Properties.Resources.AnswerByPosition;
            this.kryptonHeader.Values.Heading = YourSiteExplorer.Properties.Resources.AnswerByPosition;
            this.kryptonHeader.Values.Image = null;
            this.informationBarControl.CloseVisible = false;
            resources.ApplyResources(this.informationBarControl, "informationBarControl");
            // 
            // panelContentContainer
            // 
            resources.ApplyResources(this.panelContentContainer, "panelContentContainer");
            // 
            // trunkCategoryPage
            // 
            resources.ApplyResources(this.trunkCategoryPage, "trunkCategoryPage");
            this.trunkCategoryPage.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.trunkCategoryPage.BackColor = System.Drawing.Color.White;
            this.trunkCategoryPage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.trunkCategoryPage.FillLastColumn = true;
            this.trunkCategoryPage.HeaderVisible = false;
            this.trunkCategoryPage.MinimumSize = new System.Drawing.Size(100, 2);
            this.trunkCategoryPage.Name = "trunkCategoryPage";
            this.trunkCategoryPage.StandardColumns = ((System.Collections.Generic.List<string>)(resources.GetObject("trunkCategoryPage.StandardColumns")));
            // 
            // trunkQuickSetupPage
            // 
            resources.ApplyResources(this.trunkQuickSetupPage, "trunkQuickSetupPage");
            this.trunkQuickSetupPage.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.trunkQuickSetupPage.BackColor = System.Drawing.Color.White;
            this.trunkQuickSetupPage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.trunkQuickSetupPage.DataSourceContainer = null;
            this.trunkQuickSetupPage.CategoryPageBelonged = null;
            this.trunkQuickSetupPage.GradientEndColor = System.Drawing.SystemColors.ControlLight;
            this.trunkQuickSetupPage.GradientStartColor = System.Drawing.Color.White;
            this.trunkQuickSetupPage.Image = null;
            this.trunkQuickSetupPage.MinimumSize = new System.Drawing.Size(2, 2);
            this.trunkQuickSetupPage.Name = "trunkQuickSetupPage";
            // 
            // TrunkCategorySplitLayoutPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "TrunkCategorySplitLayoutPage";
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.panelContentContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
