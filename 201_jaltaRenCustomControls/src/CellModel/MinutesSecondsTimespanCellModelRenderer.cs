/*
 * Paints a TimeSpan cell in black as two-digit minutes and seconds from the cell's top-left
 * corner. A TimeSpan.MinValue paints nothing and clears the tip text, and a value that is not a
 * TimeSpan paints nothing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Syncfusion.Windows.Forms.Grid;
namespace jaltaRen.CustomControls.CellModel
{
    public class MinutesSecondsTimespanCellModelRenderer : GridStaticCellRenderer
	{

        public MinutesSecondsTimespanCellModelRenderer(GridControlBase grid, GridCellModelBase cellModel): base(grid, cellModel)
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
                    // Near/Near places the text top-left, unlike the hour-based renderers, which
                    // right-align it and centre it vertically.
                    sf.Alignment = StringAlignment.Near;
                    sf.LineAlignment = StringAlignment.Near;
                    // Only the minute and second parts are printed, so a value of 1 h 2 min 5 s
                    // shows "02:05".
                    g.DrawString(string.Format("{0:00}:{1:00}", timespan.Minutes, timespan.Seconds), style.GdipFont
                        , Brushes.Black, clientRectangle, sf);
                }
                else
                    Grid.Model[rowIndex, colIndex].CellTipText = "";
            }
		}
    }
}
