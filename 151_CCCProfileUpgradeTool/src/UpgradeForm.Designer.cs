namespace CCCProfileUpgradeTool
{
    partial class UpgradeForm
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UpgradeForm));
            this.mainFormDockingManager = new CCCProfileUpgradeTool.CustomDockingManager(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.mainFormDockingManager)).BeginInit();
            this.SuspendLayout();
            // 
            // mainFormDockingManager
            // 
            this.mainFormDockingManager.DockLayoutStream = ((System.IO.MemoryStream)(resources.GetObject("mainFormDockingManager.DockLayoutStream")));
            this.mainFormDockingManager.HostControl = this;
            // 
            // UpgradeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(712, 369);
            this.IsMdiContainer = true;
            this.Name = "UpgradeForm";
            this.Text = "Form1";
            ((System.ComponentModel.ISupportInitialize)(this.mainFormDockingManager)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private CustomDockingManager mainFormDockingManager;
    }
}
