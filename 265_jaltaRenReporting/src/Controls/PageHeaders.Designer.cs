namespace jaltaRen.Reporting.Controls
{
    partial class PageHeaders
    {
        private System.ComponentModel.IContainer components;
        private Syncfusion.Windows.Forms.Tools.GroupView gvPageHeader;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PageHeaders));
            this.gvPageHeader = new Syncfusion.Windows.Forms.Tools.GroupView();
            this.SuspendLayout();
            // 
            // gvPageHeader
            // 
            this.gvPageHeader.AllowDragDrop = true;
            this.gvPageHeader.BackColor = System.Drawing.Color.WhiteSmoke;
            resources.ApplyResources(this.gvPageHeader, "gvPageHeader");
            this.gvPageHeader.HighlightItemColor = System.Drawing.Color.FromArgb(255, 238, 194);
            this.gvPageHeader.LargeImageList = null;
            this.gvPageHeader.Name = "gvPageHeader";
            this.gvPageHeader.SelectedHighlightItemColor = System.Drawing.Color.FromArgb(254, 128, 62);
            this.gvPageHeader.SelectedItemColor = System.Drawing.Color.FromArgb(255, 192, 111);
            this.gvPageHeader.SelectingItemColor = System.Drawing.Color.FromArgb(255, 192, 111);
            this.gvPageHeader.SmallImageList = null;
            this.gvPageHeader.ThemesEnabled = true;
            // 
            // PageHeaders
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gvPageHeader);
            this.Name = "PageHeaders";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
