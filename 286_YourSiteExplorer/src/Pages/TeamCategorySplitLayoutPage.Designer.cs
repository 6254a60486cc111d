namespace YourSiteExplorer.Pages
{
    partial class TeamCategorySplitLayoutPage
    {
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && components != null )
            {
                components.Dispose( );
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent( )
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( TeamCategorySplitLayoutPage ) );
            this.teamCategoryPage = new YourSiteExplorer.Pages.TeamCategoryPage();
            this.teamQuickSetupPage = new YourSiteExplorer.Pages.TeamQuickSetupPage();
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
            // splitContainer
            // 
            this.splitContainer.Panel1.Controls.Add(this.teamCategoryPage);
            this.splitContainer.Panel2.Controls.Add(this.teamQuickSetupPage);
            resources.ApplyResources(this.splitContainer, "splitContainer");
            // 
            // kryptonHeader
            // 
            resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.CenterMiddle;
            this.kryptonHeader.Values.Description = YourSiteExplorer.Properties.Resources.AnswerByPosition;
            this.kryptonHeader.Values.Heading = YourSiteExplorer.Properties.Resources.AnswerByPosition;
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
            // teamCategoryPage
            // 
            resources.ApplyResources( this.teamCategoryPage, "teamCategoryPage" );
            this.teamCategoryPage.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.teamCategoryPage.BackColor = System.Drawing.Color.White;
            this.teamCategoryPage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.teamCategoryPage.FillLastColumn = true;
            this.teamCategoryPage.HeaderVisible = false;
            this.teamCategoryPage.MinimumSize = new System.Drawing.Size(2, 2);
            this.teamCategoryPage.Name = "teamCategoryPage";
            this.teamCategoryPage.StandardColumns = ((System.Collections.Generic.List<string>)(resources.GetObject("teamCategoryPage.StandardColumns")));
            this.teamCategoryPage.UsePagingControl = false;
            // 
            // teamQuickSetupPage
            // 
            resources.ApplyResources(this.teamQuickSetupPage, "teamQuickSetupPage");
            this.teamQuickSetupPage.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.teamQuickSetupPage.BackColor = System.Drawing.Color.White;
            this.teamQuickSetupPage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.teamQuickSetupPage.DataSourceContainer = null;
            this.teamQuickSetupPage.CategoryPageBelonged = null;
            this.teamQuickSetupPage.GradientEndColor = System.Drawing.SystemColors.ControlLight;
            this.teamQuickSetupPage.GradientStartColor = System.Drawing.Color.White;
            this.teamQuickSetupPage.Image = null;
            this.teamQuickSetupPage.MinimumSize = new System.Drawing.Size(2, 2);
            this.teamQuickSetupPage.Name = "teamQuickSetupPage";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "TeamCategorySplitLayoutPage";
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.panelContentContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
