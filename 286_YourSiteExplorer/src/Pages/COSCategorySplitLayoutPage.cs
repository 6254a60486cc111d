using System.Windows.Forms;
using YourSiteExplorer.ObjectModel.Types;

namespace YourSiteExplorer.Pages
{
    /// <summary>
    /// Split page with the classes of service grid in one panel and its detail editor in the other (as
    /// CORCategorySplitLayoutPage).
    /// </summary>
    public class COSCategorySplitLayoutPage : DataSplitLayoutPageBase
    {
        private System.ComponentModel.IContainer components = null;
        private COSCategoryPage cosCategoryPage;
        private COSPage cosPage;

        public COSCategoryPage COSCategoryPropertyPage
        {
            get { return cosCategoryPage; }
        }

        public override CategoryPageBase CategoryPage
        {
            get { return cosCategoryPage; }
        }

        public COSCategorySplitLayoutPage()
        {
            InitializeComponent();
            m_propertyPage = cosPage;
        }

        public override void LoadState()
        {
            BindingSuspended = true;
            cosCategoryPage.DataSourceContainer = DataSourceContainer;
            cosCategoryPage.LoadState();
            base.LoadState();
        }

        public override void ResetState()
        {
            base.ResetState();
            if (cosCategoryPage != null)
                cosCategoryPage.ResetState();
        }

        public override void PageLoad()
        {
            base.PageLoad();
            splitContainer.SplitterDistance = ((splitContainer.Orientation == Orientation.Horizontal ? splitContainer.Height : splitContainer.Width) / 2);
        }

        public override DisplayLayout PageLayout
        {
            get { return DisplayLayout.Extended | DisplayLayout.Horizontal | DisplayLayout.Vertical; }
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
            this.cosCategoryPage = new COSCategoryPage();
            this.cosPage = new COSPage();
            this.splitContainer.SuspendLayout();
            this.panelContentContainer.SuspendLayout();
            this.SuspendLayout();
            this.splitContainer.Panel1.Controls.Add(this.cosCategoryPage);
            this.splitContainer.Panel2.Controls.Add(this.cosPage);
            this.kryptonHeader.Values.Description = YourSiteExplorer.Properties.Resources.COSs;
            this.kryptonHeader.Values.Heading = YourSiteExplorer.Properties.Resources.COSs;
            this.kryptonHeader.Values.Image = null;
            this.informationBarControl.CloseVisible = false;
            this.cosCategoryPage.BackColor = System.Drawing.Color.White;
            this.cosCategoryPage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cosCategoryPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cosCategoryPage.FillLastColumn = true;
            this.cosCategoryPage.HeaderVisible = false;
            this.cosCategoryPage.MinimumSize = new System.Drawing.Size(2, 2);
            this.cosCategoryPage.Name = "cosCategoryPage";
            this.cosCategoryPage.cosCol = null;
            this.cosCategoryPage.UsePagingControl = false;
            this.cosPage.BackColor = System.Drawing.Color.White;
            this.cosPage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cosPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cosPage.MinimumSize = new System.Drawing.Size(2, 2);
            this.cosPage.Name = "cosPage";
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.HeaderVisible = true;
            this.Name = "COSCategorySplitLayoutPage";
            this.splitContainer.ResumeLayout(false);
            this.panelContentContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
