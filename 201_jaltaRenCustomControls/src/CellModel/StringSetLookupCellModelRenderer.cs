using System;
using System.Drawing;
using Syncfusion.Windows.Forms.Grid;

namespace jaltaRen.CustomControls.CellModel
{
    /// <summary>
    /// Grid cell renderer for <see cref="StringSetLookupCellModel"/>: the cell stores a position in
    /// the model's string set and shows the string at that position, as CollectionLookupCellRenderer
    /// shows the display member of the item its key finds. A value that is no position in the set
    /// draws nothing.
    /// </summary>
    public class StringSetLookupCellModelRenderer : GridStaticCellRenderer
    {
        public StringSetLookupCellModelRenderer(GridControlBase grid, StringSetLookupCellModel cellModel)
            : base(grid, cellModel)
        {
        }

        protected override void OnDraw(System.Drawing.Graphics g, Rectangle clientRectangle, int rowIndex, int colIndex, GridStyleInfo style)
        {
            object cellValue = Grid.Model[rowIndex, colIndex].CellValue;
            var stringSet = ((StringSetLookupCellModel)Model).StringSet;
            int index;
            if (cellValue == null || stringSet == null || !int.TryParse(Convert.ToString(cellValue), out index) || index < 0 || index >= stringSet.Count)
                return;
            StringFormat format = new StringFormat(StringFormat.GenericDefault);
            format.Alignment = StringAlignment.Near;
            format.LineAlignment = StringAlignment.Center;
            g.DrawString(stringSet[index], Grid.Font, Brushes.Black, clientRectangle, format);
        }
    }
}
