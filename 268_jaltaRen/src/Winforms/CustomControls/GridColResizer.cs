using System;
using Xceed.Grid;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.WinForms.CustomControls
{
    /// <summary>
    /// Scales every visible column by one ratio so the total fitted width fills the grid.
    /// </summary>
    public class GridColResizer
    {
        public static void FitColsToGrid(GridControl grid)
        {
            // 45 px of the grid width is kept out of the spread. Example: an 845 px grid gives 800
            // px; fitted widths of 100 and 300 give a ratio of 2, so the columns become 200 and
            // 600.
            int pxToSpreadOver = grid.Width - 45;
            int totalWidth = 0;
            foreach (Column col in grid.Columns)
            {
                try
                {
                    if (col.Visible)
                    {
                        // A column whose fitted width throws FormatException is logged and left
                        // out of the total.
                        totalWidth += col.GetFittedWidth();
                    }
                }
                catch (FormatException ex)
                {
                    Logger.Log(Level.Error, col.FieldName + Environment.NewLine, ex.ToString());

                }
            }

            // If the total is 0, there is nothing to scale and the widths are left as they are.
            if (totalWidth == 0)
                return;
            float ratio = (float)pxToSpreadOver / totalWidth;

            foreach (Column col in grid.Columns)
            {
                if (col.Visible)
                {
                    // I don't want to try catch this whole function, this only needs to be done in potentially dangerous colls.
                    try
                    {
                        int size = Convert.ToInt32(col.GetFittedWidth() * ratio);

                        // The scaled width is clamped to MinWidth. A negative MaxWidth means no
                        // upper limit.
                        if (size < col.MinWidth)
                            size = col.MinWidth;
                        else if (col.MaxWidth >= 0 && size > col.MaxWidth)
                            size = col.MaxWidth;

                        col.Width = size;
                    }
                    catch (FormatException ex)
                    {
                        Logger.Log(Level.Error, col.FieldName + Environment.NewLine, ex.ToString());
                    }
                }
            }
        }
    }
}
