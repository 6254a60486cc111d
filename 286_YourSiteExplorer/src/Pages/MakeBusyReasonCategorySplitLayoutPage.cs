/*
 * Puts the make-busy reason category grid in Panel1 of a split container and the quick setup page
 * in Panel2. It hands its own DataSourceContainer to the grid page when state loads. A
 * QuickSetupClicked handler, added and removed in hookEvents and unhookEvents, switches Panel2
 * between the property page and the quick setup page. When the selection timer fires while quick
 * setup is showing and records are selected, the quick setup button is turned off.
 */
using System.Windows.Forms;
using jaltaRen.CustomControls;
using jaltaRen.CustomControls.Types;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.ObjectModel.Types;

namespace YourSiteExplorer.Pages
{
    public class MakeBusyReasonCategorySplitLayoutPage : DataSplitLayoutPageBase
    {
        #region [ Variables ]
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Child grid page, created in InitializeComponent. CategoryPage returns it.
        /// </summary>
        private MakeBusyReasonCategoryPage makeBusyReasonCategoryPage;
        /// <summary>
        /// Quick setup page hosted in Panel2 and shown by togglePropertyPage.
        /// </summary>
        private MakeBusyReasonQuickSetupPage makeBusyReasonQuickSetupPage;
        #endregion 

        #region [ Properties] 
        #region [ Method Overrides ]
        public override CategoryPageBase CategoryPage
        {
            get { return makeBusyReasonCategoryPage; }
        }

        #endregion
        #endregion 

        #region [ Constructors ]
        public MakeBusyReasonCategorySplitLayoutPage() : base()
        {
            InitializeComponent();
        }
        #endregion

        #region  [ Methods ]
        #region  System
        public override void LoadState()
        {
            BindingSuspended = true;
            // The child grid page must share this page's container before its own LoadState runs,
            // so that rows it adds with AddRowToGrid land in the same data source.
            makeBusyReasonCategoryPage.DataSourceContainer = this.DataSourceContainer;
            makeBusyReasonCategoryPage.LoadState();
            base.LoadState();
        }

        public override void ResetState()
        {
            base.ResetState();
        }

        public override DisplayLayout PageLayout
        {
            get
            {
                // The three layout flags are combined with bitwise OR, so all three apply at once.
                return DisplayLayout.Horizontal | DisplayLayout.Vertical | DisplayLayout.Extended;
            }
        }

        protected override void handleSelectionTimerElapsed()
        {
            base.handleSelectionTimerElapsed();

            // Kill any quick setups since we're navigating somewhere else.
            MakeBusyReasonQuickSetupPage quickSetupPage = (MakeBusyReasonQuickSetupPage)this.makeBusyReasonQuickSetupPage;
            // The button is turned off only when quick setup is visible and at least one grid
            // record is selected; if either is false, nothing changes.
            if (quickSetupPage.Visible && CategoryPage.GroupingFilteredList.Grid.Table.SelectedRecords.Count > 0)
            {
                CategoryPage.GroupingFilteredList.SetQuickSetupButtonState(false);
            }
        }
        #endregion
        #region [ ICategorySplitLayoutPage ]
        public void SetActiveRecord(int index)
        {
            // Hands the index to the child grid's filtered list without checking it.
            makeBusyReasonCategoryPage.GroupingFilteredList.SetActiveRecord(index);
        }
        #endregion
        #region [ Event Handlers ]
        private void GroupingFilteredList_QuickSetupClicked(object sender, QuickSetupEventArgs e)
        {
            // Turning quick setup on clears both the selected records and the current record, so
            // no grid record is shown alongside it.
            if (e.Checked)
            {
                CategoryPage.GroupingFilteredList.Grid.Table.SelectedRecords.Clear();
                CategoryPage.GroupingFilteredList.Grid.Table.ResetCurrentRecord();
            }

            // e.Checked decides which of m_propertyPage and the quick setup page
            // togglePropertyPage shows.
            togglePropertyPage(m_propertyPage, makeBusyReasonQuickSetupPage, e.Checked);
        }
        #endregion
        #region [ Events ]

        protected override void hookEvents()
        {
            // The null check keeps hooking from throwing if the child grid page has not been
            // created yet.
            if (makeBusyReasonCategoryPage != null)
            {
                makeBusyReasonCategoryPage.GroupingFilteredList.QuickSetupClicked += GroupingFilteredList_QuickSetupClicked;
            }

            base.hookEvents();
        }

        protected override void unhookEvents()
        {
            if (makeBusyReasonCategoryPage != null)
            {
                // This removes the exact handler added in hookEvents, so repeated hook and unhook
                // cycles do not stack handlers.
                makeBusyReasonCategoryPage.GroupingFilteredList.QuickSetupClicked -= GroupingFilteredList_QuickSetupClicked;
            }

            base.unhookEvents();
        }
        #endregion 
        #region  Designer
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }
        #endregion
        #endregion
        #region [ Designer generated code ]

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MakeBusyReasonCategorySplitLayoutPage));
            this.makeBusyReasonCategoryPage = new YourSiteExplorer.Pages.MakeBusyReasonCategoryPage();
            this.makeBusyReasonQuickSetupPage = new YourSiteExplorer.Pages.MakeBusyReasonQuickSetupPage();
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
            this.splitContainer.Panel1.Controls.Add(this.makeBusyReasonCategoryPage);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.makeBusyReasonQuickSetupPage);
            resources.ApplyResources(this.splitContainer, "splitContainer");
            // 
            // kryptonHeader
            // 
            resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.CenterMiddle;
            this.kryptonHeader.Values.Description = global::YourSiteExplorer.Properties.Resources.AnswerByPosition;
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
            // makeBusyReasonCategoryPage
            // 
            resources.ApplyResources(this.makeBusyReasonCategoryPage, "makeBusyReasonCategoryPage");
            this.makeBusyReasonCategoryPage.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.makeBusyReasonCategoryPage.BackColor = System.Drawing.Color.White;
            this.makeBusyReasonCategoryPage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.makeBusyReasonCategoryPage.FillLastColumn = true;
            this.makeBusyReasonCategoryPage.HeaderVisible = false;
            this.makeBusyReasonCategoryPage.MinimumSize = new System.Drawing.Size(2, 2);
            this.makeBusyReasonCategoryPage.Name = "makeBusyReasonCategoryPage";
            this.makeBusyReasonCategoryPage.StandardColumns = ((System.Collections.Generic.List<string>)(resources.GetObject("makeBusyReasonCategoryPage.StandardColumns")));
            // 
            // makeBusyReasonQuickSetupPage
            // 
            resources.ApplyResources(this.makeBusyReasonQuickSetupPage, "makeBusyReasonQuickSetupPage");
            this.makeBusyReasonQuickSetupPage.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.makeBusyReasonQuickSetupPage.BackColor = System.Drawing.Color.White;
            this.makeBusyReasonQuickSetupPage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.makeBusyReasonQuickSetupPage.DataSourceContainer = null;
            this.makeBusyReasonQuickSetupPage.CategoryPageBelonged = null;
            this.makeBusyReasonQuickSetupPage.GradientEndColor = System.Drawing.SystemColors.ControlLight;
            this.makeBusyReasonQuickSetupPage.GradientStartColor = System.Drawing.Color.White;
            this.makeBusyReasonQuickSetupPage.Image = null;
            this.makeBusyReasonQuickSetupPage.MinimumSize = new System.Drawing.Size(2, 2);
            this.makeBusyReasonQuickSetupPage.Name = "makeBusyReasonQuickSetupPage";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "MakeBusyReasonCategorySplitLayoutPage";
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.panelContentContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
