/*
 * Adapts a two-argument delegate to ICustomCellValueLookup by passing along the ApplicationData
 * captured at construction. Whatever the delegate returns for a cell becomes the value the cell
 * viewer paints.
 */
using System;
using jaltaRen.Application.Data.Configuration;
using Xceed.Grid;

namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.CustomControls.Xceed
{
    internal class DbLookupCellStringLookup : ICustomCellValueLookup
    {
        private readonly Func<Cell, ApplicationData, string> mCellLookupViewer;
        private readonly ApplicationData mApplicationData;

        public DbLookupCellStringLookup(ApplicationData applicationData,
            Func<Cell, ApplicationData, string> cellLookupViewer)
        {
            mCellLookupViewer = cellLookupViewer;
            mApplicationData = applicationData;
        }

        public object GetCellValue(Cell cell)
        {
            return mCellLookupViewer.Invoke(cell, mApplicationData);
        }
    }
}
