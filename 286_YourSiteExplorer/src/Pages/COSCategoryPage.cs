using System;
using System.ComponentModel;
using jaltaRen.Configuration.BusinessObjects;

namespace YourSiteExplorer.Pages
{
    /// <summary>
    /// Category grid listing the classes of service of one media server (the COS tab of the
    /// ICP 3300 page), as CORCategoryPage does for classes of restriction: the grid shows cosCol,
    /// with no paging, adding, deleting or import.
    /// </summary>
    public class COSCategoryPage : CategoryPageBase
    {
        private System.ComponentModel.IContainer components = null;

        public COSCategoryPage()
        {
            InitializeComponent();
        }

        public COSCollection cosCol { get; set; }

        public override Guid ID
        {
            get { return YourSiteExplorer.ObjectModel.App.COSCategoryIdentifier; }
        }

        public override void Activate()
        {
            base.Activate();
            pagingControl.ShowFilterByBar = false;
        }

        public override void LoadState()
        {
            BindingSuspended = true;
            m_collection = new COSCollection();
            base.LoadState();
            pagingControl.Visible = false;
        }

        public override void ResetState()
        {
            base.ResetState();
            BindingSuspended = true;
            m_collection = new COSCollection();
            BindingSuspended = false;
        }

        public override void PageLoad()
        {
            base.PageLoad();
            groupingFilteredList.ShowImportButton = false;
        }

        protected override void Options_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.Options_PropertyChanged(sender, e);
            pagingControl.ShowFilterByBar = false;
        }

        protected override void InitializeGrid()
        {
            base.InitializeGrid();
            if (IsLoaded || (groupingFilteredList.Grid.DataSource != null))
                return;

            groupingFilteredList.Grid.BeginUpdate();
            try
            {
                LoadColumns();
            }
            finally
            {
                groupingFilteredList.Grid.EndUpdate(true);
            }
        }

        protected override void PopulateGrid()
        {
            m_collection = cosCol;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.panelContentContainer.SuspendLayout();
            this.SuspendLayout();
            this.groupingFilteredList.IsSupportedQuickSetUp = false;
            this.groupingFilteredList.ShowAddButton = false;
            this.groupingFilteredList.ShowDeleteButton = false;
            this.groupingFilteredList.ShowGroupByToolBar = false;
            this.groupingFilteredList.ShowToolStripTopContainer = false;
            this.kryptonHeader.Values.Description = YourSiteExplorer.Properties.Resources.COSs;
            this.kryptonHeader.Values.Heading = YourSiteExplorer.Properties.Resources.COSs;
            this.kryptonHeader.Values.Image = null;
            this.informationBarControl.CloseVisible = false;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.HeaderVisible = true;
            this.Name = "COSCategoryPage";
            this.UsePagingControl = true;
            this.panelContentContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
