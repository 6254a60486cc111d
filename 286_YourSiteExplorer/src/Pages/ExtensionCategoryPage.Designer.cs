namespace YourSiteExplorer.Pages
{
    partial class ExtensionCategoryPage
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExtensionCategoryPage));
            this.extendedContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.markDeviceInactiveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.markDeviceActiveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.enableMitaiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.disableMitaiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.mDataSourceChangedTimer)).BeginInit();
            this.panelContentContainer.SuspendLayout();
            this.extendedContextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // kryptonHeader
            // 
            resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(153, 180, 209);
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.CenterMiddle;
            this.kryptonHeader.Values.Description = resources.GetString("kryptonHeader.Values.Description");
            this.kryptonHeader.Values.Heading = resources.GetString("kryptonHeader.Values.Heading");
            this.kryptonHeader.Values.Image = ((System.Drawing.Image)(resources.GetObject("kryptonHeader.Values.Image")));
            // 
            // informationBarControl
            // 
            this.informationBarControl.FixItVisible = true;
            resources.ApplyResources(this.informationBarControl, "informationBarControl");
            // 
            // panelContentContainer
            // 
            resources.ApplyResources(this.panelContentContainer, "panelContentContainer");
            // 
            // groupingFilteredList
            // 
            this.groupingFilteredList.ShowEditButton = true;
            this.groupingFilteredList.ShowFilterDropDown = true;
            this.groupingFilteredList.ShowQuickSetup = true;
            resources.ApplyResources(this.groupingFilteredList, "groupingFilteredList");
            // 
            // extendedContextMenuStrip
            // 
            resources.ApplyResources(this.extendedContextMenuStrip, "extendedContextMenuStrip");
            this.extendedContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.markDeviceInactiveToolStripMenuItem,
            this.markDeviceActiveToolStripMenuItem,
            this.enableMitaiToolStripMenuItem,
            this.disableMitaiToolStripMenuItem});
            this.extendedContextMenuStrip.Name = "contextMenuStrip";
            this.extendedContextMenuStrip.Tag = "do not attach";
            // 
            // markDeviceInactiveToolStripMenuItem
            // 
            this.markDeviceInactiveToolStripMenuItem.Name = "markDeviceInactiveToolStripMenuItem";
            resources.ApplyResources(this.markDeviceInactiveToolStripMenuItem, "markDeviceInactiveToolStripMenuItem");
            this.markDeviceInactiveToolStripMenuItem.Click += new System.EventHandler(this.markDeviceInactiveToolStripMenuItem_Click);
            // 
            // markDeviceActiveToolStripMenuItem
            // 
            this.markDeviceActiveToolStripMenuItem.Name = "markDeviceActiveToolStripMenuItem";
            resources.ApplyResources(this.markDeviceActiveToolStripMenuItem, "markDeviceActiveToolStripMenuItem");
            this.markDeviceActiveToolStripMenuItem.Click += new System.EventHandler(this.markDeviceActiveToolStripMenuItem_Click);
            // 
            // enableMitaiToolStripMenuItem
            // 
            this.enableMitaiToolStripMenuItem.Name = "enableMitaiToolStripMenuItem";
            resources.ApplyResources(this.enableMitaiToolStripMenuItem, "enableMitaiToolStripMenuItem");
            this.enableMitaiToolStripMenuItem.Click += new System.EventHandler(this.enableMitaiToolStripMenuItem_Click);
            // 
            // disableMitaiToolStripMenuItem
            // 
            this.disableMitaiToolStripMenuItem.Name = "disableMitaiToolStripMenuItem";
            resources.ApplyResources(this.disableMitaiToolStripMenuItem, "disableMitaiToolStripMenuItem");
            this.disableMitaiToolStripMenuItem.Click += new System.EventHandler(this.disableMitaiToolStripMenuItem_Click);
            // 
            // ExtensionCategoryPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.HeaderVisible = true;
            this.Name = "ExtensionCategoryPage";
            this.UsePagingControl = true;
            this.Controls.SetChildIndex(this.kryptonHeader, 0);
            this.Controls.SetChildIndex(this.panelContentContainer, 0);
            ((System.ComponentModel.ISupportInitialize)(this.mDataSourceChangedTimer)).EndInit();
            this.panelContentContainer.ResumeLayout(false);
            this.extendedContextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ContextMenuStrip extendedContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem markDeviceInactiveToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem markDeviceActiveToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem enableMitaiToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem disableMitaiToolStripMenuItem;
    }
}
