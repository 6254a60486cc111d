/*
 * Hosts an agent grid page in the left split panel and a quick setup page in the right, and
 * switches the right side between the property page and the quick setup page when the grid's quick
 * setup button is toggled. Event handlers are attached in hookEvents and removed again in Dispose.
 * LoadState wires the shared data source and the media filters into the grid before the two child
 * pages, and then the base, load their state. When the selection timer fires while quick setup is
 * showing, the button is unchecked.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using jaltaRen.CustomControls;
using jaltaRen.CustomControls.Types;
using jaltaRen.Configuration.BusinessObjects;
using YourSiteExplorer.Properties;
using jaltaRen.CustomControls.Properties;
using SortOrder = Syncfusion.Grouping.SortOrder;
using static YourSiteExplorer.ObjectModel.App;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using YourSiteExplorer.ObjectModel.Types;
using jaltaRen.Framework.Common;
using YourSiteExplorer.ObjectModel;

namespace YourSiteExplorer.Pages
{
    using Resources = YourSiteExplorer.Properties.Resources;
    public class AgentCategorySplitLayoutPage : DataSplitLayoutPageBase
    {
        #region private data members

        /// <summary>
        /// Returned by CategoryPage, so it must be created by InitializeComponent before any code
        /// reads CategoryPage.
        /// </summary>
        private AgentCategoryPage mAgentCategoryPage;
        private AgentQuickSetupPage mAgentQuickSetupPage;
        private System.ComponentModel.IContainer components;

        #endregion

        #region private methods

        /// <summary>
        /// When the button is checked, the grid's selected records and current record are cleared
        /// before the quick setup page replaces the property page. Unchecking leaves the selection
        /// untouched.
        /// </summary>
        private void GroupingFilteredList_QuickSetupClicked(object sender, QuickSetupEventArgs e)
        {
            if (e.Checked == true)
            {
                //if quick setup is checked, make sure no agents are selected
                CategoryPage.GroupingFilteredList.Grid.Table.SelectedRecords.Clear();
                CategoryPage.GroupingFilteredList.Grid.Table.ResetCurrentRecord();
            }

            //toggle containers displaying
            togglePropertyPage(m_propertyPage, mAgentQuickSetupPage, e.Checked);
        }

        protected override void handleSelectionTimerElapsed()
        {
            base.handleSelectionTimerElapsed();

            //if quick setup page is displayed, reset grid to non-quick setup mode.
            if (mAgentQuickSetupPage.Visible)
            {
                CategoryPage.GroupingFilteredList.SetQuickSetupButtonState(false);
            }
        }

        protected override bool IsValidMultiSelectEditOperation(List<object> selectedObjects)
        {
            return base.IsValidMultiSelectEditOperation(selectedObjects);
        }

        #endregion

        #region protected methods

        protected override void hookEvents()
        {
            if (mAgentCategoryPage != null)
            {
                mAgentCategoryPage.GroupingFilteredList.QuickSetupClicked += GroupingFilteredList_QuickSetupClicked;
            }

            base.hookEvents();
        }

        protected override void unhookEvents()
        {
            // Unlike hookEvents, this also checks the list itself for null before removing the
            // handler, since it is also called from Dispose.
            if (mAgentCategoryPage != null && mAgentCategoryPage.GroupingFilteredList != null)
            {
                mAgentCategoryPage.GroupingFilteredList.QuickSetupClicked -= GroupingFilteredList_QuickSetupClicked;
            }

            base.unhookEvents();
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // This runs only when disposing is true, so unhookEvents never touches child controls
            // that the finalizer may already have released.
            if (disposing)
            {
                unhookEvents();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Constructors

        public AgentCategorySplitLayoutPage()
        {
            InitializeComponent();

            // Placed after InitializeComponent because CategoryPage returns mAgentCategoryPage,
            // which is null until that call creates it.
            CategoryPage.GroupingFilteredList.IsSupportedQuickSetUp = false;
        }

        #endregion

        #region ISplitLayoutControl Members

        public override void LoadState()
        {
            // Binding is suspended before the data source and filters are attached. This method
            // does not resume it.
            BindingSuspended = true;

            mAgentCategoryPage.DataSourceContainer = DataSourceContainer;
            // Each call adds one named filter that pairs a resource caption with an agent
            // collection clause. There are five in all, one for each media type.
            mAgentCategoryPage.AddFilterBy(Resources.FilterByVoice, AgentCollection.VoiceOnlyClause());
            mAgentCategoryPage.AddFilterBy(Resources.FilterByEmail, AgentCollection.EmailOnlyClause());
            mAgentCategoryPage.AddFilterBy(Resources.FilterByChat, AgentCollection.ChatOnlyClause());
            mAgentCategoryPage.AddFilterBy(Resources.FilterBySms, AgentCollection.SmsOnlyClause());
            mAgentCategoryPage.AddFilterBy(Resources.FilterByOpenMedia, AgentCollection.OpenMediaOnlyClause());
            // The child pages load only after the container and filters are set, and
            // base.LoadState runs last.
            mAgentCategoryPage.LoadState();
            mAgentQuickSetupPage.LoadState();

            base.LoadState();
        }

        public override CategoryPageBase CategoryPage
        {
            get { return mAgentCategoryPage; }
        }

        public override DisplayLayout PageLayout
        {
            // The three layouts are combined as flags, so the page allows vertical, horizontal and
            // extended arrangements.
            get { return (DisplayLayout.Vertical | DisplayLayout.Horizontal | DisplayLayout.Extended); }
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Builds the two child pages and places the grid in Panel1 and the quick setup page in
        /// Panel2. It also sets the header and child properties from the resource file while layout
        /// is suspended.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AgentCategorySplitLayoutPage));
            this.mAgentCategoryPage = new AgentCategoryPage();
            this.mAgentQuickSetupPage = new AgentQuickSetupPage();
            ((System.ComponentModel.ISupportInitialize)(this.m_selectionTimer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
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
            this.splitContainer.Panel1.Controls.Add(this.mAgentCategoryPage);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.mAgentQuickSetupPage);
            // 
            // kryptonHeader
            // 
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(153, 180, 209);
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.Stretch;
            this.kryptonHeader.Values.Description = resources.GetString("kryptonHeader.Values.Description");
            this.kryptonHeader.Values.Heading = resources.GetString("kryptonHeader.Values.Heading");
            this.kryptonHeader.Values.Image = ((System.Drawing.Image)(resources.GetObject("kryptonHeader.Values.Image")));
            // 
            // informationBarControl
            // 
            this.informationBarControl.FixItVisible = true;
            // 
            // panelContentContainer
            // 
            resources.ApplyResources(this.panelContentContainer, "panelContentContainer");
            // 
            // mAgentCategoryPage
            // 
            resources.ApplyResources(this.mAgentCategoryPage, "mAgentCategoryPage");
            this.mAgentCategoryPage.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.mAgentCategoryPage.BackColor = System.Drawing.Color.White;
            this.mAgentCategoryPage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.mAgentCategoryPage.FillLastColumn = true;
            this.mAgentCategoryPage.HeaderVisible = false;
            this.mAgentCategoryPage.Name = "mAgentCategoryPage";
            this.mAgentCategoryPage.StandardColumns = ((List<string>)(resources.GetObject("mAgentCategoryPage.StandardColumns")));
            this.mAgentCategoryPage.UsePagingControl = true;
            // 
            // mAgentQuickSetupPage
            // 
            resources.ApplyResources(this.mAgentQuickSetupPage, "mAgentQuickSetupPage");
            this.mAgentQuickSetupPage.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.mAgentQuickSetupPage.BackColor = System.Drawing.Color.White;
            this.mAgentQuickSetupPage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.mAgentQuickSetupPage.DataSourceContainer = null;
            this.mAgentQuickSetupPage.GradientEndColor = System.Drawing.SystemColors.ControlLight;
            this.mAgentQuickSetupPage.GradientStartColor = System.Drawing.Color.White;
            this.mAgentQuickSetupPage.HeaderVisible = false;
            this.mAgentQuickSetupPage.Image = null;
            this.mAgentQuickSetupPage.Name = "mAgentQuickSetupPage";
            // 
            // AgentCategorySplitLayoutPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "AgentCategorySplitLayoutPage";
            ((System.ComponentModel.ISupportInitialize)(this.m_selectionTimer)).EndInit();
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            this.panelContentContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
