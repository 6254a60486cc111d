/*
 * Master-detail host: the subscriber plan list sits in the split container's first panel and
 * SubscriberPlanPage in the second. LoadState hands this page's DataSourceContainer to the list
 * before loading it, so plans the list adds go into the container this page holds. Both horizontal
 * and vertical layouts are allowed.
 */
using System.Windows.Forms;

using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.ObjectModel.Types;
using YourSiteExplorer.Properties;

namespace YourSiteExplorer.Pages
{
    /// <summary>
    /// SubscriberPlan category and page, horizontal split view layout.
    /// Based on the conventional Master-Detail design principle.
    /// </summary>
    public class SubscriberPlanCategorySplitLayoutPage : DataSplitLayoutPageBase
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Master pane in splitContainer.Panel1. InitializeComponent turns its paging control off
        /// here, although the page turns paging on by itself.
        /// </summary>
        private SubscriberPlanCategoryPage subscriberPlanCategoryPage;
        /// <summary>
        /// Detail pane in splitContainer.Panel2.
        /// </summary>
        private SubscriberPlanPage subscriberPlanPage;

        /// <summary>
        /// The Category Page.
        /// </summary>
        public override CategoryPageBase CategoryPage
        {
            get { return subscriberPlanCategoryPage; }
        }

        /// <summary>
        /// Creates an instance of the <see cref="SubscriberPlanCategorySplitLayoutPage"/> class.
        /// </summary>
        public SubscriberPlanCategorySplitLayoutPage()
            : base()
        {
            InitializeComponent();
        }

        public override void LoadState()
        {
            BindingSuspended = true;
            // This must come before the list's LoadState, because the list's add handlers write
            // new plans into DataSourceContainer.DataSource.
            subscriberPlanCategoryPage.DataSourceContainer = this.DataSourceContainer;
            subscriberPlanCategoryPage.LoadState();
            base.LoadState();
        }

        /// <summary>
        /// The PageLayout supported by the class.
        /// </summary>
        public override YourSiteExplorer.ObjectModel.Types.DisplayLayout PageLayout
        {
            get
            {
                // Combined flags allow both split orientations, while the list page alone reports
                // Horizontal only.
                return DisplayLayout.Horizontal | DisplayLayout.Vertical;
            }
        }

        /// <summary>
        /// Dispose resources.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SubscriberPlanCategorySplitLayoutPage));
            subscriberPlanCategoryPage = new SubscriberPlanCategoryPage();
            subscriberPlanPage = new SubscriberPlanPage();
            splitContainer.SuspendLayout();
            panelContentContainer.SuspendLayout();
            SuspendLayout();
            // 
            // m_selectionTimer
            // 
            m_selectionTimer.Enabled = false;
            // 
            // splitContainer
            // 
            splitContainer.Panel1.Controls.Add(subscriberPlanCategoryPage);
            splitContainer.Panel2.Controls.Add(subscriberPlanPage);
            resources.ApplyResources(splitContainer, "splitContainer");
            // 
            // kryptonHeader
            // 
            resources.ApplyResources(kryptonHeader, "kryptonHeader");
            kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.RadialDown;
            kryptonHeader.Values.Description = resources.GetString("kryptonHeader.Values.Description");
            kryptonHeader.Values.Heading = resources.GetString("kryptonHeader.Values.Heading");
            kryptonHeader.Values.Image = null;
            // 
            // informationBarControl
            // 
            informationBarControl.CloseVisible = false;
            resources.ApplyResources(informationBarControl, "informationBarControl");
            // 
            // subscriberPlanCategoryPage
            // 
            resources.ApplyResources(subscriberPlanCategoryPage, "subscriberPlanCategoryPage");
            this.subscriberPlanCategoryPage.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            subscriberPlanCategoryPage.BackColor = System.Drawing.Color.White;
            subscriberPlanCategoryPage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            subscriberPlanCategoryPage.FillLastColumn = true;
            subscriberPlanCategoryPage.MinimumSize = new System.Drawing.Size(2, 2);
            subscriberPlanCategoryPage.Name = "subscriberPlanCategoryPage";
            subscriberPlanCategoryPage.StandardColumns = ((System.Collections.Generic.List<string>)(resources.GetObject("subscriberPlanCategoryPage.StandardColumns")));
            subscriberPlanCategoryPage.UsePagingControl = false;
            // 
            // subscriberPlanPage
            // 
            resources.ApplyResources(subscriberPlanPage, "subscriberPlanPage");
            this.subscriberPlanPage.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            subscriberPlanPage.BackColor = System.Drawing.Color.White;
            subscriberPlanPage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            subscriberPlanPage.GradientEndColor = System.Drawing.SystemColors.ControlLight;
            subscriberPlanPage.GradientStartColor = System.Drawing.Color.White;
            subscriberPlanPage.MinimumSize = new System.Drawing.Size(2, 2);
            subscriberPlanPage.Name = "subscriberPlanPage";
            // 
            // SubscriberPlanCategorySplitLayoutPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.HeaderVisible = true;
            this.Name = "SubscriberPlanCategorySplitLayoutPage";
            splitContainer.ResumeLayout(false);
            panelContentContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
