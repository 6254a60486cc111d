// Stand-in for OfficePickers' ToolStripColorPicker: a tool-strip split button that shows the
// selected colour as a fill bar and picks a new one with the standard ColorDialog, raising
// SelectedColorChanged when the colour changes.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace OfficePickers.ColorPicker
{
    public enum ToolStripColorPickerDisplayType { NormalImageAndText, UnderLineAndImage, UnderLineOnly, ButtonAndFill }

    public class ToolStripColorPicker : ToolStripSplitButton
    {
        Color color = Color.Black;

        public ToolStripColorPicker()
        {
            ButtonClick += (s, e) => Pick();
            DropDownOpening += (s, e) => Pick();
        }

        public event EventHandler SelectedColorChanged;

        public ToolStripColorPickerDisplayType ButtonDisplayStyle { get; set; }

        public Color Color
        {
            get { return color; }
            set
            {
                if (color == value) return;
                color = value;
                Invalidate();
                if (SelectedColorChanged != null) SelectedColorChanged(this, EventArgs.Empty);
            }
        }

        void Pick()
        {
            using (var dialog = new ColorDialog { Color = color, FullOpen = true })
                if (dialog.ShowDialog() == DialogResult.OK) Color = dialog.Color;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle r = ButtonBounds;
            using (var brush = new SolidBrush(color))
                e.Graphics.FillRectangle(brush, r.Left + 3, r.Bottom - 6, Math.Max(0, r.Width - 6), 4);
        }
    }
}

