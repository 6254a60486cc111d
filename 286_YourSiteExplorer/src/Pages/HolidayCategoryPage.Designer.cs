namespace YourSiteExplorer.Pages
{
    partial class HolidayCategoryPage
    {
        /// <summary>
        /// required designer variable
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary>
        /// required method for designer support
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HolidayCategoryPage));
            this.panelContentContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupingFilteredList
            // 
            this.groupingFilteredList.IsSupportedQuickSetUp = false;
            this.groupingFilteredList.ShowEditButton = true;
            resources.ApplyResources(this.groupingFilteredList, "groupingFilteredList");
            // 
            // kryptonHeader
            // 
            resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(153, 180, 209);
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.CenterMiddle;
            this.kryptonHeader.Values.Description = resources.GetString("kryptonHeader.Values.Description");
            this.kryptonHeader.Values.Heading = resources.GetString("kryptonHeader.Values.Heading");
            this.kryptonHeader.Values.Image = null;
            // 
            // informationBarControl
            // 
            this.informationBarControl.CloseVisible = false;
            // 
            // panelContentContainer
            // 
            resources.ApplyResources(this.panelContentContainer, "panelContentContainer");
            // 
            // HolidayCategoryPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.HeaderVisible = true;
            this.Name = "HolidayCategoryPage";
            this.UsePagingControl = true;
            this.Controls.SetChildIndex(this.kryptonHeader, 0);
            this.Controls.SetChildIndex(this.panelContentContainer, 0);
            this.panelContentContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
