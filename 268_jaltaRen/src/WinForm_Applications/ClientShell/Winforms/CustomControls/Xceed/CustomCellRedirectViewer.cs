/*
 * Paints a grid cell from a value computed for that cell rather than from the cell's own value.
 * The value comes from an ICustomCellValueLookup when one was given, and otherwise from the
 * delegate. A string result is drawn as text placed by the cell's horizontal alignment. An Image
 * result is drawn as a 16 by 16 icon, centred horizontally at the top of the paint rectangle. Any
 * other result draws nothing.
 */
using System;
using System.Drawing;
using Xceed.Grid;

namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.CustomControls.Xceed
{
    internal class CustomCellRedirectViewer : ICellViewer
    {
        #region Private Members
        readonly Func<Cell, object> mCustomRedirect;
        /// <summary>
        /// Set only by the second constructor. When it is null, PaintCellValue calls
        /// mCustomRedirect, which only the first constructor sets.
        /// </summary>
        ICustomCellValueLookup mCustomValueLookup;
        #endregion Private Members
        public CustomCellRedirectViewer(Func<Cell, object> customRedirect)
        {
            this.mCustomRedirect = customRedirect;
        }
        public CustomCellRedirectViewer(ICustomCellValueLookup customRedirect)
        {
            mCustomValueLookup = customRedirect;
        }
        #region ICellViewer implementation

        /// <summary>
        /// No measuring is done: both fitted-size methods return -1 for every cell and mode.
        /// </summary>
        public int GetFittedHeight(Cell cell, AutoHeightMode mode)
        {
            return -1;
        }

        public int GetFittedWidth(Cell cell)
        {
            return -1;
        }

        public bool PaintCellValue(GridPaintEventArgs e, Cell cell)
        {
            var row = cell.ParentRow;
            // A cell with no parent row draws nothing and still reports success.
            if (row != null)
            {
                var customCellValue = mCustomValueLookup != null
                    ? mCustomValueLookup.GetCellValue(cell)
                                          : this.mCustomRedirect.Invoke(cell);

                // A null result, or any type other than string or Image, skips both branches and
                // ends in the final return true.
                if (customCellValue is string)
                {
                    var displayString = customCellValue as string;

                    // The brush and format are created and disposed on every paint.
                    using (Brush fontBrush = new SolidBrush(cell.ForeColor))
                    using (var sf = new StringFormat(StringFormat.GenericDefault))
                    {
                        sf.LineAlignment = StringAlignment.Near;
                        sf.Alignment = StringAlignment.Near;
                        // Each case sets both axes, so Center centres text in both directions and
                        // Right pushes it to the bottom-right corner. Any other alignment keeps
                        // the top-left placement set just above.
                        switch (cell.HorizontalAlignment)
                        {
                            case global::Xceed.Grid.HorizontalAlignment.Center:
                                sf.LineAlignment = StringAlignment.Center;
                                sf.Alignment = StringAlignment.Center;
                                break;
                            case global::Xceed.Grid.HorizontalAlignment.Left:
                                sf.LineAlignment = StringAlignment.Near;
                                sf.Alignment = StringAlignment.Near;
                                break;
                            case global::Xceed.Grid.HorizontalAlignment.Right:
                                sf.LineAlignment = StringAlignment.Far;
                                sf.Alignment = StringAlignment.Far;
                                break;
                        }

                        // Draws into the paint event's rectangle, the same one used for images.
                        e.Graphics.DrawString(
                            displayString,
                            cell.Font, fontBrush, e.ClientRectangle, sf);
                    }
                }

                if (customCellValue is Image)
                {
                    var cellImage = customCellValue as Image;

                    try
                    {

                        var point = e.ClientRectangle.Location; // start out here
                        // For a rectangle 100 wide, the offset is 100 / 2 - 8 = 42, so the icon
                        // spans x 42 to 58. Integer division drops the half pixel on odd widths.
                        point.Offset((e.ClientRectangle.Width / 2) - 8, 0);
                        var rect = new Rectangle(point, new Size(16, 16));
                        e.Graphics.DrawImage(cellImage, rect);
                        return true;

                    }
                    catch (Exception)
                    {
                        // A drawing failure reports false instead of propagating; the string
                        // branch has no such guard.
                        return false;
                    }
                }
            }

            return true;
        }
        #endregion
    }
}
