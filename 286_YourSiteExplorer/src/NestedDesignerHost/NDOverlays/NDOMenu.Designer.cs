namespace YourSiteExplorer.NestedDesignerHost.NDOverlays
{
    partial class NDOMenu
    {
        private System.ComponentModel.IContainer components = null;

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
            this.components = new System.ComponentModel.Container();
            this.toolStripSplitButtonEx1 = new Syncfusion.Windows.Forms.Tools.ToolStripSplitButtonEx();
            this.cmsMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.btnAdvMain = new Syncfusion.Windows.Forms.ButtonAdv();
            this.SuspendLayout();
            // 
            // toolStripSplitButtonEx1
            // 
            this.toolStripSplitButtonEx1.Name = "toolStripSplitButtonEx1";
            this.toolStripSplitButtonEx1.Size = new System.Drawing.Size(23, 23);
            this.toolStripSplitButtonEx1.Text = "toolStripSplitButtonEx1";
            // 
            // cmsMenu
            // 
            this.cmsMenu.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.cmsMenu.Name = "cmsMenu";
            this.cmsMenu.Size = new System.Drawing.Size(61, 4);
            // 
            // btnAdvMain
            // 
            this.btnAdvMain.Appearance = (Syncfusion.Windows.Forms.ButtonAppearance)6;
            this.btnAdvMain.ButtonType = (Syncfusion.Windows.Forms.Tools.ButtonTypes)3;
            this.btnAdvMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnAdvMain.Location = new System.Drawing.Point(0, 0);
            this.btnAdvMain.Margin = new System.Windows.Forms.Padding(0);
            this.btnAdvMain.MaximumSize = new System.Drawing.Size(21, 21);
            this.btnAdvMain.MinimumSize = new System.Drawing.Size(21, 21);
            this.btnAdvMain.Name = "btnAdvMain";
            this.btnAdvMain.Size = new System.Drawing.Size(21, 21);
            this.btnAdvMain.TabIndex = 1;
            this.btnAdvMain.Text = "buttonAdv1";
            this.btnAdvMain.UseVisualStyle = true;
            this.btnAdvMain.Click += new System.EventHandler(this.btnAdvMain_Click);
            // 
            // NDOMenu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.btnAdvMain);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.MaximumSize = new System.Drawing.Size(21, 21);
            this.MinimumSize = new System.Drawing.Size(21, 21);
            this.Name = "NDOMenu";
            this.Size = new System.Drawing.Size(21, 21);
            this.ResumeLayout(false);
        }

        #endregion

        private Syncfusion.Windows.Forms.Tools.ToolStripSplitButtonEx toolStripSplitButtonEx1;
        private System.Windows.Forms.ContextMenuStrip cmsMenu;
        private Syncfusion.Windows.Forms.ButtonAdv btnAdvMain;
    }
}
