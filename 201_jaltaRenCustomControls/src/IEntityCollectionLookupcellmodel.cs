/*
 * Declares the same embedded-grid contract in two namespaces; the two share a name but are
 * distinct types.
 */
using Syncfusion.Windows.Forms.Grid;

namespace jaltaRen.CustomControls
{
    public interface IEntityCollectionLookupCellModel
    {
        GridControlBase EmbeddedGrid { get; set; }

    }
}

namespace jaltaRen.CustomControls.CellModel
{
    public interface IEntityCollectionLookupCellModel
    {
        GridControlBase EmbeddedGrid { get; set; }

    }
}
