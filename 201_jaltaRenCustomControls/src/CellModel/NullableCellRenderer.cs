/*
 * Static renderer that draws a cell normally unless its value equals the "null" value given at
 * construction, in which case the cell stays blank.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Syncfusion.Windows.Forms.Grid;
namespace jaltaRen.CustomControls.CellModel
{
    public class NullableCellRenderer<T> : GridStaticCellRenderer
	{
        private T m_nullValue;
        
        public NullableCellRenderer(GridControlBase grid, GridCellModelBase cellModel,T nullValue): base(grid, cellModel)
        {
            m_nullValue = nullValue;            
        }
        protected override void OnDraw(System.Drawing.Graphics g, Rectangle clientRectangle, int rowIndex, int colIndex, GridStyleInfo style)
		{
            // only draw if not null
            object cellValue = Grid.Model[rowIndex, colIndex].CellValue;
            // A null cell value is drawn only when the null value itself is not null; otherwise
            // the value is cast to T and compared with Equals. For example, with a null value of
            // -1, a cell holding -1 stays blank and one holding 5 is drawn.
            if (cellValue == null ? m_nullValue != null : !((T)cellValue).Equals( m_nullValue))
            {
                base.OnDraw(g, clientRectangle, rowIndex, colIndex, style);
            }
		}
    }
}
