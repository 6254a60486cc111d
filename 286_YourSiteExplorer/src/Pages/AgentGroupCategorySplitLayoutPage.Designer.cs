namespace YourSiteExplorer.Pages
{
    partial class AgentGroupCategorySplitLayoutPage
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AgentGroupCategorySplitLayoutPage));
            this.mAgentGroupCategoryPage = new YourSiteExplorer.Pages.AgentGroupCategoryPage();
            this.mAgentGroupQuickSetupPage = new YourSiteExplorer.Pages.AgentGroupQuickSetupPage();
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
            this.splitContainer.Panel1.Controls.Add(this.mAgentGroupCategoryPage);
            this.splitContainer.Panel2.Controls.Add(this.mAgentGroupQuickSetupPage);
            resources.ApplyResources(this.splitContainer, "splitContainer");
            // 
            // kryptonHeader
            // 
            resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.CenterMiddle;
            this.kryptonHeader.Values.Description = global::YourSiteExplorer.Properties.Resources.AnswerByPosition;
            this.kryptonHeader.Values.Heading = global::YourSiteExplorer.Properties.Resources.AnswerByPosition;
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
            // mAgentGroupCategoryPage
            // 
            resources.ApplyResources(this.mAgentGroupCategoryPage, "mAgentGroupCategoryPage");
            this.mAgentGroupCategoryPage.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.mAgentGroupCategoryPage.BackColor = System.Drawing.Color.White;
            this.mAgentGroupCategoryPage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.mAgentGroupCategoryPage.FillLastColumn = true;
            this.mAgentGroupCategoryPage.HeaderVisible = false;
            this.mAgentGroupCategoryPage.MinimumSize = new System.Drawing.Size(100, 2);
            this.mAgentGroupCategoryPage.Name = "mAgentGroupCategoryPage";
            this.mAgentGroupCategoryPage.StandardColumns = ((System.Collections.Generic.List<string>)(resources.GetObject("mAgentGroupCategoryPage.StandardColumns")));
            // 
            // mAgentGroupQuickSetupPage
            // 
            resources.ApplyResources(this.mAgentGroupQuickSetupPage, "mAgentGroupQuickSetupPage");
            this.mAgentGroupQuickSetupPage.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.mAgentGroupQuickSetupPage.BackColor = System.Drawing.Color.White;
            this.mAgentGroupQuickSetupPage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.mAgentGroupQuickSetupPage.DataSourceContainer = null;
            this.mAgentGroupQuickSetupPage.CategoryPageBelonged = null;
            this.mAgentGroupQuickSetupPage.GradientEndColor = System.Drawing.SystemColors.ControlLight;
            this.mAgentGroupQuickSetupPage.GradientStartColor = System.Drawing.Color.White;
            this.mAgentGroupQuickSetupPage.Image = null;
            this.mAgentGroupQuickSetupPage.MinimumSize = new System.Drawing.Size(2, 2);
            this.mAgentGroupQuickSetupPage.Name = "mAgentGroupQuickSetupPage";
            // 
            // AgentGroupCategorySplitLayoutPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "AgentGroupCategorySplitLayoutPage";
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.panelContentContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
