/*
 * Static cell type that holds one value of T to be treated as "null" and passes it to each
 * NullableCellRenderer it creates, which leaves cells holding that value blank.
 */
using System.Windows.Forms;

using Syncfusion.Windows.Forms.Grid;
namespace jaltaRen.CustomControls.CellModel
{
    public class NullableCellModel<T> : GridStaticCellModel
    {
        private T m_nullValue;
        
        public NullableCellModel(GridModel grid,T nullValue)
            : base(grid)
        {
            m_nullValue = nullValue;
        }        
        
        public override GridCellRendererBase CreateRenderer(GridControlBase control)
        {
            return new NullableCellRenderer<T>(control, this,m_nullValue);
        }      
   }
}
