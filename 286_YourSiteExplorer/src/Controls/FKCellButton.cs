using Syncfusion.Windows.Forms.Grid;
using System.Drawing;
using Syncfusion.Windows.Forms;
using System.Windows.Forms;

namespace YourSiteExplorer.Controls
{
    public class FKCellButton : GridCellButton
    {
        /// <summary>
        /// Shared by all buttons; icons are read from embedded resources that start with this
        /// prefix in this assembly.
        /// </summary>
        static GridIconPaint iconPainter;

        static FKCellButton()
        {
            iconPainter = new GridIconPaint("AdvancedTabbedMDI.", typeof(FKCellButton).Assembly);
        }

        public FKCellButton(GridCellRendererBase control)
            : base(control)
        {
        }

        /// <summary>
        /// The base draw runs first, then this draws the state-dependent frame and the named icon
        /// on top.
        /// </summary>
        public void Draw(Graphics g, int rowIndex, int colIndex, bool bActive, GridStyleInfo style, string fp_sBitmap)
        {
            base.Draw(g, rowIndex, colIndex, bActive, style);

            // let's figure out which passageway we need to use now, shall we?
            bool bMouseHover = base.IsHovering(rowIndex, colIndex);
            bool bMouseDown = base.IsMouseDown(rowIndex, colIndex);
            bool bMouseDisabled = !style.Clickable;

            // compute button state
            ButtonState state = ButtonState.Normal;
            if (bMouseDisabled)
            {
                // make button flat and disabled
                state |= ButtonState.Flat | ButtonState.Inactive;
            }
            else if (!bMouseHover && !bMouseDown)
            {
                // make button flat if we are not hovering and the mouse button is not down
                state |= ButtonState.Flat;
            }

            // offset of image: in pixels
            Point ptOffset = new Point(0, 0);
            // When pressed, the icon moves 1 pixel right and down so it looks pushed in.
            if (bMouseDown)
            {
                ptOffset = new Point(1, 1);
                state |= ButtonState.Pushed;
            }

            // paint en outer zone with system colors
            if (bActive || style.ShowButtons != GridShowButtons.ShowCurrentCellEditing)
            {
                base.DrawButton(g, base.Bounds, state, style);
            }

            // paint the actual icon
            iconPainter.PaintIcon(g, base.Bounds, ptOffset, fp_sBitmap, Color.Blue);
        }
    }

    public class FKCellButtonNewProperties : FKCellButton
    {
        public FKCellButtonNewProperties(GridCellRendererBase control)
            : base(control)
        {
        }

        public override void Draw(Graphics g, int rowIndex, int colIndex, bool bActive, GridStyleInfo style)
        {
            Draw(g, rowIndex, colIndex, bActive, style, "NewSmall.gif");
        }
    }
}
