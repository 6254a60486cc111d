/*
 * Paints a Color cell value as a 20 by 8 swatch outlined in black near the middle of the cell.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Xceed.Grid;

namespace jaltaRen.WinForms.CustomControls
{
/// <summary>
/// XceedColorViewer - The viewer for the Monitors Column Colors
/// </summary>
	public class XceedColorViewer : Xceed.Grid.ICellViewer
    {
		public XceedColorViewer()
        {
		}
#region ICellViewer Members

		int ICellViewer.GetFittedHeight(Cell cell, AutoHeightMode mode)
		{
			return 0;
		}

		int ICellViewer.GetFittedWidth(Cell cell)
		{
			return 0;
		}

		public bool PaintCellValue(GridPaintEventArgs e, Cell cell)
		{
			// Example: a 100 by 20 display rectangle gives startX = 92/2 - 10 = 36 and startY = 10
			// - 4 = 6, so the swatch spans x 36 to 56 and y 6 to 14, measured from the graphics
			// origin rather than the rectangle's location.
			int startX = (e.DisplayRectangle.Width - 8) / 2 - 10;
			int wdt = 20;
			int startY = e.DisplayRectangle.Height / 2 - 4;
			int ht = 8;
			Rectangle rect = new Rectangle(startX, startY, wdt, ht);
			// DBNull fills with Color.Empty; any other value must be a Color or the cast throws.
			if(cell.Value.Equals(DBNull.Value) == true)
			{
				using (SolidBrush brush = new SolidBrush(Color.Empty))
					e.Graphics.FillRectangle(brush, rect);
			}
			else
			{
				using (SolidBrush brush = new SolidBrush((Color)cell.Value))
					e.Graphics.FillRectangle(brush, rect);
            }
            e.Graphics.DrawRectangle(System.Drawing.Pens.Black, rect);
			return true;
		}
#endregion
	}
}
