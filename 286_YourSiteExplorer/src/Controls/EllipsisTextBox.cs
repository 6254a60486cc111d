using System;
using System.Drawing;
using System.Windows.Forms;

namespace YourSiteExplorer.Controls
{
    /// <summary>
    /// Text box whose tooltip shows the whole text when it does not fit and AutoEllipsis is set,
    /// or the text that CustomizeToolTip gives when UseCustomToolTip is set.
    /// </summary>
    public class EllipsisTextBox : TextBox
    {
        private readonly ToolTip mToolTip = new ToolTip();

        public EllipsisFormat AutoEllipsis { get; set; }

        public bool UseCustomToolTip { get; set; }

        public Func<string> CustomizeToolTip { get; set; }

        protected override void OnMouseHover(EventArgs e)
        {
            base.OnMouseHover(e);
            string tip = null;
            if (UseCustomToolTip && CustomizeToolTip != null)
            {
                tip = CustomizeToolTip();
            }
            else if ((UseCustomToolTip || AutoEllipsis != EllipsisFormat.None)
                && TextRenderer.MeasureText(Text, Font).Width > ClientSize.Width)
            {
                tip = Text;
            }
            mToolTip.SetToolTip(this, tip);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                mToolTip.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
