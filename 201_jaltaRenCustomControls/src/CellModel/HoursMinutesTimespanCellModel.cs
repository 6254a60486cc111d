/*
 * Static TimeSpan cell type shown as hours and minutes. HoursMinutesTimespanCellModelRenderer does
 * the drawing, and this model only reports the size the text needs so the grid can size rows and
 * columns to it. A value that is not a TimeSpan, or equals TimeSpan.MinValue, reports an empty
 * size.
 */
using System.Drawing;
using System.Windows.Forms;

using Syncfusion.Windows.Forms.Grid;
namespace jaltaRen.CustomControls.CellModel
{
    public class HoursMinutesTimespanCellModel : GridStaticCellModel
    {
        public HoursMinutesTimespanCellModel(GridModel grid)
            : base(grid)
        {
        }        
        
        public override GridCellRendererBase CreateRenderer(GridControlBase control)
        {
            return new HoursMinutesTimespanCellModelRenderer(control, this);
        }      
        
        /// <summary>
        /// Measures the same "hours:minutes" text the renderer draws, with the read-only font for
        /// read-only cells and the active grid view font otherwise.
        /// </summary>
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
                    var font = Grid.ActiveGridView.Font;
                    if (style.ReadOnly)
                        font = style.ReadOnlyFont.GdipFont;
                    // Format index "00" is argument 0, and "#0" rounds TotalHours to whole hours,
                    // so 2 h 15 min (2.25) measures as "2:15"; the minutes are the 0–59 component.
                    size = g.MeasureString(
                        string.Format("{00:#0}:{1:00}", timespan.TotalHours, timespan.Minutes)
                        , font, new Point(0, 0), sf).ToSize();
                    sf.Dispose();
                }
            }
            return size;
        }
    }
}
