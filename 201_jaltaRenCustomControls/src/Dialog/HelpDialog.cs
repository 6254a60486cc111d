using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace jaltaRen.CustomControls.Dialog
{
    /// <summary>
    /// A client program's help window (for YourSite Explorer's pages and the CCS client): the
    /// product's logo and name over the address of its help page, which opens in the default
    /// browser when clicked.
    /// </summary>
    public class HelpDialog : Form
    {
        private readonly PictureBox mLogo;
        private readonly Label mProductLabel;
        private readonly LinkLabel mHelpLink;

        public HelpDialog(string helpUrl)
        {
            HelpUrl = helpUrl;
            Text = "Help";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new Size(420, 120);

            mLogo = new PictureBox { Location = new Point(12, 12), Size = new Size(48, 48), SizeMode = PictureBoxSizeMode.Zoom };
            mProductLabel = new Label { Location = new Point(72, 12), Size = new Size(336, 40), Font = new Font(Font.FontFamily, 12f, FontStyle.Bold) };
            mHelpLink = new LinkLabel { Location = new Point(12, 72), Size = new Size(396, 36), Text = helpUrl };
            mHelpLink.LinkClicked += (sender, e) => Process.Start(HelpUrl);
            Controls.Add(mLogo);
            Controls.Add(mProductLabel);
            Controls.Add(mHelpLink);
        }

        /// <summary>The address of the help page.</summary>
        public string HelpUrl { get; }

        public Image JaltarenProductLogo
        {
            get { return mLogo.Image; }
            set { mLogo.Image = value; }
        }

        public string JaltarenProductName
        {
            get { return mProductLabel.Text; }
            set { mProductLabel.Text = value; Text = value; }
        }
    }
}
