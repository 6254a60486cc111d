/*
 * Draws a grid cell's spin button as a standard Windows scroll-button arrow, in the direction
 * given at construction, and draws nothing while the grid is printing.
 */
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
namespace jaltaRen.CustomControls.CellModel
{
	public class EnhancedUpDownButton : GridCellUpDownButton
	{
  		ScrollButton buttonType;
        
        public EnhancedUpDownButton(GridCellRendererBase control, ScrollButton button) :base (control, button)
		{
			buttonType = button;
		}
        
		public override void DrawButton(System.Drawing.Graphics g, Rectangle rect, ButtonState buttonState, GridStyleInfo style)
		{
		    if (Grid.PrintingMode)
				return;
            int rowIndex = style.CellIdentity.RowIndex;
            int colIndex = style.CellIdentity.ColIndex;
            // Narrows the button by one pixel on the left and on the right before painting.
            rect.Inflate(-1, 0);
            ControlPaint.DrawScrollButton(g, rect, buttonType, buttonState);
		}
    }
}
