/*
 * Draws an integer taken from another column of the same grid row, named at construction, centered
 * in this cell's client rectangle.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Xceed.Grid;

namespace jaltaRen.WinForms.CustomControls
{
/// <summary>
/// XceedPositionViewer - used to show the datatable index number in DataColumn
/// </summary>
	public class XceedPositionViewer : Xceed.Grid.ICellViewer
    {
        private string mSourceColumnName;

        public XceedPositionViewer(string columnName)
        {
            // A null name becomes an empty string, so the later Cells lookup always receives a
            // string.
            mSourceColumnName = String.IsNullOrEmpty(columnName) ? "" : columnName;
        }
#region ICellViewer Members
		int ICellViewer.GetFittedHeight(Cell cell, AutoHeightMode mode)
		{
			return 16;
		}

		int ICellViewer.GetFittedWidth(Cell cell)
		{
			return 0;
		}

		public bool PaintCellValue(GridPaintEventArgs e, Cell cell)
		{
			// Any failure here, such as a parent row that is not a DataRow, a missing column or a
			// value that is not an int, is swallowed and the cell stays unpainted while true is
			// still returned.
			try
			{
				String s = String.Empty;
                Xceed.Grid.DataRow myRow = (Xceed.Grid.DataRow)cell.ParentRow;
                s = ((int)myRow.Cells[mSourceColumnName].Value).ToString();
				
				using(Brush tempBrush = new SolidBrush(cell.ForeColor))
				using(StringFormat sFormat = new StringFormat())
				{
					sFormat.LineAlignment = StringAlignment.Center;
					sFormat.Alignment = StringAlignment.Center;
					e.Graphics.DrawString(s, cell.Font, tempBrush, cell.ClientRectangle, sFormat);
				}
			}
			catch(Exception)
			{
			}
			return true;
		}
#endregion
	}
}
