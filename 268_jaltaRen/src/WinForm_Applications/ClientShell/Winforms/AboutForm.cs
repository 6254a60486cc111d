/*
 * Shows an About window. The form holds one ClientAppAboutDialog, set to light steel blue and
 * given its product name, and both the dialog and the form take their layout and text from the
 * form's embedded resources. The constructor builds everything through InitializeComponent, and
 * Dispose releases the designer's component container.
 */
#region Using Directives

using System.Drawing;

using jaltaRen.CustomControls;

using Microsoft.WindowsAPICodePack.Taskbar;
#endregion

namespace jaltaRen.WinForm_Applications.ClientShell.Winforms
{
    /// <summary>
    /// Summary description for AboutForm.
    /// </summary>
    public class AboutForm : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Created and added to Controls in InitializeComponent; its size and position come from
        /// ApplyResources under the key "clientAppAboutDialog1".
        /// </summary>
        private ClientAppAboutDialog clientAppAboutDialog1;

        #region Constructor and Destructor
        // ---------------------------------------------------------------------
        public AboutForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }
        // ---------------------------------------------------------------------
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only when disposing is true, which is the explicit
            // Dispose path; base.Dispose runs in both cases.
            if (disposing)
            {
                // InitializeComponent never creates this container, so it can still be null here
                // and the check keeps Dispose from throwing.
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        #endregion Constructor and Destructor
        #region Component Designer generated code
        // ---------------------------------------------------------------------
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutForm));
            this.clientAppAboutDialog1 = new ClientAppAboutDialog();
            this.SuspendLayout();
            resources.ApplyResources(this.clientAppAboutDialog1, "clientAppAboutDialog1");
            this.clientAppAboutDialog1.BackColor = System.Drawing.Color.LightSteelBlue;
            this.clientAppAboutDialog1.Name = "clientAppAboutDialog1";
            this.clientAppAboutDialog1.JaltarenProductName = "Contact Center Client";
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.clientAppAboutDialog1);
            this.Name = "AboutForm";
            this.ResumeLayout(false);
        }
        #endregion Component Designer generated code
    }
}
