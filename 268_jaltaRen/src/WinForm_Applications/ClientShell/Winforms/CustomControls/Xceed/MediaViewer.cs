/*
 * Paints nothing: PaintCellValue returns true without drawing, and both fitted-size methods return
 * -1 instead of measuring.
 */
using Xceed.Grid;

namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.CustomControls.Xceed
{
    public class MediaViewer : ICellViewer
    {
        #region ICellViewer Members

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
            return true;
        }
        #endregion
    }
}
