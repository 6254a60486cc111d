/*
 * Static TimeSpan cell type shown as minutes and seconds. MinutesSecondsTimespanCellModelRenderer
 * draws it, and this model reports the text size used to size the grid. Values that are not a
 * TimeSpan, and TimeSpan.MinValue, report an empty size.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Syncfusion.Windows.Forms.Grid;
namespace jaltaRen.CustomControls.CellModel
{
    public class MinutesSecondsTimespanCellModel : GridStaticCellModel
    {
        public MinutesSecondsTimespanCellModel(GridModel grid)
            : base(grid)
        {
        }        
        
        public override GridCellRendererBase CreateRenderer(GridControlBase control)
        {
            return new MinutesSecondsTimespanCellModelRenderer(control, this);
        }      
        
        protected override Size OnQueryPrefferedClientSize(System.Drawing.Graphics g, int rowIndex, int colIndex, GridStyleInfo style, GridQueryBounds queryBounds)
        {
            var size = Size.Empty;
            var lModel=Grid.Model[rowIndex, colIndex];
            if (lModel.CellValue is System.TimeSpan)
            {
                var timespan = (System.TimeSpan)lModel.CellValue;
                if(timespan!=System.TimeSpan.MinValue)
                {                
                    var sf = new StringFormat(StringFormat.GenericDefault);
                    sf.Alignment = StringAlignment.Far;
                    sf.LineAlignment =StringAlignment.Center;
                    // Read-only cells are measured with the read-only font, others with the grid
                    // view font.
                    var font = Grid.ActiveGridView.Font;
                    if (style.ReadOnly)
                        font = style.ReadOnlyFont.GdipFont;
                    // Minutes and Seconds are the 0–59 components, so whole hours are dropped: 1 h
                    // 2 min 5 s measures as "02:05", with each field padded to two digits.
                    size = g.MeasureString(
                        string.Format("{0:00}:{1:00}", timespan.Minutes, timespan.Seconds)
                        , font, new Point(0, 0), sf).ToSize();
                }
            }
            return size;
        }
    }
}
