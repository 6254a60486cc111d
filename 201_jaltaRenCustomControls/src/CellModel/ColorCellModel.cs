/*
 * Static grid cell model that gives each grid control asking for a renderer a new
 * ColorCellRenderer bound to this model.
 */
using Syncfusion.Windows.Forms.Grid;

namespace jaltaRen.CustomControls.CellModel
{
    public class ColorCellModel : GridStaticCellModel
    {
        public ColorCellModel(GridModel grid)
            : base(grid)
        { }
        public override GridCellRendererBase CreateRenderer(GridControlBase control)
        {
            return new ColorCellRenderer(control, this);
        }
    }
}
