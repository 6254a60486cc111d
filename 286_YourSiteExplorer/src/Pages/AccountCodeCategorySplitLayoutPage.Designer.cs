namespace YourSiteExplorer.Pages
{
    partial class AccountCodeCategorySplitLayoutPage
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Reference to the category page.
        /// </summary>
        protected AccountCodeCategoryPage accountCodeCategoryPage;
        /// <summary>
        /// Reference to our quick setup
        /// </summary>
        private AccountCodeQuickSetupPage accountCodeQuickSetupPage;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AccountCodeCategorySplitLayoutPage));
            this.accountCodeCategoryPage = new YourSiteExplorer.Pages.AccountCodeCategoryPage();
            this.accountCodeQuickSetupPage = new YourSiteExplorer.Pages.AccountCodeQuickSetupPage();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.panelContentContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.accountCodeCategoryPage);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.accountCodeQuickSetupPage);
            resources.ApplyResources(this.splitContainer, "splitContainer");
            // 
            // kryptonHeader
            // 
            resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.TopRight;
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
            // accountCodeCategoryPage
            // 
            resources.ApplyResources(this.accountCodeCategoryPage, "accountCodeCategoryPage");
            this.accountCodeCategoryPage.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.accountCodeCategoryPage.BackColor = System.Drawing.Color.White;
            this.accountCodeCategoryPage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.accountCodeCategoryPage.FillLastColumn = true;
            this.accountCodeCategoryPage.HeaderVisible = false;
            this.accountCodeCategoryPage.MinimumSize = new System.Drawing.Size(100, 2);
            this.accountCodeCategoryPage.Name = "accountCodeCategoryPage";
            this.accountCodeCategoryPage.StandardColumns = ((System.Collections.Generic.List<string>)(resources.GetObject("accountCodeCategoryPage.StandardColumns")));
            // 
            // accountCodeQuickSetupPage
            // 
            resources.ApplyResources(this.accountCodeQuickSetupPage, "accountCodeQuickSetupPage");
            this.accountCodeQuickSetupPage.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.accountCodeQuickSetupPage.BackColor = System.Drawing.Color.White;
            this.accountCodeQuickSetupPage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.accountCodeQuickSetupPage.DataSourceContainer = null;
            this.accountCodeQuickSetupPage.CategoryPageBelonged = null;
            this.accountCodeQuickSetupPage.GradientEndColor = System.Drawing.SystemColors.ControlLight;
            this.accountCodeQuickSetupPage.GradientStartColor = System.Drawing.Color.White;
            this.accountCodeQuickSetupPage.Image = null;
            this.accountCodeQuickSetupPage.MinimumSize = new System.Drawing.Size(2, 2);
            this.accountCodeQuickSetupPage.Name = "accountCodeQuickSetupPage";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "AccountCodeCategorySplitLayoutPage";
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.panelContentContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
