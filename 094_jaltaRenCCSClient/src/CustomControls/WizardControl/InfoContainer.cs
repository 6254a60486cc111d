using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace jaltaRen.CCS.Client.CustomControls.WizardControl
{
    /// <summary>
    /// The frame of a welcome or completion page: its picture down the left side and its title in large
    /// type beside it; the controls put in it stand to the right of the picture.
    /// </summary>
    [Designer(typeof(InfoContainerDesigner))]
    public class InfoContainer : UserControl
    {
        private Image m_image;
        private string m_pageTitle = string.Empty;

        public Image Image
        {
            get { return m_image; }
            set { m_image = value; Invalidate(); }
        }

        public string PageTitle
        {
            get { return m_pageTitle; }
            set { m_pageTitle = value ?? string.Empty; Invalidate(); }
        }

        internal int TextLeft => (m_image != null ? m_image.Width : 0) + 8;

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (m_image != null)
                e.Graphics.DrawImage(m_image, 0, 0, m_image.Width, Height);
            using (Font titleFont = new Font(Font.FontFamily, 12F, FontStyle.Bold))
                TextRenderer.DrawText(e.Graphics, m_pageTitle, titleFont, new Rectangle(TextLeft, 8, Width - TextLeft - 8, 48), ForeColor, TextFormatFlags.WordBreak);
        }
    }

    /// <summary>
    /// The band at the top of a wizard page: its title in bold, a description under it, a picture at the right.
    /// </summary>
    public class Header : UserControl
    {
        private Image m_image;
        private string m_title = string.Empty;
        private string m_description = string.Empty;

        public Header()
        {
            Dock = DockStyle.Top;
            Height = 64;
        }

        public Image Image
        {
            get { return m_image; }
            set { m_image = value; Invalidate(); }
        }

        public string Title
        {
            get { return m_title; }
            set { m_title = value ?? string.Empty; Invalidate(); }
        }

        public string Description
        {
            get { return m_description; }
            set { m_description = value ?? string.Empty; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int right = Width - (m_image != null ? m_image.Width + 8 : 0);
            if (m_image != null)
                e.Graphics.DrawImage(m_image, right, (Height - m_image.Height) / 2);
            using (Font titleFont = new Font(Font, FontStyle.Bold))
                TextRenderer.DrawText(e.Graphics, m_title, titleFont, new Rectangle(8, 8, right - 16, 20), ForeColor, TextFormatFlags.Left);
            TextRenderer.DrawText(e.Graphics, m_description, Font, new Rectangle(24, 30, right - 32, Height - 32), ForeColor, TextFormatFlags.WordBreak);
            e.Graphics.DrawLine(SystemPens.ControlDark, 0, Height - 1, Width, Height - 1);
        }
    }
}
