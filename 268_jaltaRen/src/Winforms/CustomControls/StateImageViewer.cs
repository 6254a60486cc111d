/*
 * Paints a cell as an image that an injected lookup source picks for that cell, drawn in a 16 by
 * 16 square, and reports 16 pixels as the fitted height and width.
 */
using System;
using System.Drawing;
using Xceed.Grid;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.CustomControls.Xceed;

namespace jaltaRen.WinForms.CustomControls
{
    public class StateImageViewer : ICellViewer
    {
        readonly IImageCellLookupSource mImageCellLookupSource;

        public StateImageViewer(IImageCellLookupSource imageCellLookupSource)
        {
            mImageCellLookupSource = imageCellLookupSource;
        }

        #region IViewer Members

        public int GetFittedHeight(Cell cell, AutoHeightMode mode)
        {
            return 16;
        }

        public int GetFittedWidth(Cell cell)
        {
            return 16;
        }

        public bool PaintCellValue(GridPaintEventArgs e, Cell cell)
        {
            try
            {
                Image im = mImageCellLookupSource.GetImageFromCell(cell);
                // The image is scaled into a 16-pixel square at the top-left of the client
                // rectangle; any exception from the lookup or the drawing makes the method return
                // false.
                e.Graphics.DrawImage(im, new Rectangle(e.ClientRectangle.Location, e.ClientRectangle.Size) { Width = 16, Height = 16 });
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        #endregion
    }
}
