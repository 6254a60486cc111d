/*
 * Static TimeSpan cell type showing total hours and minutes. LongTimespanCellModelRenderer does
 * the drawing, and this model only reports the text size the grid should allow. A value that is
 * not a TimeSpan, or equals TimeSpan.MinValue, measures as an empty size.
 */
using System.Drawing;
using System.Windows.Forms;

using Syncfusion.Windows.Forms.Grid;
namespace jaltaRen.CustomControls.CellModel
{
    public class LongTimespanCellModel : GridStaticCellModel
    {
        public LongTimespanCellModel(GridModel grid)
            : base(grid)
        {
        }        
        
        public override GridCellRendererBase CreateRenderer(GridControlBase control)
        {
            return new LongTimespanCellModelRenderer(control, this);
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
                    // Read-only cells use the read-only font; all other cells use the active grid
                    // view's font.
                    var font = Grid.ActiveGridView.Font;
                    if (style.ReadOnly)
                        font = style.ReadOnlyFont.GdipFont;
                    // TotalHours is not capped at 24, so 30 h 5 min measures as "30:05"; "#0"
                    // rounds any fractional hours to a whole number.
                    size = g.MeasureString(
                        string.Format("{00:#0}:{1:00}", timespan.TotalHours, timespan.Minutes)
                        , font, new Point(0, 0), sf).ToSize();
                }
            }
            return size;
        }
    }
}
