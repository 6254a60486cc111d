namespace YourSiteExplorer.Controls
{
    using System;
    using YourSiteExplorer.Dialogs;

    /// <summary>
    /// Data of a <see cref="ButtonEditCellModel.GridButtonClick"/>: the cell whose browse button was
    /// pressed and the dialog, once one is made, that browses for its value.
    /// </summary>
    public class ButtonEditCellClickedEventArgs : EventArgs
    {
        public int RowIndex { get; private set; }

        public int ColIndex { get; private set; }

        public BrowseEntityCollectionDialog BrowseDialog { get; set; }

        public ButtonEditCellClickedEventArgs(int rowIndex, int colIndex)
        {
            RowIndex = rowIndex;
            ColIndex = colIndex;
        }
    }

    /// <summary>
    /// Data of a <see cref="ButtonEditCellModel.GridDualButtonClick"/>: the cell and the two-tab browse dialog.
    /// </summary>
    public class DualLookupButtonEditCellClickedEventArgs : EventArgs
    {
        public int RowIndex { get; private set; }

        public int ColIndex { get; private set; }

        public BrowseDualEntityCollectionDialog BrowseDialog { get; set; }

        public DualLookupButtonEditCellClickedEventArgs(int rowIndex, int colIndex)
        {
            RowIndex = rowIndex;
            ColIndex = colIndex;
        }
    }
}
