/*
 * Renders a text cell with one 20-pixel new-item button, FKCellButtonNewProperties, at its right
 * edge, and shrinks the text area only where that button is shown.
 */
using Syncfusion.Windows.Forms.Grid;
using System.Drawing;

namespace YourSiteExplorer.Controls
{
    public class FKCellRendererSelectNew : GridTextBoxCellRenderer
    {
        private FKCellButtonNewProperties m_btnNew;

        public FKCellRendererSelectNew(GridControlBase grid, GridTextBoxCellModel cellModel)
            : base(grid, cellModel)
        {
            this.m_btnNew = new FKCellButtonNewProperties(this);
            base.AddButton(this.m_btnNew);
        }

        // make sure the text in the cell is left aligned
        public override void OnPrepareViewStyleInfo(GridPrepareViewStyleInfoEventArgs e)
        {
            // The base is not called, so only these four style settings apply.
            e.Style.Clickable = true;
            e.Style.TextAlign = GridTextAlign.Left;
            e.Style.VerticalAlignment = GridVerticalAlignment.Middle;
            e.Style.WrapText = false;
        }

        /// <summary>
        /// The button always gets the rightmost 20 pixels, but the text loses them only where the
        /// button shows: the current cell, the current row, or every cell unless Hide is set. For
        /// example, bounds of width 100 on the current cell with ShowCurrentCell leave 80 for text.
        /// </summary>
        protected override Rectangle OnLayout(int rowIndex, int colIndex, GridStyleInfo style, Rectangle innerBounds, Rectangle[] buttonsBounds)
        {
            Rectangle rect = Rectangle.FromLTRB(innerBounds.Right - 20, innerBounds.Top, innerBounds.Right, innerBounds.Bottom);
            // buttonsBounds[0] is the single button added in the constructor.
            buttonsBounds[0] = new Rectangle(rect.X, rect.Y, 20, rect.Height);

            if (style.ShowButtons == GridShowButtons.ShowCurrentCell || style.ShowButtons == GridShowButtons.ShowCurrentCellEditing)
            {
                if (rowIndex == base.CurrentCell.RowIndex && colIndex == base.CurrentCell.ColIndex)
                    innerBounds.Width -= 20;
            }
            else if (style.ShowButtons == GridShowButtons.ShowCurrentRow)
            {
                if (rowIndex == base.CurrentCell.RowIndex)
                    innerBounds.Width -= 20;
            }
            else if (style.ShowButtons != GridShowButtons.Hide)
                innerBounds.Width -= 20;
            return innerBounds;
        }

        protected override void OnDrawCellButton(GridCellButton button, Graphics g, int rowIndex, int colIndex, bool bActive, GridStyleInfo style)
        {
            base.OnDrawCellButton(button, g, rowIndex, colIndex, bActive, style);
        }
    }
}
