/*
 * Shows a fixed-size about box holding a single ClientAppAboutDialog control, whose layout and
 * text come from the form's resources and whose product name is set in code.
 */
namespace YourSiteExplorer.Dialogs
{
    using ComponentFactory.Krypton.Toolkit;
    using jaltaRen.CustomControls;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using YourSiteExplorer.Properties;

    public class AboutDialog : Syncfusion.Windows.Forms.Office2007Form
    {
        private IContainer components;
        private ClientAppAboutDialog clientAppAboutDialog1;

        public AboutDialog()
        {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// components is never created here, so the null check in Dispose leaves it alone.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(AboutDialog));
            this.clientAppAboutDialog1 = new ClientAppAboutDialog();
            base.SuspendLayout();
            this.clientAppAboutDialog1.BackColor = Color.LightSteelBlue;
            manager.ApplyResources(this.clientAppAboutDialog1, "clientAppAboutDialog1");
            this.clientAppAboutDialog1.Name = "clientAppAboutDialog1";
            this.clientAppAboutDialog1.JaltarenProductName = "YourSite Explorer";
            manager.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.clientAppAboutDialog1);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.Name = "AboutDialog";
            base.ResumeLayout(false);
        }
    }
}
