/*
 * Split layout page that places an AlarmConfigCategoryPage in the first panel of its split
 * container and exposes it as the category page. Loading passes this page's DataSourceContainer to
 * the embedded page and loads that page before the split page's own base load. Multi-select
 * editing is allowed only when every selected alarm config has the same classifier type.
 */
using System.Collections.Generic;
using System.Linq;
using YourSiteExplorer.ObjectModel.Types;
using jaltaRen.Configuration.BusinessObjects.Alarms;

namespace YourSiteExplorer.Pages
{
    public class AlarmConfigCategorySplitLayoutPage : DataSplitLayoutPageBase
    {
        #region Fields

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Created in InitializeComponent, added to splitContainer.Panel1 and returned by
        /// CategoryPage.
        /// </summary>
        protected AlarmConfigCategoryPage mAlarmConfigCategoryPage;

        #endregion

        #region Constructor
        public AlarmConfigCategorySplitLayoutPage() : base()
        {
            InitializeComponent();
        }
        #endregion Constructor

        #region Properties 
        public override CategoryPageBase CategoryPage
        {
            get
            {
                return mAlarmConfigCategoryPage;
            }
        }

        public override DisplayLayout PageLayout
        {
            get
            {
                return DisplayLayout.Vertical | DisplayLayout.Horizontal;
            }
        }
        #endregion Properties

        #region Public methods
        public override void LoadState()
        {
            BindingSuspended = true;

            // The embedded page must receive this container before its LoadState runs, so both
            // pages load the same data source.
            this.mAlarmConfigCategoryPage.DataSourceContainer = DataSourceContainer;

            this.mAlarmConfigCategoryPage.LoadState();
            base.LoadState();
        }
        /// <summary>
        /// Passes the index straight to the embedded page's list; this method does no range check
        /// of its own.
        /// </summary>
        public void SetActiveRecord(int index)
        {
            mAlarmConfigCategoryPage.GroupingFilteredList.SetActiveRecord(index);
        }
        #endregion Public methods

        #region Protected methods

        protected override bool IsValidMultiSelectEditOperation(List<object> aSelectedObjects)
        {
            // Cast throws InvalidCastException if any selected object is not an AlarmConfig. Each
            // config after the first is compared with the first, so types A, A, B give false. An
            // empty or single-item selection gives true, and for an empty list the indexer is
            // never reached.
            List<AlarmConfig> lSelectedConfigs = aSelectedObjects.Cast<AlarmConfig>().ToList();
            bool lValidOperation = lSelectedConfigs.Skip(1).All(aConfig => lSelectedConfigs[0].ClassifierType == aConfig.ClassifierType);

            return lValidOperation;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AlarmConfigCategorySplitLayoutPage));
            this.mAlarmConfigCategoryPage = new YourSiteExplorer.Pages.AlarmConfigCategoryPage();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.panelContentContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer
            // 
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.mAlarmConfigCategoryPage);
            // 
            // splitContainer.Panel2
            // 
            resources.ApplyResources(this.splitContainer.Panel2, "splitContainer.Panel2");
            resources.ApplyResources(this.splitContainer, "splitContainer");
            this.splitContainer.SplitterDistance = 340;
            // 
            // kryptonHeader
            // 
            resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.BottomRight;
            this.kryptonHeader.Values.Description = global::YourSiteExplorer.Properties.Resources.Text_FormPromptlistEditor1;
            this.kryptonHeader.Values.Heading = global::YourSiteExplorer.Properties.Resources.Text_FormPromptlistEditor1;
            this.kryptonHeader.Values.Image = ((System.Drawing.Image)(resources.GetObject("kryptonHeader.Values.Image")));
            // 
            // informationBarControl
            // 
            resources.ApplyResources(this.informationBarControl, "informationBarControl");
            // 
            // panelContentContainer
            // 
            resources.ApplyResources(this.panelContentContainer, "panelContentContainer");
            // 
            // m_selectionTimer
            // 
            this.m_selectionTimer.Enabled = false;
            // 
            // mAlarmConfigCategoryPage
            // 
            resources.ApplyResources(this.mAlarmConfigCategoryPage, "mAlarmConfigCategoryPage");
            this.mAlarmConfigCategoryPage.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.mAlarmConfigCategoryPage.BackColor = System.Drawing.Color.White;
            this.mAlarmConfigCategoryPage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.mAlarmConfigCategoryPage.FillLastColumn = true;
            this.mAlarmConfigCategoryPage.HeaderVisible = false;
            this.mAlarmConfigCategoryPage.MinimumSize = new System.Drawing.Size(100, 2);
            this.mAlarmConfigCategoryPage.Name = "mAlarmConfigCategoryPage";
            this.mAlarmConfigCategoryPage.StandardColumns = ((System.Collections.Generic.List<string>)(resources.GetObject("mAlarmConfigCategoryPage.StandardColumns")));
            this.mAlarmConfigCategoryPage.UsePagingControl = true;
            // 
            // AlarmConfigCategorySplitLayoutPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "AlarmConfigCategorySplitLayoutPage";
            this.splitContainer.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            this.panelContentContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_selectionTimer)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
