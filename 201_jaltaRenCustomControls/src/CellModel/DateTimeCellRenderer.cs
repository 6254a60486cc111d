using jaltaRen.CustomControls;
using Syncfusion.Windows.Forms.Grid;
using System;
using System.Drawing;

namespace jaltaRen.CustomControls.CellModel
{
	/// <summary>
	/// Draws the same short date text that DateTimeCellModel measures; other values leave the cell
	/// blank.
	/// </summary>
	public class DateTimeCellRenderer : GridStaticCellRenderer
	{
		public DateTimeCellRenderer(GridControlBase grid, GridCellModelBase cellModel) : base(grid, cellModel)
		{
		}

		/// <summary>
		/// <para>The cell type has complete control over rendering the inside of the cell. </para> 
		/// <para>This method is called when no cell has the focus (CurrentCell.HasCurrentCell==false) </para>
		/// or when the cell does not support editing (CellModel.IsEditable==false) or if the cell editor does not appear to have enough room to draw. </para>
		/// </summary>
		protected override void OnDraw(System.Drawing.Graphics g, Rectangle clientRectangle, int rowIndex, int colIndex, GridStyleInfo style)
		{
			if (Grid.Model[rowIndex, colIndex].CellValue is System.DateTime)
			{
				System.DateTime dt = (DateTime)Grid.Model[rowIndex, colIndex].CellValue;

				// MinValue draws nothing, matching the empty size reported by the model.
				if (dt != System.DateTime.MinValue)
				{
					using (StringFormat f = (StringFormat)StringFormat.GenericDefault.Clone())
					{
						f.Alignment = StringAlignment.Far;
						f.LineAlignment = StringAlignment.Center;

						g.DrawString(dt.ToShortDateString(), Grid.Font, Brushes.Black, clientRectangle, f);
					}
				}
			}
		}
	}
}
