namespace YourSiteExplorer.Pages
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using YourSiteExplorer.ObjectModel;
    using Syncfusion.Windows.Forms.Tools;
    using YourSiteExplorer.ObjectModel.Types;

    public partial class GatewayMediaServerSplitLayoutPage
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        private GatewayMediaServerCategoryPage gatewayMediaServerCategoryPage;

        #region Methods (6)

        #region Public

        /// <summary>
        /// Gets the category page control for gateway media servers.
        /// </summary>
        /// <value>The Category page control.</value>
        public override CategoryPageBase CategoryPage
        {
            get
            {
                return this.gatewayMediaServerCategoryPage;
            }
        }

        /// <summary>
        /// Sets the active record.
        /// </summary>
        /// <param name="index">The index.</param>
        public void SetActiveRecord(int index)
        {
            gatewayMediaServerCategoryPage.GroupingFilteredList.SetActiveRecord(index);
        }

        /// <summary>
        /// Load State
        /// </summary>
        public override void LoadState()
        {
            this.BindingSuspended = true;

            gatewayMediaServerCategoryPage.DataSourceContainer = this.DataSourceContainer;
            gatewayMediaServerCategoryPage.LoadState();
            base.LoadState();
        }

        /// <summary>
        /// Gets the vertical layout of Attribute custom page.
        /// </summary>
        /// <value>The display layout attribute value.</value>
        public override DisplayLayout PageLayout
        {
            get
            {
                return DisplayLayout.Horizontal |
                    DisplayLayout.Vertical |
                    DisplayLayout.Extended;
            }
        }

        #endregion Public

        #region Cleanup
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Cleanup

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GatewayMediaServerSplitLayoutPage));
            this.gatewayMediaServerCategoryPage = new GatewayMediaServerCategoryPage();
            ((System.ComponentModel.ISupportInitialize)(this.m_selectionTimer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.panelContentContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_selectionTimer
            // 
            this.m_selectionTimer.Enabled = false;
            // 
            // splitContainer
            // 
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.gatewayMediaServerCategoryPage);
            this.splitContainer.Size = new System.Drawing.Size(1494, 391);
            this.splitContainer.SplitterDistance = 590;
            // 
            // kryptonHeader
            // 
            this.kryptonHeader.AutoSize = false;
            this.kryptonHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.kryptonHeader.Location = new System.Drawing.Point(0, 0);
            this.kryptonHeader.Margin = new System.Windows.Forms.Padding(0);
            this.kryptonHeader.Name = "kryptonHeader";
            this.kryptonHeader.Size = new System.Drawing.Size(1494, 40);
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.ImageStyle = global::ComponentFactory.Krypton.Toolkit.PaletteImageStyle.LinearVertical;
            this.kryptonHeader.TabIndex = 3;
            this.kryptonHeader.Values.Description = "";
            this.kryptonHeader.Values.Heading = "";
            this.kryptonHeader.Values.Image = null;
            // 
            // informationBarControl
            // 
            this.informationBarControl.FixItVisible = true;
            this.informationBarControl.Size = new System.Drawing.Size(1494, 22);
            // 
            // gatewayMediaServerCategoryPage
            // 
            this.gatewayMediaServerCategoryPage.AutoScroll = true;
            this.gatewayMediaServerCategoryPage.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.gatewayMediaServerCategoryPage.BackColor = System.Drawing.Color.White;
            this.gatewayMediaServerCategoryPage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.gatewayMediaServerCategoryPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gatewayMediaServerCategoryPage.FillLastColumn = true;
            this.gatewayMediaServerCategoryPage.HeaderVisible = false;
            this.gatewayMediaServerCategoryPage.Location = new System.Drawing.Point(0, 0);
            this.gatewayMediaServerCategoryPage.MinimumSize = new System.Drawing.Size(2, 2);
            this.gatewayMediaServerCategoryPage.Name = "gatewayMediaServerCategoryPage";
            this.gatewayMediaServerCategoryPage.Size = new System.Drawing.Size(590, 391);
            this.gatewayMediaServerCategoryPage.StandardColumns = ((System.Collections.Generic.List<string>)(resources.GetObject("gatewayMediaServerCategoryPage.StandardColumns")));
            this.gatewayMediaServerCategoryPage.SupressDataSourceChangedHandle = false;
            this.gatewayMediaServerCategoryPage.TabIndex = 0;
            this.gatewayMediaServerCategoryPage.UsePagingControl = true;
            // 
            // GatewayMediaServerSplitLayoutPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GatewayMediaServerSplitLayoutPage";
            this.Size = new System.Drawing.Size(1494, 453);
            this.Controls.SetChildIndex(this.kryptonHeader, 0);
            this.Controls.SetChildIndex(this.panelContentContainer, 0);
            ((System.ComponentModel.ISupportInitialize)(this.m_selectionTimer)).EndInit();
            this.splitContainer.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            this.panelContentContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion Component Designer generated code

        #endregion Methods
    }
}
