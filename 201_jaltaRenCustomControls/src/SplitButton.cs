using System;
using System.Drawing;
using System.Windows.Forms;

namespace jaltaRen.CustomControls
{
    /// <summary>
    /// A push button with an arrow part at its right edge: with ShowSplit set, a click on the arrow
    /// shows SplitMenu below the button, and a click elsewhere is a plain click.
    /// </summary>
    public class SplitButton : Button
    {
        private const int SplitWidth = 16;
        private bool m_showSplit;

        public bool ShowSplit
        {
            get { return m_showSplit; }
            set
            {
                m_showSplit = value;
                Invalidate();
            }
        }

        public ContextMenu SplitMenu { get; set; }

        private Rectangle SplitRectangle
        {
            get { return new Rectangle(ClientRectangle.Right - SplitWidth, 0, SplitWidth, ClientRectangle.Height); }
        }

        public override Size GetPreferredSize(Size proposedSize)
        {
            Size size = base.GetPreferredSize(proposedSize);
            if (m_showSplit)
                size.Width += SplitWidth;
            return size;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (m_showSplit && SplitMenu != null && e.Button == MouseButtons.Left && SplitRectangle.Contains(e.Location))
            {
                SplitMenu.Show(this, new Point(0, Height));
                return;
            }
            base.OnMouseDown(e);
        }

        protected override void OnClick(EventArgs e)
        {
            if (m_showSplit && SplitMenu != null && SplitRectangle.Contains(PointToClient(Control.MousePosition)))
                return;
            base.OnClick(e);
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);
            if (!m_showSplit)
                return;
            Rectangle split = SplitRectangle;
            int x = split.Left + split.Width / 2;
            int y = split.Top + split.Height / 2;
            using (var pen = new Pen(SystemColors.ControlDark))
            {
                pevent.Graphics.DrawLine(pen, split.Left, split.Top + 4, split.Left, split.Bottom - 4);
            }
            Brush brush = Enabled ? SystemBrushes.ControlText : SystemBrushes.ControlDark;
            pevent.Graphics.FillPolygon(brush, new[] { new Point(x - 3, y - 1), new Point(x + 4, y - 1), new Point(x, y + 3) });
        }
    }
}
