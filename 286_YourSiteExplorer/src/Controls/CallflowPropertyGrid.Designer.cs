namespace YourSiteExplorer.Controls
{
    partial class CallflowPropertyGrid
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Integration.ElementHost propertyGridUserControl1;
        private Syncfusion.Windows.Forms.Tools.DockingManager dockingManager;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CallflowPropertyGrid));
            this.propertyGridUserControl1 = new System.Windows.Forms.Integration.ElementHost();
            this.dockingManager = new Syncfusion.Windows.Forms.Tools.DockingManager(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dockingManager)).BeginInit();
            this.SuspendLayout();
            // 
            // propertyGridUserControl1
            // 
            this.propertyGridUserControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propertyGridUserControl1.Location = new System.Drawing.Point(0, 0);
            this.propertyGridUserControl1.Name = "propertyGridUserControl1";
            this.propertyGridUserControl1.Size = new System.Drawing.Size(232, 213);
            this.propertyGridUserControl1.TabIndex = 0;
            this.propertyGridUserControl1.Text = "elementHost1";
            this.propertyGridUserControl1.Child = null;
            // 
            // dockingManager
            // 
            this.dockingManager.ActiveCaptionFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this.dockingManager.DockLayoutStream = ((System.IO.MemoryStream)(resources.GetObject("dockingManager.DockLayoutStream")));
            this.dockingManager.HostControl = this;
            this.dockingManager.InActiveCaptionFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this.dockingManager.MetroColor = System.Drawing.Color.FromArgb(17, 158, 218);
            this.dockingManager.ReduceFlickeringInRtl = false;
            this.dockingManager.VisualStyle = Syncfusion.Windows.Forms.VisualStyle.Metro;
            this.dockingManager.CaptionButtons.Add(new Syncfusion.Windows.Forms.Tools.CaptionButton(Syncfusion.Windows.Forms.Tools.CaptionButtonType.Close, "CloseButton"));
            this.dockingManager.CaptionButtons.Add(new Syncfusion.Windows.Forms.Tools.CaptionButton(Syncfusion.Windows.Forms.Tools.CaptionButtonType.Pin, "PinButton"));
            this.dockingManager.CaptionButtons.Add(new Syncfusion.Windows.Forms.Tools.CaptionButton(Syncfusion.Windows.Forms.Tools.CaptionButtonType.Menu, "MenuButton"));
            this.dockingManager.CaptionButtons.Add(new Syncfusion.Windows.Forms.Tools.CaptionButton(Syncfusion.Windows.Forms.Tools.CaptionButtonType.Maximize, "MaximizeButton"));
            this.dockingManager.CaptionButtons.Add(new Syncfusion.Windows.Forms.Tools.CaptionButton(Syncfusion.Windows.Forms.Tools.CaptionButtonType.Restore, "RestoreButton"));
            // 
            // CallflowPropertyGrid
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.propertyGridUserControl1);
            this.Name = "CallflowPropertyGrid";
            this.Size = new System.Drawing.Size(232, 213);
            ((System.ComponentModel.ISupportInitialize)(this.dockingManager)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
