/*
 * Draws a TimeSpan cell value as total hours and minutes in black, right-aligned and vertically
 * centred. A TimeSpan.MinValue draws nothing and clears the cell's tip text, and a value that is
 * not a TimeSpan draws nothing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Syncfusion.Windows.Forms.Grid;
namespace jaltaRen.CustomControls.CellModel
{
    public class HoursMinutesTimespanCellModelRenderer : GridStaticCellRenderer
	{
        public HoursMinutesTimespanCellModelRenderer(GridControlBase grid, GridCellModelBase cellModel): base(grid, cellModel)
        {
        }
        protected override void OnDraw(System.Drawing.Graphics g, Rectangle clientRectangle, int rowIndex, int colIndex, GridStyleInfo style)
		{
            var lModel = Grid.Model[rowIndex, colIndex];
            if (lModel.CellValue is System.TimeSpan)
            {
                var timespan = (System.TimeSpan)lModel.CellValue;
                if (timespan != System.TimeSpan.MinValue)
                {
                    using (var sf = new StringFormat(StringFormat.GenericDefault))
                    {
                    sf.Alignment = StringAlignment.Far;
                    sf.LineAlignment = StringAlignment.Center;
                    // "#0" rounds to the nearest hour, so from 30 minutes on the hours are lowered
                    // by 0.99 first: 1 h 45 min gives 1.75 − 0.99 = 0.76, which rounds to 1 and
                    // prints "1:45" rather than "2:45". 1 h 15 min stays 1.25 and prints "1:15".
                    double hour = timespan.TotalHours;
                    if (timespan.Minutes >= 30)
                        hour = timespan.TotalHours - 0.99;
                    g.DrawString(string.Format("{00:#0}:{1:00}", hour, timespan.Minutes), style.GdipFont
                        , Brushes.Black, clientRectangle, sf);
                    }
                }
                else
                    Grid.Model[rowIndex, colIndex].CellTipText = "";
            }
		}
    }
}
