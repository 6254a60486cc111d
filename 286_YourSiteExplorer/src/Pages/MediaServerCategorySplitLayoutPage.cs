namespace YourSiteExplorer.Pages
{
    using System.Collections.Generic;
    using System.Windows.Forms;
    using YourSiteExplorer.ObjectModel;
    using YourSiteExplorer.ObjectModel.Types;

    /// <summary>
    /// Allows set up a <see cref="MediaServers"/> category page.
    /// </summary>
    public class MediaServerCategorySplitLayoutPage : DataSplitLayoutPageBase
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The category page for this split layout page.
        /// </summary>
        private MediaServerCategoryPage mediaServerCategoryPage;

        /// <summary>
        /// Initializes a new instance of the MediaServerCategorySplitLayoutPage class.
        /// </summary>
        public MediaServerCategorySplitLayoutPage()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Gets the category page.
        /// </summary>
        public override CategoryPageBase CategoryPage
        {
            get { return this.mediaServerCategoryPage; }
        }

        /// <summary>
        /// Gets the Server Page layout options supported by this page.
        /// </summary>
        public override YourSiteExplorer.ObjectModel.Types.DisplayLayout PageLayout
        {
            get
            {
                // All three layouts are supported, so the split page accepts every display layout
                // the options can select.
                return (YourSiteExplorer.ObjectModel.Types.DisplayLayout.Horizontal | 
                    YourSiteExplorer.ObjectModel.Types.DisplayLayout.Vertical | 
                    YourSiteExplorer.ObjectModel.Types.DisplayLayout.Extended);
            }
        }

        /// <summary>
        /// Loads items to the grid.
        /// </summary>
        public override void LoadState()
        {
            // Suspend bindings until data source is assigned to the category page controls.
            this.BindingSuspended = true;

            // Assign the data source to the grid.
            this.mediaServerCategoryPage.DataSourceContainer = this.DataSourceContainer;
            // The data source container must be assigned before the category page loads, since its
            // load works against that container; the base load then runs the child pages.
            this.mediaServerCategoryPage.LoadState();

            // Load the category page data, then the child page data.
            base.LoadState();
        }

        /// <summary>
        /// Resets the state of the page and child pages.
        /// </summary>
        public override void ResetState()
        {
            base.ResetState();
            // The base resets first, then the embedded category page, so the page's own state is
            // cleared before its child grid.
            this.mediaServerCategoryPage.ResetState();
        }

        #region Protected Methods

        /// <summary>
        /// Releases unmanaged and managed resources.
        /// </summary>
        /// <param name="disposing">Value indicating whether to dispose managed and unmanaged resources,
        /// or unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // The components container may be null, so only a created container is disposed, and
            // only on the managed disposal path.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MediaServerCategorySplitLayoutPage));
            this.mediaServerCategoryPage = new YourSiteExplorer.Pages.MediaServerCategoryPage();
            this.splitContainer.Panel1.SuspendLayout();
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
            this.splitContainer.Panel1.Controls.Add(this.mediaServerCategoryPage);
            resources.ApplyResources(this.splitContainer, "splitContainer");
            // 
            // kryptonHeader
            // 
            resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.FormMainHeader;
            this.kryptonHeader.Values.Description = YourSiteExplorer.Properties.Resources.AnswerByPosition;
            this.kryptonHeader.Values.Heading = YourSiteExplorer.Properties.Resources.AnswerByPosition;
            this.kryptonHeader.Values.Image = null;
            // 
            // informationBarControl
            // 
            this.informationBarControl.CloseVisible = false;
            resources.ApplyResources(this.informationBarControl, "informationBarControl");
            // 
            // m_panelContentContainer
            // 
            resources.ApplyResources(this.panelContentContainer, "panelContentContainer");
            // 
            // mediaServerCategoryPage
            // 
            resources.ApplyResources(this.mediaServerCategoryPage, "mediaServerCategoryPage");
            this.mediaServerCategoryPage.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.mediaServerCategoryPage.BackColor = System.Drawing.Color.White;
            this.mediaServerCategoryPage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.mediaServerCategoryPage.FillLastColumn = true;
            this.mediaServerCategoryPage.HeaderVisible = false;
            this.mediaServerCategoryPage.MinimumSize = new System.Drawing.Size(2, 2);
            this.mediaServerCategoryPage.Name = "mediaServerCategoryPage";
            this.mediaServerCategoryPage.StandardColumns = ((System.Collections.Generic.List<string>)(resources.GetObject("mediaServerCategoryPage.StandardColumns")));
            // 
            // MediaServerCategorySplitLayoutPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "MediaServerCategorySplitLayoutPage";
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.panelContentContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
