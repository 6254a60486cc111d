/*
 * Declares show/hide contracts for an embedded grid in two namespaces; only the CellModel one is
 * public.
 */
using Syncfusion.Windows.Forms.Grid;

namespace jaltaRen.CustomControls
{
    interface IEntityCollectionLookupCellRenderer
    {
        void ShowGrid();
        void HideGrid();
    }
}

namespace jaltaRen.CustomControls.CellModel
{
    public interface IEntityCollectionLookupCellRenderer
    {
        void ShowGrid();
        void HideGrid();
    }
}
