/*
 * Paints a TimeSpan cell in black as total hours and minutes, right-aligned and vertically
 * centred, with hours allowed past 24. TimeSpan.MinValue paints nothing and blanks the tip text,
 * and other value types paint nothing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Syncfusion.Windows.Forms.Grid;
namespace jaltaRen.CustomControls.CellModel
{
    public class LongTimespanCellModelRenderer : GridStaticCellRenderer
	{
        public LongTimespanCellModelRenderer(GridControlBase grid, GridCellModelBase cellModel): base(grid, cellModel)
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
                    var sf = new StringFormat(StringFormat.GenericDefault);
                    sf.Alignment = StringAlignment.Far;
                    sf.LineAlignment = StringAlignment.Center;
                    double hour = timespan.TotalHours;
                    // Offsets the "#0" rounding from 30 minutes up: 2 h 40 min is 2.667, less 0.99
                    // gives 1.677, which prints "2:40". Below 30 minutes no offset is needed, so 2
                    // h 10 min (2.167) prints "2:10".
                    if (timespan.Minutes >= 30)
                        hour = timespan.TotalHours - 0.99;
                    g.DrawString(string.Format("{00:#0}:{1:00}", hour, timespan.Minutes), style.GdipFont
                        , Brushes.Black, clientRectangle, sf);
                }
                else
                    Grid.Model[rowIndex, colIndex].CellTipText = "";
            }
		}
    }
}
