using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace jaltaRen.CustomControls
{
    /// <summary>
    /// The about panel of a client program (written for the about dialogs of YourSite Explorer and the
    /// client shell, which set only the product name): the product name over the running program's
    /// version and copyright.
    /// </summary>
    public class ClientAppAboutDialog : UserControl
    {
        private readonly Label mProductLabel;
        private readonly Label mVersionLabel;
        private readonly Label mCopyrightLabel;

        public ClientAppAboutDialog()
        {
            mProductLabel = new Label { AutoSize = false, Dock = DockStyle.Top, Height = 40, TextAlign = ContentAlignment.MiddleCenter };
            mProductLabel.Font = new Font(Font.FontFamily, 14f, FontStyle.Bold);
            mVersionLabel = new Label { AutoSize = false, Dock = DockStyle.Top, Height = 24, TextAlign = ContentAlignment.MiddleCenter };
            mCopyrightLabel = new Label { AutoSize = false, Dock = DockStyle.Top, Height = 24, TextAlign = ContentAlignment.MiddleCenter };

            var program = Assembly.GetEntryAssembly();
            mVersionLabel.Text = "Version " + System.Windows.Forms.Application.ProductVersion;
            var copyright = program == null ? null : (AssemblyCopyrightAttribute)System.Attribute.GetCustomAttribute(program, typeof(AssemblyCopyrightAttribute));
            mCopyrightLabel.Text = copyright == null ? string.Empty : copyright.Copyright;

            Controls.Add(mCopyrightLabel);
            Controls.Add(mVersionLabel);
            Controls.Add(mProductLabel);
        }

        /// <summary>The product name shown at the top of the panel.</summary>
        public string JaltarenProductName
        {
            get { return mProductLabel.Text; }
            set { mProductLabel.Text = value; }
        }
    }
}
