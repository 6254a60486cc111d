namespace YourSiteExplorer.Pages
{
    partial class HolidayCategorySplitLayoutPage
    {
        /// <summary>
        /// required designer variable
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private HolidayCategoryPage holidayCategoryPage;

        #region Component Designer generated code

        /// <summary>
        /// required method for designer support
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HolidayCategorySplitLayoutPage));
            this.holidayCategoryPage = new HolidayCategoryPage();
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
            this.splitContainer.Panel1.Controls.Add(this.holidayCategoryPage);
            // 
            // splitContainer
            // 
            resources.ApplyResources(this.splitContainer, "splitContainer");
            // 
            // kryptonHeader
            // 
            resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(153, 180, 209);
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
            // holidayCategoryPage
            // 
            resources.ApplyResources(this.holidayCategoryPage, "holidayCategoryPage");
            this.holidayCategoryPage.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.holidayCategoryPage.BackColor = System.Drawing.Color.White;
            this.holidayCategoryPage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.holidayCategoryPage.FillLastColumn = true;
            this.holidayCategoryPage.HeaderVisible = false;
            this.holidayCategoryPage.MinimumSize = new System.Drawing.Size(2, 2);
            this.holidayCategoryPage.Name = "holidayCategoryPage";
            this.holidayCategoryPage.StandardColumns = (System.Collections.Generic.List<string>)resources.GetObject("holidayCategoryPage.StandardColumns");
            // 
            // HolidayCategorySplitLayoutPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "HolidayCategorySplitLayoutPage";
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.panelContentContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
