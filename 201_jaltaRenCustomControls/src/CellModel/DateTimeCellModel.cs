/*
 * Grid cell model for cells showing a date. It creates DateTimeCellRenderer and reports the cell's
 * preferred client size as the measured size of the value's short-date text.
 */
using System;
using System.Drawing;
using jaltaRen.CustomControls;
using Syncfusion.Windows.Forms.Grid;

namespace jaltaRen.CustomControls.CellModel
{
	public class DateTimeCellModel : GridStaticCellModel
	{
		public DateTimeCellModel(GridModel grid) : base(grid)
		{
		}

		public override GridCellRendererBase CreateRenderer(GridControlBase control)
		{
			return new DateTimeCellRenderer(control, this);
		}

		protected override System.Drawing.Size OnQueryPrefferedClientSize(System.Drawing.Graphics g, int rowIndex, int colIndex, GridStyleInfo style, GridQueryBounds queryBounds)
		{
			Size s = System.Drawing.Size.Empty;

			if (Grid.Model[rowIndex,colIndex].CellValue is System.DateTime)
			{
				System.DateTime dt = (DateTime)Grid.Model[rowIndex, colIndex].CellValue;

				// A cell holding a non-DateTime value or DateTime.MinValue reports Size.Empty,
				// which matches the renderer drawing nothing for it.
				if (dt != System.DateTime.MinValue)
				{
					// Far and Center alignment copy the renderer's format, so the measured size
					// fits the text it draws.
					StringFormat f = (StringFormat)StringFormat.GenericDefault.Clone();
					f.Alignment = StringAlignment.Far;
					f.LineAlignment = StringAlignment.Center;

					s = g.MeasureString(dt.ToShortDateString(), Grid.ActiveGridView.Font, new Point(0, 0), f).ToSize();
					f.Dispose();
				}
			}
			return s;
		}
	}
}
