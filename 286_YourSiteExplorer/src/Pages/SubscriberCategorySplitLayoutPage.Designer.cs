namespace YourSiteExplorer.Pages
{
    partial class SubscriberCategorySplitLayoutPage
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private SubscriberCategoryPage subscriberCategoryPage;
        private SubscriberQuickSetupPage subscriberQuickSetupPage;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SubscriberCategorySplitLayoutPage));
            this.subscriberCategoryPage = new SubscriberCategoryPage();
            this.subscriberQuickSetupPage = new SubscriberQuickSetupPage();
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
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.subscriberCategoryPage);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.subscriberQuickSetupPage);
            resources.ApplyResources(this.splitContainer, "splitContainer");
            // 
            // kryptonHeader
            // 
            resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(153, 180, 209);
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
            // subscriberCategoryPage
            // 
            resources.ApplyResources(this.subscriberCategoryPage, "subscriberCategoryPage");
            this.subscriberCategoryPage.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.subscriberCategoryPage.BackColor = System.Drawing.Color.White;
            this.subscriberCategoryPage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.subscriberCategoryPage.FillLastColumn = true;
            this.subscriberCategoryPage.HeaderVisible = false;
            this.subscriberCategoryPage.MinimumSize = new System.Drawing.Size(2, 2);
            this.subscriberCategoryPage.Name = "subscriberCategoryPage";
            this.subscriberCategoryPage.StandardColumns = ((System.Collections.Generic.List<string>)(resources.GetObject("subscriberCategoryPage.StandardColumns")));
            this.subscriberCategoryPage.UsePagingControl = false;
            // 
            // subscriberQuickSetupPage
            // 
            resources.ApplyResources(this.subscriberQuickSetupPage, "subscriberQuickSetupPage");
            this.subscriberQuickSetupPage.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.subscriberQuickSetupPage.BackColor = System.Drawing.Color.White;
            this.subscriberQuickSetupPage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.subscriberQuickSetupPage.CategoryPageBelonged = null;
            this.subscriberQuickSetupPage.GradientEndColor = System.Drawing.SystemColors.ControlLight;
            this.subscriberQuickSetupPage.GradientStartColor = System.Drawing.Color.White;
            this.subscriberQuickSetupPage.MinimumSize = new System.Drawing.Size(2, 2);
            this.subscriberQuickSetupPage.Name = "subscriberQuickSetupPage";
            // 
            // SubscriberCategorySplitLayoutPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.HeaderVisible = true;
            this.Name = "SubscriberCategorySplitLayoutPage";
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.panelContentContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
