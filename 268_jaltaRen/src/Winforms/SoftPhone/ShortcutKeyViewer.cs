using System.Drawing;
using Xceed.Grid;

namespace jaltaRen.WinForms.SoftPhone
{
    /// <summary>
    /// Viewer for displaying Shortcut Key values
    /// </summary>
    public class ShortcutKeyViewer : ICellViewer
    {
        /// <summary>
        /// Returns the height that the viewer needs to draw the data for the specified data. 
        /// This method should always return -1 because we do not want the grid to extend 
        /// the height of the cells when the text we're drawing does not fit.
        /// </summary>
        /// <param name="cell">The Cell that contains the data to draw.</param>
        /// <param name="mode">Determines what to calculate.</param>
        /// <returns>-1</returns>
        public int GetFittedHeight(Cell cell, AutoHeightMode mode)
        {
            // Returning -1 keeps the row height fixed even when the shortcut text does not fit.
            return -1;
        }

        /// <summary>
        ///  Returns the width that the viewer needs to draw the data for the specified data. 
        /// This method should always return -1 because we do not want the grid to extend the 
        /// width of the cells when the text we're drawing does not fit.
        /// </summary>
        /// <param name="cell">The Cell that contains the data to draw.</param>
        /// <returns>-1</returns>
        public int GetFittedWidth(Cell cell)
        {
            // Returning -1 keeps the column width fixed rather than growing to fit the text.
            return -1;
        }

        /// <summary>
        /// Paints the specified data on the specified GridPaintEventArgs instance. 
        /// It draws the text of the shortcut key value stored in the cell.
        /// </summary>
        /// <param name="e">Argument for the painting.</param>
        /// <param name="cell">Cell which is performing the painting.</param>
        /// <returns>true if paint is successful</returns>
        public bool PaintCellValue(GridPaintEventArgs e, Xceed.Grid.Cell cell)
        {
            // A null value draws nothing and returns false; any non-null value must be a boxed int
            // or the cast throws InvalidCastException.
            if (cell.Value != null)
            {
                using (Brush drawingBrush = new SolidBrush(cell.ForeColor))
                {
                    // Text is clipped to the cell's client rectangle, using the cell's own font
                    // and colour, and the brush is disposed after each paint.
                    e.Graphics.DrawString(ShortcutKeySelectorCtrl.setTextForValue((int)cell.Value), cell.Font,
                    drawingBrush, e.ClientRectangle);
                }
                return true;
            }
            return false;

        }

        #region Constructors and Destructors
        /// <summary>
        /// Constructor
        /// </summary>
        public ShortcutKeyViewer()
        {
        }
        #endregion Constructors and Destructors
    }
}
