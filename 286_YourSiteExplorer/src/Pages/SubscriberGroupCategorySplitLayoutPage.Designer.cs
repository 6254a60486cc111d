namespace YourSiteExplorer.Pages
{
    partial class SubscriberGroupCategorySplitLayoutPage
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private SubscriberGroupCategoryPage subscriberGroupCategoryPage;
        private SubscriberGroupQuickSetupPage subscriberGroupQuickSetupPage;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SubscriberGroupCategorySplitLayoutPage));
            this.subscriberGroupCategoryPage = new SubscriberGroupCategoryPage();
            this.subscriberGroupQuickSetupPage = new SubscriberGroupQuickSetupPage();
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
            this.splitContainer.Panel1.Controls.Add(this.subscriberGroupCategoryPage);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.subscriberGroupQuickSetupPage);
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
            // panelContentContainer
            // 
            resources.ApplyResources(this.panelContentContainer, "panelContentContainer");
            // 
            // subscriberGroupCategoryPage
            // 
            resources.ApplyResources(this.subscriberGroupCategoryPage, "subscriberGroupCategoryPage");
            this.subscriberGroupCategoryPage.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.subscriberGroupCategoryPage.BackColor = System.Drawing.Color.White;
            this.subscriberGroupCategoryPage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.subscriberGroupCategoryPage.FillLastColumn = true;
            this.subscriberGroupCategoryPage.HeaderVisible = false;
            this.subscriberGroupCategoryPage.MinimumSize = new System.Drawing.Size(2, 2);
            this.subscriberGroupCategoryPage.Name = "subscriberGroupCategoryPage";
            this.subscriberGroupCategoryPage.StandardColumns = ((System.Collections.Generic.List<string>)(resources.GetObject("subscriberGroupCategoryPage.StandardColumns")));
            this.subscriberGroupCategoryPage.UsePagingControl = false;
            // 
            // subscriberGroupQuickSetupPage
            // 
            resources.ApplyResources(this.subscriberGroupQuickSetupPage, "subscriberGroupQuickSetupPage");
            this.subscriberGroupQuickSetupPage.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.subscriberGroupQuickSetupPage.BackColor = System.Drawing.Color.White;
            this.subscriberGroupQuickSetupPage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.subscriberGroupQuickSetupPage.CategoryPageBelonged = null;
            this.subscriberGroupQuickSetupPage.GradientEndColor = System.Drawing.SystemColors.ControlLight;
            this.subscriberGroupQuickSetupPage.GradientStartColor = System.Drawing.Color.White;
            this.subscriberGroupQuickSetupPage.MinimumSize = new System.Drawing.Size(2, 2);
            this.subscriberGroupQuickSetupPage.Name = "subscriberGroupQuickSetupPage";
            // 
            // SubscriberGroupCategorySplitLayoutPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.HeaderVisible = true;
            this.Name = "SubscriberGroupCategorySplitLayoutPage";
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.panelContentContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
