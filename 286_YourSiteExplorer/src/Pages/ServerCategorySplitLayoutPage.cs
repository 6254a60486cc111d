using System.Windows.Forms;
using YourSiteExplorer.ObjectModel.Types;

namespace YourSiteExplorer.Pages
{
    /// <summary>
    /// Split page with the servers (computers) grid in one panel and its detail editor in the other (as
    /// CORCategorySplitLayoutPage).
    /// </summary>
    public class ServerCategorySplitLayoutPage : DataSplitLayoutPageBase
    {
        private System.ComponentModel.IContainer components = null;
        private ServerCategoryPage serverCategoryPage;
        private ServerPage serverPage;

        public override CategoryPageBase CategoryPage
        {
            get { return serverCategoryPage; }
        }

        public ServerCategorySplitLayoutPage()
        {
            InitializeComponent();
            m_propertyPage = serverPage;
        }

        public override void LoadState()
        {
            BindingSuspended = true;
            serverCategoryPage.DataSourceContainer = DataSourceContainer;
            serverCategoryPage.LoadState();
            base.LoadState();
        }

        public override void ResetState()
        {
            base.ResetState();
            if (serverCategoryPage != null)
                serverCategoryPage.ResetState();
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
            this.serverCategoryPage = new ServerCategoryPage();
            this.serverPage = new ServerPage();
            this.splitContainer.SuspendLayout();
            this.panelContentContainer.SuspendLayout();
            this.SuspendLayout();
            this.splitContainer.Panel1.Controls.Add(this.serverCategoryPage);
            this.splitContainer.Panel2.Controls.Add(this.serverPage);
            this.kryptonHeader.Values.Description = YourSiteExplorer.Properties.Resources.Servers;
            this.kryptonHeader.Values.Heading = YourSiteExplorer.Properties.Resources.Servers;
            this.kryptonHeader.Values.Image = null;
            this.informationBarControl.CloseVisible = false;
            this.serverCategoryPage.BackColor = System.Drawing.Color.White;
            this.serverCategoryPage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.serverCategoryPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.serverCategoryPage.FillLastColumn = true;
            this.serverCategoryPage.HeaderVisible = false;
            this.serverCategoryPage.MinimumSize = new System.Drawing.Size(2, 2);
            this.serverCategoryPage.Name = "serverCategoryPage";
            this.serverCategoryPage.UsePagingControl = true;
            this.serverPage.BackColor = System.Drawing.Color.White;
            this.serverPage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.serverPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.serverPage.MinimumSize = new System.Drawing.Size(2, 2);
            this.serverPage.Name = "serverPage";
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.HeaderVisible = true;
            this.Name = "ServerCategorySplitLayoutPage";
            this.splitContainer.ResumeLayout(false);
            this.panelContentContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
