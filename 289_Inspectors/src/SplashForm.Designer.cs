using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Inspectors
{
    /// <summary>
    /// Splash form.
    /// </summary>
    partial class SplashForm
    {
        private IContainer components = null;
        private Panel panel1;
        private System.Windows.Forms.Integration.ElementHost elementHost1;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SplashForm));
            this.panel1 = new Panel();
            this.elementHost1 = new System.Windows.Forms.Integration.ElementHost();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackColor = Color.SteelBlue;
            this.panel1.Controls.Add(this.elementHost1);
            this.panel1.Name = "panel1";
            // 
            // elementHost1
            // 
            this.elementHost1.AccessibleRole = System.Windows.Forms.AccessibleRole.Dialog;
            resources.ApplyResources(this.elementHost1, "elementHost1");
            this.elementHost1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(50)))), ((int)(((byte)(95)))));
            this.elementHost1.Name = "elementHost1";
            this.elementHost1.Child = null;
            // 
            // SplashForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(50)))), ((int)(((byte)(95)))));
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "SplashForm";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    } // of class SplashForm
} // of namespace Inspectors
