namespace YourSiteExplorer.RibbonControls
{
    partial class CallflowPropertiesToolStrip
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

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
            this.SuspendLayout();
            // 
            // CallflowPropertiesToolStrip
            // 
            this.BackColor = System.Drawing.Color.Transparent;
            this.CanOverflow = false;
            this.CaptionAlignment = Syncfusion.Windows.Forms.Tools.CaptionAlignment.Far;
            this.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Table;
            this.MinimumSize = new System.Drawing.Size(100, 0);
            this.Size = new System.Drawing.Size(220, 25);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
