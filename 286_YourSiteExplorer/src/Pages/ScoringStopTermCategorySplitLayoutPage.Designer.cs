namespace YourSiteExplorer.Pages
{
    partial class ScoringStopTermCategorySplitLayoutPage
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScoringStopTermCategorySplitLayoutPage));
            this.ScoringStopTermCategoryPage = new YourSiteExplorer.Pages.ScoringStopTermCategoryPage();
            this.ScoringStopTermPage = new YourSiteExplorer.Pages.ScoringStopTermPage();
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
            this.splitContainer.Panel1.Controls.Add(this.ScoringStopTermCategoryPage);
            resources.ApplyResources(this.splitContainer, "splitContainer");
            this.splitContainer.SplitterDistance = 590;
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.ScoringStopTermPage);
            resources.ApplyResources(this.splitContainer, "splitContainer");
            this.splitContainer.SplitterDistance = 533;
            // 
            // kryptonHeader
            // 
            resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
            this.kryptonHeader.HeaderStyle = ComponentFactory.Krypton.Toolkit.HeaderStyle.Primary;
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.CenterMiddle;
            this.kryptonHeader.Values.Description = resources.GetString("kryptonHeader.Values.Description");
            this.kryptonHeader.Values.Heading = resources.GetString("kryptonHeader.Values.Heading");
            this.kryptonHeader.Values.Image = ((System.Drawing.Image)(resources.GetObject("kryptonHeader.Values.Image")));
            // 
            // informationBarControl
            // 
            this.informationBarControl.FixItVisible = false;
            resources.ApplyResources(this.informationBarControl, "informationBarControl");
            // 
            // ScoringStopTermCategoryPage
            // 
            resources.ApplyResources(this.ScoringStopTermCategoryPage, "ScoringStopTermCategoryPage");
            this.ScoringStopTermCategoryPage.AutoScroll = true;
            this.ScoringStopTermCategoryPage.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.ScoringStopTermCategoryPage.BackColor = System.Drawing.Color.White;
            this.ScoringStopTermCategoryPage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ScoringStopTermCategoryPage.ScoringStopTermSourceCollection = null;
            this.ScoringStopTermCategoryPage.FillLastColumn = true;
            this.ScoringStopTermCategoryPage.Name = "ScoringStopTermCategoryPage";
            this.ScoringStopTermCategoryPage.StandardColumns = ((System.Collections.Generic.List<string>)(resources.GetObject("ScoringStopTermCategoryPage.StandardColumns")));
            this.ScoringStopTermCategoryPage.SupressDataSourceChangedHandle = false;
            this.ScoringStopTermCategoryPage.UsePagingControl = true;
            this.ScoringStopTermCategoryPage.DataSourceContainer = null;
            this.ScoringStopTermCategoryPage.HeaderVisible = false;
            // 
            // ScoringStopTermPage
            // 
            resources.ApplyResources(this.ScoringStopTermPage, "ScoringStopTermPage");
            this.ScoringStopTermPage.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.ScoringStopTermPage.BackColor = System.Drawing.Color.White;
            this.ScoringStopTermPage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ScoringStopTermPage.DataSourceContainer = null;
            this.ScoringStopTermPage.GradientEndColor = System.Drawing.SystemColors.ControlLight;
            this.ScoringStopTermPage.GradientStartColor = System.Drawing.Color.White;
            this.ScoringStopTermPage.Image = null;
            this.ScoringStopTermPage.Name = "ScoringStopTermPage";
            this.ScoringStopTermPage.Visible = false;
            this.ScoringStopTermPage.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ScoringStopTermCategorySplitLayoutPage";
            this.Controls.SetChildIndex(this.kryptonHeader, 0);
            this.Controls.SetChildIndex(this.panelContentContainer, 0);
            ((System.ComponentModel.ISupportInitialize)(this.m_selectionTimer)).EndInit();
            this.splitContainer.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            this.panelContentContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Pages.ScoringStopTermCategoryPage ScoringStopTermCategoryPage;
        private ScoringStopTermPage ScoringStopTermPage;
    }
}
